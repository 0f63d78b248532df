using CommunityToolkit.Mvvm.ComponentModel;
using Ralrotix.Application;

namespace Ralrotix.Desktop.ViewModels;

public record BookLineRow(Journal Journal, DateTime Date, string Memo, decimal Amount);

/// <summary>Matches the book's lines on an account against a bank statement's balance.</summary>
public partial class ReconciliationViewModel(DataStore store, Reconciliation reconciliation) : ObservableObject
{
    public decimal StatementBalance => reconciliation.StatementBalance;

    /// <summary>The journal lines on the account up to the statement date.</summary>
    public List<BookLineRow> Book { get; } = store.Journals
        .Where(j => j.Date.Date <= reconciliation.StatementDate.Date)
        .SelectMany(j => j.Lines.Where(l => l.Account == reconciliation.Account)
            .Select(l => new BookLineRow(j, j.Date, j.Memo, l.Debit - l.Credit)))
        .ToList();

    [ObservableProperty, NotifyPropertyChangedFor(nameof(Difference))] private decimal selectedTotal;
    public decimal Difference => StatementBalance - SelectedTotal;

    public void SetSelectedBooks(IEnumerable<BookLineRow> rows) => SelectedTotal = rows.Sum(r => r.Amount);
}
