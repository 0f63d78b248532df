using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Ralrotix.Application;
using Ralrotix.Desktop.Infrastructure;

namespace Ralrotix.Desktop.ViewModels;

/// <summary>A list whose selected row opens <paramref name="page"/>.</summary>
public partial class ListViewModel<T>(IEnumerable<T> rows, string page) : ObservableObject where T : class
{
    /// <summary>
    /// DocumentListViewModel passes a snapshot list, so invoices added after it is built are not
    /// shown. The other lists pass the live collection.
    /// </summary>
    public IEnumerable<T> Rows { get; } = rows;
    [ObservableProperty] private T? selected;

    [RelayCommand]
    public void Open()
    {
        // Without a selection, nothing opens.
        if (Selected is { } row) Navigator.Open(page, Context(row));
    }

    /// <summary>The opened page's DataContext: the row itself unless a list says otherwise.</summary>
    protected virtual object Context(T row) => row;
}

public class JournalListViewModel(DataStore store) : ListViewModel<Journal>(store.Journals, "JournalEditor");
public class PayrollRunsViewModel(DataStore store) : ListViewModel<PayrollRun>(store.PayrollRuns, "PayrollRun");
public class WorkOrdersViewModel(DataStore store) : ListViewModel<WorkOrder>(store.WorkOrders, "WorkOrder");

public class ReconciliationsViewModel(DataStore store) : ListViewModel<Reconciliation>(store.Reconciliations, "Reconciliation")
{
    /// <summary>
    /// The page gets a view model over the store, not the bare record.
    /// </summary>
    protected override object Context(Reconciliation row) => new ReconciliationViewModel(store, row);
}

public record DocumentRow(Invoice Invoice);

public class DocumentListViewModel(DataStore store)
    : ListViewModel<DocumentRow>(store.Invoices.Select(i => new DocumentRow(i)).ToList(), "InvoiceEditor")
{
    /// <summary>
    /// The editor gets the store and the invoice itself, so edits act on the stored invoice.
    /// </summary>
    protected override object Context(DocumentRow row) => new InvoiceEditorViewModel(store, row.Invoice);
}
