using System.Globalization;

namespace Ralrotix.Desktop.Printing;

public static class StatementPrinter
{
    /// <summary>An amount as printed on statements: "1,234.50".</summary>
    public static string Amount(decimal value) => value.ToString("#,##0.00", CultureInfo.InvariantCulture);
}
