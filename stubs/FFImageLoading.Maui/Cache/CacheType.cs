// Stand-in for the FFImageLoading.Maui package, which the registry here does not serve: only the members DrariNo uses.
namespace FFImageLoading.Cache;

/// <summary>
/// Which image cache is meant. DrariNo imports this namespace (StoreDetailsView) without naming a
/// member of it; this is the one type the namespace needs.
/// </summary>
public enum CacheType
{
    Memory,
    Disk,
    All
}
