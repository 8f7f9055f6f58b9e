using System.Diagnostics.CodeAnalysis;

namespace DrariNo.ViewModels.Messages;

/// <summary>
///  Close keyboard message.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data message")]
public class CloseKeyboardMessage
{
}
