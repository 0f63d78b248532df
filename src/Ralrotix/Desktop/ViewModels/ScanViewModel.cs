using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Ralrotix.Application;

namespace Ralrotix.Desktop.ViewModels;

public record ProductSuggestion(Product Product);

/// <summary>
/// A barcode box with name suggestions that fills Lines: the base of every page that scans
/// products.
/// </summary>
public abstract partial class ScanViewModel(DataStore store) : ObservableObject
{
    protected DataStore Store { get; } = store;
    public ObservableCollection<ProductSuggestion> Suggestions { get; } = [];
    public ObservableCollection<InvoiceLine> Lines { get; } = [];
    [ObservableProperty] private string scanText = "";
    [ObservableProperty] private ProductSuggestion? selectedSuggestion;
    [ObservableProperty] private bool isSuggestionsOpen;
    [ObservableProperty] private InvoiceLine? selectedLine;
    [ObservableProperty] private string? error;

    partial void OnScanTextChanged(string value)
    {
        Suggestions.Clear();
        var text = value.Trim();
        if (text.Length > 0)
            foreach (var p in Store.Products.Where(p => p.Name.Contains(text) || p.Barcode.StartsWith(text)))
                Suggestions.Add(new(p));
        SelectedSuggestion = null;
        IsSuggestionsOpen = Suggestions.Count > 0;
    }

    /// <summary>Moves the highlight <paramref name="step"/> places, kept within the list.</summary>
    public void MoveSuggestion(int step)
    {
        if (Suggestions.Count == 0) return;
        // With nothing highlighted IndexOf gives -1, so the first Down takes the first.
        SelectedSuggestion = Suggestions[Math.Clamp(Suggestions.IndexOf(SelectedSuggestion!) + step, 0, Suggestions.Count - 1)];
        IsSuggestionsOpen = true;
    }

    public void CloseSuggestions() => IsSuggestionsOpen = false;

    /// <summary>Adds the product with the typed barcode, else the highlighted suggestion.</summary>
    public void AddScanned()
    {
        var code = ScanText.Trim();
        if (code.Length == 0) return;
        var product = Store.Products.FirstOrDefault(p => p.Barcode == code)
            ?? (IsSuggestionsOpen ? SelectedSuggestion?.Product : null);
        if (product is null) Error = $"لا يوجد صنف بالرمز {code}";
        else AddProduct(product);
    }

    [RelayCommand]
    public void AddSuggestion(ProductSuggestion suggestion) => AddProduct(suggestion.Product);

    void AddProduct(Product p)
    {
        var line = Lines.FirstOrDefault(l => l.Barcode == p.Barcode);
        if (line is null) Lines.Add(line = new() { Barcode = p.Barcode, Name = p.Name, Price = p.Price, VatRate = p.VatRate });
        else line.Qty++;
        SelectedLine = line;
        ScanText = "";
        Error = null;
    }

    /// <summary>Moves the lines into a new document and clears them.</summary>
    protected Invoice TakeLines(string party, string payment)
    {
        var doc = new Invoice(Store.Invoices.Count + 1, DateTime.Now, party, payment, [.. Lines]);
        Lines.Clear();
        SelectedLine = null;
        return doc;
    }

    protected Task SellAsync(string party, string payment)
    {
        Store.Invoices.Add(TakeLines(party, payment));
        return Store.SaveAsync();
    }
}
