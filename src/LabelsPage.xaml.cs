using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

/// <summary>Label printing. Scan a barcode and press Enter to add it; a double-click on a
/// result adds the selected product.</summary>
public partial class LabelsPage : UserControl
{
    /// <summary>
    /// Focus goes to the filter box on load, so a scanner's first barcode lands in it without a
    /// click.
    /// </summary>
    public LabelsPage()
    {
        InitializeComponent();
        Loaded += (_, _) => FilterInput.Focus();
    }

    private LabelsViewModel? Vm => DataContext as LabelsViewModel;

    private void Filter_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Enter) return;
        if (Vm is not { } vm) return;
        // Enter is consumed only when a view model is present; otherwise it passes on unhandled.
        e.Handled = true;
        vm.AddFromSearch();
        // Keeps the filter box focused so consecutive scans land in it.
        FilterInput.Focus();
    }

    private void Results_DoubleClick(object sender, MouseButtonEventArgs e)
    {
        // CanExecute is checked first, so a double-click does nothing while adding is disabled.
        if (Vm is { } vm && vm.AddCommand.CanExecute(null))
            vm.AddCommand.Execute(null);
    }
}
