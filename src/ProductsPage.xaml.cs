/*
 * User control code-behind whose constructor only calls InitializeComponent to build its XAML.
 */
using System.Windows.Controls;

namespace Ralrotix.Desktop.Pages;

public partial class ProductsPage : UserControl
{
    public ProductsPage()
    {
        InitializeComponent();
    }
}
