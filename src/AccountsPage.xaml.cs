/*
 * Code-behind for an accounts tree page that copies the tree's current selection into its view
 * model.
 */
using System.Windows.Controls;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class AccountsPage : UserControl
{
    public AccountsPage()
    {
        InitializeComponent();
    }

    private void Tree_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
    {
        // Selections that are not an AccountNode set Selected to null; without an
        // AccountsViewModel nothing happens.
        if (DataContext is AccountsViewModel vm)
            vm.Selected = e.NewValue as AccountNode;
    }
}
