using Ralrotix.Application;
using Ralrotix.Desktop.ViewModels;

namespace Ralrotix.Desktop.Tests;

public class ReturnAndUserTests
{
    [Fact]
    public async Task ReturnFindsSale()
    {
        var store = new DataStore();
        // Invoices are numbered 1 to 12, so " 12 " tests trimming and an exact match rather than a
        // match on "1".
        for (var n = 1; n <= 12; n++) store.Invoices.Add(new(n, DateTime.Today, "عميل " + n, "نقدي", []));
        var vm = new ReturnEditorViewModel(store) { InvoiceNumber = " 12 " };
        await vm.FindAsync();
        Assert.Equal(("عميل 12", null), (vm.Invoice?.Party, vm.Error));

        vm.InvoiceNumber = "13";
        await vm.FindAsync();
        Assert.Null(vm.Invoice);
        Assert.Contains("13", vm.Error);

        vm.BrowseCommand.Execute(null);
        Assert.True(vm.IsBrowsing);
        // Sales[1] is invoice number 2.
        vm.BrowsedSale = vm.Sales[1];
        Assert.Equal(("2", false, null), (vm.InvoiceNumber, vm.IsBrowsing, vm.Error));
        Assert.Same(vm.Sales[1], vm.Invoice);
    }

    [Fact]
    public async Task CreateUserStoresSaltedHash()
    {
        // The shipped store keeps its file path, so reloading shows what was actually saved.
        var (store, path) = TestData.Shipped();
        var vm = new UsersViewModel(store) { UserName = "سارة" };
        Assert.True(await vm.CreateAsync("s3cret!", "s3cret!"));
        Assert.Equal("", vm.UserName);

        var user = Assert.Single(DataStore.Load(path).Users);
        Assert.Equal("سارة", user.Name);
        var parts = user.PasswordHash.Split(':');
        Assert.Equal((16, 32), (Convert.FromBase64String(parts[0]).Length, Convert.FromBase64String(parts[1]).Length));
        Assert.DoesNotContain("s3cret", File.ReadAllText(path));
        vm.UserName = "علي";
        await vm.CreateAsync("s3cret!", "s3cret!");
        // The same password gives different hashes because each salt is new.
        Assert.NotEqual(user.PasswordHash, store.Users[1].PasswordHash);
    }

    /// <summary>
    /// Each row breaks one rule: blank name, existing name, blank password, mismatched
    /// confirmation.
    /// </summary>
    [Theory]
    [InlineData(" ", "a", "a")]
    [InlineData("سارة", "a", "a")]
    [InlineData("خالد", " ", " ")]
    [InlineData("خالد", "a", "b")]
    public async Task CreateUserRefuses(string name, string password, string confirm)
    {
        var store = new DataStore();
        store.Users.Add(new("سارة", "x"));
        var vm = new UsersViewModel(store) { UserName = name };
        Assert.False(await vm.CreateAsync(password, confirm));
        Assert.NotNull(vm.Error);
        Assert.Single(store.Users);
    }
}
