/*
 * An Image that sizes itself from the main display whenever Ratio or RatioStaticValue changes. The
 * chosen side takes the screen's device-independent length minus the margins on that axis, and the
 * other side is that length times Ratio minus the margins on its own axis.
 */
namespace DrariNo.Controls
{
    using System.Drawing;

    using Microsoft.Maui;
    using Microsoft.Maui.Controls;
    using Microsoft.Maui.Devices;
    using Size = Microsoft.Maui.Graphics.Size;

    public class ScalableImage : Image
    {
        /// <summary>
        /// Ratio defaults to 1.0, and its change callback recomputes the requested size.
        /// </summary>
        public static readonly BindableProperty RatioProperty =
         BindableProperty.Create("Ratio", typeof(double), typeof(ScalableImage), 1.0, BindingMode.OneWay, null, OnRatioChanged);
        public static readonly BindableProperty RatioStaticValueProperty =
            BindableProperty.Create(
                nameof(RatioStaticValue),
                typeof(RatioStatic),
                typeof(ScalableImage),
                RatioStatic.Width,
                BindingMode.OneWay,
                propertyChanged: OnRatioStaticChanged);
        public ScalableImage()
        {
            // AspectFill lets the picture cover the computed box even when the image's own
            // proportions differ from Ratio.
            this.Aspect = Aspect.AspectFill;
        }

        public double Ratio
        {
            get => (double)this.GetValue(RatioProperty);
            set => this.SetValue(RatioProperty, value);
        }

        public RatioStatic RatioStaticValue
        {
            get => (RatioStatic)this.GetValue(RatioStaticValueProperty);
            set => this.SetValue(RatioStaticValueProperty, value);
        }

        private static void OnRatioChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((ScalableImage)bindable).ApplyScale();
        }

        private static void OnRatioStaticChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
            ((ScalableImage)bindable).ApplyScale();
        }

        private void ApplyScale()
        {
            // Dividing raw pixels by Density turns them into the device-independent units that
            // WidthRequest and HeightRequest use.
            DisplayInfo displayInfo = DeviceDisplay.Current.MainDisplayInfo;
            

            Thickness margin = this.Margin;

            if (this.RatioStaticValue == RatioStatic.Width)
            {
                // Base size on width
                double width = (displayInfo.Width / displayInfo.Density) - (margin.Left + margin.Right);
                // Example: a 1080-pixel display at density 3 gives 360; horizontal margins of 10
                // make the width 350; Ratio 0.5 with no vertical margin gives a height of 175.
                double height = width * this.Ratio - (margin.Top + margin.Bottom);

                this.WidthRequest = width;
                this.HeightRequest = height;
            }
            else
            {
                // Base size on height
                double height = (displayInfo.Height / displayInfo.Density) - (margin.Top + margin.Bottom);
                double width = height * this.Ratio - (margin.Left + margin.Right);

                this.WidthRequest = width;
                this.HeightRequest = height;
            }
        }
    }
}
