/*
 * Double-clicking the grid runs OpenCommand on a JournalListViewModel DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class JournalListPage : UserControl
{
    public JournalListPage() => InitializeComponent();

    // Double-click a journal to open it.
    private void Grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        if (DataContext is not JournalListViewModel vm) return;
        // CanExecute guards the call, so a disabled command makes the double-click a no-op.
        if (vm.OpenCommand.CanExecute(null)) vm.OpenCommand.Execute(null);
    }
}
