/*
 * Code-behind that only loads the grocery receive page's XAML layout.
 */
using System.Windows;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class GroceryReceivePage : System.Windows.Controls.UserControl
{
    public GroceryReceivePage() => InitializeComponent();
}
