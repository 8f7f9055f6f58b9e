/*
 * Pairs a string key with an observable list of product results, forming one named group.
 */
using DrariNo.Models.More.Receipt;
using System.Collections.ObjectModel;

namespace DrariNo.ViewModels.Search.Support;

public class GroupedProductCollection : ObservableCollection<ProductResult>
{
    public string Key { get; private set; }

    public GroupedProductCollection(string key, IEnumerable<ProductResult> items)
    {
        Key = key;
        // Adding through Items raises no change events, and no handler can be attached while the
        // constructor runs.
        foreach (var item in items)
            Items.Add(item);
    }
    public GroupedProductCollection(string key) : base()
    {
        Key = key;
    }
}
