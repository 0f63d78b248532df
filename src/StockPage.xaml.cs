/*
 * WPF user control code-behind whose constructor only builds its XAML content.
 */
using System.Windows.Controls;

namespace Ralrotix.Desktop.Pages;

public partial class StockPage : UserControl
{
    public StockPage()
    {
        InitializeComponent();
    }
}
