using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Ralrotix.Application;
using Ralrotix.Application.Tax;
using Ralrotix.Desktop.Printing;

namespace Ralrotix.Desktop.ViewModels;

public partial class VatReturnViewModel(DataStore store) : ObservableObject
{
    /// <summary>
    /// Defaults to the current month so far; on the 17th the period runs from the 1st to the 17th.
    /// </summary>
    [ObservableProperty] private DateTime from = new(DateTime.Today.Year, DateTime.Today.Month, 1);
    [ObservableProperty] private DateTime to = DateTime.Today;

    [RelayCommand]
    void Print() => VatReturnPrinter.Preview(VatReturnReport.Build(store, From, To), store.Company);
}
