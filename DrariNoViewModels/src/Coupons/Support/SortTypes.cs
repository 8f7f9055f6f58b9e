/*
 * Names the sort orders offered for coupons, from relevance to alphabetical.
 */
namespace DrariNo.ViewModels.Coupons.Support
{
    public enum SortTypes
    {
        Relevance,
        Newest,
        ExpiringSoon,
        Value,
        AlphabeticalAscending,
        AlphabeticalDescending,
        Other
    }
}
