/*
 * Wraps a ShoppingList for binding. Most properties pass reads and writes through to the wrapped
 * model and ignore writes when it is null. Setting Products or AdhocProducts through the wrapper
 * rebuilds ProductList as ProductDisplay items, and the ProductList setter then picks the
 * thumbnail shown in FirstProductImage. The localization service every ProductDisplay needs is
 * resolved lazily from Ioc.Default and cached in a static field shared by all instances.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using DrariNo.Models.Lists;
using DrariNo.Services.Device;
using CommunityToolkit.Mvvm.DependencyInjection;

namespace DrariNo.ViewModels.Lists.Support
{
    public partial class ShoppingListDisplay : ObservableObject
    {
        #region Member Attributes

        private static ILocalizationService _localizationService;
        /// <summary>
        /// Because of ??=, a null result from GetService is not cached, so resolution is retried on
        /// the next read.
        /// </summary>
        public static ILocalizationService LocalizationService =>
        _localizationService ??= Ioc.Default.GetService<ILocalizationService>();
        [ObservableProperty] private ShoppingList _shoppingList;
        /// <summary>
        /// Placeholder image name, used both as the fallback thumbnail and to skip products that
        /// only show the placeholder.
        /// </summary>
        private readonly string _generalItemIcon = "product.png";

        [ObservableProperty] private string _firstProductImage = string.Empty;
        [ObservableProperty] private int _availableProductCount;
        [ObservableProperty] private bool _hideCheckedItem;
        [ObservableProperty] private bool _isSelected;
        [ObservableProperty] private bool _isBorder;

        #endregion

        #region Constructors

        public ShoppingListDisplay(ShoppingList shoppingListObj)
        {
            // Initialize with default values if null
            ShoppingList = shoppingListObj ?? new ShoppingList();
            
            // Call the method to update the ProductList based on the current Products and AdhocProducts
            UpdateProductList();
        }

        #endregion

        #region General Methods

        public int ListOrder { get; set; }

        public string ListItemCount { get; set; } = string.Empty;
        private List<ProductDisplay> _productList = [];
        public List<ProductDisplay> ProductList
        {
            get => _productList;
            set
            {
                SetProperty(ref _productList, value);

                if (_productList?.Count > 0)
                {
                    // Adhoc products are never used as the thumbnail, and when HideCheckedItem is
                    // set, selected products are skipped too. For [adhoc, A selected with a.png, B
                    // with b.png], the result is b.png with HideCheckedItem set and a.png without
                    // it. The choice is made only when ProductList is assigned.
                    var productDisplay = HideCheckedItem ? _productList.Find(x => !x.IsAdhoc && !x.IsSelected && x.FrontImage != _generalItemIcon)
                    : _productList.Find(x => !x.IsAdhoc && x.FrontImage != _generalItemIcon);
                    FirstProductImage = productDisplay != null && !string.IsNullOrEmpty(productDisplay.FrontImage) ? productDisplay.FrontImage : _generalItemIcon;
                }
                else
                {
                    // If the ProductList is empty, set FirstProductImage to an empty string
                    FirstProductImage = string.Empty;
                }
            }
        }

        public string? Name
        {
            get => ShoppingList?.Name;
            set
            {
                // The value is written only when it differs from the model's name.
                if (ShoppingList != null && ShoppingList.Name != value)
                {
                    ShoppingList.Name = value;
                }
            }
        }

        /// <summary>
        /// Replacing the list rebuilds ProductList, but adding to or removing from the returned
        /// list in place does not.
        /// </summary>
        public List<Product>? Products
        {
            get => ShoppingList?.Products;
            set
            {
                if (ShoppingList != null)
                {
                    ShoppingList.Products = value;
                    UpdateProductList();
                }
            }
        }

        public List<Product>? AdhocProducts
        {
            get => ShoppingList?.AdhocProducts;
            set
            {
                if (ShoppingList != null)
                {
                    ShoppingList.AdhocProducts = value;
                    UpdateProductList();
                }
            }
        }

        public string FormattedProductCount
        {
            get
            {
                int count = (Products?.Count ?? 0) + (AdhocProducts?.Count ?? 0);
                // Counts both lists, so 0 gives "0 items", 1 gives "1 item" and 3 gives "3 items".
                return count == 1 ? "1 item" : $"{count} items";
            }
        }
        public DateTime CreatedDate
        {
            // Falls back to DateTime's default value when there is no wrapped list.
            get => ShoppingList?.CreatedDate ?? default;
            set
            {
                if (ShoppingList != null)
                {
                    ShoppingList.CreatedDate = value;
                }
            }
        }

        public DateTime? UpdatedDate
        {
            get => ShoppingList?.UpdatedDate;
            set
            {
                if (ShoppingList != null)
                {
                    ShoppingList.UpdatedDate = value;
                }
            }
        }

        public string? CustomerId
        {
            get => ShoppingList?.CustomerId;
            set
            {
                if (ShoppingList != null)
                {
                    ShoppingList.CustomerId = value;
                }
            }
        }

        public bool IsDelete
        {
            get => ShoppingList?.IsDelete ?? false;
            set
            {
                if (ShoppingList != null)
                {
                    ShoppingList.IsDelete = value;
                }
            }
        }

        /// <summary>
        /// Regular products come first, then adhoc ones, each in its original order. Assigning
        /// through the ProductList property recomputes FirstProductImage. When no localization
        /// service resolves, the method returns early and the previous ProductList stays.
        /// </summary>
        private void UpdateProductList()
        {
            if (LocalizationService is null)
                return;
            List<ProductDisplay> productList = [];
            if (Products != null && Products.Count > 0)
            {
                Products.ForEach(x => productList.Add(new ProductDisplay(x, LocalizationService)));
            }

            if (AdhocProducts != null && AdhocProducts.Count > 0)
            {
                AdhocProducts.ForEach(x => productList.Add(new ProductDisplay(x, LocalizationService)));
            }
            ProductList = productList;
        }

        #endregion
    }
}
