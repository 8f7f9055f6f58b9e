/*
 * Code-behind for a resource dictionary whose entries come from its paired XAML.
 */
namespace DrariNo.Resources.Styles;

public partial class Brand : global::Microsoft.Maui.Controls.ResourceDictionary
{
    /// <summary>
    /// InitializeComponent loads those XAML resources when the dictionary is constructed.
    /// </summary>
    public Brand() => InitializeComponent();
}
