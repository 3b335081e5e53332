using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using C1.FenleVel;
using C1.FenleVel.Export;
using C1.Win.FenleVel;
using Xunit;

namespace Evdania.Tests.P006
{
    public class PrintDocumentTests
    {
        // A report as the viewer builds it: heading, paragraph, a table with a header row.
        static C1PrintDocument Report(int rows)
        {
            var doc = new C1PrintDocument();
            doc.PageLayout.PageSettings = new C1PageSettings(false, System.Drawing.Printing.PaperKind.A4, false, "1.5cm", "1.5cm", "1.5cm", "1.5cm");
            doc.PageLayout.PageFooter = new RenderText { Text = "Seite [PageNo] von [PageCount]" };
            doc.Body.Children.Add(new RenderText { Text = "Haltungen", Style = { Font = new Font("Arial", 14f), FontBold = true } });
            doc.Body.Children.Add(new RenderText { Text = "Auslastung der Haltungen beim Bemessungsregen." });
            var table = new RenderTable();
            table.Style.GridLines.Horz = LineDef.Default;
            for (int r = 0; r < rows; r++)
            {
                table.Cells[r, 0].Text = "H" + r;
                table.Cells[r, 1].Text = (r * 0.1).ToString("0.00");
            }
            table.Rows.Insert(0, 1);
            table.Cells[0, 0].Text = "Haltung";
            table.RowGroups[0, 1].Header = TableHeaderEnum.Default;
            doc.Body.Children.Add(table);
            return doc;
        }

        static int PdfPages(string file)
        {
            string text = Encoding.ASCII.GetString(File.ReadAllBytes(file));
            Assert.StartsWith("%PDF", text);
            return Regex.Matches(text, @"/Type\s*/Page\b").Count;
        }

        [Fact]
        public void ShortReportFillsOnePageAndExportsToPdf()
        {
            var doc = Report(3);
            doc.Generate();
            Assert.Equal(1, doc.Pages.Count);
            string file = Path.Combine(Path.GetTempPath(), "p006-short.pdf");
            doc.Export(file, new PdfExportProvider(), OutputRange.All, false);
            Assert.Equal(1, PdfPages(file));
        }

        [Fact]
        public void LongTableBreaksOntoMorePages()
        {
            var doc = Report(200);
            doc.Generate();
            Assert.True(doc.Pages.Count >= 2, "pages: " + doc.Pages.Count);
            string file = Path.Combine(Path.GetTempPath(), "p006-long.pdf");
            doc.Export(file, new PdfExportProvider(), OutputRange.All, false);
            Assert.Equal(doc.Pages.Count, PdfPages(file));
        }

        [Fact]
        public void PreviewRefusesWithoutLicence()
        {
            // The report form's preview asks the preview's licence before it can show a page; no licence exists.
            Assert.Throws<LicenseException>(() => new C1PrintPreviewControl());
        }
    }
}
