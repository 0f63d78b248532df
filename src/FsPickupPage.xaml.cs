/*
 * Code-behind that only loads the pickup page's XAML layout.
 */
using System.Windows;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class FsPickupPage : System.Windows.Controls.UserControl
{
    public FsPickupPage() => InitializeComponent();
}
