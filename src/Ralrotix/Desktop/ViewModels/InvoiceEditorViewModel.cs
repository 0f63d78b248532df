/*
 * Three product-scanning pages share the base's Lines list: the invoice editor can preload an
 * existing invoice's lines, stock transfer adds nothing of its own, and labels add through the
 * base's barcode and suggestion paths.
 */
using CommunityToolkit.Mvvm.Input;
using Ralrotix.Application;

namespace Ralrotix.Desktop.ViewModels;

public class InvoiceEditorViewModel(DataStore store) : ScanViewModel(store)
{
    /// <summary>Shows an existing sale's lines.</summary>
    public InvoiceEditorViewModel(DataStore store, Invoice invoice) : this(store)
    {
        Invoice = invoice;
        foreach (var line in invoice.Lines) Lines.Add(line);
    }

    public Invoice? Invoice { get; }

    public Task AddScannedAsync()
    {
        // The scan is synchronous, so the returned task is already complete.
        AddScanned();
        return Task.CompletedTask;
    }
}

public class StockTransferViewModel(DataStore store) : ScanViewModel(store);

/// <summary>Lines are the labels to print; Qty is the number of copies.</summary>
public partial class LabelsViewModel(DataStore store) : ScanViewModel(store)
{
    public void AddFromSearch() => AddScanned();

    [RelayCommand]
    void Add()
    {
        // With no suggestion highlighted, the command does nothing.
        if (SelectedSuggestion is { } s) AddSuggestion(s);
    }
}
