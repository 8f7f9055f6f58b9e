using DrariNo.ViewModels.Search;

namespace DrariNo.Views.Search;

public partial class ProductSearchView : ViewBase
{
    private new ProductSearchViewModel ViewModel { get => (ProductSearchViewModel)base.ViewModel; set => base.ViewModel = value; }

    public ProductSearchView()
    {
        this.ViewModel = this.Resolve<ProductSearchViewModel>();
        // BindingContext is set before InitializeComponent so XAML bindings resolve against the
        // view model as soon as they are created.
        this.BindingContext = this.ViewModel;
        this.InitializeComponent();
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // Runs on every appearance, so results refresh each time the screen is shown again.
        await this.ViewModel.RefreshCommand.ExecuteAsync(null);
    }

    private void XEntry_Focused(object sender, FocusEventArgs e)
    {
        var (Text, _) = this.ViewModel.ParseNumberOfResults();

        // Only the text of the parsed pair is shown.
        this.XNumber.Text = Text;
    }

    private sealed partial class ResultTextHelpers
    {
        private static (string, bool) ToValidResult(string text)
        {
            return (text, true);
        }

        private static (string, bool) ToValidResultText(string text)
        {
            return (text, true);
        }
    }
}
