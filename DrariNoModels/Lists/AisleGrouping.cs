using System.Collections.ObjectModel;

namespace DrariNo.Models.Lists;

/// <summary>
/// A group of items under one key, for grouped list views.
/// </summary>
public class AisleGrouping<TKey, TItem> : ObservableCollection<TItem>
{
    public AisleGrouping(TKey key, IEnumerable<TItem> items) : base(items)
    {
        Key = key;
    }

    public TKey Key { get; }
}
