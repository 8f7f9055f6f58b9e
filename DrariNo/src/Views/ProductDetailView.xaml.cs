/*
 * Code-behind whose constructor loads the XAML-declared layout for a view derived from ViewBase.
 */
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Controls;
using DrariNo.Localization;
using DrariNo.ViewModels;

namespace DrariNo.Views
{
    public partial class ProductDetailView : ViewBase
    {
        public ProductDetailView()
        {
            // Named XAML elements stay unset until this generated call has run.
            InitializeComponent();
        }
    }
}
