/*
 * Builds a warehouses page from its markup, with no other logic.
 */
using System.Windows.Controls;

namespace Ralrotix.Desktop.Pages;

public partial class WarehousesPage : UserControl
{
    public WarehousesPage()
    {
        InitializeComponent();
    }
}
