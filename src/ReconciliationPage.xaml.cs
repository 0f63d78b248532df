using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

/// <summary>
/// Reconciliation page: pushes the book grid's multi-selection to the view model.
/// </summary>
public partial class ReconciliationPage : UserControl
{
    public ReconciliationPage()
    {
        InitializeComponent();
    }

    /// <summary>Pushes the selected book rows to the view model.</summary>
    private void Book_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (DataContext is ReconciliationViewModel vm)
            vm.SetSelectedBooks(BookGrid.SelectedItems.OfType<BookLineRow>().ToList());
    }
}
