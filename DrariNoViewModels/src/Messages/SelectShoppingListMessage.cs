using System.Diagnostics.CodeAnalysis;

using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels.Messages;

/// <summary>
/// Select shopping list message.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data message")]
public class SelectShoppingListMessage : ValueChangedMessage<ShoppingListDisplay>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="SelectShoppingListMessage"/> class.
    /// </summary>
    /// <param name="shoppingList">Shopping list.</param>
    public SelectShoppingListMessage(ShoppingListDisplay shoppingList)
        : base(shoppingList)
    {
    }
}
