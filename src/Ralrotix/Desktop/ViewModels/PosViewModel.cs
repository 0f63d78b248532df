using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using Ralrotix.Application;

namespace Ralrotix.Desktop.ViewModels;

public partial class PosViewModel(DataStore store) : ScanViewModel(store)
{
    /// <summary>Sales parked with F7.</summary>
    public ObservableCollection<Invoice> Held { get; } = [];

    public void SubmitScan() => AddScanned();

    [RelayCommand] Task PayCash() => Pay("نقدي");
    [RelayCommand] Task PayCard() => Pay("شبكة");
    [RelayCommand] Task PayMixed() => Pay("مختلط");

    /// <summary>
    /// An empty sale is ignored, so paying again after a sale saves nothing.
    /// </summary>
    Task Pay(string payment) => Lines.Count == 0 ? Task.CompletedTask : SellAsync("عميل نقدي", payment);

    [RelayCommand]
    void Hold()
    {
        // Held sales live only in this view model and are never written to the store.
        if (Lines.Count > 0) Held.Add(TakeLines("عميل نقدي", ""));
    }

    /// <summary>The number typed in the scan box becomes the selected line's quantity.</summary>
    [RelayCommand]
    void Qty()
    {
        // Only a positive whole number is accepted. On error the line and the scan text stay as
        // they were.
        if (SelectedLine is { } line && int.TryParse(ScanText.Trim(), out var qty) && qty > 0)
        {
            line.Qty = qty;
            ScanText = "";
        }
        else Error = "اختر سطراً واكتب كمية صحيحة";
    }
}
