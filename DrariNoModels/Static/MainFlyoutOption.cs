namespace DrariNo.Models.Static;

public enum MainFlyoutOption
{
    HOME_SCREEN,
    VIEW_LIST
}
