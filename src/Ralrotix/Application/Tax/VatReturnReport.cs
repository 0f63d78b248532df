namespace Ralrotix.Application.Tax;

/// <summary>
/// Build sets Adjustment to 0 on every box.
/// </summary>
public record VatBox(int Number, string Name, decimal Amount, decimal Adjustment, decimal Vat, bool IsTotal);

/// <summary>The VAT return for a period, with the ledger's VAT accounts beside it.</summary>
public class VatReturnReport
{
    public DateTime From { get; init; }
    public DateTime To { get; init; }
    public string? TaxNumber { get; init; }
    public List<VatBox> Boxes { get; init; } = [];
    public decimal LedgerOutputVat { get; init; }
    public decimal LedgerInputVat { get; init; }
    public List<string> Warnings { get; } = [];

    public decimal ReturnOutputVat => Box(6).Vat;
    public decimal ReturnInputVat => Box(12).Vat;
    // Negative: a refund.
    public decimal NetDue => Box(13).Vat;
    /// <summary>
    /// This is an exact decimal comparison, so the ledger must agree to the cent with the rounded
    /// return figures.
    /// </summary>
    public bool LedgerMatches => LedgerOutputVat == ReturnOutputVat && LedgerInputVat == ReturnInputVat;

    /// <summary>
    /// First throws when the box is missing. Build always adds boxes 6, 12 and 13, but a report
    /// made with an empty Boxes list would throw here.
    /// </summary>
    VatBox Box(int number) => Boxes.First(b => b.Number == number);

    /// <summary>Sales, purchases and journals dated from <paramref name="from"/> to <paramref name="to"/>, both days included.</summary>
    public static VatReturnReport Build(DataStore store, DateTime from, DateTime to)
    {
        // Only dates are compared, so a document at any hour of the To day is included.
        bool InPeriod(DateTime d) => d.Date >= from.Date && d.Date <= to.Date;
        List<InvoiceLine> Lines(IEnumerable<Invoice> docs) => docs.Where(d => InPeriod(d.Date)).SelectMany(d => d.Lines).ToList();
        // Each box rounds its own VAT once. Total boxes add the already rounded VAT of their two
        // parts.
        VatBox Sum(int n, string name, IEnumerable<InvoiceLine> lines) =>
            new(n, name, lines.Sum(l => l.Total), 0, Math.Round(lines.Sum(l => l.Total * l.VatRate), 2), false);
        VatBox Total(int n, string name, VatBox a, VatBox b) => new(n, name, a.Amount + b.Amount, 0, a.Vat + b.Vat, true);
        // Output VAT is credit-normal and input VAT is debit-normal, hence the opposite sides
        // passed below.
        decimal Ledger(string account, Func<JournalLine, decimal> side) =>
            store.Journals.Where(j => InPeriod(j.Date)).SelectMany(j => j.Lines).Where(l => l.Account == account).Sum(side);

        var sales = Lines(store.Invoices);
        var purchases = Lines(store.Purchases);
        // Any rate above zero, not only 0.15, goes to the basic-rate boxes 1 and 7.
        var b1 = Sum(1, "المبيعات الخاضعة للنسبة الأساسية", sales.Where(l => l.VatRate > 0));
        var b3 = Sum(3, "المبيعات الخاضعة للنسبة الصفرية", sales.Where(l => l.VatRate == 0));
        var b7 = Sum(7, "المشتريات الخاضعة للنسبة الأساسية", purchases.Where(l => l.VatRate > 0));
        var b10 = Sum(10, "المشتريات الخاضعة للنسبة الصفرية", purchases.Where(l => l.VatRate == 0));
        var b6 = Total(6, "إجمالي المبيعات", b1, b3);
        var b12 = Total(12, "إجمالي المشتريات", b7, b10);
        // Box 13 is output VAT (box 6) minus input VAT (box 12); a negative value is a refund.
        // Account 2201 is read as output VAT and 1104 as input VAT.
        var report = new VatReturnReport
        {
            From = from, To = to, TaxNumber = store.TaxNumber,
            Boxes = [b1, b3, b6, b7, b10, b12, new(13, "صافي الضريبة المستحقة عن الفترة", 0, 0, b6.Vat - b12.Vat, true)],
            LedgerOutputVat = Ledger("2201", l => l.Credit - l.Debit),
            LedgerInputVat = Ledger("1104", l => l.Debit - l.Credit),
        };
        // Warnings never stop the report from being built.
        if (string.IsNullOrWhiteSpace(store.TaxNumber)) report.Warnings.Add("لا يوجد رقم ضريبي للمنشأة");
        if (report.LedgerOutputVat != report.ReturnOutputVat) report.Warnings.Add("ضريبة المخرجات في الإقرار تختلف عن الأستاذ العام");
        if (report.LedgerInputVat != report.ReturnInputVat) report.Warnings.Add("ضريبة المدخلات في الإقرار تختلف عن الأستاذ العام");
        return report;
    }
}
