namespace DrariNo.ViewModels;

public static class StringConstants
{
    /// <summary>
    /// The list-logic strings, passed where ILocalizationService.GetString takes its fallback.
    /// </summary>
    public const string Res_ListLogics = "ListLogics/Strings";
}
