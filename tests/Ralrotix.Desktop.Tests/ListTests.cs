using Ralrotix.Application;
using Ralrotix.Desktop.Infrastructure;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Tests;

public class ListTests
{
    [Fact]
    public void ListsOpenTheSelectedRecord()
    {
        var store = TestData.Shipped().Store;
        // The invoice is added before DocumentListViewModel is built, because that list snapshots
        // the invoices.
        store.Invoices.Add(new(1, DateTime.Today, "عميل نقدي", "نقدي", [new() { Name = "ماء", Price = 1 }]));
        var opened = new List<(string Page, object? Context)>();
        // Records each navigation instead of showing pages.
        Navigator.Open = (page, context) => opened.Add((page, context));

        var journals = new JournalListViewModel(store);
        journals.OpenCommand.Execute(null); // nothing selected
        Assert.Empty(opened);
        journals.Selected = store.Journals[0];
        journals.OpenCommand.Execute(null);
        var runs = new PayrollRunsViewModel(store) { Selected = store.PayrollRuns[0] };
        runs.OpenCommand.Execute(null);
        var orders = new WorkOrdersViewModel(store) { Selected = store.WorkOrders[0] };
        orders.OpenCommand.Execute(null);
        var recs = new ReconciliationsViewModel(store) { Selected = store.Reconciliations[0] };
        recs.OpenCommand.Execute(null);
        var docs = new DocumentListViewModel(store);
        docs.Selected = docs.Rows.Single();
        docs.Open();

        Assert.Equal(["JournalEditor", "PayrollRun", "WorkOrder", "Reconciliation", "InvoiceEditor"], opened.Select(o => o.Page));
        Assert.Equal<object?>([store.Journals[0], store.PayrollRuns[0], store.WorkOrders[0]], opened.Take(3).Select(o => o.Context));
        // The reconciliation page receives a view model, not the row.
        Assert.Single(Assert.IsType<ReconciliationViewModel>(opened[3].Context).Book);
        var editor = Assert.IsType<InvoiceEditorViewModel>(opened[4].Context);
        Assert.Same(store.Invoices[0], editor.Invoice);
        Assert.Equal("ماء", Assert.Single(editor.Lines).Name);
    }

    [Fact]
    public void ReconciliationBookAndDifference()
    {
        var store = new DataStore();
        JournalLine Bank(decimal debit, decimal credit) => new("1102", debit, credit);
        // The statement is dated the 10th. Journal 3 on the 11th falls outside Book, leaving 500
        // and -200.
        store.Journals.Add(new(1, new(2026, 12, 1), "إيداع", [Bank(500, 0), new("1101", 0, 500)]));
        store.Journals.Add(new(2, new(2026, 12, 10), "شيك", [Bank(0, 200)]));
        store.Journals.Add(new(3, new(2026, 12, 11), "بعد الكشف", [Bank(70, 0)]));
        var vm = new ReconciliationViewModel(store, new("1102", new(2026, 12, 10), 450));

        Assert.Equal([500m, -200m], vm.Book.Select(b => b.Amount));
        vm.SetSelectedBooks(vm.Book);
        // Both lines give 300, and the difference is 450 - 300 = 150.
        Assert.Equal((300m, 150m), (vm.SelectedTotal, vm.Difference));
        vm.SetSelectedBooks([vm.Book[0]]);
        // Only the deposit gives 450 - 500 = -50.
        Assert.Equal(-50m, vm.Difference);
    }

    [Fact]
    public void AccountsTree()
    {
        var vm = new AccountsViewModel(TestData.Shipped().Store);
        // Roots are the accounts with no Parent.
        Assert.Equal(["1", "2", "4", "5"], vm.Roots.Select(n => n.Account.Code));
        var current = Assert.Single(vm.Roots[0].Children);
        Assert.Equal(["1101", "1102", "1104"], current.Children.Select(n => n.Account.Code));
        Assert.Empty(current.Children[0].Children);
    }
}
