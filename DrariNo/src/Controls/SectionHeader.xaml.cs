/*
 * Declares the bindable properties of a section heading control: a title, a flag for the see-all
 * action, a command with its parameter and the label of the right-hand action. Each CLR property
 * reads and writes only through GetValue/SetValue, so values set in XAML, by a binding or from
 * code land in the same store. Every property is registered with BindingMode.TwoWay as its default
 * mode.
 */
using CommunityToolkit.Mvvm.Input;

namespace DrariNo.Controls;

public partial class SectionHeader : ContentView
{
	public SectionHeader()
	{
		InitializeComponent();
	}

	/// <summary>
	/// The default is an empty string rather than null, so the getter returns "" until a title is
	/// set.
	/// </summary>
	public static readonly BindableProperty TitleProperty = BindableProperty.Create(
		"Title", typeof(string), typeof(SectionHeader), string.Empty, BindingMode.TwoWay);

	public string Title
	{
		get => (string)GetValue(TitleProperty);
		set => SetValue(TitleProperty, value);
	}

	/// <summary>
	/// The default is true, so the see-all action counts as enabled unless a page sets this to
	/// false.
	/// </summary>
	public static readonly BindableProperty HasSeeAllProperty = BindableProperty.Create(
		"HasSeeAll", typeof(bool), typeof(SectionHeader), true, BindingMode.TwoWay);

	public bool HasSeeAll
	{
		get => (bool)GetValue(HasSeeAllProperty);
		set => SetValue(HasSeeAllProperty, value);
	}

	/// <summary>
	/// Typed as IRelayCommand from CommunityToolkit.Mvvm, so only commands implementing that
	/// interface can be assigned; the default is null.
	/// </summary>
	public static readonly BindableProperty CommandProperty = BindableProperty.Create(
		"Command", typeof(IRelayCommand), typeof(SectionHeader), default(IRelayCommand), BindingMode.TwoWay);

	public IRelayCommand Command
	{
		get => (IRelayCommand)GetValue(CommandProperty);
		set => SetValue(CommandProperty, value);
	}
	
	public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(
		"CommandParameter", typeof(object), typeof(SectionHeader), default(object), BindingMode.TwoWay);

	public object CommandParameter
	{
		get => GetValue(CommandParameterProperty);
		set => SetValue(CommandParameterProperty, value);
	}
	
	/// <summary>
	/// Unlike the other registrations, this one uses nameof for the property name and defaults the
	/// label to "See all".
	/// </summary>
	public static readonly BindableProperty RightActionTitleProperty = BindableProperty.Create(
		nameof(RightActionTitle), typeof(string), typeof(SectionHeader), "See all", BindingMode.TwoWay);

	public string RightActionTitle
	{
		get => (string)GetValue(RightActionTitleProperty);
		set => SetValue(RightActionTitleProperty, value);
	}
	
}
