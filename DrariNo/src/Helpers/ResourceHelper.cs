/*
 * Looks up an app-level resource by key and returns it when it exists and is of type T. Otherwise,
 * including before Application.Current is set, it returns the given default.
 */
namespace DrariNo.Helpers;

public static class ResourceHelper
{
    public static T GetResource<T>(string key, T defaultValue = default)
    {
        if (Application.Current != null &&
            Application.Current.Resources.TryGetValue(key, out object? value) &&
            value is T typedValue)
        {
            return typedValue;
        }

        return defaultValue;
    }
}
