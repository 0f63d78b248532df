/*
 * Code-behind that only initializes its XAML content; no handlers or state are defined here.
 */
using System.Windows.Controls;

namespace Ralrotix.Desktop.Pages;

public partial class PayrollRunPage : UserControl
{
    public PayrollRunPage()
    {
        InitializeComponent();
    }
}
