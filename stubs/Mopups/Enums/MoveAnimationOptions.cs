// Stand-in for the Mopups package, which the registry here does not serve: only the members DrariNo uses.
namespace Mopups.Enums;

/// <summary>The side a popup comes in from or leaves by.</summary>
public enum MoveAnimationOptions
{
    Center,
    Left,
    Top,
    Right,
    Bottom
}
