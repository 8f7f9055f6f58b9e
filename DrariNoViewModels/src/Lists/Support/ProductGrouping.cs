/*
 * Groups ProductDisplay items under a string key by passing both unchanged to the AisleGrouping
 * base.
 */
using DrariNo.Models.Lists;
using System.Collections.Generic;

namespace DrariNo.ViewModels.Lists.Support;

public class ProductGrouping : AisleGrouping<string, ProductDisplay>
{
    public ProductGrouping(string key, IEnumerable<ProductDisplay> items) : base(key, items)
    {

    }
}
