/*
 * Builds a workstations page from its markup, with no other logic.
 */
using System.Windows.Controls;

namespace Ralrotix.Desktop.Pages;

public partial class WorkstationsPage : UserControl
{
    public WorkstationsPage()
    {
        InitializeComponent();
    }
}
