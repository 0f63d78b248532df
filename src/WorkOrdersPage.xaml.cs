/*
 * A double-click on the grid runs WorkOrdersViewModel.OpenCommand, but only after CanExecute
 * returns true, so nothing happens when opening is not allowed.
 */
using System.Windows;
using System.Windows.Controls;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class WorkOrdersPage : UserControl
{
    public WorkOrdersPage()
    {
        InitializeComponent();
    }

    private void Grid_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        if (DataContext is WorkOrdersViewModel vm && vm.OpenCommand.CanExecute(null))
            vm.OpenCommand.Execute(null);
    }
}
