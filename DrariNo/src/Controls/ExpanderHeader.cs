/*
 * Header row for an expandable section, with a title and an expanded state that both bind two-way,
 * and with child elements whose automation ids are derived from its own.
 */
using System.ComponentModel;

namespace DrariNo.Controls;

public partial class ExpanderHeader : ContentView
{
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ExpanderHeader), string.Empty, BindingMode.TwoWay);
    /// <summary>
    /// Defaults to collapsed.
    /// </summary>
    public static readonly BindableProperty IsExpandedProperty = BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(ExpanderHeader), default(bool), BindingMode.TwoWay);

    public ExpanderHeader()
	{
		InitializeComponent();

        PropertyChanged += OnPropertyChanged;
    }

    /// <summary>
    /// Recomputes the child ids whenever AutomationId changes, so "Faq" gives "Faq_Title" and
    /// "Faq_ArrowDown".
    /// </summary>
    void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if(e.PropertyName == "AutomationId")
        {
            lblTitle.AutomationId = AutomationId + "_Title";
            imgArrowDown.AutomationId = AutomationId + "_ArrowDown";
        }
    }

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public bool IsExpanded
    {
        get => (bool)GetValue(IsExpandedProperty);
        set => SetValue(IsExpandedProperty, value);
    }
}
