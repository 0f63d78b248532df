using Ralrotix.Application;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Tests;

public class SaleTests
{
    [Fact]
    public async Task PosSaleIsSaved()
    {
        var (store, path) = TestData.Shipped();
        var vm = new PosViewModel(store) { ScanText = "6281000000011" };
        vm.SubmitScan();
        vm.ScanText = "6281000000059";
        vm.SubmitScan();
        // The quantity applies to the selected line, which is the last scanned one, as Lines[1]
        // shows.
        vm.ScanText = "3";
        vm.QtyCommand.Execute(null);
        await vm.PayCardCommand.ExecuteAsync(null);
        // Lines were cleared by the card sale, so a second Invoice is not saved.
        await vm.PayCashCommand.ExecuteAsync(null); // nothing left to pay

        Assert.Empty(vm.Lines);
        var sale = Assert.Single(DataStore.Load(path).Invoices);
        Assert.Equal((1, "شبكة", 2), (sale.Number, sale.Payment, sale.Lines.Count));
        Assert.Equal(3, sale.Lines[1].Qty);
        // The coffee costs 12 with 1.8 VAT at 15%; the second line is three items at 25.5 with no
        // VAT.
        Assert.Equal(12m + 25.5m + 1.8m, sale.Total);
    }

    [Fact]
    public void PosHoldAndQuantityErrors()
    {
        var vm = new PosViewModel(TestData.Shipped().Store) { ScanText = "x" };
        vm.QtyCommand.Execute(null); // no line
        Assert.NotNull(vm.Error);
        vm.ScanText = "6281000000011";
        vm.SubmitScan();
        vm.ScanText = "abc";
        vm.QtyCommand.Execute(null);
        Assert.NotNull(vm.Error);
        // A failed quantity leaves the line at 1.
        Assert.Equal(1, vm.Lines[0].Qty);

        vm.HoldCommand.Execute(null);
        Assert.Empty(vm.Lines);
        Assert.Single(Assert.Single(vm.Held).Lines);
    }

    [Fact]
    public async Task CashierSendsReopensAndPays()
    {
        var (store, path) = TestData.Shipped();
        var vm = new FsCashierViewModel(store) { ScanText = "شاي" };
        // Items are added by name through the suggestion list.
        vm.AddSuggestionCommand.Execute(vm.Suggestions[0]);
        await vm.SendCommand.ExecuteAsync(null);
        Assert.NotNull(vm.Error); // no table
        Assert.Empty(store.Orders);

        vm.ChooseTableCommand.Execute(null);
        Assert.True(vm.IsChoosingTable);
        vm.Table = vm.Tables[1];
        Assert.False(vm.IsChoosingTable);
        await vm.SendCommand.ExecuteAsync(null);
        Assert.Empty(vm.Lines);
        Assert.Equal("طاولة 2", Assert.Single(DataStore.Load(path).Orders).Party);

        vm.OpenOrdersCommand.Execute(null);
        vm.SelectedOrder = vm.Orders[0];
        Assert.Equal(("طاولة 2", false), (vm.Table, vm.IsOrdersOpen));
        // The reopened order gains a second line, and Send then replaces the table's order instead
        // of adding one.
        vm.AddSuggestion(new(store.Products[0]));
        await vm.SendCommand.ExecuteAsync(null); // replaces the table's order
        Assert.Equal(2, Assert.Single(store.Orders).Lines.Count);

        // Reopening sets Table, so Pay removes this order and sells under the table's name.
        vm.SelectedOrder = store.Orders[0];
        await vm.PayCommand.ExecuteAsync(null);
        var saved = DataStore.Load(path);
        Assert.Empty(saved.Orders);
        var sale = Assert.Single(saved.Invoices);
        Assert.Equal(("طاولة 2", "نقدي", 2), (sale.Party, sale.Payment, sale.Lines.Count));
    }
}
