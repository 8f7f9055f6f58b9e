using System.Diagnostics.CodeAnalysis;
using DrariNo.Models.Onboarding;

namespace DrariNo.Models.Home;

/// <summary>
/// A home carousel slide or promo tile with a button; BtnAction names what the button does and
/// ActionValue is its argument.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class HomeCarouselItem : OnboardingCarouselItem
{
    public HomeCarouselItem(string imageUrl, string heading, string subHeading, string btnText, string btnAction, string actionValue)
        : base(imageUrl, heading, subHeading)
    {
        BtnText = btnText;
        BtnAction = btnAction;
        ActionValue = actionValue;
    }

    public string BtnText { get; }

    public string BtnAction { get; }

    public string ActionValue { get; }
}
