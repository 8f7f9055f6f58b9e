// Stand-in for the CommunityToolkit.Maui package, which the registry here does not serve: only the members DrariNo uses.
namespace CommunityToolkit.Maui.Alerts;

/// <summary>
/// A short message. DrariNo imports this namespace without showing one itself; a shown toast is
/// kept in Shown, as there is no platform banner to draw it on.
/// </summary>
public class Toast
{
    static readonly List<string> _shown = new();

    Toast(string text) => Text = text;

    public string Text { get; }

    public static IReadOnlyList<string> Shown => _shown;

    public static Toast Make(string text) => new(text);

    public Task Show(CancellationToken token = default)
    {
        lock (_shown)
        {
            _shown.Add(Text);
        }
        return Task.CompletedTask;
    }
}
