using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Evdania.Documents.Export.Pdf;
using UglyToad.PdfPig;
using Xunit;

namespace Evdania.Tests.P091
{
    public class PdfExportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p091-" + Guid.NewGuid().ToString("N"));

        public PdfExportTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        private static string Text(string file)
        {
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(file), 0, 4));
            using (PdfDocument pdf = PdfDocument.Open(file))
                return string.Join(" ", pdf.GetPages().SelectMany(p => p.GetWords()).Select(w => w.Text));
        }

        /// <summary>The program's texts, as the host hands them in.</summary>
        private class Texte : ITranslator
        {
            private static readonly Dictionary<string, string> texte = new Dictionary<string, string>
            {
                { "SchachtName", "Schachtname" }, { "Deckelhoehe", "Deckelhöhe" }, { "Sohlhoehe", "Sohlhöhe" },
                { "RechtswertSchachtmitte", "Rechtswert" }, { "HochwertSchachtmitte", "Hochwert" }, { "Durchmesser", "Durchmesser" },
                { "HoehenangabenIn", "Höhenangaben in" }, { "WinkelangabenIn", "Winkelangaben in" }, { "Erstellt", "Erstellt" }, { "Projekt", "Projekt" },
            };

            public string Translate(string key) => texte[key];
        }

        [Fact]
        public void The_manhole_clock_sheet_is_a_pdf_with_the_manholes_data_and_picture()
        {
            byte[] bild;
            using (var bitmap = new Bitmap(40, 30))
            using (var stream = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.SteelBlue);
                bitmap.Save(stream, ImageFormat.Png);
                bild = stream.ToArray();
            }
            string file = Path.Combine(dir, "schachtuhr.pdf");

            new EvdaniaPdfSchachtuhr(new Texte()).ExportToPdf(file, new SchachtuhrPdfDetails
            {
                Name = "S4711", Deckelhoehe = 101.25, Sohlhoehe = 98.5, Durchmesser = 1000,
                XKoordinate = 3500100.5, YKoordinate = 5500200.25, ProjektName = "Nordstadt", HoehenangabenText = "m ü. NHN",
            }, bild);

            string text = Text(file);
            Assert.Contains("Schachtuhr", text);
            Assert.Contains("S4711", text);
            Assert.Contains("Nordstadt", text);
            using (PdfDocument pdf = PdfDocument.Open(file))
                Assert.Single(pdf.GetPage(1).GetImages());
        }

        [Fact]
        public void A_document_with_the_company_letterhead_and_a_heading_is_written_as_pdf()
        {
            string file = Path.Combine(dir, "bericht.pdf");
            var document = PdfExport.CreateDefaultDocument();
            var section = PdfExport.CreateSection(document);
            PdfExport.AddFirmendatenHeaderSection(section);
            PdfExport.AddHeading(section, "Berechnung des Gesamtspeichervolumens");
            PdfExport.ExportPdfDocument(document, file);

            string text = Text(file);
            // The letterhead holds the company data of the template the program ships.
            Assert.Contains("evdania GmbH", text);
            Assert.Contains("Gesamtspeichervolumens", text);
        }
    }
}
