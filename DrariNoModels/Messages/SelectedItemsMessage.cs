using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.Messaging.Messages;

namespace DrariNo.Models.Messages;

/// <summary>
/// Carries the name of the selected items group, empty for none.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Message")]
public class SelectedItemsMessage : ValueChangedMessage<string>
{
    public SelectedItemsMessage(string value, bool isSelected = false) : base(value)
    {
        IsSelected = isSelected;
    }

    public bool IsSelected { get; }
}
