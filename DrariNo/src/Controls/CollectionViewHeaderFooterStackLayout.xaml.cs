/*
 * A StackLayout subclass that adds no behaviour of its own.
 */
namespace DrariNo.Controls;

public class CollectionViewHeaderFooterStackLayout : StackLayout
{
	public CollectionViewHeaderFooterStackLayout()
	{
	}
}
