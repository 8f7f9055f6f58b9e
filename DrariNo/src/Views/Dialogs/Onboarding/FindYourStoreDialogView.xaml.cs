/*
 * Shows a popup whose view model comes from the shared service container; tapping outside it first
 * asks that view model to display the e-receipt launch, then runs the base handling.
 */
using CommunityToolkit.Mvvm.DependencyInjection;
using Mopups.Pages;
using DrariNo.ViewModels.Dialogs.Onboarding;

namespace DrariNo.Views.Dialogs.Onboarding;

[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FindYourStoreDialogView : PopupView
	{
		public FindYourStoreDialogView()
		{
			InitializeComponent();
			// GetService returns null when nothing is registered, so the background handler's
			// conditional call is then skipped.
			ViewModel = Ioc.Default.GetService<FindYourStoreDialogViewModel>();
		}

		protected override bool OnBackgroundClicked()
		{
			(ViewModel as FindYourStoreDialogViewModel)?.DisplayEReceiptLaunch();
			return base.OnBackgroundClicked();
		}
	}
