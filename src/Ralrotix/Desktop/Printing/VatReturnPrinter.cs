/*
 * Renders a VAT return report as a right-to-left FlowDocument and shows it in a modal preview
 * window with a print button. Preview calls Build once for the on-screen viewer at a fixed width,
 * and printing calls Build again with the printer's printable width and height. Build depends only
 * on the report, a company name and a width; Para is the shared paragraph helper.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Ralrotix.Application.Tax;

namespace Ralrotix.Desktop.Printing;

/// <summary>
/// إقرار ضريبة القيمة المضافة — ملخّص للمراجعة يُطبع من النظام، والإقرار الرسمي
/// يُقدَّم عبر بوابة الهيئة.
/// </summary>
public static class VatReturnPrinter
{
    public static void Preview(VatReturnReport r, string company)
    {
        try
        {
            // The preview document uses a fixed 793.7 width; printing builds its own document
            // instead of reusing this one.
            FlowDocumentScrollViewer viewer = new() { Document = Build(r, company, 793.7), VerticalScrollBarVisibility = ScrollBarVisibility.Auto };
            Button print = new() { Content = "طباعة…", IsDefault = true, MinWidth = 110, Margin = new Thickness(0, 0, 8, 0) };
            print.SetResourceReference(FrameworkElement.StyleProperty, "Button.Primary");
            // Owner is the main window, so CenterOwner centers over it and the dialog is modal to
            // it.
            Window window = new() { Title = "إقرار ضريبة القيمة المضافة", Width = 900, Height = 900, WindowStartupLocation = WindowStartupLocation.CenterOwner, FlowDirection = FlowDirection.RightToLeft, FontFamily = new FontFamily("Segoe UI, Tahoma"), Owner = System.Windows.Application.Current.MainWindow };
            print.Click += (_, _) =>
            {
                PrintDialog d = new();
                if (d.ShowDialog() != true) return;
                FlowDocument doc = Build(r, company, d.PrintableAreaWidth);
                // Build fixes PageHeight at 1122.5, so it is replaced with the printer's printable
                // height before paginating.
                doc.PageHeight = d.PrintableAreaHeight;
                d.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, window.Title);
            };
            StackPanel bar = new() { Orientation = Orientation.Horizontal, Margin = new Thickness(12) };
            bar.Children.Add(print);
            DockPanel root = new();
            DockPanel.SetDock(bar, Dock.Top);
            root.Children.Add(bar);
            root.Children.Add(viewer);
            window.Content = root;
            window.ShowDialog();
        }
        catch (Exception ex)
        {
            // Failures while building or showing the window go to ErrorPresenter rather than
            // propagating to the caller.
            Infrastructure.ErrorPresenter.Show(ex);
        }
    }

    public static FlowDocument Build(VatReturnReport r, string company, double width)
    {
        // Each cell draws its own thin gray border; with CellSpacing 0 on the table, neighbouring
        // borders meet into a grid.
        TableCell Cell(string text, bool bold, TextAlignment align) => new(new Paragraph(new Run(text)) { FontWeight = bold ? FontWeights.Bold : FontWeights.Normal, TextAlignment = align }) { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(0.5), Padding = new Thickness(4, 3, 4, 3) };

        FlowDocument doc = new()
        {
            PageWidth = width, PageHeight = 1122.5, ColumnWidth = width, PagePadding = new Thickness(40, 36, 40, 36),
            FontFamily = new FontFamily("Segoe UI, Tahoma"), FontSize = 11.5, FlowDirection = FlowDirection.RightToLeft,
            Background = Brushes.White, Foreground = Brushes.Black
        };

        doc.Blocks.Add(Para(company, 15, bold: true, align: TextAlignment.Center));
        doc.Blocks.Add(Para("إقرار ضريبة القيمة المضافة", 17, bold: true, align: TextAlignment.Center));
        // A null TaxNumber prints as a dash; the slash in the date format is the current culture's
        // date separator.
        doc.Blocks.Add(Para($"الفترة من {r.From:yyyy/MM/dd} إلى {r.To:yyyy/MM/dd}   ·   الرقم الضريبي: {r.TaxNumber ?? "—"}   ·   بالريال السعودي", 11, align: TextAlignment.Center));

        Table t = new() { CellSpacing = 0, Margin = new Thickness(0, 12, 0, 8) };
        // Zero marks the description column as star-sized, taking the width the four fixed columns
        // (360 total) leave; under right-to-left flow the first column sits rightmost.
        foreach (double w in new double[] { 40, 0, 110, 100, 110 })
            t.Columns.Add(new TableColumn { Width = w == 0 ? new GridLength(1, GridUnitType.Star) : new GridLength(w) });

        TableRowGroup g = new();
        TableRow head = new() { Background = new SolidColorBrush(Color.FromRgb(238, 238, 238)) };
        foreach (string h in new[] { "#", "البيان", "المبلغ", "التعديلات", "الضريبة" })
            head.Cells.Add(Cell(h, true, TextAlignment.Center));
        g.Rows.Add(head);

        foreach (VatBox b in r.Boxes)
        {
            TableRow tr = new();
            // Total boxes get a lighter gray background and bold text in every cell.
            if (b.IsTotal) tr.Background = new SolidColorBrush(Color.FromRgb(244, 244, 244));
            tr.Cells.Add(Cell(b.Number.ToString(), b.IsTotal, TextAlignment.Center));
            tr.Cells.Add(Cell(b.Name, b.IsTotal, TextAlignment.Right));
            // Boxes numbered 13 or higher leave Amount and Adjustment blank: box 12 prints all
            // three figures, box 13 only the VAT.
            tr.Cells.Add(Cell(b.Number >= 13 ? "" : StatementPrinter.Amount(b.Amount), b.IsTotal, TextAlignment.Left));
            tr.Cells.Add(Cell(b.Number >= 13 ? "" : StatementPrinter.Amount(b.Adjustment), b.IsTotal, TextAlignment.Left));
            tr.Cells.Add(Cell(StatementPrinter.Amount(b.Vat), b.IsTotal, TextAlignment.Left));
            g.Rows.Add(tr);
        }
        t.RowGroups.Add(g);
        doc.Blocks.Add(t);

        // Zero or positive NetDue is labelled payable; a negative value is negated under the
        // refundable label, so -250 prints as 250.
        doc.Blocks.Add(Para(r.NetDue >= 0 ? "صافي الضريبة المستحقة للسداد: " + Infrastructure.Display.Money(r.NetDue) : "صافي الضريبة القابلة للاسترداد: " + Infrastructure.Display.Money(-r.NetDue), 13, bold: true, align: TextAlignment.Right));
        // The tick or cross comes straight from LedgerMatches; the four figures are only displayed
        // here, not compared.
        doc.Blocks.Add(Para(
            $"المطابقة مع الأستاذ العام — المخرجات {Infrastructure.Display.Money(r.LedgerOutputVat)} مقابل {Infrastructure.Display.Money(r.ReturnOutputVat)}، " +
            $"المدخلات {Infrastructure.Display.Money(r.LedgerInputVat)} مقابل {Infrastructure.Display.Money(r.ReturnInputVat)} " +
            (r.LedgerMatches ? "✓" : "✗"),
            10.5, align: TextAlignment.Right));
        // Each warning becomes one bulleted line; an empty list adds nothing.
        foreach (string w in r.Warnings)
            doc.Blocks.Add(Para("• " + w, 10.5, align: TextAlignment.Right));
        doc.Blocks.Add(Para("هذا ملخص للمراجعة. الإقرار الرسمي يُقدَّم عبر بوابة هيئة الزكاة والضريبة والجمارك.", 10, align: TextAlignment.Right));
        // Local time at build, so the preview and the printout each carry their own timestamp.
        doc.Blocks.Add(Para($"تاريخ الطباعة: {DateTime.Now:yyyy/MM/dd HH:mm}", 10, align: TextAlignment.Right));
        return doc;
    }

    /// <summary>
    /// Defaults match the document's 11.5 size and right alignment; one-unit vertical margins keep
    /// consecutive lines tight.
    /// </summary>
    internal static Paragraph Para(string text, double size = 11.5, bool bold = false, TextAlignment align = TextAlignment.Right)
        => new(new Run(text)) { FontSize = size, FontWeight = bold ? FontWeights.Bold : FontWeights.Normal, TextAlignment = align, Margin = new Thickness(0, 1, 0, 1) };
}
