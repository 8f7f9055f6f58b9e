/*
 * Builds a product summary screen in code, with labels for aisle, store address line and category,
 * an add-note button, and a tappable notes section. Each control binds by path against the
 * inherited binding context, so values appear only where those paths resolve.
 */
using Microsoft.Maui.Controls;

namespace DrariNo.Views
{
    public partial class ProductDetailSummaryView : ViewBase
    {
        public ProductDetailSummaryView(ViewModels.ProductDetailViewModel viewModel) : base(viewModel)
        {
            // Content is built once, in the constructor, and later changes reach the screen only
            // through the bindings.
            Content = CreateSummaryContent();
        }

        private View CreateSummaryContent()
        {
            var aisleLabel = new Label();
            aisleLabel.SetBinding(Label.TextProperty, new Binding("CurrentProductDisplay.Aisle"));

            var storeAddressLabel = new Label();
            storeAddressLabel.SetBinding(Label.TextProperty, new Binding("CurrentStoreDisplay.Address.AddressLine2"));

            var categoryLabel = new Label();
            categoryLabel.SetBinding(Label.TextProperty, new Binding("CurrentProductDisplay.Category"));

            var addNoteButton = new Button();
            addNoteButton.SetBinding(Button.CommandProperty, new Binding("NavigateToAddNoteAsyncCommand"));
            // The button and the notes tap both send the current product as the parameter, so
            // adding and editing notes share one command.
            addNoteButton.SetBinding(Button.CommandParameterProperty, new Binding("CurrentProductDisplay"));

            var notesLayout = new VerticalStackLayout();
            // Visibility is bound on both the wrapper and the label, so when HasNotes is false the
            // whole notes section is hidden.
            notesLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("CurrentProductDisplay.HasNotes"));

            var notesLabel = new Label();
            notesLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("CurrentProductDisplay.HasNotes"));
            notesLabel.SetBinding(Label.TextProperty, new Binding("CurrentProductDisplay.Notes"));

            var notesTap = new TapGestureRecognizer();
            notesTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("NavigateToAddNoteAsyncCommand"));
            notesTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("CurrentProductDisplay"));
            notesLabel.GestureRecognizers.Add(notesTap);

            notesLayout.Children.Add(notesLabel);

            // Children appear top to bottom in the order they are added.
            var layout = new VerticalStackLayout();
            layout.Children.Add(aisleLabel);
            layout.Children.Add(storeAddressLabel);
            layout.Children.Add(categoryLabel);
            layout.Children.Add(addNoteButton);
            layout.Children.Add(notesLayout);
            return layout;
        }
    }
}
