/*
 * Code-behind for a backup page that only builds its XAML-defined content.
 */
using System.Windows.Controls;

namespace Ralrotix.Desktop.Pages;

public partial class BackupPage : UserControl
{
    public BackupPage()
    {
        InitializeComponent();
    }
}
