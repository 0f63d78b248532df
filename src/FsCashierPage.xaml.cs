/*
 * Routes F2, F5, F8 and F9 to cashier view-model commands and F3 to the search box, acting only
 * when the DataContext is an FsCashierViewModel.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class FsCashierPage : UserControl
{
    public FsCashierPage() => InitializeComponent();

    private void Page_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (DataContext is not FsCashierViewModel vm) return;
        var cmd = e.Key switch
        {
            Key.F2 => vm.ChooseTableCommand,
            Key.F5 => vm.OpenOrdersCommand,
            Key.F8 => vm.SendCommand,
            Key.F9 => vm.PayCommand,
            _ => null
        };
        if (e.Key == Key.F3)
        {
            SearchBox.Focus();
            SearchBox.SelectAll();
            e.Handled = true;
            return;
        }
        if (cmd != null)
        {
            // Handled is set even when CanExecute is false, so a blocked key still stops here.
            if (cmd.CanExecute(null)) cmd.Execute(null);
            e.Handled = true;
        }
    }
}
