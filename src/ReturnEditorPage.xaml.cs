using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

/// <summary>
/// Return (customer-refund) page. F3 browses for a sale; Enter in the invoice-number box looks
/// it up. Focus lands on the invoice-number box when the page loads.
/// </summary>
public partial class ReturnEditorPage : UserControl
{
    public ReturnEditorPage()
    {
        InitializeComponent();
        Loaded += (_, _) => NumberInput.Focus();
        // F3 browse — reliable even while a DataGrid cell editor has focus.
        PreviewKeyDown += (_, e) =>
        {
            if (e.Key == Key.F3 && DataContext is ReturnEditorViewModel vm && vm.BrowseCommand.CanExecute(null))
            {
                // F3 is consumed only when browsing can run; otherwise the key continues to the
                // focused control.
                e.Handled = true;
                vm.BrowseCommand.Execute(null);
            }
        };
    }

    private async void Number_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Enter || DataContext is not ReturnEditorViewModel vm) return;
        // Enter is consumed even when the box is blank, but the lookup runs only for a
        // non-whitespace number.
        e.Handled = true;
        if (vm.InvoiceNumber.Trim().Length > 0) await vm.FindAsync();
    }

}
