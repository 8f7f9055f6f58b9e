// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Behaviors;

/// <summary>
/// A behavior that shares the BindingContext of the element it is attached to, so its own
/// bindings (Command, CommandParameter, TintColor...) resolve against the same item.
/// </summary>
public abstract class BaseBehavior<TView> : Behavior<TView> where TView : VisualElement
{
    protected TView? View { get; private set; }

    protected override void OnAttachedTo(TView bindable)
    {
        base.OnAttachedTo(bindable);
        View = bindable;
        BindingContext = bindable.BindingContext;
        bindable.BindingContextChanged += OnViewBindingContextChanged;
    }

    protected override void OnDetachingFrom(TView bindable)
    {
        bindable.BindingContextChanged -= OnViewBindingContextChanged;
        View = null;
        base.OnDetachingFrom(bindable);
    }

    void OnViewBindingContextChanged(object? sender, EventArgs e)
    {
        if (sender is BindableObject view)
        {
            BindingContext = view.BindingContext;
        }
    }
}
