/*
 * Immutable holder that carries one source string, fixed at construction.
 */
namespace DrariNo.ViewModels.Lists
{
    public class ListFavoritedItemsParameter
    {
        public ListFavoritedItemsParameter(string source) => Source = source;
        public string Source { get; }
    }
}
