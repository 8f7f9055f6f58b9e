using System.Diagnostics.CodeAnalysis;

namespace DrariNo.ViewModels.Messages;

/// <summary>
/// Navigate to promo popup message.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data model")]
public class NavigateWalletPromoActionMessage : ValueChangedMessage<string>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NavigateWalletPromoActionMessage"/> class.
    /// </summary>
    /// <param name="value">The message value.</param>
    public NavigateWalletPromoActionMessage(string value)
        : base(value)
    {
    }
}
