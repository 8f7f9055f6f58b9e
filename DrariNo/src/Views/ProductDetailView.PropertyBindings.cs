/*
 * Connects the controls of a product detail page to a ProductDetailViewModel.
 * OnBindingContextChanged attaches the back and favourite commands. BindProperties registers
 * SetBinding callbacks, each pairing a view-model property path with code that writes the value
 * into labels, images, visibility flags or accessibility names. Several paths are watched by more
 * than one callback: one sets the text and another sets the visibility or the automation name.
 * Callbacks on the whole CurrentProductDisplay recompute sections such as allergens,
 * before-heating notes and the barcode from the nested Product fields, and the store address is
 * built through AddressHelper.
 */
using System.Collections.ObjectModel;
using DrariNo.ViewModels;
using DrariNo.ViewModels.Lists.Support;
using DrariNo.AnalyticsTracking;
using DrariNo.Common.Constants;
using DrariNo.Common.Extensions;
using DrariNo.Common.Helpers.MarketClusterRouting;
using DrariNo.Services.Services.Content;


namespace DrariNo.Views;

public partial class ProductDetailView : ViewBase
{
    /// <summary>
    /// Commands are attached only when the new context is a ProductDetailViewModel. Any other
    /// context, including null, returns early and leaves the controls' existing commands as they
    /// were.
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        if (BindingContext is not ProductDetailViewModel productDetailViewModel)
        {
            return;
        }

        // Each command is copied only when the view model provides one, so a null command never
        // clears what the control already holds.
        if (productDetailViewModel.GoBackCommand is not null)
        {
            BorderlessBackButton.Command = productDetailViewModel.GoBackCommand;
        }

        if (productDetailViewModel.FavoriteItemActionCommand is not null)
        {
            FavoriteItemTapGestureRecognizer.Command = productDetailViewModel.FavoriteItemActionCommand;
        }
    }

    protected override void BindProperties(ProductDetailViewModel viewModel)
    {
        base.BindProperties(viewModel);

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            productDisplay =>
            {
                // The favourite tap sends the current product as its parameter, so
                // FavoriteItemActionCommand acts on whichever product is displayed when the
                // display object is replaced.
                FavoriteItemTapGestureRecognizer.CommandParameter = productDisplay;
            });

        // This and the next binding watch the same IsFavorite path. This one picks the glyph and
        // the next picks the fill colour, so a favourite gets HeartOutlineContent drawn in
        // HeartOutlineFilled.
        SetBinding<ProductDetailViewModel, bool>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.IsFavorite,
            isFavorite => BallHeartImage.Source = isFavorite
                ? IconFont.HeartOutlineContent
                : IconFont.HeartOutlineLov);

        SetBinding<ProductDetailViewModel, bool>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.IsFavorite,
            isFavorite => BallHeartImage.FillColor = isFavorite
                ? Color.FromArgb(HexValue.HeartOutlineFilled)
                : Color.FromArgb(HexValue.HeartOutlineUnfilled));

        // Turning the setting off disables the whole products scroll view, not a single item.
        SetBinding<ProductDetailViewModel, bool>(viewModel, ViewModel => ViewModel.IsSwipeEnabled,
            isSwipeEnabled =>
            {
                ProductsScrollView.IsEnabled = isSwipeEnabled;
            });

        SetBinding<ProductDetailViewModel, ObservableCollection<string>>(viewModel, ViewModel => ViewModel.ProductImages,
            productImages =>
            {
                // Walks backwards so RemoveAt does not shift entries not yet checked. For ["a",
                // "", null], index 2 and then index 1 are removed and "a" stays. This edits the
                // view model's own collection.
                for (int i = productImages.Count - 1; i >= 0; i--)
                {
                    var imageUrl = productImages[i];
                    if (string.IsNullOrEmpty(imageUrl))
                    {
                        productImages.RemoveAt(i);
                    }
                }
            });

        SetBinding<ProductDetailViewModel, ObservableCollection<string>>(viewModel, ViewModel => ViewModel.ProductImages,
            productImages =>
            {
                if (productImages.Count > 1)
                {
                    StackLayoutLeftArrow.IsVisible = false;
                    StackLayoutRightArrow.IsVisible = false;
                }
                else
                {
                    StackLayoutLeftArrow.IsVisible = false;
                    StackLayoutRightArrow.IsVisible = false;
                }
            });

        // The automation name is set only for a non-empty name, so an empty name leaves the
        // previous automation name on the label.
        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.ProductName, productName =>
        {
            ProductNameLabel.Text = productName;

            if (!string.IsNullOrEmpty(productName))
                ProductNameLabel.SetAutomationPropertiesName($"Product name is {productName}");
        });

        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.ProductSizeDesc, productSizeDesc =>
        {
            ProductSizeLabel.Text = productSizeDesc;
        });

        SetBinding<ProductDetailViewModel, double>(viewModel,
            ViewModel => ViewModel.CurrentProductDisplay!.PromoPrice, promoPrice =>
            {
                // The "c" format uses the current culture's currency with its usual decimals, so
                // 3.49 is shown as e.g. "$3.49".
                PromoPriceLabel.Text = promoPrice.ToString("c");
                // Both promo labels always show the same formatted value.
                PromoPriceLabelPrice.Text = promoPrice.ToString("c");
            });

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel,
            ViewModel => ViewModel.CurrentProductDisplay, productDisplay =>
            {
                // PromoPrice is lifted to double? by ?., and null > 0 is false, so a missing
                // product hides both labels. A promo price of 0 or below hides them too.
                PromoPriceLabel.IsVisible = productDisplay?.PromoPrice > 0;
                PromoPriceLabelPrice.IsVisible = productDisplay?.PromoPrice > 0;
            });

        // The nullable flag counts as visible only when it is true. Null hides the price break-up
        // area.
        SetBinding<ProductDetailViewModel, bool?>(viewModel,
            ViewModel => ViewModel.CurrentProductDisplay!.IsSalePriceVisible, isVisible => PriceBreakUpArea.IsVisible = isVisible == true);

        SetBinding<ProductDetailViewModel, double>(viewModel,
            ViewModel => ViewModel.CurrentProductDisplay!.RegularPrice, regularPrice =>
            {
                RegularPriceLabel.Text = regularPrice.ToString("c");
            });

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel,
            ViewModel => ViewModel.CurrentProductDisplay, productDisplay =>
            {
                // Same rule as the promo labels: the label is shown only for a present product
                // with a price above 0.
                RegularPriceLabel.IsVisible = productDisplay?.RegularPrice > 0;
            });

        SetBinding<ProductDetailViewModel, bool>(viewModel,
            ViewModel => ViewModel.CurrentProductDisplay!.IsFullPriceVisible, isVisible => CouponEveryonesPriceLabel.IsVisible = isVisible);

        #region

        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.OfferText, offerLabel =>
        {
            ProductNameOfferLabel.Text = offerLabel;
            if (!string.IsNullOrEmpty(offerLabel))
                ProductNameOfferLabel.SetAutomationPropertiesName($"Offer percentage is {offerLabel}");
        });

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay, productnameOfferLabel =>
        {
            // The text is trimmed before its length is checked, so offer text of only spaces hides
            // the row. A null product or null text makes the comparison false.
            NameOfferLabel.IsVisible = productnameOfferLabel?.OfferText?.Trim().Length > 0;
        });

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay, productDisplay =>
        {
            // Both controls get the whole current product as their binding context, so bindings
            // declared inside them resolve against it. The value is read from viewModel rather
            // than from the callback argument.
            BindingFrame.BindingContext = viewModel?.CurrentProductDisplay;
            DynamicAisleLabel.BindingContext = viewModel?.CurrentProductDisplay;
        });
        
        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.Aisle, aisle =>
        {
            ProductAisleLabel.Text = aisle;

            if (!string.IsNullOrEmpty(aisle))
                ProductAisleLabel.SetAutomationPropertiesName($"Aisle details are {aisle}");
        });

        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.Aisle, aisle =>
        {
            // An empty, "0" or null aisle shows fixed text in place of the aisle value.
            DynamicAisleLabel.Text = aisle == "" || aisle == "0" || aisle == null ? "[Aisle all be displayed here]" : aisle;
        });
        

        #endregion

        // Set once when properties are bound and not tied to any path, so this image does not
        // change with the product.
        PromoVocImage.Source = IconFont.LoyaltyCardWithScanOutline;
        PromoVocImage.FillColor = IconFontColor.TextColor;

        // Only AddressLine2 is watched, but the callback reads the whole store address. The
        // routing control gets the store as its context before the null check, so it is updated
        // even when no address exists.
        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentStoreDisplay!.Address.AddressLine2, storeAddress =>
        {
            ResCommonTackingAndRouting.BindingContext = viewModel.CurrentStoreDisplay;
            if (viewModel.CurrentStoreDisplay?.Address is null)
                return;
            // The formatted address is used only for the accessibility name and hint below, not
            // for visible text.
            var formatedAddress = AddressHelper.GetFormattedAddressOnlyValues(viewModel.CurrentStoreDisplay.Address);
                if (viewModel.CurrentStoreDisplay.Address.AddressLine2.EmptyIfNull().Contains(","))
                {
                    AddressDirectionLabel.Text = AddressHelper
                    .GetPresentableAddress(
                    viewModel.CurrentStoreDisplay.Address.AddressLine1.EmptyIfNull(),
                    viewModel.CurrentStoreDisplay.Address.AddressLine2.EmptyIfNull(),
                    viewModel.CurrentStoreDisplay.Address.City.EmptyIfNull());
                    AddressDirectionLabelLocate.Text = AddressHelper
                    .GetPresentableAddress(
                    viewModel.CurrentStoreDisplay.Address.AddressLine1.EmptyIfNull(),
                    viewModel.CurrentStoreDisplay.Address.AddressLine2.EmptyIfNull(),  
                    viewModel.CurrentStoreDisplay.Address.City.EmptyIfNull());
                } else
                {
                  AddressDirectionLabel.Text = AddressHelper
                    .GetPresentableAddress(
                    viewModel.CurrentStoreDisplay.Address.AddressLine1.EmptyIfNull(),
                    viewModel.CurrentStoreDisplay.Address.AddressLine2.EmptyIfNull(),
                    viewModel.CurrentStoreDisplay.Address.City.EmptyIfNull());
                    AddressDirectionLabelLocate.Text = AddressHelper
                    .GetPresentableAddress(
                    viewModel.CurrentStoreDisplay.Address.AddressLine1.EmptyIfNull(),
                    viewModel.CurrentStoreDisplay.Address.AddressLine2.EmptyIfNull(),
                    string.Empty);
                }
          
                // Newlines become ", " so the spoken text runs as one line. For example, "1 Main
                // St\nTown" becomes "1 Main St, Town".
                string? modifiedFormattedAddress =  formatedAddress?.Replace("\n", ", ");
            if (!string.IsNullOrEmpty(modifiedFormattedAddress))
                AddressDirectionLabel.SetAutomationPropertiesName($"Store Address is {modifiedFormattedAddress}");
            // Runs even when modifiedFormattedAddress is null. String concatenation treats null as
            // empty, so the hint then has nothing between its two phrases.
            SemanticProperties.SetHint(AddressDirectionLabel, "You are in my local store, With this address " + modifiedFormattedAddress + " to go back, navigate to top of this page and select the back button.");

            AddressLocateLabel.Text = GoToStoreButtonLabel.Text
                                      = AddressHelper.GetPresentableAddress(
                                          viewModel.CurrentStoreDisplay.Address.AddressLine1.EmptyIfNull(),
                                          viewModel.CurrentStoreDisplay.Address.AddressLine2.EmptyIfNull(),
                                          string.Empty);

            // Checks the text just assigned above, so the name is set only when the two address
            // lines produced something.
            if (!string.IsNullOrEmpty(AddressLocateLabel.Text))
                AddressLocateLabel.SetAutomationPropertiesName($"Store locate address {AddressLocateLabel.Text}");
        });

        #region

        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.Description,
            description =>
        {
            // Only the text before the first "#6" is displayed. "Fresh bread#6 extra" shows "Fresh
            // bread", and a description starting with "#6" shows an empty label. The automation
            // name below still uses the full description.
            int firstHashIndex = 0;
            if (description?.Contains("#6") == true)
            {
                firstHashIndex = description.IndexOf("#6");
                ProductDescriptionLabel.Text = description.Substring(0, firstHashIndex);
            } else
            {
                ProductDescriptionLabel.Text = description;
            }
            if (!string.IsNullOrEmpty(description))
                ProductDescriptionLabel.SetAutomationPropertiesName($"Product Description is {description}");
        });

        // This label shows the full description, including anything after "#6".
        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.Description,
            description => ProductContentLabel.Text = description);

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            productContentDisplay => { if (!string.IsNullOrEmpty(productContentDisplay?.Description)) ProductContentLabel.SetAutomationPropertiesName($"Product Content is {productContentDisplay.Description}"); });

        // Every full stop is followed by a newline, then the trailing newline is trimmed. "Flour.
        // Salt." becomes "Flour.\n Salt.", keeping the space after the break. A null value stays
        // null because ?. skips the whole chain.
        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.Product!.SyndIngredients,
            syndIngredients => IngredientDescriptionLabel.Text
            = syndIngredients?.Replace(".", ".\n").TrimEnd('\n'));

        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.Product!.SyndIngredients,
            syndIngredients => { if (!string.IsNullOrEmpty(syndIngredients)) IngredientDescriptionLabel.SetAutomationPropertiesName($"Product Ingredients is {syndIngredients}"); });

        // The label text comes from AllergenText applied to the product's AllergyInformation. A
        // missing product passes null.
        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay => ProductIngredientsLabel.Text = AllergenText(indientDescriptionDisplay?.Product?.AllergyInformation));

        // AllergenText is called twice here, once for the emptiness check and once for the
        // automation name.
        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay => { if (!string.IsNullOrEmpty(AllergenText(indientDescriptionDisplay?.Product?.AllergyInformation))) ProductIngredientsLabel.SetAutomationPropertiesName($"Product allergens are {AllergenText(indientDescriptionDisplay?.Product?.AllergyInformation)}"); });

        // Each comma ends a line. "Australia,New Zealand" becomes "Australia,\nNew Zealand", and a
        // trailing comma leaves no empty last line.
        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay => ProductSowwWhereFromLabel.Text
            = indientDescriptionDisplay?.Product?.SyndOriginCountry?.Replace(",", ",\n").TrimEnd('\n'));

        // Uses the raw origin value, with commas and no line breaks, for the automation name.
        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay => { if (!string.IsNullOrEmpty(indientDescriptionDisplay?.Product?.SyndOriginCountry)) ProductSowwWhereFromLabel.SetAutomationPropertiesName($"Product where from is {indientDescriptionDisplay.Product?.SyndOriginCountry}"); });

        // Split at full stops in the same way as the ingredients.
        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay => ProductInstructionLabel.Text
            = indientDescriptionDisplay?.Product?.SyndPreparationInstructions?.Replace(".", ".\n").TrimEnd('\n'));

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay => { if (!string.IsNullOrEmpty(indientDescriptionDisplay?.Product?.SyndPreparationInstructions)) ProductInstructionLabel.SetAutomationPropertiesName($"How to prepare the product {indientDescriptionDisplay.Product?.SyndPreparationInstructions}"); });

        // "&nbsp;" entities are turned into plain spaces first, so they do not stay in the text
        // once it is split at full stops.
        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay => ProductCookInstructionLabel.Text
            = indientDescriptionDisplay?.Product?.SyndCookingInstructions?.Replace("&nbsp;", " ").Replace(".", ".\n").TrimEnd('\n').ToString());

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay => { if (!string.IsNullOrEmpty(indientDescriptionDisplay?.Product?.SyndCookingInstructions)) ProductCookInstructionLabel.SetAutomationPropertiesName($"How to cook the product {indientDescriptionDisplay?.Product?.SyndCookingInstructions}"); });
        
        // The four instruction fields are trimmed, null or empty results are dropped, and the rest
        // are joined with newlines. Thawing "Thaw overnight " plus DuringCooking "Stir", with the
        // other two null, gives "Thaw overnight\nStir". A field of only spaces is dropped after
        // Trim.
        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay => ProductBeforeYouHeatLabelInformation.Text = string.Join("\n", new[] {
                indientDescriptionDisplay?.Product?.ThawingInstructions?.Trim(),
                indientDescriptionDisplay?.Product?.StandingTimeInstructions?.Trim(),
                indientDescriptionDisplay?.Product?.BeforeYouBegin?.Trim(),
                indientDescriptionDisplay?.Product?.DuringCooking?.Trim()
            }.Where(s => !string.IsNullOrEmpty(s))));

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay =>
            {
                // Tests the untrimmed fields. Only when all four are null or empty is
                // NoInternetGrid shown and the text cleared. A field of only spaces counts as
                // present here, so the grid stays hidden even though the joined text above can be
                // empty.
                if (string.IsNullOrEmpty(indientDescriptionDisplay?.Product?.ThawingInstructions) && string.IsNullOrEmpty(indientDescriptionDisplay?.Product?.StandingTimeInstructions) && string.IsNullOrEmpty(indientDescriptionDisplay?.Product?.BeforeYouBegin) && string.IsNullOrEmpty(indientDescriptionDisplay?.Product?.DuringCooking))
                {
                    NoInternetImage.Source = IconFont.OfflineCloudOutline;
                    NoInternetImage.FillColor = Color.FromArgb("#DFE1E6");
                    NoInternetGrid.IsVisible = true;
                    ProductBeforeYouHeatLabelInformation.Text = string.Empty;
                    NoInternetImage.SetSemanticsForTitle();
                }
                else
                {
                    NoInternetImage.Source = IconFont.OfflineCloudOutline;
                    NoInternetImage.FillColor = Color.FromArgb("#DFE1E6");
                    NoInternetGrid.IsVisible = false;
                }

                // Reads the label's current text rather than the product, so the name follows
                // whatever text the label holds at this point.
                if (!string.IsNullOrEmpty(ProductBeforeYouHeatLabelInformation.Text))
                    ProductBeforeYouHeatLabelInformation.SetAutomationPropertiesName($"Product details to know before heating are {ProductBeforeYouHeatLabelInformation.Text}");
            });
       
        #endregion

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            indientDescriptionDisplay =>
            {
                // A null barcode hides the barcode grid and the nutrition panel and shows
                // NutrionalNoData. Any non-null barcode, even an empty one, shows them.
                if (indientDescriptionDisplay?.Product?.ProductBarcode == null)
                {
                    BarCodeGrid.IsVisible = false;
                    BarCodeGridLine.IsVisible = false;
                    BarcodeImageLabel.IsVisible = false;
                    NutrionalNoData.IsVisible = true;
                    NutrionalStackPanel.IsVisible = false;
                    // Clears the image and the short text so a previous product's barcode is not
                    // left on screen.
                    BarCodeImage.Source = "";
                    ProductBarcodeImageText.Text = "";
                    NutrionalNoData.SetSemanticsForTitle();
                } else
                {
                    BarCodeImage.Source = indientDescriptionDisplay?.Product?.ProductBarcode;
                    BarcodeImageLabel.IsVisible = true;
                    BarCodeGrid.IsVisible = true;
                    BarCodeGridLine.IsVisible = true;
                    NutrionalNoData.IsVisible = false;
                    NutrionalStackPanel.IsVisible = true;
                }
            });

        SetBinding<ProductDetailViewModel, ProductDisplay?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay,
            BarCodeImageDisplay =>
            {
                // With a null barcode this callback does nothing. The blanking is done only by the
                // callback above.
                if (BarCodeImageDisplay?.Product?.ProductBarcode != null)
                {
                    // Shows only the last six characters of the barcode, e.g. "9300633123456"
                    // becomes "123456". A barcode shorter than six characters is shown whole.
                    var productBarcode = BarCodeImageDisplay.Product.ProductBarcode;
                    ProductBarcodeImageText.Text = productBarcode.Length > 6 ? productBarcode[^6..] : productBarcode;
                    ProductBarcodeImageText.IsVisible = true;
                }
            });

        // Only null counts as missing. An empty string is treated as an image and assigned as the
        // source, with the display label shown.
        SetBinding<ProductDetailViewModel, string?>(viewModel, ViewModel => ViewModel.CurrentProductDisplay!.NutritionalImage,
            nutritionalImage =>
            {
                if (nutritionalImage == null)
                {
                    NutritionalImageLabelPage4.IsVisible = true;
                    NutritionalImageDisplayLabel.IsVisible = false;
                    NutritionalImageDisplay.Source = "";
                }
                else
                {
                    NutritionalImageLabelPage4.IsVisible = false;
                    NutritionalImageDisplayLabel.IsVisible = true;
                    NutritionalImageDisplay.Source = nutritionalImage;
                }
            });
    }
}
