/*
 * Displays a title and a value as a bindable form field, both strings defaulting to empty. The
 * constructor points griParent's bindings at the control itself, so its XAML reads FieldTitle and
 * FieldValue directly.
 */
using DrariNo.Converters;

namespace DrariNo.Controls.FormFields;


public partial class LabelFormField : ContentView
{
    public static readonly BindableProperty FieldTitleProperty =
        BindableProperty.Create(nameof(FieldTitle), typeof(string), typeof(LabelFormField), string.Empty);
    public static readonly BindableProperty FieldValueProperty =
        BindableProperty.Create(nameof(FieldValue), typeof(string), typeof(LabelFormField), string.Empty);

    public LabelFormField()
	{
		InitializeComponent();
        // Scoping the context to griParent instead of the control leaves the control's own
        // BindingContext inherited from its host page, so outer bindings on FieldTitle and
        // FieldValue keep working.
        griParent.BindingContext = this;
    }

    public string FieldTitle
    {
        get => (string)GetValue(FieldTitleProperty);
        set => SetValue(FieldTitleProperty, value);
    }

    public string FieldValue
    {
        get => (string)GetValue(FieldValueProperty);
        set => SetValue(FieldValueProperty, value);
    }
    
}
