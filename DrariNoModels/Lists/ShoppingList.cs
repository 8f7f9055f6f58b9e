/*
 * Named shopping list belonging to one customer, with catalogue products and ad hoc products kept
 * in two separate lists, plus delete and selection flags.
 */
namespace DrariNo.Models.Lists;

public class ShoppingList
{
    public Guid Id { get; set; }

    public string Name { get; set; }

    public List<Product> Products { get; set; }

    public List<Product> AdhocProducts { get; set; }

    public string CustomerId { get; set; }

    public string CreatedBy { get; set; }

    public DateTime CreatedDate { get; set; }

    public DateTime? UpdatedDate { get; set; }

    public bool IsDelete { get; set; }

    public bool IsShoppingListSelected { get; set; }
}
