/*
 * Supplies a MAUI resource dictionary whose constructor loads its declared resources.
 */
namespace DrariNo.Resources.Styles {

    public partial class BrandFresco : global::Microsoft.Maui.Controls.ResourceDictionary {

        public BrandFresco() {
            InitializeComponent();
        }
    }
}
