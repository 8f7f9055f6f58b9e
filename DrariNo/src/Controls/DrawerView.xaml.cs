using System.Diagnostics;
using DrariNo.ViewModels;
using System.Windows.Input;

namespace DrariNo.Controls;

public partial class DrawerView : ContentView
{
    public static readonly BindableProperty SwipeDirectionProperty =
        BindableProperty.Create(nameof(SwipeDirection), typeof(SwipeDirections), typeof(DrawerView), SwipeDirections.Up, propertyChanged: OnSwipeDirectionChanged);
    public static readonly BindableProperty DrawerContentProperty =
        BindableProperty.Create(nameof(DrawerContent), typeof(Microsoft.Maui.Controls.View), typeof(DrawerView), defaultValue: null, propertyChanged: OnDrawerContentChanged);
    public static readonly BindableProperty MaxBoundsProperty =
        BindableProperty.Create(nameof(MaxBounds), typeof(double), typeof(DrawerView), 0.6);
    public static readonly BindableProperty MinBoundsProperty =
        BindableProperty.Create(nameof(MinBounds), typeof(double), typeof(DrawerView), 0.1);
    public static readonly BindableProperty StopGapBoundsProperty =
        BindableProperty.Create(nameof(StopGapBounds), typeof(double?), typeof(DrawerView), defaultValue: default(double?));
    public static readonly BindableProperty SwipeDistanceThresholdProperty =
        BindableProperty.Create(nameof(SwipeDistanceThreshold), typeof(double), typeof(DrawerView), 100d);
    public static readonly BindableProperty SwipeThresholdProperty =
        BindableProperty.Create(nameof(SwipeThreshold), typeof(double), typeof(DrawerView), 20d);
    public static readonly BindableProperty AnimationEasingProperty =
        BindableProperty.Create(nameof(AnimationEasing), typeof(Easing), typeof(DrawerView), Easing.CubicOut);
    public static readonly BindableProperty IsExpandedProperty =
        BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(DrawerView), default(bool), BindingMode.TwoWay, propertyChanged: OnExpandedChanged);
    public static readonly BindableProperty CommandProperty =
        BindableProperty.CreateAttached(nameof(Command), typeof(ICommand), typeof(DrawerView), null);
    public static readonly BindableProperty CommandParameterProperty =
        BindableProperty.CreateAttached(nameof(CommandParameter), typeof(object), typeof(DrawerView), null);
    public static readonly BindableProperty CloseCommandProperty =
        BindableProperty.CreateAttached(nameof(CloseCommand), typeof(ICommand), typeof(DrawerView), null);

    const string SwipeAnimationName = "SwipeAnimation";

    class DragPoint
    {
        public double Total { get; set; }
        public long Ticks { get; set; }
    }

    /// <summary>
    /// Only the first and last points are read on release. Ticks are recorded but never read.
    /// </summary>
    readonly IList<DragPoint> _dragPoints = new List<DragPoint>();
    bool _hasBeenInteracted = false;
    bool _defaultExpandedState;
    Element _previousParent;
    bool _isConfigured = false;

    public enum SwipeDirections
    {
        Up, Left, Down, Right
    }

    public DrawerView()
    {
        Unloaded += OnUnloaded;
        SizeChanged += OnSizeChanged;
        PropertyChanged += OnPropertyChanged;
        InitializeComponent();
        // Applies the default Up layout and collapses the drawer before any binding sets
        // SwipeDirection.
        RefreshVisualState();
    }

    private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Child ids are derived only from the first AutomationId set. Later changes leave the
        // child ids as they are.
        if(e.PropertyName == nameof(AutomationId) && !_isConfigured)
        {
            _isConfigured = true;
            // For example, an AutomationId of "Cart" gives "Cart_boxHandle".
            var root = $"{AutomationId}_";

            frmContentRoot.AutomationId = $"{root}frmContentRoot";
            stkHandlePanel.AutomationId = $"{root}stkHandlePanel";
            boxHandle.AutomationId = $"{root}boxHandle";
            preDrawerContent.AutomationId = $"{root}preDrawerContent";
        }
    }

    void OnUnloaded(object sender, EventArgs e)
    {
        // Handlers are detached on unload. A view that is loaded again keeps no size or
        // AutomationId tracking.
        Unloaded -= OnUnloaded;
        SizeChanged -= OnSizeChanged;
        PropertyChanged -= OnPropertyChanged;
    }

    public SwipeDirections SwipeDirection
    {
        get { return (SwipeDirections)GetValue(SwipeDirectionProperty); }
        set { SetValue(SwipeDirectionProperty, value); }
    }

    public Microsoft.Maui.Controls.View DrawerContent
    {
        get { return (Microsoft.Maui.Controls.View)GetValue(DrawerContentProperty); }
        set { SetValue(DrawerContentProperty, value); }
    }

    public double MaxBounds
    {
        get { return (double)GetValue(MaxBoundsProperty); }
        set { SetValue(MaxBoundsProperty, value); }
    }
    public double MinBounds
    {
        get { return (double)GetValue(MinBoundsProperty); }
        set { SetValue(MinBoundsProperty, value); }
    }
    public double? StopGapBounds
    {
        get { return (double?)GetValue(StopGapBoundsProperty); }
        set { SetValue(StopGapBoundsProperty, value); }
    }

    public double SwipeDistanceThreshold
    {
        get { return (double)GetValue(SwipeDistanceThresholdProperty); }
        set { SetValue(SwipeDistanceThresholdProperty, value); }
    }

    public double SwipeThreshold
    {
        get { return (double)GetValue(SwipeThresholdProperty); }
        set { SetValue(SwipeThresholdProperty, value); }
    }

    public Easing AnimationEasing
    {
        get { return (Easing)GetValue(AnimationEasingProperty); }
        set { SetValue(AnimationEasingProperty, value); }
    }

    public bool IsExpanded
    {
        get { return (bool)GetValue(IsExpandedProperty); }
        set { SetValue(IsExpandedProperty, value); }
    }

    public ICommand Command
    {
        get { return (ICommand)GetValue(CommandProperty); }
        set { SetValue(CommandProperty, value); }
    }

    public object CommandParameter
    {
        get { return GetValue(CommandParameterProperty); }
        set { SetValue(CommandParameterProperty, value); }
    }

    public ICommand CloseCommand
    {
        get { return (ICommand)GetValue(CloseCommandProperty); }
        set { SetValue(CloseCommandProperty, value); }
    }

    bool IsVertical => SwipeDirection == SwipeDirections.Up || SwipeDirection == SwipeDirections.Down;
    /// <summary>
    /// Down and Right grow as the finger moves toward positive X/Y; Up and Left toward negative.
    /// </summary>
    bool GrowsTowardPositive => SwipeDirection == SwipeDirections.Down || SwipeDirection == SwipeDirections.Right;
    /// <summary>
    /// With no VisualElement parent the container size is 0, so min and max are 0 and every size
    /// request clamps to 0.
    /// </summary>
    double ContainerSize => Parent is VisualElement container ? GetSize(container) : 0;
    double ContainerMinSize => MinBounds * ContainerSize;
    double ContainerMaxSize => MaxBounds * ContainerSize;

    void OnSizeChanged(object sender, EventArgs e)
    {
        TryResetView();
    }

    static void OnSwipeDirectionChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if(newValue != oldValue)
            ((DrawerView)bindable).RefreshVisualState();
    }

    static void OnDrawerContentChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if(newValue != oldValue)
            ((DrawerView)bindable).ResetContentPresenter();
    }

    static void OnExpandedChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // This method fires on property-changed, when IsExpanded is set.
        // But we don't know: "programmatically" or by means of a gesture. 
        // Why? Because the client could be binding IsExpanded to something (anything), 
        // so we don't know (or can't predict) the programmer's intention.

        if (oldValue != newValue)
        {
            var drawerView = (DrawerView)bindable;

            // If user is expanding the control using the IsExpanded property,
            // then animate control's content size.
            // NOTE: if(_hasBeenInteracted == true) then ignore expand/collapse transition,
            // because control's content size is already in expanded/collapsed state.
            if (newValue is bool IsExpanded && !drawerView._hasBeenInteracted)
            {
                // Default expanded state of this control is under control of the IsExpanded property. 
                // This is so the content size gets properly initialized on startup.
                // Initialization: expand or collapse & animate control's content size 
                // according to the passed-in state (of the IsExpanded property).
                // SideNote: isOpening == IsExpanded
                drawerView._defaultExpandedState = IsExpanded;
                drawerView.AnimateView(IsExpanded);
            }

            // Cleared after every change so the next external set of IsExpanded animates again.
            drawerView._hasBeenInteracted = false;
        }
    }

    void OnRootPanUpdated(object sender, PanUpdatedEventArgs e)
    {
        switch (e.StatusType)
        {
            case GestureStatus.Running:
               
                // Don't track gesture actions until animation is complete.
                if (!this.AnimationIsRunning(SwipeAnimationName))
                {
                    double total = IsVertical ? e.TotalY : e.TotalX;
                    // Totals from the pan are cumulative since the gesture began, so only the
                    // change since the last recorded point is applied. The first point measures
                    // from 0.
                    var lastTotal = _dragPoints.Count > 0 ? _dragPoints[^1].Total : 0;
                    double diff = total - lastTotal;

                    // Down and Right grow as the finger moves toward positive X/Y, so the sign is
                    // flipped to keep "negative diff = grow" for SetViewSize.
                    if (GrowsTowardPositive)
                    {
                        diff = -diff;
                    }

                    SetViewSize(diff);

                    // Track gesture coordinates to be able
                    // to determine swipe direction on release.
                    _dragPoints.Add(new DragPoint
                    {
                        Total = total,
                        Ticks = Stopwatch.GetTimestamp()
                    });
                }
                break;

            case GestureStatus.Completed:

                //When the user releases touch, the animation completes.
                if (!this.AnimationIsRunning(SwipeAnimationName) && SwipeThreshold > 0)
                {
                    // When the user swipes, or drags the drawer, the control should track gesture actions, 
                    // and on gesture release, it checks to evaluate direction, and finally "animates content size", 
                    // which means expanding or collapsing the control's content size.

                    double dragPointCoordinateDifference = _dragPoints.Count > 0 ? _dragPoints[^1].Total - _dragPoints.First().Total : 0;

                    // The first-to-last travel is flipped for Down and Right, as the running
                    // diff is. Positive travel then animates closed and negative travel animates
                    // open. Travel at or under SwipeDistanceThreshold (100 by default) snaps back.
                    if (GrowsTowardPositive)
                    {
                        dragPointCoordinateDifference = -dragPointCoordinateDifference;
                    }
                    if (Math.Abs(dragPointCoordinateDifference) > SwipeDistanceThreshold)
                    {
                        var openingDirection = dragPointCoordinateDifference > 0;
                        AnimateView(!openingDirection);
                    }
                    else
                    {
                        // A short drag returns the drawer to its current open or closed size
                        // instead of leaving it where the finger stopped.
                        AnimateView(IsExpanded);
                    }

                    //execute CloseCommand when drawer is closed via gesture
                    if (!IsExpanded)
                    {
                        // This runs after the close animation has only started, and also when a
                        // short drag snaps back to closed.
                        CloseCommand?.Execute(CommandParameter);
                    }
                }
                // Points are cleared on every completion, even when no animation ran, so the next
                // gesture starts measuring from 0.
                _dragPoints.Clear();

                break;
        }
    }

    void OnRootTapped(object sender, TappedEventArgs e)
    {
        try
        {
            // Set before toggling IsExpanded so the property-changed handler does not animate as
            // well. AnimateView runs the transition itself.
            _hasBeenInteracted = true;
            IsExpanded = !IsExpanded;
            AnimateView(IsExpanded);
            //execute CloseCommand when drawer is closed via gesture
            if (!IsExpanded)
            {
                // CloseCommand is not checked with CanExecute, unlike Command.
                CloseCommand?.Execute(CommandParameter);
            }
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
     
    }

  
    private void ExecuteCommand()
    {
        // Command runs on every open and close that goes through AnimateView, a tap's too.
        if (Command != null && Command.CanExecute(CommandParameter))
        {
            Command.Execute(CommandParameter);
        }
    }

    void RefreshVisualState()
    {
        var state = SwipeDirection.ToString();
        // The three elements each hold their own SwipeDirection group, so each must be moved to
        // the state by hand.
        VisualStateManager.GoToState(frmContentRoot, state);
        VisualStateManager.GoToState(stkHandlePanel, state);
        VisualStateManager.GoToState(boxHandle, state);
        ResetView();
    }

    void TryResetView()
    {
        // SizeChanged fires on every resize, including during drag and animation. The reset runs
        // only when the parent has changed, or on the first call when _previousParent is still
        // null.
        if (Parent != _previousParent)
        {
            _previousParent = Parent;
            ResetView();
            ResetContentPresenter();
        }
    }

    void ResetContentPresenter()
    {
        if (preDrawerContent.Content != DrawerContent)
        {
            preDrawerContent.Content = DrawerContent;
        }
    }

    double GetSize(VisualElement element)
    {
        // Up and Down resize the height, Left and Right resize the width. The same axis is used
        // for the parent, so the bounds are fractions of the parent along the swipe axis.
        return IsVertical ? element.Height : element.Width;
    }

    void SetSizeRequest(double value)
    {
        var size = value;
        try
        {
            // Clamp into the container's [min, max] range. With an 800-high container and the
            // default bounds 0.1 and 0.6, a request of 900 becomes 480 and a request of 20 becomes
            // 80.
            size = value < ContainerMinSize ? ContainerMinSize : value > ContainerMaxSize ? ContainerMaxSize : value;
        }
        catch(ArgumentException ex)
        {
            ex.TrackError();
        }
        
        if (IsVertical)
        {
            HeightRequest = size;
        }
        else
        {
            WidthRequest = size;
        }
    }

    void SetViewSize(double delta)
    {
        // delta is positive when the drawer should grow, so it is subtracted from a negative. For
        // Up, dragging up makes TotalY more negative, diff is negative, and the size increases.
        double sizeRequest = GetSize(this) + -delta;
        SetSizeRequest(sizeRequest);
    }

    void AnimateView(bool isOpening)
    {
        try
        {
            _hasBeenInteracted = true;

            var start = GetSize(this);

            // Closing event - collapse content size from expanded size to minimum size
            // in other words, collapse ContentView (this control).
            var end = ContainerMinSize;

            // Opening event - expand content size from start to maximum size,
            // in other words, expand ContentView (this control).
            if (isOpening)
            {
                end = ContainerMaxSize;
            }

            // If stopgap provided, change animation end-point to provided value.
            // This means that if StopGapBounds.HasValue, then a "stopgap" is deployed in the content size,
            // so the ContentView control's content size will not exceed this stopgap.
            if (StopGapBounds.HasValue)
            {
                // The stopgap is a fraction of the max size, not of the container. With a
                // container of 800, MaxBounds 0.6 and StopGapBounds 0.5, it sits at 240. Opening
                // from 80 stops at 240, and a second open from 240 goes on to 480.
                var stopgap = StopGapBounds.Value * ContainerMaxSize;
                if ((isOpening && start < stopgap) || (!isOpening && start > stopgap))
                    end = stopgap;
            }

            // IsExpanded is set while _hasBeenInteracted is true, so OnExpandedChanged does not
            // start a second animation. The flag is then cleared for the next external change,
            // also when IsExpanded already held that value and OnExpandedChanged did not run.
            IsExpanded = isOpening;
            _hasBeenInteracted = false;
            ExecuteCommand();
            var animation = new Animation(SetSizeRequest, start, end);
            // All drawer animations share one name, so AnimationIsRunning and AbortAnimation can
            // find them. Pans are ignored for these 500 ms.
            animation.Commit(this, SwipeAnimationName, length: 500, easing: AnimationEasing);
        }
        catch (Exception ex)
        {
            ex.TrackError();
        }
        
    }

    /// <summary>
    /// Return drawer to default state (i.e. collapsed).
    /// </summary>
    public void ResetView()
    {
        this.AbortAnimation(SwipeAnimationName);

        // This is true only when the expanded default was set externally and the drawer is
        // expanded, outside a tap or drag. The drawer is snapped to min size below, so it has to
        // be animated back open.
        bool hasDefaultStateChanged = !_hasBeenInteracted && IsExpanded && _defaultExpandedState;

        IsExpanded = _defaultExpandedState;
        _dragPoints.Clear();

        // An immediate size, with no animation, because any running animation was aborted first.
        SetSizeRequest(ContainerMinSize);

        if (hasDefaultStateChanged)
        {
            AnimateView(_defaultExpandedState);
        }

    }
}
