/*
 * Builds the recipes landing page in code: a header bound to Title and GoBackCommand sits above a
 * pull-to-refresh scroll area. The content grid stacks a featured-recipe card, a horizontal
 * carousel of category names, the first highlighted category section, a favourites row or its
 * empty placeholder, and the remaining highlighted sections. The three templated areas create
 * their items through the nested template classes, which take data from each item but reach shared
 * commands through the page's BindingContext. Named controls are registered in the page's name
 * scope and kept in fields. Styles and the converter are looked up through FindStaticResource, so
 * the inverted-bool converter must be added to Resources before the placeholder's binding asks for
 * it.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace DrariNo.Views.Recipes;
public partial class RecipesLandingView : ViewBase
{
	/// <summary>
	/// These fields hold the named controls and stay null until InitializeComponent has run in the
	/// constructor.
	/// </summary>
	private DrariNo.Controls.View.ViewHeader hdrRecipe;
	private RefreshView rfshPageContent;
	private Image imgRecipeThumbnail;
	private Label lblFeatureRecipe;
	private ImageButton imgRecipeFavorite;
	private Label lblRecipeName;
	private Image imgRecipeClock;
	private Label lblTotalTimeMins;
	private Image imgRecipeThumbsUp;
	private Label lblRatingDisplay;
	private ScrollView hscRecipeCategory;
	private StackLayout hscAmerican;
	private DrariNo.Controls.HorizontalScrollView hscYourFavorite;
	private DrariNo.Views.Recipes.ItemTemplate.FavoriteEmptyItem temFavorite;

	public RecipesLandingView()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Shared base for the item templates; root is the page, so generated items can bind to
	/// commands on the page's BindingContext.
	/// </summary>
	private class RecipeTemplateBase
	{
		internal NameScope _scope0, _scope1, _scope2, _scope3, _scope4, _scope5, _scope6, _scope7, _scope8, _scope9, _scope10, _scope11, _scope12, _scope13, _scope14, _scope15, _scope16, _scope17, _scope18, _scope19, _scope20, _scope21, _scope22, _scope23, _scope24, _scope25, _scope26, _scope27, _scope28, _scope29, _scope30, _scope31, _scope32, _scope33, _scope34, _scope35, _scope36, _scope37, _scope38, _scope39, _scope40, _scope41, _scope42, _scope43, _scope44, _scope45, _scope46, _scope47, _scope48, _scope49, _scope50, _scope51, _scope52, _scope53, _scope54, _scope55, _scope56, _scope57, _scope58, _scope59, _scope60, _scope61, _scope62, _scope63, _scope64, _scope65, _scope66, _scope67, _scope68, _scope69, _scope70, _scope71, _scope72, _scope73, _scope74, _scope75, _scope76, _scope77, _scope78, _scope79, _scope80, _scope81, _scope82, _scope83, _scope84, _scope85, _scope86, _scope87, _scope88, _scope89, _scope90, _scope91, _scope92, _scope93, _scope94, _scope95, _scope96, _scope97, _scope98, _scope99, _scope100, _scope101, _scope102, _scope103, _scope104, _scope105, _scope106, _scope107, _scope108, _scope109, _scope110, _scope111, _scope112, _scope113, _scope114, _scope115, _scope116, _scope117, _scope118, _scope119, _scope120, _scope121, _scope122, _scope123, _scope124, _scope125, _scope126, _scope127, _scope128, _scope129, _scope130, _scope131, _scope132, _scope133, _scope134, _scope135, _scope136, _scope137, _scope138, _scope139, _scope140, _scope141, _scope142, _scope143, _scope144, _scope145, _scope146, _scope147, _scope148, _scope149, _scope150, _scope151, _scope152, _scope153, _scope154, _scope155, _scope156, _scope157, _scope158, _scope159, _scope160, _scope161, _scope162, _scope163, _scope164, _scope165, _scope166, _scope167, _scope168, _scope169, _scope170, _scope171, _scope172, _scope173, _scope174, _scope175, _scope176, _scope177, _scope178, _scope179, _scope180, _scope181, _scope182, _scope183, _scope184, _scope185, _scope186, _scope187, _scope188, _scope189, _scope190, _scope191, _scope192;
		internal object[] parentValues;
		internal RecipesLandingView root;
	}

	/// <summary>One category of the carousel: its name; a tap opens the category's recipes.</summary>
	private sealed class CategoryTemplate : RecipeTemplateBase
	{
		internal object LoadDataTemplate()
		{
			var label = new Label { Margin = new Thickness(0, 0, 16, 0) };
			label.SetBinding(Label.TextProperty, "CategoryName");
			var tap = new TapGestureRecognizer();
			// The item's own BindingContext is a category, so the command is reached through the
			// page's BindingContext via root rather than through the item.
			tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.SeeAllCommand", source: root));
			// The command receives the item's Original value, not the item itself.
			tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "Original");
			label.GestureRecognizers.Add(tap);
			return label;
		}
	}

	/// <summary>One highlighted category: its recipes in a row under its name, "see all" opens the category.</summary>
	private class CategorySectionTemplate : RecipeTemplateBase
	{
		internal object LoadDataTemplate()
		{
			// The section binds its title and recipe list to the current category item, while its
			// see-all command comes from the page.
			var section = new DrariNo.Controls.HorizontalScrollView();
			section.SetBinding(DrariNo.Controls.HorizontalScrollView.SectionTitleProperty, "CategoryName");
			section.SetBinding(DrariNo.Controls.HorizontalScrollView.SectionDataProperty, "Recipes");
			section.SetBinding(DrariNo.Controls.HorizontalScrollView.SectionCommandProperty, new Binding("BindingContext.SeeAllCommand", source: root));
			section.SetBinding(DrariNo.Controls.HorizontalScrollView.SectionCommandParameterProperty, "Original");
			section.SetValue(DrariNo.Controls.HorizontalScrollView.ShowSelectedListProperty, false);
			return section;
		}
	}

	/// <summary>
	/// Adds nothing to CategorySectionTemplate, so the remaining sections render like the first
	/// highlighted one; only the bound ItemsSource differs.
	/// </summary>
	private sealed class RemainingSectionTemplate : CategorySectionTemplate
	{
	}

	/// <summary>
	/// Favourites list and empty placeholder share row 3; IsFavoriteVisible and its inverse ensure
	/// only one shows.
	/// </summary>
	private void InitializeComponent()
	{
		var hdRecipe = new DrariNo.Controls.View.ViewHeader {
			StyleId = "hdrRecipe"
		};
		var refreshView = new RefreshView {
			StyleId = "rfshPageContent"
		};
		var image = new Image {
			StyleId = "imgRecipeThumbnail"
		};
		var labelNew = new Label {
			StyleId = "lblFeatureRecipe"
		};
		var imageButton = new ImageButton {
			StyleId = "imgRecipeFavorite"
		};
		var labelNew1 = new Label {
			StyleId = "lblRecipeName"
		};
		var image1 = new Image {
			StyleId = "imgRecipeClock"
		};
		var labelNew2 = new Label {
			StyleId = "lblTotalTimeMins"
		};
		var image2 = new Image {
			StyleId = "imgRecipeThumbsUp"
		};
		var labelNew3 = new Label {
			StyleId = "lblRatingDisplay"
		};
		var scrollView = new ScrollView {
			StyleId = "hscRecipeCategory"
		};
		var firstSectionStack = new StackLayout {
			StyleId = "hscAmerican"
		};
		var horizontalScrollView1 = new DrariNo.Controls.HorizontalScrollView {
			StyleId = "hscYourFavorite"
		};
		var favoriteEmptyItem = new DrariNo.Views.Recipes.ItemTemplate.FavoriteEmptyItem {
			StyleId = "temFavorite"
		};

		var rootGrid = new Grid();
		var pageScrollView = new ScrollView();
		var contentGrid = new Grid();
		var featuredGrid = new DrariNo.Controls.CommandableGrid();
		var frame = new Frame();
		var frameStack = new DrariNo.Controls.CommandableStackLayout();
		var headerGrid = new Grid();
		var detailsStack = new HorizontalStackLayout();
		var categoryStack = new HorizontalStackLayout();
		var remainingSectionsStack = new StackLayout();

		var nameScope = NameScope.GetNameScope(this) as NameScope ?? new NameScope();
		NameScope.SetNameScope(this, nameScope);
		INameScope names = nameScope;
		names.RegisterName("hdrRecipe", hdRecipe);
		names.RegisterName("rfshPageContent", refreshView);
		names.RegisterName("imgRecipeThumbnail", image);
		names.RegisterName("lblFeatureRecipe", labelNew);
		names.RegisterName("imgRecipeFavorite", imageButton);
		names.RegisterName("lblRecipeName", labelNew1);
		names.RegisterName("imgRecipeClock", image1);
		names.RegisterName("lblTotalTimeMins", labelNew2);
		names.RegisterName("imgRecipeThumbsUp", image2);
		names.RegisterName("lblRatingDisplay", labelNew3);
		names.RegisterName("hscRecipeCategory", scrollView);
		names.RegisterName("hscAmerican", firstSectionStack);
		names.RegisterName("hscYourFavorite", horizontalScrollView1);
		names.RegisterName("temFavorite", favoriteEmptyItem);
		hdrRecipe = hdRecipe;
		rfshPageContent = refreshView;
		imgRecipeThumbnail = image;
		lblFeatureRecipe = labelNew;
		imgRecipeFavorite = imageButton;
		lblRecipeName = labelNew1;
		imgRecipeClock = image1;
		lblTotalTimeMins = labelNew2;
		imgRecipeThumbsUp = image2;
		lblRatingDisplay = labelNew3;
		hscRecipeCategory = scrollView;
		hscAmerican = firstSectionStack;
		hscYourFavorite = horizontalScrollView1;
		temFavorite = favoriteEmptyItem;

		Resources.Add("inverseBooleanConverter", new CommunityToolkit.Maui.Converters.InvertedBoolConverter());

		rootGrid.RowDefinitions = new RowDefinitionCollection(new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star));

		hdRecipe.AutomationId = "hdrRecipe";
		hdRecipe.SetBinding(DrariNo.Controls.View.ViewHeader.TextProperty, new Binding("Title"));
		hdRecipe.SetBinding(DrariNo.Controls.View.ViewHeader.PrimaryCommandProperty, new Binding("GoBackCommand"));
		hdRecipe.SetValue(DrariNo.Controls.View.ViewHeader.PrimaryImageProperty, ImageSource.FromFile("button_back.png"));
		rootGrid.Children.Add(hdRecipe);

		refreshView.AutomationId = "rfshPageContent";
		refreshView.SetBinding(RefreshView.CommandProperty, new Binding("RefreshCommand"));
		refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsRefreshing"));
		Grid.SetRow(refreshView, 1);

		pageScrollView.VerticalScrollBarVisibility = ScrollBarVisibility.Never;

		contentGrid.RowDefinitions = new RowDefinitionCollection(
			new RowDefinition(new GridLength(325)),
			new RowDefinition(GridLength.Auto),
			new RowDefinition(GridLength.Auto),
			new RowDefinition(new GridLength(400)),
			new RowDefinition(GridLength.Auto));

		featuredGrid.SetBinding(DrariNo.Controls.CommandableGrid.CommandProperty, new Binding("GetRecipeDetailsCommand"));
		featuredGrid.SetBinding(DrariNo.Controls.CommandableGrid.CommandParameterProperty, new Binding("RecipeOfTheMonth"));
		Grid.SetRow(featuredGrid, 0);
		featuredGrid.Margin = new Thickness(0, 0, 0, 32);

		image.AutomationId = "imgRecipeThumbnail";
		image.SetBinding(Image.SourceProperty, new Binding("RecipeImageThumbnail"));
		image.HorizontalOptions = LayoutOptions.FillAndExpand;
		image.Aspect = Aspect.AspectFill;
		Grid.SetColumn(image, 0);
		image.HeightRequest = 272;
		image.Margin = new Thickness(0, 0, 0, 53);
		featuredGrid.Children.Add(image);

		frame.HorizontalOptions = LayoutOptions.FillAndExpand;
		frame.VerticalOptions = LayoutOptions.EndAndExpand;
		frame.CornerRadius = 0;
		frame.HasShadow = true;
		frame.Margin = new Thickness(32, 0);
		frame.Padding = new Thickness(0);

		frameStack.SetBinding(DrariNo.Controls.CommandableStackLayout.CommandProperty, new Binding("GetRecipeDetailsCommand"));
		frameStack.SetBinding(DrariNo.Controls.CommandableStackLayout.CommandParameterProperty, new Binding("RecipeOfTheMonth"));
		frameStack.Padding = new Thickness(16, 8, 2, 16);

		headerGrid.HorizontalOptions = LayoutOptions.Fill;
		headerGrid.RowDefinitions = new RowDefinitionCollection(new RowDefinition(new GridLength(28)));
		headerGrid.ColumnDefinitions = new ColumnDefinitionCollection(new ColumnDefinition(GridLength.Star), new ColumnDefinition(GridLength.Auto));

		labelNew.AutomationId = "lblFeatureRecipe";
		labelNew.Text = DrariNo.Localization.AppResources.FeaturedRecipe;
		labelNew.Style = FindStaticResource("DarkGrayText") as Style;
		labelNew.HorizontalOptions = LayoutOptions.Start;
		labelNew.VerticalOptions = LayoutOptions.Center;
		labelNew.HorizontalTextAlignment = TextAlignment.Start;
		headerGrid.Children.Add(labelNew);

		imageButton.AutomationId = "imgRecipeFavorite";
		imageButton.Source = ImageSource.FromFile("icon_heart_grey");
		imageButton.SetBinding(ImageButton.CommandProperty, new Binding("FavoriteRecipeCommand"));
		imageButton.SetBinding(ImageButton.CommandParameterProperty, new Binding("RecipeOfTheMonth"));
		imageButton.HorizontalOptions = LayoutOptions.End;
		Grid.SetColumn(imageButton, 1);
		imageButton.MaximumWidthRequest = 20;
		imageButton.MaximumHeightRequest = 20;
		imageButton.Margin = new Thickness(0, 0, 12, 0);
		imageButton.Triggers.Add(new DataTrigger(typeof(ImageButton)) {
			Binding = new Binding("RecipeOfTheMonth.RecipeFavorite"),
			Value = "True",
			Setters = {
				new Setter { Property = ImageButton.SourceProperty, Value = ImageSource.FromFile("icon_heart_fill") }
			}
		});
		imageButton.Triggers.Add(new DataTrigger(typeof(ImageButton)) {
			Binding = new Binding("RecipeOfTheMonth.RecipeFavorite"),
			Value = "False",
			Setters = {
				new Setter { Property = ImageButton.SourceProperty, Value = ImageSource.FromFile("icon_heart_grey") }
			}
		});
		headerGrid.Children.Add(imageButton);
		frameStack.Children.Add(headerGrid);

		labelNew1.AutomationId = "lblRecipeName";
		labelNew1.SetBinding(Label.TextProperty, new Binding("RecipeName"));
		labelNew1.Style = FindStaticResource("Text18") as Style;
		labelNew1.HorizontalTextAlignment = TextAlignment.Start;
		labelNew1.LineBreakMode = LineBreakMode.TailTruncation;
		labelNew1.MaxLines = 3;
		labelNew1.Margin = new Thickness(0, 0, 0, 0);
		frameStack.Children.Add(labelNew1);

		detailsStack.Margin = new Thickness(0, 8, 0, 0);

		image1.AutomationId = "imgRecipeClock";
		image1.Source = ImageSource.FromFile("iconclock.png");
		image1.VerticalOptions = LayoutOptions.CenterAndExpand;
		image1.WidthRequest = 16;
		image1.HeightRequest = 16;
		detailsStack.Children.Add(image1);

		labelNew2.AutomationId = "lblTotalTimeMins";
		labelNew2.SetBinding(Label.TextProperty, new Binding("TotalTimeMins"));
		labelNew2.Style = FindStaticResource("Black14Regular") as Style;
		labelNew2.VerticalOptions = LayoutOptions.CenterAndExpand;
		labelNew2.VerticalTextAlignment = TextAlignment.Center;
		detailsStack.Children.Add(labelNew2);

		image2.AutomationId = "imgRecipeThumbsUp";
		image2.Source = ImageSource.FromFile("icon_thumbs_up");
		image2.VerticalOptions = LayoutOptions.CenterAndExpand;
		image2.WidthRequest = 16;
		image2.HeightRequest = 16;
		detailsStack.Children.Add(image2);

		labelNew3.AutomationId = "lblRatingDisplay";
		labelNew3.SetBinding(Label.TextProperty, new Binding("RatingDisplay"));
		labelNew3.Style = FindStaticResource("Black14Regular") as Style;
		labelNew3.VerticalOptions = LayoutOptions.CenterAndExpand;
		labelNew3.VerticalTextAlignment = TextAlignment.Center;
		detailsStack.Children.Add(labelNew3);

		frameStack.Children.Add(detailsStack);
		frame.Content = frameStack;
		featuredGrid.Children.Add(frame);
		contentGrid.Children.Add(featuredGrid);

		scrollView.AutomationId = "hscRecipeCategory";
		scrollView.HorizontalScrollBarVisibility = ScrollBarVisibility.Never;
		scrollView.Orientation = ScrollOrientation.Horizontal;
		Grid.SetRow(scrollView, 1);
		scrollView.Margin = new Thickness(14, 0, 14, 0);
		categoryStack.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("RecipeCategoryCarouselDisplays"));
		var categoryTemplate = new DataTemplate();
		categoryTemplate.LoadTemplate = new RecipesLandingView.CategoryTemplate {_scope0 = nameScope, _scope1 = nameScope, _scope2 = nameScope, _scope3 = nameScope, _scope4 = nameScope, _scope5 = nameScope, _scope6 = nameScope, _scope7 = nameScope, _scope8 = nameScope, _scope9 = nameScope, _scope10 = nameScope, _scope11 = nameScope, _scope12 = nameScope, _scope13 = nameScope, _scope14 = nameScope, _scope15 = nameScope, _scope16 = nameScope, _scope17 = nameScope, _scope18 = nameScope, _scope19 = nameScope, _scope20 = nameScope, _scope21 = nameScope, _scope22 = nameScope, _scope23 = nameScope, _scope24 = nameScope, _scope25 = nameScope, _scope26 = nameScope, _scope27 = nameScope, _scope28 = nameScope, _scope29 = nameScope, _scope30 = nameScope, _scope31 = nameScope, _scope32 = nameScope, _scope33 = nameScope, _scope34 = nameScope, _scope35 = nameScope, _scope36 = nameScope, _scope37 = nameScope, _scope38 = nameScope, _scope39 = nameScope, _scope40 = nameScope, _scope41 = nameScope, _scope42 = nameScope, _scope43 = nameScope, _scope44 = nameScope, _scope45 = nameScope, _scope46 = nameScope, _scope47 = nameScope, _scope48 = nameScope, _scope49 = nameScope, _scope50 = nameScope, _scope51 = nameScope, _scope52 = nameScope, _scope53 = nameScope, _scope54 = nameScope, _scope55 = nameScope, _scope56 = nameScope, _scope57 = nameScope, _scope58 = nameScope, _scope59 = nameScope, _scope60 = nameScope, _scope61 = nameScope, _scope62 = nameScope, _scope63 = nameScope, _scope64 = nameScope, _scope65 = nameScope, _scope66 = nameScope, _scope67 = nameScope, _scope68 = nameScope, _scope69 = nameScope, _scope70 = nameScope, _scope71 = nameScope, _scope72 = nameScope, _scope73 = nameScope, _scope74 = nameScope, _scope75 = nameScope, _scope76 = nameScope, _scope77 = nameScope, _scope78 = nameScope, _scope79 = nameScope, _scope80 = nameScope, _scope81 = nameScope, _scope82 = nameScope, _scope83 = nameScope, _scope84 = nameScope, _scope85 = nameScope, _scope86 = nameScope, _scope87 = nameScope, _scope88 = nameScope, _scope89 = nameScope, _scope90 = nameScope, _scope91 = nameScope, _scope92 = nameScope, _scope93 = nameScope, _scope94 = nameScope, _scope95 = nameScope, _scope96 = nameScope, _scope97 = nameScope, _scope98 = nameScope, _scope99 = nameScope, _scope100 = nameScope, _scope101 = nameScope, _scope102 = nameScope, _scope103 = nameScope, _scope104 = nameScope, _scope105 = nameScope, _scope106 = nameScope, _scope107 = nameScope, _scope108 = nameScope, _scope109 = nameScope, _scope110 = nameScope, _scope111 = nameScope, _scope112 = nameScope, _scope113 = nameScope, _scope114 = nameScope, _scope115 = nameScope, _scope116 = nameScope, _scope117 = nameScope, _scope118 = nameScope, _scope119 = nameScope, _scope120 = nameScope, _scope121 = nameScope, _scope122 = nameScope, _scope123 = nameScope, _scope124 = nameScope, _scope125 = nameScope, _scope126 = nameScope, _scope127 = nameScope, _scope128 = nameScope, _scope129 = nameScope, _scope130 = nameScope, _scope131 = nameScope, _scope132 = nameScope, _scope133 = nameScope, _scope134 = nameScope, _scope135 = nameScope, _scope136 = nameScope, _scope137 = nameScope, _scope138 = nameScope, _scope139 = nameScope, _scope140 = nameScope, _scope141 = nameScope, _scope142 = nameScope, _scope143 = nameScope, _scope144 = nameScope, _scope145 = nameScope, _scope146 = nameScope, _scope147 = nameScope, _scope148 = nameScope, _scope149 = nameScope, _scope150 = nameScope, _scope151 = nameScope, _scope152 = nameScope, _scope153 = nameScope, _scope154 = nameScope, _scope155 = nameScope, _scope156 = nameScope, _scope157 = nameScope, _scope158 = nameScope, _scope159 = nameScope, _scope160 = nameScope, _scope161 = nameScope, _scope162 = nameScope, _scope163 = nameScope, _scope164 = nameScope, _scope165 = nameScope, _scope166 = nameScope, _scope167 = nameScope, _scope168 = nameScope, _scope169 = nameScope, _scope170 = nameScope, _scope171 = nameScope, _scope172 = nameScope, _scope173 = nameScope, _scope174 = nameScope, _scope175 = nameScope, _scope176 = nameScope, _scope177 = nameScope, _scope178 = nameScope, _scope179 = nameScope, _scope180 = nameScope, _scope181 = nameScope, _scope182 = nameScope, _scope183 = nameScope, _scope184 = nameScope, _scope185 = nameScope, _scope186 = nameScope, _scope187 = nameScope, _scope188 = nameScope, _scope189 = nameScope, _scope190 = nameScope, _scope191 = nameScope, _scope192 = nameScope, parentValues = new object[]{categoryTemplate, categoryStack, scrollView, contentGrid, pageScrollView, refreshView, rootGrid, this}, root = this}.LoadDataTemplate;
		categoryStack.SetValue(BindableLayout.ItemTemplateProperty, categoryTemplate);
		scrollView.Content = categoryStack;
		contentGrid.Children.Add(scrollView);

		firstSectionStack.AutomationId = "hscAmerican";
		firstSectionStack.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("FirstHighlightedRecipeCategorySection"));
		Grid.SetRow(firstSectionStack, 2);
		firstSectionStack.Margin = new Thickness(14, 30, 0, 0);
		var firstSectionTemplate = new DataTemplate();
		firstSectionTemplate.LoadTemplate = new RecipesLandingView.CategorySectionTemplate {_scope0 = nameScope, _scope1 = nameScope, _scope2 = nameScope, _scope3 = nameScope, _scope4 = nameScope, _scope5 = nameScope, _scope6 = nameScope, _scope7 = nameScope, _scope8 = nameScope, _scope9 = nameScope, _scope10 = nameScope, _scope11 = nameScope, _scope12 = nameScope, _scope13 = nameScope, _scope14 = nameScope, _scope15 = nameScope, _scope16 = nameScope, _scope17 = nameScope, _scope18 = nameScope, _scope19 = nameScope, _scope20 = nameScope, _scope21 = nameScope, _scope22 = nameScope, _scope23 = nameScope, _scope24 = nameScope, _scope25 = nameScope, _scope26 = nameScope, _scope27 = nameScope, _scope28 = nameScope, _scope29 = nameScope, _scope30 = nameScope, _scope31 = nameScope, _scope32 = nameScope, _scope33 = nameScope, _scope34 = nameScope, _scope35 = nameScope, _scope36 = nameScope, _scope37 = nameScope, _scope38 = nameScope, _scope39 = nameScope, _scope40 = nameScope, _scope41 = nameScope, _scope42 = nameScope, _scope43 = nameScope, _scope44 = nameScope, _scope45 = nameScope, _scope46 = nameScope, _scope47 = nameScope, _scope48 = nameScope, _scope49 = nameScope, _scope50 = nameScope, _scope51 = nameScope, _scope52 = nameScope, _scope53 = nameScope, _scope54 = nameScope, _scope55 = nameScope, _scope56 = nameScope, _scope57 = nameScope, _scope58 = nameScope, _scope59 = nameScope, _scope60 = nameScope, _scope61 = nameScope, _scope62 = nameScope, _scope63 = nameScope, _scope64 = nameScope, _scope65 = nameScope, _scope66 = nameScope, _scope67 = nameScope, _scope68 = nameScope, _scope69 = nameScope, _scope70 = nameScope, _scope71 = nameScope, _scope72 = nameScope, _scope73 = nameScope, _scope74 = nameScope, _scope75 = nameScope, _scope76 = nameScope, _scope77 = nameScope, _scope78 = nameScope, _scope79 = nameScope, _scope80 = nameScope, _scope81 = nameScope, _scope82 = nameScope, _scope83 = nameScope, _scope84 = nameScope, _scope85 = nameScope, _scope86 = nameScope, _scope87 = nameScope, _scope88 = nameScope, _scope89 = nameScope, _scope90 = nameScope, _scope91 = nameScope, _scope92 = nameScope, _scope93 = nameScope, _scope94 = nameScope, _scope95 = nameScope, _scope96 = nameScope, _scope97 = nameScope, _scope98 = nameScope, _scope99 = nameScope, _scope100 = nameScope, _scope101 = nameScope, _scope102 = nameScope, _scope103 = nameScope, _scope104 = nameScope, _scope105 = nameScope, _scope106 = nameScope, _scope107 = nameScope, _scope108 = nameScope, _scope109 = nameScope, _scope110 = nameScope, _scope111 = nameScope, _scope112 = nameScope, _scope113 = nameScope, _scope114 = nameScope, _scope115 = nameScope, _scope116 = nameScope, _scope117 = nameScope, _scope118 = nameScope, _scope119 = nameScope, _scope120 = nameScope, _scope121 = nameScope, _scope122 = nameScope, _scope123 = nameScope, _scope124 = nameScope, _scope125 = nameScope, _scope126 = nameScope, _scope127 = nameScope, _scope128 = nameScope, _scope129 = nameScope, _scope130 = nameScope, _scope131 = nameScope, _scope132 = nameScope, _scope133 = nameScope, _scope134 = nameScope, _scope135 = nameScope, _scope136 = nameScope, _scope137 = nameScope, _scope138 = nameScope, _scope139 = nameScope, _scope140 = nameScope, _scope141 = nameScope, _scope142 = nameScope, _scope143 = nameScope, _scope144 = nameScope, _scope145 = nameScope, _scope146 = nameScope, _scope147 = nameScope, _scope148 = nameScope, _scope149 = nameScope, _scope150 = nameScope, _scope151 = nameScope, _scope152 = nameScope, _scope153 = nameScope, _scope154 = nameScope, _scope155 = nameScope, _scope156 = nameScope, _scope157 = nameScope, _scope158 = nameScope, _scope159 = nameScope, _scope160 = nameScope, _scope161 = nameScope, _scope162 = nameScope, _scope163 = nameScope, _scope164 = nameScope, _scope165 = nameScope, _scope166 = nameScope, _scope167 = nameScope, _scope168 = nameScope, _scope169 = nameScope, _scope170 = nameScope, _scope171 = nameScope, _scope172 = nameScope, _scope173 = nameScope, _scope174 = nameScope, _scope175 = nameScope, _scope176 = nameScope, _scope177 = nameScope, _scope178 = nameScope, _scope179 = nameScope, _scope180 = nameScope, _scope181 = nameScope, _scope182 = nameScope, _scope183 = nameScope, _scope184 = nameScope, _scope185 = nameScope, _scope186 = nameScope, _scope187 = nameScope, _scope188 = nameScope, _scope189 = nameScope, _scope190 = nameScope, _scope191 = nameScope, _scope192 = nameScope, parentValues = new object[]{firstSectionTemplate, firstSectionStack, contentGrid, pageScrollView, refreshView, rootGrid, this}, root = this}.LoadDataTemplate;
		firstSectionStack.SetValue(BindableLayout.ItemTemplateProperty, firstSectionTemplate);
		contentGrid.Children.Add(firstSectionStack);

		horizontalScrollView1.AutomationId = "hscYourFavorite";
		horizontalScrollView1.SetBinding(DrariNo.Controls.HorizontalScrollView.SectionCommandProperty, new Binding("FavoriteSeeAllCommand"));
		horizontalScrollView1.SetBinding(DrariNo.Controls.HorizontalScrollView.SectionCommandParameterProperty, new Binding("FavoriteRecipeList"));
		horizontalScrollView1.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFavoriteVisible"));
		horizontalScrollView1.SetBinding(DrariNo.Controls.HorizontalScrollView.SectionDataProperty, new Binding("Top5favoriteRecipe"));
		horizontalScrollView1.SetValue(DrariNo.Controls.HorizontalScrollView.SectionTitleProperty, DrariNo.Localization.AppResources.YourFavorite);
		horizontalScrollView1.SetValue(DrariNo.Controls.HorizontalScrollView.ShowSelectedListProperty, false);
		Grid.SetRow(horizontalScrollView1, 3);
		contentGrid.Children.Add(horizontalScrollView1);

		favoriteEmptyItem.AutomationId = "temFavorite";
		favoriteEmptyItem.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFavoriteVisible", converter: FindStaticResource("inverseBooleanConverter") as IValueConverter));
		Grid.SetRow(favoriteEmptyItem, 3);
		favoriteEmptyItem.Margin = new Thickness(0);
		contentGrid.Children.Add(favoriteEmptyItem);

		remainingSectionsStack.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("RemainingHighlightedRecipeCategorySections"));
		Grid.SetRow(remainingSectionsStack, 4);
		remainingSectionsStack.Margin = new Thickness(14, -120, 0, 0);
		var remainingSectionsTemplate = new DataTemplate();
		remainingSectionsTemplate.LoadTemplate = new RecipesLandingView.RemainingSectionTemplate {_scope0 = nameScope, _scope1 = nameScope, _scope2 = nameScope, _scope3 = nameScope, _scope4 = nameScope, _scope5 = nameScope, _scope6 = nameScope, _scope7 = nameScope, _scope8 = nameScope, _scope9 = nameScope, _scope10 = nameScope, _scope11 = nameScope, _scope12 = nameScope, _scope13 = nameScope, _scope14 = nameScope, _scope15 = nameScope, _scope16 = nameScope, _scope17 = nameScope, _scope18 = nameScope, _scope19 = nameScope, _scope20 = nameScope, _scope21 = nameScope, _scope22 = nameScope, _scope23 = nameScope, _scope24 = nameScope, _scope25 = nameScope, _scope26 = nameScope, _scope27 = nameScope, _scope28 = nameScope, _scope29 = nameScope, _scope30 = nameScope, _scope31 = nameScope, _scope32 = nameScope, _scope33 = nameScope, _scope34 = nameScope, _scope35 = nameScope, _scope36 = nameScope, _scope37 = nameScope, _scope38 = nameScope, _scope39 = nameScope, _scope40 = nameScope, _scope41 = nameScope, _scope42 = nameScope, _scope43 = nameScope, _scope44 = nameScope, _scope45 = nameScope, _scope46 = nameScope, _scope47 = nameScope, _scope48 = nameScope, _scope49 = nameScope, _scope50 = nameScope, _scope51 = nameScope, _scope52 = nameScope, _scope53 = nameScope, _scope54 = nameScope, _scope55 = nameScope, _scope56 = nameScope, _scope57 = nameScope, _scope58 = nameScope, _scope59 = nameScope, _scope60 = nameScope, _scope61 = nameScope, _scope62 = nameScope, _scope63 = nameScope, _scope64 = nameScope, _scope65 = nameScope, _scope66 = nameScope, _scope67 = nameScope, _scope68 = nameScope, _scope69 = nameScope, _scope70 = nameScope, _scope71 = nameScope, _scope72 = nameScope, _scope73 = nameScope, _scope74 = nameScope, _scope75 = nameScope, _scope76 = nameScope, _scope77 = nameScope, _scope78 = nameScope, _scope79 = nameScope, _scope80 = nameScope, _scope81 = nameScope, _scope82 = nameScope, _scope83 = nameScope, _scope84 = nameScope, _scope85 = nameScope, _scope86 = nameScope, _scope87 = nameScope, _scope88 = nameScope, _scope89 = nameScope, _scope90 = nameScope, _scope91 = nameScope, _scope92 = nameScope, _scope93 = nameScope, _scope94 = nameScope, _scope95 = nameScope, _scope96 = nameScope, _scope97 = nameScope, _scope98 = nameScope, _scope99 = nameScope, _scope100 = nameScope, _scope101 = nameScope, _scope102 = nameScope, _scope103 = nameScope, _scope104 = nameScope, _scope105 = nameScope, _scope106 = nameScope, _scope107 = nameScope, _scope108 = nameScope, _scope109 = nameScope, _scope110 = nameScope, _scope111 = nameScope, _scope112 = nameScope, _scope113 = nameScope, _scope114 = nameScope, _scope115 = nameScope, _scope116 = nameScope, _scope117 = nameScope, _scope118 = nameScope, _scope119 = nameScope, _scope120 = nameScope, _scope121 = nameScope, _scope122 = nameScope, _scope123 = nameScope, _scope124 = nameScope, _scope125 = nameScope, _scope126 = nameScope, _scope127 = nameScope, _scope128 = nameScope, _scope129 = nameScope, _scope130 = nameScope, _scope131 = nameScope, _scope132 = nameScope, _scope133 = nameScope, _scope134 = nameScope, _scope135 = nameScope, _scope136 = nameScope, _scope137 = nameScope, _scope138 = nameScope, _scope139 = nameScope, _scope140 = nameScope, _scope141 = nameScope, _scope142 = nameScope, _scope143 = nameScope, _scope144 = nameScope, _scope145 = nameScope, _scope146 = nameScope, _scope147 = nameScope, _scope148 = nameScope, _scope149 = nameScope, _scope150 = nameScope, _scope151 = nameScope, _scope152 = nameScope, _scope153 = nameScope, _scope154 = nameScope, _scope155 = nameScope, _scope156 = nameScope, _scope157 = nameScope, _scope158 = nameScope, _scope159 = nameScope, _scope160 = nameScope, _scope161 = nameScope, _scope162 = nameScope, _scope163 = nameScope, _scope164 = nameScope, _scope165 = nameScope, _scope166 = nameScope, _scope167 = nameScope, _scope168 = nameScope, _scope169 = nameScope, _scope170 = nameScope, _scope171 = nameScope, _scope172 = nameScope, _scope173 = nameScope, _scope174 = nameScope, _scope175 = nameScope, _scope176 = nameScope, _scope177 = nameScope, _scope178 = nameScope, _scope179 = nameScope, _scope180 = nameScope, _scope181 = nameScope, _scope182 = nameScope, _scope183 = nameScope, _scope184 = nameScope, _scope185 = nameScope, _scope186 = nameScope, _scope187 = nameScope, _scope188 = nameScope, _scope189 = nameScope, _scope190 = nameScope, _scope191 = nameScope, _scope192 = nameScope, parentValues = new object[]{remainingSectionsTemplate, remainingSectionsStack, contentGrid, pageScrollView, refreshView, rootGrid, this}, root = this}.LoadDataTemplate;
		remainingSectionsStack.SetValue(BindableLayout.ItemTemplateProperty, remainingSectionsTemplate);
		contentGrid.Children.Add(remainingSectionsStack);

		pageScrollView.Content = contentGrid;
		refreshView.Content = pageScrollView;
		rootGrid.Children.Add(refreshView);
		Content = rootGrid;
	}

	private object FindStaticResource(string key)
	{
		// Page resources win over application resources; a missing key returns null.
		if (Resources.TryGetValue(key, out var value))
			return value;
		// Application.Current can be null, so it is checked before its resources are read.
		if (Microsoft.Maui.Controls.Application.Current != null && Microsoft.Maui.Controls.Application.Current.Resources.TryGetValue(key, out value))
			return value;
		// Callers cast the result with as, so a missing key leaves a null Style, which means no
		// explicit style, or a null converter, which means the binding is not converted.
		return null;
	}
}
