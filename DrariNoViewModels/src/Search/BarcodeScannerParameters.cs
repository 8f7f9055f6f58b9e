/*
 * Holds a source string fixed at construction and a shopping list that starts as null and can be
 * assigned later.
 */
using DrariNo.Models.Lists;

namespace DrariNo.ViewModels.Search
{
    public class BarcodeScannerParameters
    {
        public BarcodeScannerParameters(string source)
        {
            Source = source;
            SelectedShoppingList = null;
        }

        public string Source { get; }
        public ShoppingList SelectedShoppingList { get; set; }
    }
}
