/*
 * Hosts a web view whose header button and system back button both step back through page history
 * first, falling back to the view model's go-back command once no history remains.
 */
using CommunityToolkit.Mvvm.Input;
using DrariNo.Controls;
using DrariNo.Controls.View;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More
{
    public partial class NativeBrowserView : ViewBase
    {
        private readonly RelayCommand _goBackCommand;

        public NativeBrowserView()
        {
            InitializeComponent();

            _goBackCommand = new RelayCommand(OnGoBack);
            hdrNativeBrowser.PrimaryCommand = _goBackCommand;
            // GetService returns null when the view model is not registered; the null-conditional
            // calls below then do nothing.
            ViewModel = CommunityToolkit.Mvvm.DependencyInjection.Ioc.Default.GetService<NativeBrowserViewModel>();
        }

        private void OnGoBack()
        {
            if (webBrowser.CanGoBack)
            {
                webBrowser.GoBack();
            }
            else
            {
                ViewModel?.GoBackCommand.Execute(null);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (webBrowser.CanGoBack)
            {
                webBrowser.GoBack();
            }
            else
            {
                ViewModel?.GoBackCommand.Execute(null);
            }
            // Returning true marks the press as handled, so the platform does not pop the page
            // itself.
            return true;
        }
    }
}
