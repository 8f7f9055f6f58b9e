/*
 * Builds the tile shown for one interest: a frame holding a label, with both bound to a
 * MyInterests item. LoadDataTemplate creates and styles the tile. It gets converters and styles
 * through FindResource and the tap command's source through FindReference. So parentValues and the
 * scope fields should be filled before it runs. If they are not, resources come only from the
 * application and the command source is null.
 */
namespace DrariNo.Views.More;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Layouts;
using DrariNo.Models.Customers;

public partial class MyPreferencesView : global::DrariNo.Views.ViewBase {

    private sealed partial class InterestTileTemplate {
        internal object[] parentValues = System.Array.Empty<object>();
        internal NameScope _scope227, _scope220, _scope218, _scope26, _scope22, _scope12, _scope0;

        internal object LoadDataTemplate() {
            var lblInterestName = new Label();
            var frame = new Frame();
            var scope = new NameScope();
            // Each tile gets a fresh name scope, so every label registers the same name without
            // clashing with other tiles.
            NameScope.SetNameScope(frame, scope);
            ((INameScope)scope).RegisterName("lblInterestName", lblInterestName);
            if (lblInterestName.StyleId == null) lblInterestName.StyleId = "lblInterestName";

            frame.SetBinding(VisualElement.BackgroundColorProperty, new Binding(nameof(MyInterests.IsInterestItemSelected), converter: (IValueConverter)FindResource("myInterestsStyleConverter")));
            FlexLayout.SetAlignSelf(frame, FlexAlignSelf.Start);
            // The basis is a fraction of the row: a phone tile takes 30% and a tablet tile 33%.
            // Other idioms size to content.
            FlexLayout.SetBasis(frame, DeviceInfo.Idiom == DeviceIdiom.Phone ? new FlexBasis(0.30f, true) : DeviceInfo.Idiom == DeviceIdiom.Tablet ? new FlexBasis(0.33f, true) : FlexBasis.Auto);
            frame.Margin = new Thickness(0, 5, 0, 0);
            frame.Padding = new Thickness(5);
            // On Android a 50 radius rounds the frame into a pill shape, iOS gets 12, and other
            // platforms stay square.
            frame.CornerRadius = DeviceInfo.Platform == DevicePlatform.iOS ? 12f : DeviceInfo.Platform == DevicePlatform.Android ? 50f : 0f;

            var tapGesture = new TapGestureRecognizer();
            // The tile's context is the item, so the command is read from the named element's
            // BindingContext, while "." passes the tapped item as parameter.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SelectMyInterestCommand", source: FindReference("fleCatgories")));
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
            frame.GestureRecognizers.Add(tapGesture);

            lblInterestName.AutomationId = "lblInterestName";
            lblInterestName.SetBinding(Label.TextProperty, new Binding(nameof(MyInterests.InterestName)));
            lblInterestName.Style = (Style)FindResource("SemiBold13EntryStyle");
            lblInterestName.HorizontalOptions = LayoutOptions.CenterAndExpand;
            lblInterestName.SetBinding(Label.TextColorProperty, new Binding(nameof(MyInterests.IsInterestItemSelected), converter: (IValueConverter)FindResource("myInterestsStyleTextConverter")));

            frame.Content = lblInterestName;
            return frame;
        }

        /// <summary>
        /// The first VisualElement in parentValues that owns the key wins. Otherwise the
        /// application dictionary is used.
        /// </summary>
        object FindResource(string key) {
            foreach (var value in parentValues) {
                if (value is VisualElement element && element.Resources.TryGetValue(key, out var resource))
                    return resource;
            }
            return Application.Current.Resources[key];
        }

        object FindReference(string name) {
            // Scopes are tried in this order and null ones are skipped. The first match is
            // returned, and null comes back if no scope has the name.
            foreach (INameScope nameScope in new NameScope[] { _scope227, _scope220, _scope218, _scope26, _scope22, _scope12, _scope0 }) {
                var element = nameScope?.FindByName(name);
                if (element != null)
                    return element;
            }
            return null;
        }
    }
}
