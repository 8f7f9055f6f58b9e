/*
 * Shows a price in strikethrough text and hides itself through data triggers bound to its own
 * properties: when IsSalePriceVisible is true or Price matches the trigger's zero value, IsVisible
 * is set to false. Nothing here writes Price into Text, so the text must be set separately.
 */
namespace DrariNo.Controls.More;

public class CustomPriceLabel : Label
{
    public static readonly BindableProperty PriceProperty = BindableProperty.Create(nameof(Price), typeof(decimal), typeof(CustomPriceLabel), defaultValue: (decimal)0, BindingMode.OneWay);

    public decimal Price
    {
        get { return (decimal)GetValue(PriceProperty); }
        set { SetValue(PriceProperty, value); }
    }



    public static readonly BindableProperty IsPriceVisibleProperty = BindableProperty.Create(nameof(IsPriceVisible), typeof(bool), typeof(CustomPriceLabel), defaultValue: true, BindingMode.OneWay);

    public bool IsPriceVisible
    {
        get { return (bool)GetValue(IsPriceVisibleProperty); }
        set { SetValue(IsPriceVisibleProperty, value); }
    }


    
    /// <summary>
    /// Defaults to false, so the label stays visible until a sale price is flagged.
    /// </summary>
    public static readonly BindableProperty IsSalePriceVisibleProperty = BindableProperty.Create(nameof(IsSalePriceVisible), typeof(bool), typeof(CustomPriceLabel), defaultValue: false, BindingMode.OneWay);

    public bool IsSalePriceVisible
    {
        get { return (bool)GetValue(IsSalePriceVisibleProperty); }
        set { SetValue(IsSalePriceVisibleProperty, value); }
    }


    public CustomPriceLabel()
    {
        SetBinding(IsPriceVisibleProperty, new Binding(nameof(IsPriceVisible), BindingMode.Default, source: this));

        // The binding source is this control rather than its BindingContext, so the trigger
        // follows this control's own property; when the condition stops matching, the setter is
        // undone and IsVisible reverts.
        Triggers.Add(new DataTrigger(typeof(Label))
        {
            Binding = new Binding(nameof(IsSalePriceVisible), BindingMode.Default, source: this),
            Value = true,
            Setters =
                {
                    new Setter { Property = Label.IsVisibleProperty, Value =  false}
                }
        });

        // Hides the label while Price matches Value, which is given as 0 here.
        Triggers.Add(new DataTrigger(typeof(Label))
        {
            Binding = new Binding(nameof(Price), BindingMode.Default, source: this),
            Value = 0,
            Setters =
                {
                    new Setter { Property = Label.IsVisibleProperty, Value =  false}
                }
        });
        // The strikethrough is applied unconditionally, independent of the triggers above.
        TextDecorations = TextDecorations.Strikethrough;
    }
}
