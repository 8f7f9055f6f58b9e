// Stand-in for the The49.Maui.BottomSheet package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;

namespace The49.Maui.BottomSheet;

/// <summary>
/// A sheet of content that slides up from the bottom of the screen. DrariNo only declares a field
/// of this type (HomeLandingView.3) and calls none of its members, so it is only the type.
/// </summary>
public class BottomSheet : ContentView
{
}
