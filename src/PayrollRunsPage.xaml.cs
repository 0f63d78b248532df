using System.Windows.Controls;
using System.Windows.Input;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

/// <summary>
/// Payroll Runs list. A row double-click opens the selected run.
/// </summary>
public partial class PayrollRunsPage : UserControl
{
    public PayrollRunsPage()
    {
        InitializeComponent();
    }

    private void Grid_DoubleClick(object sender, MouseButtonEventArgs e)
    {
        // Opens only when OpenCommand allows it; any other DataContext type is ignored.
        if (DataContext is PayrollRunsViewModel vm && vm.OpenCommand.CanExecute(null))
            vm.OpenCommand.Execute(null);
    }
}
