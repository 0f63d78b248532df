using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Tests;

public class ScanTests
{
    const string Coffee = "6281000000011";

    [Fact]
    public async Task BarcodeRules()
    {
        var vm = new InvoiceEditorViewModel(TestData.Shipped().Store);
        // The leading space is trimmed. The second scan of the same barcode raises Qty rather than
        // adding a line.
        vm.ScanText = " " + Coffee;
        await vm.AddScannedAsync();
        vm.ScanText = Coffee;
        await vm.AddScannedAsync();
        var line = Assert.Single(vm.Lines);
        Assert.Equal((2, line, ""), (line.Qty, vm.SelectedLine, vm.ScanText));
        // 2 × 12 = 24.
        Assert.Equal(24m, line.Total);

        // An unknown barcode sets an error and adds nothing.
        vm.ScanText = "999";
        await vm.AddScannedAsync();
        Assert.Contains("999", vm.Error);
        Assert.Single(vm.Lines);

        // Blank input is ignored.
        vm.ScanText = "  ";
        await vm.AddScannedAsync();
        Assert.Single(vm.Lines);
    }

    [Fact]
    public void SuggestionRules()
    {
        var vm = new InvoiceEditorViewModel(TestData.Shipped().Store);
        vm.ScanText = "قهوة";
        Assert.True(vm.IsSuggestionsOpen);
        Assert.Equal(2, vm.Suggestions.Count);
        // Text that matches names is not taken as a barcode unless a suggestion is highlighted.
        vm.AddScanned(); // nothing highlighted: the text is no barcode
        Assert.NotNull(vm.Error);
        Assert.Empty(vm.Lines);

        // Moving clamps at both ends: +1 from none selects the first, +8 stops at the last, -8 at
        // the first.
        vm.MoveSuggestion(1);
        Assert.Same(vm.Suggestions[0], vm.SelectedSuggestion);
        vm.MoveSuggestion(8);
        Assert.Same(vm.Suggestions[1], vm.SelectedSuggestion);
        vm.MoveSuggestion(-8);
        Assert.Same(vm.Suggestions[0], vm.SelectedSuggestion);
        vm.AddScanned();
        Assert.Equal("قهوة عربية", Assert.Single(vm.Lines).Name);
        Assert.Null(vm.Error);
        Assert.False(vm.IsSuggestionsOpen);

        vm.ScanText = "628100000002"; // barcode prefix
        vm.MoveSuggestion(1);
        vm.CloseSuggestions();
        // A closed list's highlight is not taken.
        vm.AddScanned(); // a closed list's highlight is not taken
        Assert.Single(vm.Lines);
        vm.AddSuggestion(vm.Suggestions[0]);
        Assert.Equal(2, vm.Lines.Count);
    }

    [Fact]
    public void StockTransferScans()
    {
        var vm = new StockTransferViewModel(TestData.Shipped().Store) { ScanText = Coffee };
        vm.AddScanned();
        Assert.Equal(Coffee, Assert.Single(vm.Lines).Barcode);
    }

    [Fact]
    public void LabelsAddFromSearchAndResults()
    {
        var vm = new LabelsViewModel(TestData.Shipped().Store) { ScanText = Coffee };
        vm.AddFromSearch();
        vm.ScanText = "شاي";
        // Add does nothing until a result is selected.
        vm.AddCommand.Execute(null); // no result selected
        Assert.Single(vm.Lines);
        vm.SelectedSuggestion = vm.Suggestions[0];
        vm.AddCommand.Execute(null);
        Assert.Equal(["قهوة عربية", "شاي أحمر"], vm.Lines.Select(l => l.Name));
    }
}
