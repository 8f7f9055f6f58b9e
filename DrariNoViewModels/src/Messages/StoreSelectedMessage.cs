using System.Diagnostics.CodeAnalysis;

namespace DrariNo.ViewModels.Messages;

/// <summary>
/// Store selected message.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data message")]
public class StoreSelectedMessage
{
}
