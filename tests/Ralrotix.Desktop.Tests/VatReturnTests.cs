/*
 * Checks that VatReturnReport.Build keeps only a store's invoices, purchases and journals dated
 * within a period, and turns them into numbered boxes, ledger VAT totals and warnings. One fixture
 * holds documents inside and just outside the period.
 */
using Ralrotix.Application;
using Ralrotix.Application.Tax;

namespace Ralrotix.Desktop.Tests;

public class VatReturnTests
{
    static readonly DateTime From = new(2026, 11, 1), To = new(2026, 11, 30);

    /// <summary>
    /// Each document has one line with quantity 2, so its amount is twice the price: a price of 100
    /// at 15% gives 200 and VAT 30.
    /// </summary>
    static Invoice Doc(DateTime date, decimal price, decimal rate) =>
        new(0, date, "", "", [new() { Price = price, VatRate = rate, Qty = 2 }]);

    static DataStore Store()
    {
        var s = new DataStore { TaxNumber = "300000000000003" };
        s.Invoices.Add(Doc(From, 100, 0.15m));
        // Dated 18:00 on the last day and still counted, so the end date covers that whole day.
        s.Invoices.Add(Doc(To.AddHours(18), 50, 0));
        s.Invoices.Add(Doc(To.AddDays(1), 1000, 0.15m)); // after the period
        s.Purchases.Add(Doc(To, 40, 0.15m));
        s.Purchases.Add(Doc(From.AddDays(-1), 1000, 0.15m)); // before the period
        s.Purchases.Add(Doc(From.AddDays(3), 10, 0));
        // Gives ledger output VAT 30 and input VAT 12, equal to the document VAT, so LedgerMatches
        // holds.
        s.Journals.Add(new(1, From, "", [new("2201", 0, 30), new("1104", 12, 0)]));
        s.Journals.Add(new(2, To.AddDays(1), "", [new("2201", 0, 300)]));
        return s;
    }

    [Fact]
    public void BoxesFromThePeriod()
    {
        var r = VatReturnReport.Build(Store(), From, To);
        Assert.Equal(
            [(1, 200m, 30m, false), (3, 100m, 0m, false), (6, 300m, 30m, true), (7, 80m, 12m, false), (10, 20m, 0m, false), (12, 100m, 12m, true), (13, 0m, 18m, true)],
            r.Boxes.Select(b => (b.Number, b.Amount, b.Vat, b.IsTotal)));
        Assert.Equal((18m, 30m, 12m), (r.NetDue, r.LedgerOutputVat, r.LedgerInputVat));
        Assert.True(r.LedgerMatches);
        Assert.Empty(r.Warnings);
    }

    [Fact]
    public void WarningsAndRefund()
    {
        var s = Store();
        s.TaxNumber = null;
        s.Purchases.Add(Doc(To, 500, 0.15m));
        var r = VatReturnReport.Build(s, From, To);
        // The extra purchase adds VAT 150, so input VAT is 162 against output 30, a negative net
        // due.
        Assert.Equal(30m - 162m, r.NetDue);
        Assert.False(r.LedgerMatches);
        Assert.Equal(2, r.Warnings.Count);
        Assert.Contains(r.Warnings, w => w.Contains("رقم ضريبي"));
        Assert.Contains(r.Warnings, w => w.Contains("المدخلات"));
    }
}
