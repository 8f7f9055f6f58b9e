/*
 * Holds the image file names for the five shell tabs as observable properties, so bound tab icons
 * update whenever one is set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace DrariNo.ViewModels;

public partial class ShellViewModel : ObservableObject
{
    [ObservableProperty]
    private string _homeIcon = "tab_home.png";

    [ObservableProperty]
    private string _adIcon = "tab_ad.png";

    [ObservableProperty]
    private string _rewardsIcon = "tab_rewards.png";

    [ObservableProperty]
    private string _listIcon = "tab_lists.png";

    [ObservableProperty]
    private string _moreIcon = "tab_more.png";

    public void ConfigureTutorialState()
    {
    }
}
