/*
 * Builds a single work order page from its markup, with no other logic.
 */
using System.Windows.Controls;

namespace Ralrotix.Desktop.Pages;

public partial class WorkOrderPage : UserControl
{
    public WorkOrderPage()
    {
        InitializeComponent();
    }
}
