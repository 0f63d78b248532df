/*
 * WPF user control code-behind; the constructor just loads its XAML markup.
 */
using System.Windows.Controls;

namespace Ralrotix.Desktop.Pages;

public partial class OpeningBalancesPage : UserControl
{
    public OpeningBalancesPage()
    {
        InitializeComponent();
    }
}
