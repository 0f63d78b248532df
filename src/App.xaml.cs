using System.IO;
using System.Windows;
using Ralrotix.Application;

namespace Ralrotix.Desktop;

public partial class App
{
    /// <summary>Loads the data from ralrotix.json beside the program and shows the main window.</summary>
    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        new MainWindow(DataStore.Load(Path.Combine(AppContext.BaseDirectory, "ralrotix.json"))).Show();
    }
}
