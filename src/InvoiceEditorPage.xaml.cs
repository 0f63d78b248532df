using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class InvoiceEditorPage : UserControl
{
    public InvoiceEditorPage()
    {
        InitializeComponent();
        // Open the page ready to scan: cursor straight into the barcode box.
        Loaded += (_, _) => ScanInput.Focus();
    }

    private InvoiceEditorViewModel? Vm => DataContext as InvoiceEditorViewModel;

    // Enter adds the scanned code; Up/Down walk the suggestion list so a
    // typed name can be picked without the mouse.
    private async void Scan_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Without the expected view model, every key passes through unhandled.
        if (Vm is not { } vm) return;
        switch (e.Key)
        {
            case Key.Enter:
                // Must be set before the await, because routing finishes once the handler yields
                // and a later flag would not stop the Enter.
                e.Handled = true;
                await vm.AddScannedAsync();
                // Focus is restored only after the add completes, so the next scan lands in the
                // box.
                ScanInput.Focus();
                break;
            case Key.Down:
                vm.MoveSuggestion(1);
                e.Handled = true;
                break;
            case Key.Up:
                vm.MoveSuggestion(-1);
                e.Handled = true;
                break;
            case Key.PageDown:
                // PageDown and PageUp jump eight suggestions at a time.
                vm.MoveSuggestion(8);
                e.Handled = true;
                break;
            case Key.PageUp:
                vm.MoveSuggestion(-8);
                e.Handled = true;
                break;
            case Key.Escape:
                // Escape is consumed only when it closes the list, otherwise it continues to other
                // handlers.
                if (vm.IsSuggestionsOpen) { vm.CloseSuggestions(); e.Handled = true; }
                break;
        }
    }

    // Keep the highlighted suggestion on screen while Up/Down moves through it.
    private void SuggestList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (SuggestList.SelectedItem is { } item)
            SuggestList.ScrollIntoView(item);
    }

    // Click picks a suggestion and returns focus to the box.
    private void SuggestList_Click(object sender, MouseButtonEventArgs e)
    {
        if (Vm is not { } vm) return;
        // OriginalSource is the inner element that was clicked. Walking up finds its row, and
        // clicks outside any row do nothing.
        if (FindParent<ListBoxItem>(e.OriginalSource as DependencyObject)?.DataContext
            is ProductSuggestion suggestion)
        {
            vm.AddSuggestion(suggestion);
            ScanInput.Focus();
        }
    }

    /// <summary>
    /// Keeps the selected invoice line scrolled into view whenever the selection changes.
    /// </summary>
    private void LinesGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (LinesGrid.SelectedItem != null)
            LinesGrid.ScrollIntoView(LinesGrid.SelectedItem);
    }

    /// <summary>
    /// Returns d itself if it is already a T, and null if the root is reached without one.
    /// Non-visual elements such as text runs use the logical parent, because VisualTreeHelper
    /// accepts only visuals.
    /// </summary>
    private static T? FindParent<T>(DependencyObject? d) where T : DependencyObject
    {
        while (d != null && d is not T)
            d = d is System.Windows.Media.Visual or System.Windows.Media.Media3D.Visual3D
                ? System.Windows.Media.VisualTreeHelper.GetParent(d)
                : LogicalTreeHelper.GetParent(d);
        return d as T;
    }
}
