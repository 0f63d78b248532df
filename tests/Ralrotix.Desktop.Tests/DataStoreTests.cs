using Ralrotix.Application;

namespace Ralrotix.Desktop.Tests;

public class DataStoreTests
{
    [Fact]
    public void ShippedDataLoads()
    {
        // Reads the data file from the test output folder.
        var store = DataStore.Load(Path.Combine(AppContext.BaseDirectory, "ralrotix.json"));
        // The VAT report reads 1104 and 2201, and the reconciliation reads bank account 1102.
        Assert.Subset(store.Accounts.Select(a => a.Code).ToHashSet(), new HashSet<string> { "1102", "1104", "2201" });
        Assert.Contains(store.Products, p => p.VatRate == 0);
        Assert.Contains(store.Products, p => p.VatRate == 0.15m);
        Assert.NotEmpty(store.Tables);
        Assert.Equal(1150m, store.Purchases[0].Total);
    }
}
