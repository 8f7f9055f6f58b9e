using CommunityToolkit.Mvvm.ComponentModel;

namespace DrariNo.Models.Flybuy;

/// <summary>
/// A selectable car type; Image is the tile icon and ImageName the preview picture.
/// </summary>
public partial class CarType : ObservableObject
{
    [ObservableProperty]
    private bool _isSelected;

    public string Name { get; set; }

    public string Image { get; set; }

    public string ImageName { get; set; }
}
