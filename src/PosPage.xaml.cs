using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Pages;

/// <summary>
/// The sales POS page. Keeps keyboard focus on the scan box (Enter submits the scan) and wires
/// the POS hotkeys.
/// </summary>
public partial class PosPage : UserControl
{
    public PosPage()
    {
        InitializeComponent();
        Loaded += (_, _) => FocusScan();
        // Also refocuses each time the page becomes visible again, so scanning resumes without a
        // click.
        IsVisibleChanged += (_, e) => { if (e.NewValue is true) FocusScan(); };
    }

    private PosViewModel? Vm => DataContext as PosViewModel;

    private void FocusScan()
        => Dispatcher.InvokeAsync(() => { if (ScanBox.IsVisible) ScanBox.Focus(); });

    private void Scan_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Enter) return;
        if (Vm is not { } vm) return;
        e.Handled = true;
        vm.SubmitScan();
        // Returns focus to the scan box after every submit, ready for the next barcode.
        FocusScan();
    }

    private void Page_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (Vm is not { } vm) return;
        ICommand? cmd = e.Key switch
        {
            Key.F9 => vm.PayCashCommand,
            Key.F10 => vm.PayCardCommand,
            Key.F11 => vm.PayMixedCommand,
            Key.F7 => vm.HoldCommand,
            Key.F4 => vm.QtyCommand,
            // F10 reaches the window as Key.System with SystemKey=F10.
            _ => null,
        };
        if (cmd == null && e.Key == Key.System && e.SystemKey == Key.F10)
            cmd = vm.PayCardCommand;
        if (cmd == null) return;
        // The key is consumed even when the command cannot run, so hotkeys never fall through to
        // other controls.
        e.Handled = true;
        if (cmd.CanExecute(null)) cmd.Execute(null);
        // Any hotkey ends with focus back on the scan box.
        FocusScan();
    }
}
