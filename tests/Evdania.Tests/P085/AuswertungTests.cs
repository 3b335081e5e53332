using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.FenleVel;
using C1.FenleVel.Export;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Report;
using Xunit;

namespace Evdania.Tests.P085
{
    public partial class ViewerCoreTests
    {
        // The result comparison (main form's menu) of two databases whose pipe R1 differs in its largest flow: the
        // comparison table of the pipes' maxima shows only the differing pipe, from A and from B, and marks the
        // differing column in B's row.
        [Fact]
        public void ResultComparisonShowsTheChangedFlowOfAPipe()
        {
            ViewerManager viewer = Viewer();
            DatenbankManager a = Oeffnen(viewer, Ergebnis("Netz"));
            DatenbankManager b = Oeffnen(viewer, Ergebnis("Variante", abflussR1: 0.3));

            using (var dialog = new FrmErgebnisvergleich())
            {
                dialog.DatenbankA.SelectedItem = a;
                dialog.DatenbankB.SelectedItem = b;
                dialog.Tabelle.SelectedIndex = dialog.Tabelle.Items.Cast<object>().Select(t => t.ToString()).ToList().IndexOf("Maximalwerte der Haltungen");
                Assert.True(dialog.Vergleichen());
            }

            DataTable vergleich = Application.OpenForms.OfType<FrmShowTableVergleich>().Single().Table;
            Assert.Empty(meldungen);
            Assert.Equal(new[] { "R1", "R1" }, vergleich.Rows.Cast<DataRow>().Select(r => (string)r["KANTE"]));
            Assert.Equal(new[] { 0.25, 0.3 }, vergleich.Rows.Cast<DataRow>().Select(r => (double)r["DURCHFLUSS"]));
            Assert.Equal(new[] { false, true }, vergleich.Rows.Cast<DataRow>().Select(r => (bool)r["FlagVergl"]));
            Assert.Equal(vergleich.Columns["DURCHFLUSS"].Ordinal.ToString(), vergleich.Rows[1]["FlagDiffs"]);
        }

        // The table window's comparison dialog on the pipes' maxima, whose name is also the internal name of a
        // master-detail entry without MergeBy (a hierarchy, no merged view): Show opens the plain-table comparison.
        [Fact]
        public void ComparisonDialogOfATableNamedLikeAMasterDetailWithoutMergeByOpensTheTableComparison()
        {
            ViewerManager viewer = Viewer();
            DatenbankManager a = Oeffnen(viewer, Ergebnis("Netz"));
            Oeffnen(viewer, Ergebnis("Variante", abflussR1: 0.3));
            var config = a.CurrentMode.Config;
            var masterDetail = config.DocumentElement.AppendChild(config.CreateElement("MasterDetail"));
            masterDetail.InnerXml = "<Master Tabelle=\"Rohr\" JoinBy=\"NAME\"/><Detail Tabelle=\"LAU_MAX_EL\" JoinBy=\"KANTE\"/>";
            ((System.Xml.XmlElement)masterDetail).SetAttribute("InternerName", "LAU_MAX_EL");
            try
            {
                using (var dialog = new FrmSelectVergleichsTabelle("LAU_MAX_EL", "Maximalwerte der Haltungen", a.CurrentMode, "Tabelle", a.Dateiname, "", null, null, a))
                {
                    dialog.Show();
                    ((Button)dialog.Controls.Find("btnShow", true).Single()).PerformClick();
                }
            }
            finally
            {
                config.DocumentElement.RemoveChild(masterDetail);
            }

            DataTable vergleich = Application.OpenForms.OfType<FrmShowTableVergleich>().Single().Table;
            Assert.Equal(new[] { "R1", "R1" }, vergleich.Rows.Cast<DataRow>().Select(r => (string)r["KANTE"]));
        }

        // The report assistant lists the report of the view definition; its preview (C1PrintPreviewControl) refuses
        // its licence, so the report is laid out as the preview window lays it out (ReportGenerator on a print
        // document) and exported to PDF.
        [Fact]
        public void ReportOfThePipesIsLaidOutAndExportedToPdf()
        {
            DatenbankManager db = Oeffnen(Viewer(), Ergebnis("Netz"));
            db.Reporteinstellungen = new Evdania.Viewer.ReportEinstellung();
            using (var assistent = new FrmReportManager(db))
            {
                assistent.Show();
                Assert.Equal(new object[] { "Haltungen" }, ((ListBox)assistent.Controls.Find("lstBerichte", true).Single()).Items.Cast<object>());
            }

            string vorlage = db.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Bericht/@ConfigFile").Value;
            Bericht bericht = ReportConfig.GetBericht(vorlage, false, out _, out string fehler);
            var generator = new ReportGenerator(db, db.CurrentMode, bericht, DateTime.Today, 1) { Document = new C1PrintDocument() };
            generator.MakeDocument();

            Assert.Empty(fehler);
            Assert.Empty(meldungen);
            RenderTable tabelle = Tabellen(generator.Document.Body).Single();
            Assert.Equal(new[] { "R1", "R2" }, Enumerable.Range(0, tabelle.Rows.Count).Select(r => tabelle.Cells[r, 0].Text).Where(t => t != null));
            Assert.Equal(1, generator.Document.Pages.Count);
            string pdf = Path.Combine(dir, "Bericht.pdf");
            generator.Document.Export(pdf, new PdfExportProvider(), OutputRange.All, false);
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
        }

        // The maximum analysis (main form's menu) over the runs in the folder offered as the last one: the dialog finds
        // the two EXTRAN runs, 071's add-in writes the largest flow of each pipe to the target, which the viewer opens.
        [Fact]
        public void MaximumAnalysisOfTwoRunsGivesTheLargestFlowOfEachPipe()
        {
            ViewerManager viewer = Viewer();
            string laeufe = Directory.CreateDirectory(Path.Combine(dir, "laeufe")).FullName;
            foreach (var (name, h1, h2) in new[] { ("lauf1", 0.4, 0.2), ("lauf2", 0.3, 0.5) })
            {
                var system = P086.ModellJobsTests.Modell();
                system.CreateReportDatabase(Path.Combine(laeufe, name + ".idbr"), "");
                system.DoReportDatabase();
                system.WriteProgrammInfo("EXTRAN");
                new Evdania.Extran.Data.DataObjects.KanteMax { Kante = "H1", Durchfluss = h1 }.ExportToResultDB(system.ReportDatabase);
                new Evdania.Extran.Data.DataObjects.KanteMax { Kante = "H2", Durchfluss = h2 }.ExportToResultDB(system.ReportDatabase);
                system.CloseReportDatabase();
            }

            ViewerManager.Settings.Projektverzeichnis.Pfad = laeufe;
            viewer.ShowMaximumDataAnalysis();
            Form dialog = Application.OpenForms.OfType<FrmMaximalauswertg>().Single();
            string ziel = Path.Combine(dir, "maximum.idbr");
            try
            {
                ((Button)dialog.Controls.Find("btnVorherigesVerz", true).Single()).PerformClick();
                Assert.Equal(2, ((ListBox)dialog.Controls.Find("lboxFoundDbs", true).Single()).Items.Count);
                dialog.Controls.Find("tbZieldatenbank", true).Single().Text = ziel;
                ((Button)dialog.Controls.Find("btnOk", true).Single()).PerformClick();
            }
            finally
            {
                if (!dialog.IsDisposed)
                    dialog.Close();
            }

            Assert.Empty(meldungen);
            DatenbankManager maximum = viewer.DatenbankListe.Single(d => d.Dateiname == ziel);
            Assert.Equal(new[] { 0.4, 0.5 }, maximum.DB.GetTableBySQL("SELECT DURCHFLUSS FROM LAU_MAX_EL ORDER BY KANTE").Rows.Cast<DataRow>().Select(r => (double)r[0]));
        }

        private static System.Collections.Generic.IEnumerable<RenderTable> Tabellen(RenderObject o) =>
            (o is RenderTable t ? new[] { t } : Enumerable.Empty<RenderTable>()).Concat(o.Children.Cast<RenderObject>().SelectMany(Tabellen));
    }
}
