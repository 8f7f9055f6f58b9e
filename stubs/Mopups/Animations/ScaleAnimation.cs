// Stand-in for the Mopups package, which the registry here does not serve: only the members DrariNo uses.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Mopups.Enums;
using Mopups.Interfaces;
using Mopups.Pages;

namespace Mopups.Animations;

/// <summary>
/// Brings a popup's content in from PositionIn at ScaleIn, and takes it out to PositionOut at
/// ScaleOut. With no screen here nothing moves: on appearing the content is put at its resting
/// place, and on disappearing left there, so a shown popup always reads as fully shown.
/// </summary>
public class ScaleAnimation : IPopupAnimation
{
    public MoveAnimationOptions PositionIn { get; set; } = MoveAnimationOptions.Center;

    public MoveAnimationOptions PositionOut { get; set; } = MoveAnimationOptions.Center;

    public double ScaleIn { get; set; } = 0.8;

    public double ScaleOut { get; set; } = 0.8;

    public uint DurationIn { get; set; } = 200;

    public uint DurationOut { get; set; } = 200;

    public Easing EasingIn { get; set; } = Easing.SinOut;

    public Easing EasingOut { get; set; } = Easing.SinIn;

    public Task Appearing(View? content, PopupPage page)
    {
        if (content is not null)
        {
            content.Scale = 1;
            content.TranslationX = 0;
            content.TranslationY = 0;
        }
        return Task.CompletedTask;
    }

    public Task Disappearing(View? content, PopupPage page) => Task.CompletedTask;
}
