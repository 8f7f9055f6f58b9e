using DrariNo.ViewModels;

namespace DrariNo.Controls.Toast;

/// <summary>
/// Shows toasts over a grid: a banner with title, body and an optional action, laid over every row
/// and column of the container. A toast with a positive duration removes itself after that many
/// seconds; one without stays until ClearPersistentToasts.
/// </summary>
internal class ToastManager
{
    private readonly Grid _container;
    private readonly List<Microsoft.Maui.Controls.View> _persistent = new();

    public ToastManager(Grid container)
    {
        _container = container;
    }

    /// <summary>The toasts showing now.</summary>
    public IList<Microsoft.Maui.Controls.View> Toasts { get; } = new List<Microsoft.Maui.Controls.View>();

    public Microsoft.Maui.Controls.View ShowToast(ToastTypes type, string title, string body, string actionText, Action action, int secondsToDisplay)
    {
        if (_container == null)
        {
            return null;
        }

        var content = new VerticalStackLayout { Spacing = 2, Padding = new Thickness(12) };
        if (!string.IsNullOrEmpty(title))
        {
            content.Add(new Label { Text = title, FontAttributes = FontAttributes.Bold, TextColor = Colors.White });
        }
        if (!string.IsNullOrEmpty(body))
        {
            content.Add(new Label { Text = body, TextColor = Colors.White });
        }

        Border toast = null;
        if (!string.IsNullOrEmpty(actionText))
        {
            var button = new Button { Text = actionText };
            button.Clicked += (_, _) =>
            {
                action?.Invoke();
                Remove(toast);
            };
            content.Add(button);
        }

        toast = new Border
        {
            AutomationId = "toast" + type,
            BackgroundColor = type switch
            {
                ToastTypes.Failure => Colors.DarkRed,
                ToastTypes.Info => Colors.DimGray,
                _ => Colors.DarkGreen
            },
            VerticalOptions = LayoutOptions.End,
            Margin = new Thickness(16),
            Content = content
        };
        Grid.SetRowSpan(toast, Math.Max(1, _container.RowDefinitions.Count));
        Grid.SetColumnSpan(toast, Math.Max(1, _container.ColumnDefinitions.Count));
        _container.Children.Add(toast);
        Toasts.Add(toast);

        if (secondsToDisplay > 0 && _container.Dispatcher != null)
        {
            _container.Dispatcher.DispatchDelayed(TimeSpan.FromSeconds(secondsToDisplay), () => Remove(toast));
        }
        else if (secondsToDisplay <= 0)
        {
            _persistent.Add(toast);
        }
        return toast;
    }

    /// <summary>
    /// Shows a view model's toast: its kind mapped onto the control's, where any value other than
    /// Failure or Info falls back to Success.
    /// </summary>
    public Microsoft.Maui.Controls.View ShowToast(ShowToastEventArgs e, int secondsToDisplay)
    {
        ToastTypes toastType = e.Type switch
        {
            DrariNo.ViewModels.ToastTypes.Failure => ToastTypes.Failure,
            DrariNo.ViewModels.ToastTypes.Info => ToastTypes.Info,
            _ => ToastTypes.Success,
        };
        return ShowToast(toastType, e.Title, e.Body, e.ActionText, e.Action, secondsToDisplay);
    }

    public void ClearPersistentToasts()
    {
        foreach (var toast in _persistent.ToList())
        {
            Remove(toast);
        }
    }

    public void Remove(Microsoft.Maui.Controls.View toast)
    {
        _persistent.Remove(toast);
        Toasts.Remove(toast);
        _container.Children.Remove(toast);
    }
}
