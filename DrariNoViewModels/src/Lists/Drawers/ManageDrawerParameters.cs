/*
 * Carries the data the manage drawer needs: the list being managed, the check-all and uncheck-all
 * flags, and products grouped by a string key.
 */
using System.Collections.Generic;
using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels.Lists.Drawers;

public class ManageDrawerParameters
{
    public ManageDrawerParameters(ShoppingListDisplay? shoppingListDisplay, bool isCheckAll, bool isUncheckAll,
        Dictionary<string, ProductDisplay[]>? products)
    {
        ShoppingListDisplay = shoppingListDisplay;
        IsCheckAll = isCheckAll;
        IsUncheckAll = isUncheckAll;
        Products = products;
    }

    public ShoppingListDisplay? ShoppingListDisplay { get; set; }

    public bool IsCheckAll { get; set; }

    public bool IsUncheckAll { get; set; }

    /// <summary>
    /// Each key maps to an array of products; the drawer's share text is built from these groups.
    /// </summary>
    public Dictionary<string, ProductDisplay[]>? Products { get; set; }
}
