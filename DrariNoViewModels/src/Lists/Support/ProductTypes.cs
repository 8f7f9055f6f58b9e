namespace DrariNo.ViewModels.Lists.Support
{
    /// <summary>
    /// Generic is 0, so a product whose type is never set counts as Generic, not Known.
    /// </summary>
    public enum ProductTypes
    {
        /// <summary>
        /// Types that are products given to us by a 3rd part product API's.
        /// </summary>
        Generic,

        /// <summary>
        /// Types determined by the utility of a flag from a registered and "known" shopping list.
        /// </summary>
        Known,

        /// <summary>
        /// Free-text items the user typed into a list (Product.IsAdhoc).
        /// </summary>
        Adhoc,

        /// <summary>
        /// Catalog products.
        /// </summary>
        Regular,
    }
}
