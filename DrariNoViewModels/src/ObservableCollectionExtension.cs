/*
 * Adds a bulk-insert extension to ObservableCollection that fills the collection through
 * reflection on its non-public members and then raises a single Reset notification, so bound views
 * refresh once rather than once per added item.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace DrariNo.ViewModels;

/// <summary>
/// Extension class to handle utility functions/extensions for the ObservableCollection class.
/// </summary>
public static class ObservableCollectionExtension
{
	/// <summary>
	/// Null or empty items return without raising any event; exceptions from the reflection calls
	/// are passed to TrackError instead of reaching the caller.
	/// </summary>
	public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
	{
		if (items == null)
			return;

		try
		{
			// Materialises the sequence once so the count check and the insert loop read the same
			// list.
			var itemsCount = (items is List<T> ? (List<T>)items : items.ToList());
			if (!(collection != null && items != null && itemsCount.Count > 0))
			{
				return;
			}

			// CheckReentrancy throws InvalidOperationException when the collection is changed from
			// inside a CollectionChanged handler, as an ordinary Add would.
			var observableCollectionType = collection.GetType();

			// Suppress notification until we are done inserting the items
			observableCollectionType.InvokeMember("CheckReentrancy", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, collection, null);

			// Easiest way to manipulate the base collection without triggering notification,
			// is to hack by poking into its special base (i.e. dirty!!!)
			var propItems = observableCollectionType.BaseType?.GetProperty("Items", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy);
			// If the Items list is not found, nothing is added but the notifications below are
			// still raised.
			var list = propItems?.GetValue(collection) as IList<T>;
			if (list != null)
			{
				foreach (var item in itemsCount)
				{
					list.Add(item);
				}
			}

			observableCollectionType.InvokeMember("OnPropertyChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, collection, [new PropertyChangedEventArgs("Count")]);
			observableCollectionType.InvokeMember("OnPropertyChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, collection, [new PropertyChangedEventArgs("Item[]")]);
			// Reset tells bound views to reread the whole collection, since no per-item Add events
			// were raised.
			observableCollectionType.InvokeMember("OnCollectionChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.InvokeMethod, null, collection, [new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset)]);
		}
		catch (Exception ex)
		{
			ex.TrackError();
		}
	}
}
