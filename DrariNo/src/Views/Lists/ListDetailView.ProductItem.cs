/*
 * Builds the cell for one product row of the list detail view: a ShoppingListItemViewCell wrapping
 * a grid with a checkbox, the product item, a collapsible coupon section and a notes label. Row
 * data binds by plain paths against the item, while commands and page-wide flags bind through
 * "BindingContext." paths against the enclosing ListDetailView, which FindPage takes from
 * parentValues. Colours, converters, styles and the coupon template come from GetResource, which
 * searches parentValues in order and then the application resources. parentValues has to be filled
 * before LoadDataTemplate runs, or the page lookup gives null and resource lookup goes straight to
 * the application.
 */
using System.Collections.Generic;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using DrariNo.Controls;
using DrariNo.Controls.List;
using DrariNo.Controls.ListItems;
using DrariNo.Localization;

namespace DrariNo.Views.Lists;

public partial class ListDetailView : ViewBase
{
    private sealed partial class ProductItemTemplate
    {
        /// <summary>
        /// Ancestors searched, in array order, by FindPage and GetResource; it starts empty, so
        /// until it is assigned neither lookup finds any parent.
        /// </summary>
        internal object[] parentValues = System.Array.Empty<object>();
        /// <summary>
        /// Creates a new set of controls on every call, so each row gets its own instances; the
        /// finished cell is returned as object.
        /// </summary>
        internal object LoadDataTemplate()
        {
            // Looked up once and used as the binding source for every page-level command and flag
            // below.
            var page = FindPage();

            var shoppingListCell = new ShoppingListItemViewCell();
            var cellGrid = new Grid();
            var pickedForYouItem = new PickedForYouListItem();
            var checkboxGrid = new Grid();
            var chkProduct = new CheckBox();
            var checkboxBehaviour = new EventToCommandBehavior();
            var couponDealsView = new Grid();
            var couponWrapper = new Grid();
            var alertCircleIcon = new Image();
            var couponsAvailableLabel = new Label();
            var showOrHideCouponLabel = new CommandableLabel();
            var spacer = new StackLayout();
            var couponsList = new VerticalStackLayout();

            // A name scope owned by this cell lets "chkProduct" be registered for each row without
            // colliding with the same name in other rows.
            var nameScope = new Microsoft.Maui.Controls.Internals.NameScope();
            Microsoft.Maui.Controls.Internals.NameScope.SetNameScope(shoppingListCell, nameScope);
            ((Microsoft.Maui.Controls.Internals.INameScope)nameScope).RegisterName("chkProduct", chkProduct);
            // The name is copied into StyleId only when nothing has set it already.
            if (chkProduct.StyleId == null)
                chkProduct.StyleId = "chkProduct";

            shoppingListCell.SetBinding(ShoppingListItemViewCell.IsCouponVisibleProperty, new Binding("IsCouponVisible"));
            // Unlike IsCouponVisible above, this flag comes from the page's view model, not from
            // the row item.
            shoppingListCell.SetBinding(ShoppingListItemViewCell.IsShowCouponEnabledProperty, new Binding("BindingContext.IsShowCouponEnabled", source: page));

            // The whole row's opacity follows the item's IsSelected, mapped through the converter
            // resource.
            cellGrid.SetBinding(VisualElement.OpacityProperty, new Binding("IsSelected", converter: (IValueConverter)GetResource("ActiveOpacityConverter")));
            // Row 0 holds the checkbox and product, row 1 the coupon section, row 2 the notes;
            // column 0 is a fixed 55-unit checkbox column and column 1 takes the rest.
            cellGrid.RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto),
                new RowDefinition(GridLength.Auto));
            cellGrid.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(55)),
                new ColumnDefinition(GridLength.Star));
            cellGrid.ColumnSpacing = 0;

            pickedForYouItem.SetBinding(PickedForYouListItem.AddNoteCommandProperty, new Binding("BindingContext.AddNoteCommand", source: page));
            pickedForYouItem.SetBinding(PickedForYouListItem.DecreaseProductCountCommandProperty, new Binding("BindingContext.DecreaseProductQuantityCommand", source: page));
            pickedForYouItem.SetBinding(PickedForYouListItem.DeleteProductCommandProperty, new Binding("BindingContext.DeleteProductFromShoppingListCommand", source: page));
            pickedForYouItem.SetBinding(PickedForYouListItem.DetailCommandProperty, new Binding("BindingContext.DetailTappedCommand", source: page));
            pickedForYouItem.SetBinding(PickedForYouListItem.IncreaseProductCountCommandProperty, new Binding("BindingContext.IncreaseProductQuantityCommand", source: page));
            pickedForYouItem.SetBinding(PickedForYouListItem.QuantityAdjustedCommandProperty, new Binding("BindingContext.QuantityAdjustedCommand", source: page));
            pickedForYouItem.SetBinding(PickedForYouListItem.QuantityTappedCommandProperty, new Binding("BindingContext.QuantityTappedCommand", source: page));
            // The detail command receives the row item itself as its parameter.
            pickedForYouItem.SetBinding(PickedForYouListItem.DetailCommandParameterProperty, new Binding("."));
            pickedForYouItem.SetBinding(PickedForYouListItem.HideImageProperty, new Binding("BindingContext.HideImages", source: page));
            pickedForYouItem.SetValue(PickedForYouListItem.ShowSpacerProperty, false);
            Grid.SetRow(pickedForYouItem, 0);
            Grid.SetColumn(pickedForYouItem, 1);
            // The -24 left margin pulls the item 24 units back into the checkbox column; the notes
            // label uses the same offset so both stay aligned.
            pickedForYouItem.Margin = new Thickness(-24, 0, 0, 0);
            cellGrid.Children.Add(pickedForYouItem);

            Grid.SetRow(checkboxGrid, 0);
            Grid.SetColumn(checkboxGrid, 0);

            chkProduct.AutomationId = "chkProduct";
            // Bound to the same IsSelected that drives the row opacity.
            chkProduct.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected"));
            chkProduct.HorizontalOptions = LayoutOptions.End;
            chkProduct.VerticalOptions = LayoutOptions.Center;
            chkProduct.Color = (Color)GetResource("DarkGreyColor");

            // Any IsChecked change raises CheckedChanged, so the page's
            // CheckedProductChangedCommand runs with the row item as parameter whenever the box
            // changes.
            checkboxBehaviour.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("BindingContext.CheckedProductChangedCommand", source: page));
            checkboxBehaviour.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("."));
            checkboxBehaviour.EventName = "CheckedChanged";
            chkProduct.Behaviors.Add(checkboxBehaviour);
            checkboxGrid.Children.Add(chkProduct);
            cellGrid.Children.Add(checkboxGrid);

            // The shopper's note on the item, under the coupons and in line with the product.
            var notesLabel = new Label { AutomationId = "lblNotes", FontSize = 14, Margin = new Thickness(-24, 0, 16, 8) };
            notesLabel.SetBinding(Label.TextProperty, new Binding("Notes"));
            notesLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasNotes"));
            Grid.SetRow(notesLabel, 2);
            Grid.SetColumn(notesLabel, 1);
            cellGrid.Children.Add(notesLabel);

            // Hidden by default; only the multi-trigger below makes the coupon section visible.
            couponDealsView.IsVisible = false;
            // Header row of 50 units, a 1-unit row for the spacer line, then the coupon list sized
            // to content.
            couponDealsView.RowDefinitions = new RowDefinitionCollection(
                new RowDefinition(new GridLength(50)),
                new RowDefinition(new GridLength(1)),
                new RowDefinition(GridLength.Auto));
            Grid.SetRow(couponDealsView, 1);
            Grid.SetColumnSpan(couponDealsView, 2);

            // IsVisible becomes true only while all three conditions hold; once any of them stops
            // matching, the setter is undone and the section falls back to hidden.
            var couponTrigger = new MultiTrigger(typeof(Grid));
            couponTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("HasCoupon"), Value = "true" });
            couponTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsAnyCouponAvailable"), Value = "true" });
            couponTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("BindingContext.IsShowCouponEnabled", source: page), Value = "true" });
            couponTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            couponDealsView.Triggers.Add(couponTrigger);

            couponWrapper.HorizontalOptions = LayoutOptions.End;
            couponWrapper.VerticalOptions = LayoutOptions.End;
            // Icon column of 24 units, then the text and the show/hide link; the wrapper sits
            // bottom-right with 24 units of right and 20 of bottom padding.
            couponWrapper.ColumnDefinitions = new ColumnDefinitionCollection(
                new ColumnDefinition(new GridLength(24)),
                new ColumnDefinition(GridLength.Auto),
                new ColumnDefinition(GridLength.Auto));
            Grid.SetRow(couponWrapper, 0);
            couponWrapper.ColumnSpacing = 10;
            couponWrapper.Padding = new Thickness(0, 0, 24, 20);

            alertCircleIcon.Source = ImageSource.FromFile("alert_circle");
            Grid.SetColumn(alertCircleIcon, 0);
            alertCircleIcon.WidthRequest = 24;
            alertCircleIcon.HeightRequest = 24;
            couponWrapper.Children.Add(alertCircleIcon);

            couponsAvailableLabel.Text = AppResources.CouponsAvailableText;
            couponsAvailableLabel.VerticalOptions = LayoutOptions.Center;
            couponsAvailableLabel.FontSize = 14;
            couponsAvailableLabel.TextColor = (Color)GetResource("DarkGreyColor");
            Grid.SetColumn(couponsAvailableLabel, 1);
            couponWrapper.Children.Add(couponsAvailableLabel);

            // ShowDetailsText is the resting text; the data trigger below replaces it while
            // coupons are shown.
            showOrHideCouponLabel.Text = AppResources.ShowDetailsText;
            // The page's command gets the row item, so it can act on that row's coupons.
            showOrHideCouponLabel.SetBinding(CommandableLabel.CommandProperty, new Binding("BindingContext.ShowOrHideCouponsCommand", source: page));
            showOrHideCouponLabel.SetBinding(CommandableLabel.CommandParameterProperty, new Binding("."));
            showOrHideCouponLabel.VerticalOptions = LayoutOptions.Center;
            showOrHideCouponLabel.TextColor = (Color)GetResource("DarkGreyColor");
            showOrHideCouponLabel.TextDecorations = TextDecorations.Underline;
            Grid.SetColumn(showOrHideCouponLabel, 2);

            // While the item's IsCouponVisible is "True" the link reads HideDetailsText; when it
            // turns false the trigger's setter is removed and ShowDetailsText returns.
            var showOrHideCouponTrigger = new DataTrigger(typeof(CommandableLabel))
            {
                Binding = new Binding("IsCouponVisible"),
                Value = "True"
            };
            showOrHideCouponTrigger.Setters.Add(new Setter { Property = Label.TextProperty, Value = AppResources.HideDetailsText });
            showOrHideCouponLabel.Triggers.Add(showOrHideCouponTrigger);
            couponWrapper.Children.Add(showOrHideCouponLabel);
            couponDealsView.Children.Add(couponWrapper);

            spacer.Style = (Style)GetResource("Spacer");
            Grid.SetRow(spacer, 1);
            couponDealsView.Children.Add(spacer);

            // Shares IsCouponVisible with the link trigger, so the list and the link text change
            // together.
            couponsList.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsCouponVisible"));
            // Each entry of Coupons is rendered with the CouponTemplate resource; GetResource
            // throws if that key is missing.
            couponsList.SetValue(BindableLayout.ItemTemplateProperty, GetResource("CouponTemplate"));
            couponsList.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("Coupons"));
            Grid.SetRow(couponsList, 2);
            couponsList.Margin = new Thickness(0, 20);
            couponDealsView.Children.Add(couponsList);

            cellGrid.Children.Add(couponDealsView);
            // The grid becomes the cell's content, and the cell with its name scope is what the
            // caller receives.
            shoppingListCell.View = cellGrid;
            return shoppingListCell;
        }

        /// <summary>
        /// Returns the first ListDetailView in parentValues, or null when none is present.
        /// </summary>
        private ListDetailView FindPage()
        {
            foreach (var parent in parentValues)
            {
                if (parent is ListDetailView page)
                    return page;
            }

            return null;
        }

        /// <summary>
        /// Takes the value from the first element in parentValues whose Resources holds the key,
        /// skipping non-visual entries and null dictionaries; application resources are only
        /// consulted when no parent has it.
        /// </summary>
        private object GetResource(string key)
        {
            foreach (var parent in parentValues)
            {
                if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                    return value;
            }

            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return appValue;

            // Reached when neither the parents nor the application define the key, so a misspelled
            // resource name fails while the cell is built.
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
