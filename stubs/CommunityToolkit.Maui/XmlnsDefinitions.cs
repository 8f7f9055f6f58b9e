// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui.Controls;

// The toolkit's XAML namespace, as DrariNo's pages declare it (xmlns:toolkit="...").
[assembly: XmlnsDefinition(CommunityToolkit.Maui.ToolkitXmlns.Uri, "CommunityToolkit.Maui")]
[assembly: XmlnsDefinition(CommunityToolkit.Maui.ToolkitXmlns.Uri, "CommunityToolkit.Maui.Behaviors")]
[assembly: XmlnsDefinition(CommunityToolkit.Maui.ToolkitXmlns.Uri, "CommunityToolkit.Maui.Converters")]
[assembly: XmlnsDefinition(CommunityToolkit.Maui.ToolkitXmlns.Uri, "CommunityToolkit.Maui.Views")]
// ManageDrawerView.xaml reads {x:Static toolkit:Colors.Black}, so the Graphics colours are reachable there too.
[assembly: XmlnsDefinition(CommunityToolkit.Maui.ToolkitXmlns.Uri, "Microsoft.Maui.Graphics", AssemblyName = "Microsoft.Maui.Graphics")]

namespace CommunityToolkit.Maui
{
    static class ToolkitXmlns
    {
        public const string Uri = "http://schemas.microsoft.com/dotnet/2022/maui/toolkit";
    }
}
