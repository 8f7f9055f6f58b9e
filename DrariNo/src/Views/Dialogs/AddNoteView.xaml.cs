/*
 * Dialog page that takes its view model from the service container and hides the soft keyboard
 * when a close-keyboard message arrives, stopping listening once the page disappears.
 */
using DrariNo.ViewModels;
using DrariNo.ViewModels.Messages;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Messaging;

namespace DrariNo.Views.Dialogs;

public partial class AddNoteView : ViewBase
{
	public AddNoteView()
	{
		InitializeComponent();

		ViewModel = Ioc.Default.GetService<AddNoteViewModel>();

		WeakReferenceMessenger.Default.Register<CloseKeyboardMessage>(this, (obj, msg) => 
		{
			// Control changes must run on the UI thread, and the message may be sent from another
			// thread.
			MainThread.BeginInvokeOnMainThread(() => 
			{
				// Disabling and re-enabling the editor drops its focus, which closes the keyboard
				// while leaving the editor usable.
				edtNote.IsEnabled = false;
				edtNote.IsEnabled = true;
			});
		});
	}

	protected override void OnDisappearing()
	{
		base.OnDisappearing();
		WeakReferenceMessenger.Default.Unregister<CloseKeyboardMessage>(this);
	}
}
