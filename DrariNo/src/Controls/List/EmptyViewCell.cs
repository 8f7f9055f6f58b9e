using DrariNo.Localization;

namespace DrariNo.Controls.List;

/// <summary>
/// What a list shows when it has no items: one centred line of text.
/// </summary>
public class EmptyViewCell : ContentView
{
    public EmptyViewCell()
    {
        Content = new Label
        {
            Text = AppResources.ListDetailEmptyViewTitle,
            HorizontalTextAlignment = TextAlignment.Center,
            Padding = new Thickness(16, 24)
        };
    }
}
