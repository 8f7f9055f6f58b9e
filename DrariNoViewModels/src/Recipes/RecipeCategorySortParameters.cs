/*
 * Carries a sort choice between caller and sort screen; Type can be rewritten by that screen,
 * while CategoryId is fixed at construction.
 */
using DrariNo.Models.Recipe;
using System;

namespace DrariNo.ViewModels.Recipes
{
    internal class RecipeCategorySortParameters
    {
        public RecipeCategorySortParameters(RecipeCategorySortTypes type, string categoryId)
        {
            Type = type;
            CategoryId = categoryId;
        }

        public RecipeCategorySortTypes Type { get; set; }

        public string CategoryId { get; private set; }
    }
}
