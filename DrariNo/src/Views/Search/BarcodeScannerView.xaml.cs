/*
 * Sets up a camera barcode reader and, on detection, passes the first barcode's text and its kind
 * to the view model's search.
 */
using System.Linq;
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.ViewModels.Search;
using ZXing.Net.Maui;

namespace DrariNo.Views.Search;

public partial class BarcodeScannerView : ViewBase
{
	private readonly BarcodeScannerViewModel _viewModel;

	public BarcodeScannerView()
	{
		InitializeComponent();
		// GetService returns null when the type is unregistered, so the null-conditional call
		// below then does nothing.
		_viewModel = Ioc.Default.GetService<BarcodeScannerViewModel>();
		ViewModel = _viewModel;

		// Reads every format, rotates as needed and reports one barcode per frame.
		cameraBarcodeReaderView.Options = new BarcodeReaderOptions
		{
			Formats = BarcodeFormats.All,
			AutoRotate = true,
			Multiple = false
		};
	}

	private void OnBarcodesDetected(object sender, BarcodeDetectionEventArgs e)
	{		

		if (e.Results == null || e.Results.Length == 0)
		{
			// Handle no barcode detected.
			System.Console.WriteLine("No barcodes detected");
			return;
		}

		var barcodeResult = e.Results.FirstOrDefault();
		if (barcodeResult != null)
		{
			// Only QR codes count as QrCode; every other format, such as EAN-13, becomes FlatCode.
			var barcodeType = barcodeResult.Format == ZXing.Net.Maui.BarcodeFormat.QrCode
				? BarcodeTypes.QrCode : BarcodeTypes.FlatCode;

			_viewModel?.Search(barcodeResult.Value, barcodeType);
		}
	}
}
