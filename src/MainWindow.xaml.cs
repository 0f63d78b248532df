using System.Windows;
using System.Windows.Controls;
using Ralrotix.Application;
using Ralrotix.Desktop.Infrastructure;

namespace Ralrotix.Desktop;

/// <summary>The list of pages, and a host for the open one.</summary>
public partial class MainWindow : Window
{
    readonly DataStore store;

    public MainWindow(DataStore store)
    {
        InitializeComponent();
        this.store = store;
        // Page names are the type names minus their last four characters, and Open appends "Page"
        // back, so a UserControl here whose name does not end in "Page" is listed but cannot be
        // resolved.
        PageList.ItemsSource = GetType().Assembly.GetTypes()
            .Where(t => t.Namespace == "Ralrotix.Desktop.Pages" && !t.IsNested && t.IsSubclassOf(typeof(UserControl)))
            .Select(t => t.Name[..^"Page".Length]).Order().ToList();
        // Navigator.Open is assigned before the first page opens, so list pages can navigate as
        // soon as they exist.
        Navigator.Open = Open;
        Open("Home", null);
    }

    /// <summary>Shows {name}Page; without a context its DataContext is {name}ViewModel(store) where one exists.</summary>
    void Open(string name, object? context)
    {
        var page = (FrameworkElement)Activator.CreateInstance(Type.GetType($"Ralrotix.Desktop.Pages.{name}Page")!)!;
        page.DataContext = context
            ?? Type.GetType($"Ralrotix.Desktop.ViewModels.{name}ViewModel")?.GetConstructor([typeof(DataStore)])?.Invoke([store]);
        Host.Content = page;
    }

    void PageList_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (PageList.SelectedItem is string name) Open(name, null);
    }
}
