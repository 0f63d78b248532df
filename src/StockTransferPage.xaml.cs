/*
 * Forwards keyboard and mouse input on a stock transfer screen to the StockTransferViewModel in
 * DataContext, and does nothing when none is set. The scan box takes focus on load and again after
 * each add, so scans can follow one another without a click.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class StockTransferPage : UserControl
{
    public StockTransferPage()
    {
        InitializeComponent();
        Loaded += (_, _) => ScanInput.Focus();
    }

    /// <summary>
    /// Null when DataContext is unset or holds another type.
    /// </summary>
    private StockTransferViewModel? Vm => DataContext as StockTransferViewModel;

    // Barcode + Enter adds it; the arrow keys walk the suggestion list.
    private void Scan_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        var vm = Vm;
        if (vm is null) return;
        switch (e.Key)
        {
            case Key.Down:
                vm.MoveSuggestion(1);
                e.Handled = true;
                break;
            case Key.Up:
                vm.MoveSuggestion(-1);
                e.Handled = true;
                break;
            // When no suggestions are open, Escape is left unhandled and goes on as usual.
            case Key.Escape when vm.IsSuggestionsOpen:
                vm.CloseSuggestions();
                e.Handled = true;
                break;
            case Key.Enter:
                e.Handled = true;
                vm.AddScanned();
                ScanInput.Focus();
                break;
        }
    }

    private void SuggestList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (SuggestList.SelectedItem is not null)
            SuggestList.ScrollIntoView(SuggestList.SelectedItem);
    }

    private void SuggestList_Click(object sender, MouseButtonEventArgs e)
    {
        DependencyObject? d = e.OriginalSource as DependencyObject;
        // The click may hit a child element such as text inside the item, so this climbs parents
        // until it finds a ListBoxItem or reaches the root; non-Visual nodes use the logical tree.
        while (d is not null && d is not ListBoxItem)
            d = d is Visual ? VisualTreeHelper.GetParent(d) : LogicalTreeHelper.GetParent(d);
        if (d is ListBoxItem item && item.DataContext is ProductSuggestion p && Vm is { } vm)
        {
            vm.AddSuggestion(p);
            ScanInput.Focus();
        }
    }
}
