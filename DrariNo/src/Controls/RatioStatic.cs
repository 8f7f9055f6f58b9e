/*
 * Two-member enum, Width or Height; its default value is Width (0).
 */
namespace DrariNo.Controls;

public enum RatioStatic
{
    Width,
    Height
}
