/*
 * Bundles recipe query parameters that are set through one constructor: banner, member, paging,
 * sort order, an optional recipe id and two category filter lists.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Services.Api.Recipes.Models
{
    /// <summary>
    /// Request to get a list of recipes
    /// </summary>
    [ExcludeFromCodeCoverage(Justification = "Request model")]
    internal sealed class RecipeListRequest
    {
        public RecipeListRequest(int bannerId, string memberID, int? recipesCount = 0, int paginationLimit = 40,
            string sortOrder = "newest", string recipeID = null, List<string> categoryFilter = null, List<string> categoryOrFilter = null)
        {
            BannerId = bannerId;
            MemberID = memberID;
            PaginationLimit = paginationLimit;
            // The recipes count becomes the paging offset, so passing 40 already-loaded recipes
            // with the default limit of 40 asks for items 40 to 79; a null count stays null.
            PaginationOffset = recipesCount;
            SortOrder = sortOrder;
            RecipeID = recipeID; //To set Recipe detail Required param
            // Only this filter is replaced by an empty list when null; CategoryOrFilter keeps a
            // null.
            CategoryFilter = categoryFilter ?? new List<string>();
            CategoryOrFilter = categoryOrFilter;
        }

        public int BannerId { get; set; }

        public string MemberID { get; set; }

        public int PaginationLimit { get; set; }

        public int? PaginationOffset { get; set; }

        public string SortOrder { get; set; }

        public string RecipeID { get; set; } //To set Recipe detail Required param

        public List<string> CategoryFilter { get; set; }

        public List<string> CategoryOrFilter { get; set; }

        public int TotalTimeMins { get; set; }

    }
}
