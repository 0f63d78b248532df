using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Ralrotix.Application;

namespace Ralrotix.Desktop.ViewModels;

/// <summary>Food-service cashier: a table's order goes to the kitchen (Orders), then is paid.</summary>
public partial class FsCashierViewModel(DataStore store) : ScanViewModel(store)
{
    public ObservableCollection<string> Tables => Store.Tables;
    public ObservableCollection<Invoice> Orders => Store.Orders;
    [ObservableProperty] private string? table;
    [ObservableProperty] private bool isChoosingTable;
    [ObservableProperty] private bool isOrdersOpen;
    [ObservableProperty] private Invoice? selectedOrder;

    [RelayCommand] void ChooseTable() => IsChoosingTable = true;
    /// <summary>
    /// Any change to the table, including clearing it, closes the picker.
    /// </summary>
    partial void OnTableChanged(string? value) => IsChoosingTable = false;

    [RelayCommand] void OpenOrders() => IsOrdersOpen = true;

    partial void OnSelectedOrderChanged(Invoice? value)
    {
        // Clearing the selection keeps the current lines.
        if (value is null) return;
        Lines.Clear();
        // The order's own line objects are added, not copies.
        foreach (var line in value.Lines) Lines.Add(line);
        Table = value.Party;
        IsOrdersOpen = false;
    }

    [RelayCommand]
    async Task Send()
    {
        if (Lines.Count == 0 || Table is null) { Error = "اختر طاولة وأضف أصنافاً قبل الإرسال"; return; }
        // Removing first keeps at most one open order per table, so resending a table replaces its
        // order.
        RemoveOrder();
        Orders.Add(TakeLines(Table, ""));
        Table = null;
        await Store.SaveAsync();
    }

    [RelayCommand]
    async Task Pay()
    {
        // With no table the sale is recorded under the takeaway party.
        if (Lines.Count == 0) return;
        // This must run before Table is cleared, because RemoveOrder looks up the order by Table.
        RemoveOrder();
        var party = Table ?? "سفري";
        Table = null;
        await SellAsync(party, "نقدي");
    }

    void RemoveOrder()
    {
        if (Orders.FirstOrDefault(o => o.Party == Table) is { } order) Orders.Remove(order);
    }
}
