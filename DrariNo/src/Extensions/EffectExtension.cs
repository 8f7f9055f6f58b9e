/*
 * Returns the first effect of the requested type attached to an element, or null when none
 * matches; a null element throws.
 */
using System;
using System.Linq;

namespace DrariNo.Extensions;

public static class EffectExtension
{
    public static TEffect? GetMauiEffect<TEffect>(this Element element) where TEffect : Effect
    {
        if (element == null)
        {
            throw new ArgumentNullException(nameof(element), "maui element must not be null");
        }

        return (TEffect)element.Effects.FirstOrDefault(e => e is TEffect);
    }
}
