using System.Diagnostics.CodeAnalysis;

namespace DrariNo.ViewModels.Messages;

/// <summary>
/// Shopping list updated message.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data message")]
public class ShoppingListUpdatedMessage
{
}
