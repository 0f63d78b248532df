/*
 * Code-behind that only loads the grocery alerts page's XAML layout.
 */
using System.Windows.Controls;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class GroceryAlertsPage : UserControl
{
    public GroceryAlertsPage() => InitializeComponent();
}
