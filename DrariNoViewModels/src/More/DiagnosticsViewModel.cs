/*
 * Collects diagnostic key/value pairs from several sources into named groups for display. When
 * initialization runs, LoadProperties reads static ApplicationSettings properties and the public
 * properties of the settings and shared services by reflection. It then reads a fixed set of
 * preference keys and fetches the shopping lists for the member id, serializing them to JSON. Each
 * group is built locally and appended to GroupedProperties only after every read, in a fixed
 * order, before ShowProperties is set. A read that throws is written to the console and its entry
 * is skipped, so a group can end up partial or empty.
 */
namespace DrariNo.ViewModels.More;
using CommunityToolkit.Mvvm.ComponentModel;
using Newtonsoft.Json;
using DrariNo.Models.Lists;
using DrariNo.Services.Api.Lists;
using DrariNo.Services.Configuration;
using DrariNo.Services.Data;
using DrariNo.Services.Device;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

/// <summary>
///     The diagnostics view model.
/// </summary>
public partial class DiagnosticsViewModel : ViewModelBase
{
    /// <summary>
    /// The four service fields are set once in the constructor and read only by LoadProperties.
    /// </summary>
    [AllowNull] private ISharedService _sharedService;
    [AllowNull] private IShoppingListService _shoppingListService;
    [AllowNull] private ISettingsService _settingsService;
    [AllowNull] private IPreferencesService _preferencesService;
    /// <summary>
    /// Preference keys read as nullable Guid values; each becomes one entry in the
    /// PreferencesService group, ahead of the string keys.
    /// </summary>
    private readonly string[] _preferenceGuidKeys = ["activeshoppinglistid"];
    /// <summary>
    /// Preference keys read as strings, appended in this array order after the Guid keys.
    /// </summary>
    private readonly string[] _preferenceStringKeys = ["userstoreid", "settings_error_reporting_id", "tenantid", "segmemberid", "aaduserguid", "userguid", "createddatetime", "walletnumber", "crcnumber", "phone", "email", "lastname", "firstname", "displayname", "username", "userid"];

    /// <summary>
    ///     Initializes a new instance of the <see cref="DiagnosticsViewModel"/> class.
    /// </summary>
    /// <param name="navigationService"> The navigation service. </param>
    /// <param name="configurationService"> The configuration service. </param>
    /// <param name="dynatraceService"> The dynatrace service. </param>
    /// <param name="settingsService"> The settings service. </param>
    /// <param name="sharedService">The shared service.</param>
    /// <param name="preferencesService">The preferences service.</param>
    /// <param name="shoppingListService">The shopping list service.</param>
    public DiagnosticsViewModel(
    // Base.
    INavigationService navigationService,
    IConfigurationService configurationService,
    IDynatraceService dynatraceService,

    // Required.
    ISettingsService settingsService,
    ISharedService sharedService,
    IPreferencesService preferencesService,
    IShoppingListService shoppingListService)
    : base(navigationService, configurationService, dynatraceService)
    {
        _settingsService = settingsService;
        _sharedService = sharedService;
        _preferencesService = preferencesService;
        _shoppingListService = shoppingListService;
        // Starts empty; LoadProperties appends exactly five groups each time it runs.
        GroupedProperties = [];
    }

    /// <summary>
    ///     Gets or sets a value indicating whether show properties.
    /// </summary>
    [ObservableProperty]
    private bool _showProperties;

    /// <summary>
    ///     Gets the grouped properties.
    /// </summary>
    public ObservableCollection<GroupedObservableCollection<string, KeyValuePair<string, string>>> GroupedProperties { get; }

    /// <summary>
    ///     Initialize with the provided parameter.
    /// </summary>
    /// <param name="parameter"> The parameter. </param>
    protected override void InitializeInternal(object? parameter)
    {
        // The base initialization runs before the load starts.
        base.InitializeInternal(parameter);
        // LoadProperties is async void and not awaited, so this method returns before the shopping
        // list request completes.
        LoadProperties();
    }

    /// <summary>
    /// Builds all five groups in local collections first, so the bound collection changes only at
    /// the end, after the shopping list await.
    /// </summary>
    private async void LoadProperties()
    {
        var appSettingsGroup = new GroupedObservableCollection<string, KeyValuePair<string, string>>("ApplicationSettings");
        // GetProperties returns only public properties, and GetValue(null) reads them without an
        // instance, as static values.
        var appSettingsProperties = typeof(ApplicationSettings).GetProperties();
        foreach (var property in appSettingsProperties)
        {
            // A null property value is shown as the text "null".
            appSettingsGroup.Add(new KeyValuePair<string, string>(property.Name, property.GetValue(null)?.ToString() ?? "null"));
        }

        var settingsGroup = new GroupedObservableCollection<string, KeyValuePair<string, string>>("SettingsService");
        // Uses the runtime type, so public properties of the concrete class are listed, not only
        // those declared on the interface.
        var settingsProperties = _settingsService.GetType().GetProperties();
        foreach (var property in settingsProperties)
        {
            // The try is per property, so one getter that throws drops only that entry.
            try
            {
                settingsGroup.Add(new KeyValuePair<string, string>(property.Name, property.GetValue(_settingsService)?.ToString() ?? "null"));
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
            }
        }

        var sharedGroup = new GroupedObservableCollection<string, KeyValuePair<string, string>>("SharedService");
        // As with the settings group, the concrete type's public properties are read one at a
        // time.
        var sharedProperties = _sharedService.GetType().GetProperties();
        foreach (var property in sharedProperties)
        {
            try
            {
                sharedGroup.Add(new KeyValuePair<string, string>(property.Name, property.GetValue(_sharedService)?.ToString() ?? "null"));
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
            }
        }

        var preferencesGroup = new GroupedObservableCollection<string, KeyValuePair<string, string>>("PreferencesService");
        foreach (var key in _preferenceGuidKeys)
        {
            try
            {
                // Passes Guid.Empty as the default value, typed as Guid? so that the nullable
                // overload is used.
                var value = _preferencesService.Get(key, (Guid?)Guid.Empty);
                preferencesGroup.Add(new KeyValuePair<string, string>(key, value.ToString() ?? "null value"));
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
            }
        }

        foreach (var key in _preferenceStringKeys)
        {
            try
            {
                // Passes an empty string as the default value for each key.
                var value = _preferencesService.Get(key, string.Empty);
                preferencesGroup.Add(new KeyValuePair<string, string>(key, value));
            }
            catch (System.Exception e)
            {
                Console.WriteLine(e);
            }
        }

        var shoppingListGroup = new GroupedObservableCollection<string, KeyValuePair<string, string>>("ShoppingLists");
        try
        {
            var listsValue = "null result";
            // The member id comes from the settings service; awaiting here suspends the method
            // before any group is added to GroupedProperties.
            var lists = await _shoppingListService.GetShoppingLists(_settingsService.JALVIRIOMemberId);
            if (lists is not null)
            {
                // The whole result is serialized into a single JSON string stored under one
                // "Lists" entry.
                listsValue = JsonConvert.SerializeObject(lists);
            }
            // If the call or serialization throws, this line is skipped and the ShoppingLists
            // group stays empty but is still added below.
            shoppingListGroup.Add(new KeyValuePair<string, string>("Lists", listsValue));
        }
        catch (System.Exception e)
        {
            Console.WriteLine(e);
        }

        // Groups are appended in this fixed order, which is the order they are shown.
        GroupedProperties.Add(appSettingsGroup);
        GroupedProperties.Add(settingsGroup);
        GroupedProperties.Add(sharedGroup);
        GroupedProperties.Add(preferencesGroup);
        GroupedProperties.Add(shoppingListGroup);
        // Set only after all five groups are added.
        ShowProperties = true;
    }
}

/// <summary>
/// An observable list of string pairs that also carries a Name of type K, fixed at construction.
/// </summary>
public class GroupedObservableCollection<K, T> : ObservableCollection<KeyValuePair<string, string>>
{
    public GroupedObservableCollection(K key)
    {
        // The key passed in becomes the group's Name; the private setter keeps it from changing
        // afterwards.
        Name = key;
    }

    public K Name { get; private set; }
}
