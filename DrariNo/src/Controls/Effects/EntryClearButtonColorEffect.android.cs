/*
 * Tints the clear-button vector drawable with the Color set on the routing effect, for an entry
 * whose native control is an EditText. When attached, the platform effect finds the routing effect
 * on its element, converts its color, and applies it as a tint; detaching leaves the tint in
 * place.
 */
using Android.Content;
using Android.Util;
using DrariNo.Extensions;
using AndroidX.Core.Content;
using Color = Microsoft.Maui.Graphics.Color;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Android.Widget;
using Android.Graphics.Drawables;

namespace DrariNo.Controls.Effects
{
    internal class EntryClearButtonColorRoutingEffect : RoutingEffect
    {
        public Color Color { get; set; }
        public EntryClearButtonColorRoutingEffect()
        {
        }
    }

    internal class EntryClearButtonColorEffect : PlatformEffect
    {
        /// <summary>
        /// Read once, when the effect is constructed, from the current activity, and used only to
        /// resolve the drawable resource.
        /// </summary>
        private readonly Context _context = Platform.CurrentActivity;

        /// <summary>
        /// The null-forgiving operator assumes the element carries this routing effect.
        /// </summary>
        private EntryClearButtonColorRoutingEffect MauiEffect => Element.GetMauiEffect<EntryClearButtonColorRoutingEffect>()!;
        
        protected override void OnAttached()
        {
            if (Control is EditText editText)
            {
                // Returns without tinting when the resource is null or is not a VectorDrawable.
                if (GetCloseButtonDrawable() is not VectorDrawable closeButtonDrawable)
                    return;

                var color = MauiEffect.Color.ToAndroid();
                closeButtonDrawable.SetTint(color);
            }
        }
        private Drawable GetCloseButtonDrawable() => ContextCompat.GetDrawable(_context, Resource.Drawable.abc_ic_clear_material);

        protected override void OnDetached()
        {
        }
    }
}
