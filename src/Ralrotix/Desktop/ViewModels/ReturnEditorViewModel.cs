using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Ralrotix.Application;

namespace Ralrotix.Desktop.ViewModels;

/// <summary>Finds the sale a customer returns goods from.</summary>
public partial class ReturnEditorViewModel(DataStore store) : ObservableObject
{
    [ObservableProperty] private string invoiceNumber = "";
    [ObservableProperty] private Invoice? invoice;
    [ObservableProperty] private string? error;
    [ObservableProperty] private bool isBrowsing;
    [ObservableProperty] private Invoice? browsedSale;
    public ObservableCollection<Invoice> Sales => store.Invoices;

    public Task FindAsync()
    {
        var number = InvoiceNumber.Trim();
        // Matching is on the number's text, so "012" does not find invoice 12. With duplicate
        // numbers, the first one wins.
        Invoice = Sales.FirstOrDefault(i => i.Number.ToString() == number);
        Error = Invoice is null ? $"لا توجد فاتورة بالرقم {number}" : null;
        // The work is synchronous; the returned task is already complete.
        return Task.CompletedTask;
    }

    [RelayCommand] void Browse() => IsBrowsing = true;

    partial void OnBrowsedSaleChanged(Invoice? value)
    {
        if (value is null) return;
        // The browser closes before the search runs.
        IsBrowsing = false;
        InvoiceNumber = value.Number.ToString();
        // FindAsync completes before returning, so Invoice and Error are set when this handler
        // ends.
        FindAsync();
    }
}
