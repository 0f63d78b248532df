using System.Collections.ObjectModel;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Ralrotix.Application;

/// <summary>The program's data, read from and written back to one JSON file.</summary>
public class DataStore
{
    static readonly JsonSerializerOptions Json = new() { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    /// <summary>
    /// Set only by Load; SaveAsync writes to this path, so a store built with new() has no file to
    /// save to.
    /// </summary>
    string path = "";

    public string Company { get; set; } = "";
    public string? TaxNumber { get; set; }
    public ObservableCollection<Account> Accounts { get; set; } = [];
    public ObservableCollection<Product> Products { get; set; } = [];
    public ObservableCollection<string> Tables { get; set; } = [];
    public ObservableCollection<Invoice> Invoices { get; set; } = [];
    public ObservableCollection<Invoice> Purchases { get; set; } = [];
    // Food-service orders sent to the kitchen and not yet paid; Party is the table.
    public ObservableCollection<Invoice> Orders { get; set; } = [];
    public ObservableCollection<Journal> Journals { get; set; } = [];
    public ObservableCollection<PayrollRun> PayrollRuns { get; set; } = [];
    public ObservableCollection<Reconciliation> Reconciliations { get; set; } = [];
    public ObservableCollection<WorkOrder> WorkOrders { get; set; } = [];
    public ObservableCollection<User> Users { get; set; } = [];

    /// <summary>Reads the file; a missing file gives an empty store that saves there.</summary>
    public static DataStore Load(string path)
    {
        // Property and constructor parameter names are the JSON names, so renaming one makes
        // existing files lose that field. The collections keep setters because deserialization
        // assigns them.
        var store = File.Exists(path) ? JsonSerializer.Deserialize<DataStore>(File.ReadAllText(path), Json)! : new();
        store.path = path;
        return store;
    }

    public async Task SaveAsync()
    {
        // Every save rewrites the whole file with every collection.
        await using var file = File.Create(path);
        await JsonSerializer.SerializeAsync(file, this, Json);
    }
}

/// <summary>
/// Parent holds another account's Code; null makes the account a root of the tree.
/// </summary>
public record Account(string Code, string Name, string? Parent = null);

/// <summary>Price is before VAT; VatRate is 0.15 or 0.</summary>
public record Product(string Barcode, string Name, decimal Price, decimal VatRate);

public partial class InvoiceLine : ObservableObject
{
    public string Barcode { get; init; } = "";
    public string Name { get; init; } = "";
    public decimal Price { get; init; }
    public decimal VatRate { get; init; }
    /// <summary>
    /// A new line counts once. Changing Qty also raises Total's change notification.
    /// </summary>
    [ObservableProperty, NotifyPropertyChangedFor(nameof(Total))] private int qty = 1;
    public decimal Total => Price * Qty;
}

/// <summary>
/// Net sums unrounded line totals. VAT is rounded once for the whole document, not per line.
/// </summary>
public record Invoice(int Number, DateTime Date, string Party, string Payment, List<InvoiceLine> Lines)
{
    public decimal Net => Lines.Sum(l => l.Total);
    /// <summary>
    /// Math.Round on decimal rounds halves to even, so 0.125 becomes 0.12 and 0.135 becomes 0.14.
    /// </summary>
    public decimal Vat => Math.Round(Lines.Sum(l => l.Total * l.VatRate), 2);
    public decimal Total => Net + Vat;
}

public record JournalLine(string Account, decimal Debit, decimal Credit);
public record Journal(int Number, DateTime Date, string Memo, List<JournalLine> Lines);

public record Payslip(string Employee, decimal Basic, decimal Allowances, decimal Deductions)
{
    public decimal Net => Basic + Allowances - Deductions;
}
public record PayrollRun(string Period, DateTime Date, List<Payslip> Lines);

public record Reconciliation(string Account, DateTime StatementDate, decimal StatementBalance);
public record WorkOrder(int Number, DateTime Date, string Vehicle, string Customer, List<InvoiceLine> Lines);
/// <summary>
/// PasswordHash holds "salt:hash" as written by UsersViewModel.
/// </summary>
public record User(string Name, string PasswordHash);
