namespace DrariNo.Models.Recipe;

/// <summary>
/// Sort orders of a recipe list. The member name is part of the localization key
/// "RecipeCategorySort{type}".
/// </summary>
public enum RecipeCategorySortTypes
{
    RecipeCategorySortDate,
    Newest,
    Rating,
    Totaltime,
}
