
/*
 * Code-behind that loads this resource dictionary's entries from its paired XAML markup.
 */
namespace DrariNo.Resources.Styles;

public partial class BrandMelleVio : ResourceDictionary
{
    public BrandMelleVio()
    {
        // Without this call, the markup's resources are not added.
        InitializeComponent();
    }
}
