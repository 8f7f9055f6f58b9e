namespace DrariNo.Services.Data;

/// <summary>
/// The signed-in member's settings, each kept under its own key through the preferences service,
/// so they survive a restart. UserStoreId shares its key with ApplicationSettings.UserStoreId:
/// both name the one chosen store. Only settable properties are public, because sign-out resets
/// every public property of this class through reflection; IsLoggedIn is implemented explicitly.
/// </summary>
public class SettingsService : ISettingsService
{
    private readonly IPreferencesService _preferences;

    public SettingsService(IPreferencesService preferencesService)
    {
        _preferences = preferencesService;
    }

    public string UserId
    {
        get => _preferences.Get(nameof(UserId), string.Empty);
        set => _preferences.Set(nameof(UserId), value ?? string.Empty);
    }

    public int LoginAttempts
    {
        get => _preferences.Get(nameof(LoginAttempts), 0);
        set => _preferences.Set(nameof(LoginAttempts), value);
    }

    public string UserName
    {
        get => _preferences.Get(nameof(UserName), string.Empty);
        set => _preferences.Set(nameof(UserName), value ?? string.Empty);
    }

    public string DisplayName
    {
        get => _preferences.Get(nameof(DisplayName), string.Empty);
        set => _preferences.Set(nameof(DisplayName), value ?? string.Empty);
    }

    /// <summary>
    /// The same key as ApplicationSettings.FirstName: one first name for the member.
    /// </summary>
    public string FirstName
    {
        get => _preferences.Get(nameof(FirstName), string.Empty);
        set => _preferences.Set(nameof(FirstName), value ?? string.Empty);
    }

    public string LastName
    {
        get => _preferences.Get(nameof(LastName), string.Empty);
        set => _preferences.Set(nameof(LastName), value ?? string.Empty);
    }

    public string Email
    {
        get => _preferences.Get(nameof(Email), string.Empty);
        set => _preferences.Set(nameof(Email), value ?? string.Empty);
    }

    public string Phone
    {
        get => _preferences.Get(nameof(Phone), string.Empty);
        set => _preferences.Set(nameof(Phone), value ?? string.Empty);
    }

    public string UserGuid
    {
        get => _preferences.Get(nameof(UserGuid), string.Empty);
        set => _preferences.Set(nameof(UserGuid), value ?? string.Empty);
    }

    /// <summary>
    /// A member is signed in once the identity service has stored the member id of its token.
    /// </summary>
    bool ISettingsService.IsLoggedIn => !string.IsNullOrEmpty(JALVIRIOMemberId);

    public string TenantId
    {
        get => _preferences.Get(nameof(TenantId), string.Empty);
        set => _preferences.Set(nameof(TenantId), value ?? string.Empty);
    }

    public string AADUserGuid
    {
        get => _preferences.Get(nameof(AADUserGuid), string.Empty);
        set => _preferences.Set(nameof(AADUserGuid), value ?? string.Empty);
    }

    public string JALVIRIOMemberId
    {
        get => _preferences.Get(nameof(JALVIRIOMemberId), string.Empty);
        set => _preferences.Set(nameof(JALVIRIOMemberId), value ?? string.Empty);
    }

    public string CRCNumber
    {
        get => _preferences.Get(nameof(CRCNumber), string.Empty);
        set => _preferences.Set(nameof(CRCNumber), value ?? string.Empty);
    }

    public bool AlcoholOptInStatus
    {
        get => _preferences.Get(nameof(AlcoholOptInStatus), false);
        set => _preferences.Set(nameof(AlcoholOptInStatus), value);
    }

    public string WalletId
    {
        get => _preferences.Get(nameof(WalletId), string.Empty);
        set => _preferences.Set(nameof(WalletId), value ?? string.Empty);
    }

    public string CreatedDateTime
    {
        get => _preferences.Get(nameof(CreatedDateTime), string.Empty);
        set => _preferences.Set(nameof(CreatedDateTime), value ?? string.Empty);
    }

    /// <summary>
    /// The chosen store. Stored under "UserStoreId", the key ApplicationSettings.UserStoreId
    /// reads, so both always agree.
    /// </summary>
    public string UserStoreId
    {
        get => _preferences.Get(nameof(UserStoreId), string.Empty);
        set => _preferences.Set(nameof(UserStoreId), value ?? string.Empty);
    }

    public Guid? ActiveShoppingListId
    {
        get => _preferences.Get(nameof(ActiveShoppingListId), (Guid?)null);
        set => _preferences.Set(nameof(ActiveShoppingListId), value);
    }
}
