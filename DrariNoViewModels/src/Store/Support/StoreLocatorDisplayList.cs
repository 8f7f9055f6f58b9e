/*
 * Holds a store locator entry with a bindable favorite icon, and a message that carries a bool
 * telling listeners to update map pins.
 */
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging.Messages;
using DrariNo.Models.Store;

namespace DrariNo.ViewModels.Store.Support
{
	public partial class StoreLocatorDisplayList : ObservableObject
    {
        [ObservableProperty]
		private string _favoriteIcon;

        public StoreLocatorDisplay StoreLocatorDisplayItem { get; set; }
    }

    [ExcludeFromCodeCoverage(Justification = "Data model")]
    public class UpdateMapPinsMessage : ValueChangedMessage<bool>
    {
        public UpdateMapPinsMessage(bool value) : base(value) { }
    }
}
