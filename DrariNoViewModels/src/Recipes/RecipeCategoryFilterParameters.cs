/*
 * Carries a recipe category filter's state between a caller and the filter screen: the primary
 * category, the selected category ids, and the favorites and all flags. The filter screen refills
 * ActiveCategoryIds in place and sets IsChanged.
 */
using System.Collections.Generic;

namespace DrariNo.ViewModels.Recipes
{
    internal class RecipeCategoryFilterParameters
    {
        public RecipeCategoryFilterParameters(string primaryCategoryId, bool isFavorite, bool isAll)
        {
            PrimaryCategoryId = primaryCategoryId;
            // This constructor starts with an empty list, so ActiveCategoryIds is never null here.
            ActiveCategoryIds = new List<string>();
            IsFavorites = isFavorite;
            IsAll = isAll;
        }

        public RecipeCategoryFilterParameters(string primaryCategoryId, List<string> activeCategoryIds, bool isFavorite, bool isAll)
        {
            PrimaryCategoryId = primaryCategoryId;
            ActiveCategoryIds = activeCategoryIds;
            IsFavorites = isFavorite;
            IsAll = isAll;
        }

        public string PrimaryCategoryId { get; private set; }

        public List<string> ActiveCategoryIds { get; private set; }

        public bool IsChanged { get; set; }

        public bool IsAll { get; set; }
        public bool IsFavorites { get; set; }
    }
}
