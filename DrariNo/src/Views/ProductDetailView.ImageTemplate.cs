/*
 * Builds a data template that displays each bound item as one image inside a grid with 10 units of
 * padding.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views.InputMethods;
using Java.Util.Functions;
using DrariNo.Services;
using DrariNo.Views;
using DrariNo.ViewModels;
using Microsoft.Maui.Controls.Shapes;
using Maui.GoogleMaps;
using ZXing.Net.Maui;
using DrariNo.Controls;
using DrariNo.Azure;
using DrariNo.Utility;
using Dynatrace.MAUI;
using Microsoft.Maui.Graphics.Platform;
using Android.Widget;
using Android.Content.Res;
using DrariNo.Models;
using Microsoft.Maui.Platform;

namespace DrariNo.Views;

public partial class ProductDetailView : ViewBase
{
	DataTemplate LoadDataTemplate() =>
	new DataTemplate(() =>
		{
			var grid = new Grid
			{
				Padding = 10
			};
			var image = new Image
			{
				Aspect = Aspect.AspectFit
			};
			// The "." path binds to the item itself rather than to a property of it, so each item
			// must be usable as an image source.
			image.SetBinding(Image.SourceProperty, ".");
			grid.Children.Add(image);
			return grid;
		});
}
