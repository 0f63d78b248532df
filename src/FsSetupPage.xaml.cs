/*
 * Code-behind that only loads the setup page's XAML layout.
 */
using System.Windows.Controls;

namespace Ralrotix.Desktop.Pages;

public partial class FsSetupPage : UserControl
{
    public FsSetupPage() => InitializeComponent();
}
