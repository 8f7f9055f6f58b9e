using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Onboarding;

/// <summary>
/// One carousel slide: an image with a heading and a sub-heading.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class OnboardingCarouselItem
{
    public OnboardingCarouselItem(string imageUrl, string heading, string subHeading)
    {
        ImageUrl = imageUrl;
        Heading = heading;
        SubHeading = subHeading;
    }

    public string ImageUrl { get; }

    public string Heading { get; }

    public string SubHeading { get; }
}
