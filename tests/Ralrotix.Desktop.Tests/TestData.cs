using Ralrotix.Application;

namespace Ralrotix.Desktop.Tests;

static class TestData
{
    /// <summary>A copy of the shipped data file in a temporary folder, loaded.</summary>
    public static (DataStore Store, string Path) Shipped()
    {
        var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        File.Copy(Path.Combine(AppContext.BaseDirectory, "ralrotix.json"), path);
        return (DataStore.Load(path), path);
    }
}
