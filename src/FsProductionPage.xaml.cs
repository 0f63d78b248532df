/*
 * Code-behind that only loads the production page's XAML layout, nothing more.
 */
using System.Windows;
using System.Windows.Controls;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

public partial class FsProductionPage : UserControl
{
    public FsProductionPage() => InitializeComponent();
}
