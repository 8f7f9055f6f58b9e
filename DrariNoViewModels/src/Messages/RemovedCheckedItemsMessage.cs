namespace DrariNo.ViewModels.Messages;

/// <summary>
/// Removed checked items in the list.
/// </summary>
public class RemovedCheckedItemsMessage
{
}
