using System.Diagnostics.CodeAnalysis;

namespace DrariNo.ViewModels.Messages;

/// <summary>
/// Update favorited items message.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data message")]
public class UpdateFavoritedItemsMessage : ValueChangedMessage<UpdateFavoritedItemsMessageTypes>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateFavoritedItemsMessage"/> class.
    /// </summary>
    /// <param name="value">The message value.</param>
    public UpdateFavoritedItemsMessage(UpdateFavoritedItemsMessageTypes value)
        : base(value)
    {
    }
}
