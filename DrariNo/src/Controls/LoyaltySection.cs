using DrariNo.Localization;

namespace DrariNo.Controls;

/// <summary>
/// The home page's rewards section: the member's points (TotalPoints, and ExpiringPoints by
/// ExpiringDate when HasExpiringPoints, from the page's view model); tapping it opens Source, the
/// wallet drawer it is tied to.
/// </summary>
public class LoyaltySection : ContentView
{
    public static readonly BindableProperty SourceProperty =
        BindableProperty.Create(nameof(Source), typeof(Microsoft.Maui.Controls.View), typeof(LoyaltySection));

    public LoyaltySection()
    {
        var title = new Label { Text = AppResources.PointsAvailable, FontAttributes = FontAttributes.Bold };
        var points = new Label { AutomationId = "lblTotalPoints" };
        points.SetBinding(Label.TextProperty, "TotalPoints");
        var expiring = new Label { AutomationId = "lblExpiringPoints" };
        expiring.SetBinding(Label.TextProperty, new MultiBinding
        {
            Bindings = { new Binding("ExpiringPoints"), new Binding("ExpiringDate") },
            StringFormat = "{0} {1}"
        });
        expiring.SetBinding(IsVisibleProperty, "HasExpiringPoints");

        var tap = new TapGestureRecognizer();
        tap.Tapped += (_, _) => Open();
        GestureRecognizers.Add(tap);
        Content = new VerticalStackLayout { Padding = new Thickness(16, 8), Children = { title, points, expiring } };
    }

    public Microsoft.Maui.Controls.View Source
    {
        get => (Microsoft.Maui.Controls.View)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }

    /// <summary>Opens the drawer the section is tied to.</summary>
    public void Open()
    {
        switch (Source)
        {
            case DrawerView drawerView:
                drawerView.IsExpanded = true;
                break;
            case Microsoft.Maui.Controls.View view:
                view.IsVisible = true;
                break;
        }
    }
}
