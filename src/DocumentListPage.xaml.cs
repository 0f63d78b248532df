/*
 * Code-behind for a document list page that turns a double-click on a grid row into the view
 * model's Open action.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class DocumentListPage : UserControl
{
    public DocumentListPage()
    {
        InitializeComponent();
    }

    /// <summary>فتح السند المزدوج النقر عليه.</summary>
    private void Grid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        // A DocumentRow under the click filters out headers and empty space; the clicked row is
        // not passed to Open.
        if (e.OriginalSource is FrameworkElement fe && fe.DataContext is DocumentRow && DataContext is DocumentListViewModel vm)
            vm.Open();
    }
}
