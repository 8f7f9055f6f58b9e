using System.Diagnostics.CodeAnalysis;

namespace DrariNo.ViewModels.Messages;

/// <summary>
/// Shopping list changed message.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data message")]
public class ShoppingListChangedMessage
{
}
