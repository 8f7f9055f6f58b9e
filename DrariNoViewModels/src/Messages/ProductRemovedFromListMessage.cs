using System.Diagnostics.CodeAnalysis;

using DrariNo.ViewModels.Lists.Support;

namespace DrariNo.ViewModels.Messages;

/// <summary>
/// Product removed from list message.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "Data message")]
public class ProductRemovedFromListMessage : ValueChangedMessage<ProductDisplay>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ProductRemovedFromListMessage"/> class.
    /// </summary>
    /// <param name="productDisplay">The product display.</param>
    public ProductRemovedFromListMessage(ProductDisplay productDisplay)
        : base(productDisplay)
    {
    }
}
