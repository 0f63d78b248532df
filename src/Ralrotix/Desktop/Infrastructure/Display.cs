namespace Ralrotix.Desktop.Infrastructure;

public static class Display
{
    /// <summary>An amount in riyals: "1,234.50 ر.س".</summary>
    public static string Money(decimal value) => Printing.StatementPrinter.Amount(value) + " ر.س";
}
