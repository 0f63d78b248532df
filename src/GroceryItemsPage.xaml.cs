/*
 * Code-behind that only loads the grocery items page's XAML layout.
 */
using System.Windows.Controls;

namespace Ralrotix.Desktop.Pages;

public partial class GroceryItemsPage : UserControl
{
    public GroceryItemsPage() => InitializeComponent();
}
