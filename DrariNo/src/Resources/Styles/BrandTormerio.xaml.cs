/*
 * Code-behind for a MAUI resource dictionary whose entries are declared in XAML.
 */
using Microsoft.Maui.Controls;

namespace DrariNo.Resources.Styles
{
	public partial class BrandTormerio : ResourceDictionary
	{
		public BrandTormerio()
		{
			// Loads the XAML-declared resources; without this call the dictionary stays empty.
			InitializeComponent();
		}
	}
}
