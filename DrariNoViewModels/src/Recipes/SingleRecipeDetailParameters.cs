/*
 * Carries one recipe display as a navigation parameter, set through the constructor.
 */
namespace DrariNo.ViewModels.Recipes
{
    using Support;
    public class SingleRecipeDetailParameters
    {
        public SingleRecipeDetailParameters(RecipeDisplay RecipeItem) => ReceiptItemList = RecipeItem;

        public RecipeDisplay ReceiptItemList { get; set; }
    }
}
