using System.Windows.Controls;
using System.Windows.Input;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

/// <summary>
/// Reconciliations list. A row double-click opens the selected reconciliation.
/// </summary>
public partial class ReconciliationsPage : UserControl
{
    public ReconciliationsPage()
    {
        InitializeComponent();
    }

    private void Grid_DoubleClick(object sender, MouseButtonEventArgs e)
    {
        // Opens only when OpenCommand allows it; any other DataContext type is ignored.
        if (DataContext is ReconciliationsViewModel vm && vm.OpenCommand.CanExecute(null))
            vm.OpenCommand.Execute(null);
    }
}
