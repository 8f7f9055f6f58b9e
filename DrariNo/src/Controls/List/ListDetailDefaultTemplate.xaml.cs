/*
 * Code-behind for a list row view that exposes nine command properties for a parent to bind and
 * renames its child elements' automation ids from its own AutomationId the first time that id is
 * set. It also passes quantity changes from the quantity adjuster to QuantityAdjustedCommand. It
 * holds a one-shot three-second timer whose elapse hides the quantity adjuster grid on the main
 * thread. When the view is unloaded, DisposeElements detaches the event handlers so the view stops
 * reacting to property and quantity changes.
 */
using DrariNo.ViewModels.Lists.Support;
using System.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Timers;

namespace DrariNo.Controls.List;

public partial class ListDetailDefaultTemplate : ContentView
{
    /// <summary>
    /// Each command property is registered with no default value, so its wrapper below returns null
    /// until a command is bound or assigned.
    /// </summary>
    public static readonly BindableProperty IncreaseProductCountCommandProperty =
      BindableProperty.Create(nameof(IncreaseProductCountCommand), typeof(IRelayCommand), typeof(ListDetailDefaultTemplate));

    public static readonly BindableProperty DecreaseProductCountCommandProperty =
       BindableProperty.Create(nameof(DecreaseProductCountCommand), typeof(IRelayCommand), typeof(ListDetailDefaultTemplate));

    public static readonly BindableProperty DeleteProductCommandProperty =
       BindableProperty.Create(nameof(DeleteProductCommand), typeof(IRelayCommand), typeof(ListDetailDefaultTemplate));
    public static readonly BindableProperty QuantityAdjustedCommandProperty =
      BindableProperty.Create(nameof(QuantityAdjustedCommand), typeof(IRelayCommand), typeof(ListDetailDefaultTemplate));

    public static readonly BindableProperty QuantityTappedCommandProperty =
      BindableProperty.Create(nameof(QuantityTappedCommand), typeof(IRelayCommand), typeof(ListDetailDefaultTemplate));

    public static readonly BindableProperty AddFavoriteToListCommandProperty =
     BindableProperty.Create(nameof(AddFavoriteToListCommand), typeof(IRelayCommand), typeof(ListDetailDefaultTemplate));

    public static readonly BindableProperty ShowFavoriteDetailsCommandProperty =
     BindableProperty.Create(nameof(ShowFavoriteDetailsCommand), typeof(IRelayCommand), typeof(ListDetailDefaultTemplate));

    public static readonly BindableProperty AddNoteCommandProperty =
     BindableProperty.Create(nameof(AddNoteCommand), typeof(IRelayCommand), typeof(ListDetailDefaultTemplate));

    public static readonly BindableProperty SelectFavoriteCommandProperty =
     BindableProperty.Create(nameof(SelectFavoriteCommand), typeof(IRelayCommand), typeof(ListDetailDefaultTemplate));

    /// <summary>
    /// Set on the first AutomationId change so the child ids are assigned only once; later
    /// AutomationId changes leave them as they are.
    /// </summary>
    bool _isConfigured;
    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, which is why
    /// OnTimerElapsed marshals its work.
    /// </summary>
    private readonly System.Timers.Timer _timer;
    public ListDetailDefaultTemplate()
    {
        InitializeComponent();

        // The interval is in milliseconds; with AutoReset false, each Start raises Elapsed once
        // and then the timer stops.
        _timer = new System.Timers.Timer(3000); // 3 seconds
        _timer.Elapsed += OnTimerElapsed;
        _timer.AutoReset = false;

        // These subscriptions are undone in DisposeElements when the view unloads.
        this.PropertyChanged += OnPropertyChanged;
        this.Unloaded += OnUnloaded;
    }

    private void OnTimerElapsed(object sender, ElapsedEventArgs e)
    {
        // Visibility of a UI element must be changed on the main thread; the returned task is not
        // awaited, so the handler returns at once.
        MainThread.InvokeOnMainThreadAsync(() =>
        {
            grdQuantityAdjuster.IsVisible = false;
        });
    }

    void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Only an AutomationId change triggers this, and only before _isConfigured is set; other
        // property changes pass through untouched.
        if (e.PropertyName == nameof(this.AutomationId) && _isConfigured == false)
        {
            _isConfigured = true;

            // For example, an AutomationId of "Item3" gives chkProduct the id "Item3_chkProduct"
            // and lblQuantity the id "Item3_lblQuantity".
            var prefix = this.AutomationId + "_";

            grdCheckProduct.AutomationId = prefix + nameof(grdCheckProduct);
            chkProduct.AutomationId = prefix + nameof(chkProduct);
            imgPickedForYouItemImage.AutomationId = prefix + nameof(imgPickedForYouItemImage);
            lblPromoPrice.AutomationId = prefix + nameof(lblPromoPrice);
            lblRegularPrice.AutomationId = prefix + nameof(lblRegularPrice);
            lblRegularPriceLabelStrikethrough.AutomationId = prefix + nameof(lblRegularPriceLabelStrikethrough);
            imgIconFill.AutomationId = prefix + nameof(imgIconFill);
            lblOfferText.AutomationId = prefix + nameof(lblOfferText);
            lblProductNameWithSizeDesc.AutomationId = prefix + nameof(lblProductNameWithSizeDesc);
            lblProductValidThru.AutomationId = prefix + nameof(lblProductValidThru);
            grdQuantityAdjuster.AutomationId = prefix + nameof(grdQuantityAdjuster);
            lclQuantityAdjuster.AutomationId = prefix + nameof(lclQuantityAdjuster);
            lblQuantity.AutomationId = prefix + nameof(lblQuantity);
            imgAddList.AutomationId = prefix + nameof(imgAddList);
        }
    }

    private void OnUnloaded(object sender, EventArgs e)
    {
        DisposeElements();
    }

    /// <summary>
    /// Only a change to Quantity counts; changes to other adjuster properties are ignored, as is
    /// any change made while no command is bound.
    /// </summary>
    void OnQuantityAdjusterPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(QuantityAdjuster.Quantity) && QuantityAdjustedCommand != null)
        {
            // The command runs with a null parameter, so it has to read the new quantity from its
            // own state; CanExecute is not checked first.
            QuantityAdjustedCommand.Execute(null);
        }
    }

    void DisposeElements()
    {
        // Detaching these handlers means that once unloaded, the view no longer forwards quantity
        // changes or reacts to AutomationId or Unloaded events.
        lclQuantityAdjuster.PropertyChanged -= OnQuantityAdjusterPropertyChanged;
        this.PropertyChanged -= OnPropertyChanged;
        this.Unloaded -= OnUnloaded;
    }

    public IRelayCommand IncreaseProductCountCommand
    {
        get => (IRelayCommand)GetValue(IncreaseProductCountCommandProperty);
        set => SetValue(IncreaseProductCountCommandProperty, value);
    }

    public IRelayCommand DecreaseProductCountCommand
    {
        get => (IRelayCommand)GetValue(DecreaseProductCountCommandProperty);
        set => SetValue(DecreaseProductCountCommandProperty, value);
    }

    public IRelayCommand DeleteProductCommand
    {
        get => (IRelayCommand)GetValue(DeleteProductCommandProperty);
        set => SetValue(DeleteProductCommandProperty, value);
    }

    /// <summary>
    /// Of the nine commands, this is the only one that this code-behind invokes itself, from
    /// OnQuantityAdjusterPropertyChanged.
    /// </summary>
    public IRelayCommand QuantityAdjustedCommand
    {
        get => (IRelayCommand)GetValue(QuantityAdjustedCommandProperty);
        set => SetValue(QuantityAdjustedCommandProperty, value);
    }

    public IRelayCommand QuantityTappedCommand
    {
        get => (IRelayCommand)GetValue(QuantityTappedCommandProperty);
        set => SetValue(QuantityTappedCommandProperty, value);
    }

    public IRelayCommand AddFavoriteToListCommand
    {
        get => (IRelayCommand)GetValue(AddFavoriteToListCommandProperty);
        set => SetValue(AddFavoriteToListCommandProperty, value);
    }


    public IRelayCommand ShowFavoriteDetailsCommand
    {
        get => (IRelayCommand)GetValue(ShowFavoriteDetailsCommandProperty);
        set => SetValue(ShowFavoriteDetailsCommandProperty, value);
    }

    public IRelayCommand AddNoteCommand
    {
        get => (IRelayCommand)GetValue(AddNoteCommandProperty);
        set => SetValue(AddNoteCommandProperty, value);
    }

    public IRelayCommand SelectFavoriteCommand
    {
        get => (IRelayCommand)GetValue(SelectFavoriteCommandProperty);
        set => SetValue(SelectFavoriteCommandProperty, value);
    }
}
