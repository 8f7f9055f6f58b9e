using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Help;

/// <summary>
/// A question and its answer; HasStandardLinks is false when the answer carries its own links.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class FrequentlyAskedQuestion
{
    public FrequentlyAskedQuestion(string question, string answer, bool hasStandardLinks)
    {
        Question = question;
        Answer = answer;
        HasStandardLinks = hasStandardLinks;
    }

    public string Question { get; }

    public string Answer { get; }

    public bool HasStandardLinks { get; }
}
