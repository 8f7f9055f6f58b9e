/*
 * A header that places a StoreDropdown below the content of ViewHeader and feeds it the store
 * title, the open flag and the details command. It does this through bindings whose source is the
 * header itself. The constructor adds two grid rows and builds the dropdown and its centred
 * container. CreateStoreDropdown then wires the bindings and places the container, so setting
 * these header properties is what updates the dropdown.
 */
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using DrariNo.Controls.View;

namespace DrariNo.Controls.View;

public class StoreViewHeader : ViewHeader
{
    public static readonly BindableProperty StoreDropdownOpenProperty = BindableProperty.Create(
        nameof(StoreDropdownOpen),
        typeof(bool),
        typeof(StoreViewHeader),
        false);

    public static readonly BindableProperty StoreTitleProperty = BindableProperty.Create(
        nameof(StoreTitle),
        typeof(string),
        typeof(StoreViewHeader));

    public static readonly BindableProperty ShowStoreDetailsCommandProperty = BindableProperty.Create(
        nameof(ShowStoreDetailsCommand),
        typeof(IRelayCommand),
        typeof(StoreViewHeader));

    private readonly VerticalStackLayout _storeDropdownContainer;

    private readonly StoreDropdown _storeDropdown;

    public StoreViewHeader()
    {
        // These two auto-height rows make row index 1 exist for the container that
        // CreateStoreDropdown places there.
        _content.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
        _content.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });

        // The dropdown's BindingContext is this header, so the path strings in CreateStoreDropdown
        // resolve against the header's own properties and not against any view model.
        _storeDropdown = new StoreDropdown() { BindingContext = this };
        _storeDropdownContainer = new VerticalStackLayout()
        {
            HorizontalOptions = LayoutOptions.Center,
            Spacing = 8
        };

        CreateStoreDropdown();
    }

    protected override void SetAutomationId()
    {
        base.SetAutomationId();

        // The id is the header's id plus "_storeDropdown", so "Home" gives "Home_storeDropdown".
        var storeDropdownAutomationId = $"{AutomationId}_";
        _storeDropdown.AutomationId = $"{storeDropdownAutomationId}storeDropdown";
    }

    private void CreateStoreDropdown()
    {
        // Paths must match the header's property names exactly, because a misspelt path fails
        // silently at runtime. Title flows one way, from the header to the dropdown only.
        _storeDropdown.SetBinding(StoreDropdown.TitleProperty, new Binding("StoreTitle", BindingMode.OneWay));
        _storeDropdown.SetBinding(CommandableGrid.CommandProperty, new Binding("ShowStoreDetailsCommand"));
        _storeDropdown.SetBinding(StoreDropdown.StoreDropdownOpenProperty, new Binding("StoreDropdownOpen"));

        _storeDropdownContainer.Add(_storeDropdown);
        // The container goes into column 1, row 1 of the header grid.
        _content.Add(_storeDropdownContainer, 1, 1);
    }

    public bool StoreDropdownOpen
    {
        get => (bool)GetValue(StoreDropdownOpenProperty);
        set => SetValue(StoreDropdownOpenProperty, value);
    }

    public string StoreTitle
    {
        get => (string)GetValue(StoreTitleProperty);
        set => SetValue(StoreTitleProperty, value);
    }

    public IRelayCommand ShowStoreDetailsCommand
    {
        get => (IRelayCommand)GetValue(ShowStoreDetailsCommandProperty);
        set => SetValue(ShowStoreDetailsCommandProperty, value);
    }
}
