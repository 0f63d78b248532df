using CommunityToolkit.Mvvm.ComponentModel;
using Ralrotix.Application;

namespace Ralrotix.Desktop.ViewModels;

public record AccountNode(Account Account, List<AccountNode> Children);

/// <summary>The chart of accounts as a tree.</summary>
public partial class AccountsViewModel(DataStore store) : ObservableObject
{
    /// <summary>
    /// The tree is built once, so accounts added later do not appear.
    /// </summary>
    public List<AccountNode> Roots { get; } = Nodes(store, null);
    [ObservableProperty] private AccountNode? selected;

    /// <summary>
    /// Only accounts whose Parent equals some Code are reached; one naming a missing parent never
    /// appears.
    /// </summary>
    static List<AccountNode> Nodes(DataStore store, string? parent) =>
        store.Accounts.Where(a => a.Parent == parent).Select(a => new AccountNode(a, Nodes(store, a.Code))).ToList();
}
