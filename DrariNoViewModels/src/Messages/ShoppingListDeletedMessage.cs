using System.Diagnostics.CodeAnalysis;

namespace DrariNo.ViewModels.Messages;

/// <summary>
/// Shopping list deleted message.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data message")]
public class ShoppingListDeletedMessage
{
}
