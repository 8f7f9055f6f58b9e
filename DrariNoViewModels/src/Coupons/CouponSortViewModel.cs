/*
 * Runs a coupon sort picker. Initialization needs a CouponSortParameters object, builds six
 * localized options with Relevance preselected, then moves the selection to the parameters'
 * current sort type. Tapping an option keeps only that option selected. Applying writes the chosen
 * type back into the same parameters object before navigating back.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using DrariNo.ViewModels.Coupons.Support;
using System.Linq;

namespace DrariNo.ViewModels.Coupons;

public partial class CouponSortViewModel : ViewModelBase
{
    #region Properties

    public ObservableCollection<SortOption> SortOptions { get; } = new ObservableCollection<SortOption>(); // Sort options.

    #endregion

    #region Constructors

    public CouponSortViewModel(
        INavigationService navigationService,
        IConfigurationService configurationService,
        IDynatraceService dynatraceService,
        ILocalizationService localizationService)
        : base(navigationService, configurationService, dynatraceService)
    {
        this._localizationService = localizationService;
    }

    #endregion

    #region Initialize

    protected override async void InitializeInternal(object parameter)
    {
        base.InitializeInternal(parameter);

        // Without sort parameters there is nothing to apply the result to, so the page goes back.
        if (parameter is CouponSortParameters sortParameters)
        {
            _sortParameters = sortParameters;
            GenerateOptions();
            SetSelectedOption();
        }
        else
        {
            await GoBack();
        }
        
    }

    #endregion
    #region Fields

    private readonly ILocalizationService _localizationService;  // Provide localization services.
    private CouponSortParameters _sortParameters;

    #endregion
    #region Commands

    [RelayCommand]
    private async Task AppleSort()
    {
        // If no option is selected, or the parameters are missing, the sort type is left unchanged
        // and the page still closes.
        var selectedOption = SortOptions.FirstOrDefault(x => x.IsSelected);
        if (selectedOption != null && _sortParameters != null)
            _sortParameters.SortType = selectedOption.Type;

        await GoBack();
    }

    [RelayCommand]
    private void ItemSelected(SortOption selected)
    {
        // Selection is exclusive, so only the tapped option stays selected; passing null clears
        // them all.
        foreach (var option in SortOptions)
            option.IsSelected = option == selected;
    }

    #endregion

    #region Private Methods

    private void GenerateOptions()
    {
        SortOptions.Clear();

        // Relevance starts selected so that one option is chosen even when the incoming sort type
        // matches none of these six.
        SortOptions.Add(new SortOption(_localizationService.GetString("RelevanceText"), SortTypes.Relevance, true));
        SortOptions.Add(new SortOption(_localizationService.GetString("NewestText"), SortTypes.Newest));
        SortOptions.Add(new SortOption(_localizationService.GetString("ExpiringSoonText"), SortTypes.ExpiringSoon));
        SortOptions.Add(new SortOption(_localizationService.GetString("ValueText"), SortTypes.Value));
        SortOptions.Add(new SortOption(_localizationService.GetString("AToZText"), SortTypes.AlphabeticalAscending));
        SortOptions.Add(new SortOption(_localizationService.GetString("ZToAText"), SortTypes.AlphabeticalDescending));
    }

    private void SetSelectedOption()
    {
        if (_sortParameters != null)
        {
            // Options are matched by type. When nothing matches, such as SortTypes.Other, the
            // Relevance default stays selected.
            var selectedOption = SortOptions.FirstOrDefault(x => x.Type == _sortParameters.SortType);

            if (selectedOption != null)
            {
                ItemSelected(selectedOption);
            }
        }
    }

    #endregion
}

/// <summary>
/// A mutable holder: the sort page changes SortType in place, so whoever holds the same instance
/// sees the new choice after navigating back.
/// </summary>
public class CouponSortParameters
{
    public CouponSortParameters(SortTypes sortType)
    {
        SortType = sortType;
    }

    public SortTypes SortType { get; set; } // Applied sort type.
}
