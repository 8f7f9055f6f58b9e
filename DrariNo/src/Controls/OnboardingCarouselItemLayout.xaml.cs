/*
 * Keeps the layout's last non-null binding context and puts it back whenever the context is
 * cleared to null.
 */
namespace DrariNo.Controls;

public class OnboardingCarouselItemLayout : VerticalStackLayout
{
	private object? _cachedModel;

	protected override void OnBindingContextChanged()
	{
		if (this.BindingContext != null)
		{
			_cachedModel = this.BindingContext;
		}
		else if (_cachedModel != null)
		{
			// Reassigning here raises this override again with a non-null value, which only
			// re-caches the same model.
			this.BindingContext = _cachedModel;
		}
		base.OnBindingContextChanged();
	}
}
