namespace Ralrotix.Desktop.Infrastructure;

/// <summary>Opens a page by name with a DataContext; MainWindow sets it, view models call it.</summary>
public static class Navigator
{
    public static Action<string, object?> Open { get; set; } = (_, _) => { };
}
