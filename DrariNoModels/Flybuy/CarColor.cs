using CommunityToolkit.Mvvm.ComponentModel;

namespace DrariNo.Models.Flybuy;

/// <summary>
/// A selectable car colour; Color and BorderColor are hex codes such as "#ffffff".
/// </summary>
public partial class CarColor : ObservableObject
{
    [ObservableProperty]
    private bool _isSelected;

    public string Name { get; set; }

    public string Color { get; set; }

    public string BorderColor { get; set; }
}
