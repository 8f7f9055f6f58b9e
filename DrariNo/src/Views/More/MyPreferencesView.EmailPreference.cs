/*
 * Builds, in code, the template for one email-preference row and re-resolves the page's view model
 * each time the page appears. Each row is a two-column grid. A checkbox bound to the item's
 * selection flag forwards its CheckedChanged event to a command on the page-level view model, and
 * a label shows the preference name. Styling comes from resources looked up first on the page and
 * then on the application.
 */
using CommunityToolkit.Maui.Behaviors;
using DrariNo.Controls;
using DrariNo.ViewModels.More;

namespace DrariNo.Views.More;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MyPreferencesView : ViewBase
{
    public MyPreferencesView()
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        // The view model is resolved and initialized on every appearance, not only the first.
        if (Resolve<MyPreferencesViewModel>() is MyPreferencesViewModel vm)
        {
            ViewModel = vm;
            vm.Initialize(null);
        }
    }

    private DataTemplate CreateEmailPreferenceTemplate()
    {
        // The factory lambda runs once per generated row, so each item gets its own grid, checkbox
        // and behavior instance.
        return new DataTemplate(() =>
        {
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(new GridLength(34)),
                    new ColumnDefinition(GridLength.Star)
                },
                Margin = new Thickness(38, 5, 0, 6)
            };

            var chkEmailPreference = new ImageCheckBox
            {
                AutomationId = "chkEmailPreference",
                WidthRequest = 24,
                HeightRequest = 24
            };
            chkEmailPreference.SetBinding(ImageCheckBox.IsCheckedProperty, new Binding("IsEmailPreferenceSelected"));
            chkEmailPreference.SetValue(ImageCheckBox.CheckedImageProperty, ImageSource.FromFile("icon_email_checked.png"));
            chkEmailPreference.SetValue(ImageCheckBox.UncheckedImageProperty, ImageSource.FromFile("icon_email_unchecked.png"));
            Grid.SetRow(chkEmailPreference, 0);
            Grid.SetColumn(chkEmailPreference, 0);

            var checkedBehavior = new EventToCommandBehavior
            {
                EventName = "CheckedChanged"
            };
            // Inside the row, BindingContext is the preference item, so the command is reached
            // through staEmail's BindingContext (the page view model) rather than the item.
            checkedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.CheckBoxCheckedCommand", source: staEmail));
            // The "." path passes the row's own item as the command parameter, telling the command
            // which preference changed.
            checkedBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
            chkEmailPreference.Behaviors.Add(checkedBehavior);
            grid.Children.Add(chkEmailPreference);

            var lblEmailPreferenceName = new Label
            {
                AutomationId = "lblEmailPreferenceName",
                Style = (Style)FindResource("SubText"),
                TextColor = (Color)FindResource("DarkGreyColor"),
                Margin = new Thickness(0, 6, 0, 0)
            };
            lblEmailPreferenceName.SetBinding(Label.TextProperty, new Binding("EmailPreferenceName"));
            Grid.SetRow(lblEmailPreferenceName, 0);
            Grid.SetColumn(lblEmailPreferenceName, 1);
            grid.Children.Add(lblEmailPreferenceName);

            return grid;
        });
    }

    /// <summary>
    /// Page resources are checked first so they take precedence over application-wide ones. Without
    /// a current application, null is returned.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        return Application.Current?.Resources[key];
    }
}
