using System;
using System.Diagnostics.CodeAnalysis;

namespace DrariNo.Models.Lists;

/// <summary>
/// A weekly ad flyer (Flipp publication) of the user's store.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class WeeklyAdFlyerItem
{
    public long Id { get; set; }

    public string FlyerType { get; set; }

    public DateTimeOffset ValidFrom { get; set; }

    public DateTimeOffset ValidTo { get; set; }
}
