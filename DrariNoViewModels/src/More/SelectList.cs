/*
 * Wraps a list of shopping lists in one object, holding the list it was constructed with.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.Models.Lists;

namespace DrariNo.ViewModels.More
{
    public class SelectList
    {
        public SelectList(List<ShoppingList> shoppingList)
        {
            this.ShoppingList = shoppingList;
        }

        public List<ShoppingList> ShoppingList { get; set; }
    }
}
