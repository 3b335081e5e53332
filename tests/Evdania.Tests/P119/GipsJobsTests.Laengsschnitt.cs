using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;
using Gips.Interface;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    public partial class GipsJobsTests
    {
        /// <summary>
        /// A longitudinal section over the pipes H1 and H2, defined in the project's model as its definition dialog
        /// defines one (a path of nodes and edges, 056's FromNetzPfad).
        /// </summary>
        private static GipsLaengsschnittDO Laengsschnitt(GipsProject projekt, string name, string[] knoten, string[] kanten)
        {
            GipsLaengsschnittDO ls = projekt.Daten.CreateEntity<GipsLaengsschnittDO>();
            ls.Name = name;
            Assert.True(ls.Pfad.FromNetzPfad(new Netzpfad(knoten.ToList(), kanten.ToList())));
            return ls;
        }

        /// <summary>
        /// gips_lsExport typed; the export dialog's rows (name, path) are kept and its OK pressed once it shows (a dialog
        /// still open on a later tick is closed: the test's limit). The drawings the export leaves open are closed.
        /// </summary>
        private List<string> Exportieren()
        {
            var zeilen = new List<string>();
            var dialoge = new HashSet<Form>();
            var vorher = AcadApp.DocumentManager.Cast<Autodesk.AutoCAD.ApplicationServices.Document>().ToList();
            var bediener = new Timer { Interval = 200 };
            bediener.Tick += (s, e) =>
            {
                foreach (FrmGipsLaengsschnittExport form in Application.OpenForms.OfType<FrmGipsLaengsschnittExport>().ToList())
                {
                    if (!dialoge.Add(form))
                    {
                        form.Close();
                        continue;
                    }
                    zeilen.AddRange(form.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>()
                        .Select(i => (i.Checked ? "[x] " : "[ ] ") + i.SubItems[0].Text + ": " + i.SubItems[1].Text));
                    ((Button)form.AcceptButton).PerformClick();
                }
            };
            bediener.Start();
            try
            {
                Eingeben("gips_lsExport");
            }
            finally
            {
                bediener.Dispose();
                foreach (var offen in AcadApp.DocumentManager.Cast<Autodesk.AutoCAD.ApplicationServices.Document>().Except(vorher).ToList())
                    offen.CloseAndDiscard();
            }
            Assert.Single(dialoge);
            return zeilen;
        }

        /// <summary>
        /// gips_lsExport opens the export dialog, which lists the project's sections checked with their paths; its OK
        /// asks before it creates the folder "Längsschnitte" beside the model, then exports each checked section as the
        /// drawing LS_&lt;name&gt;.dwg there: a new drawing with the section's layers, saved and closed, and reports
        /// the export. What the drawing holds stops where the graph drawer reads its first table: the launcher fills
        /// tables of another scheme (README 119); the stop is reported and the drawing is written all the same.
        /// </summary>
        [Fact]
        public void Laengsschnitt_exportieren_schreibt_die_Zeichnung_in_den_Ordner_Laengsschnitte()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            Laengsschnitt(projekt, "LS1", new[] { "S1", "S2", "A1" }, new[] { "H1", "H2" });
            string ordner = Path.Combine(dir, "Längsschnitte");
            string datei = Path.Combine(ordner, "LS_LS1.dwg");

            Assert.Equal(new[] { "[x] LS1: H1 -> H2" }, Exportieren());

            Assert.Contains($"Das Verzeichnis {ordner} existiert nicht und wird neu erstellt.", meldungen);
            Assert.Contains(meldungen, m => m != null && m.StartsWith("Fehler in GIPS: Längsschnitt zeichnen, "));
            Assert.Equal("Die Längsschnitte wurden exportiert.", meldungen.Last());
            Assert.Equal("AC1032", File.ReadAllText(datei));
            Assert.Empty(Directory.GetFiles(ordner, "*.bak"));
            var zeichnung = AcadApp.DocumentManager.Open(datei, true);
            try
            {
                using (Transaction tr = zeichnung.Database.TransactionManager.StartTransaction())
                {
                    var layer = ((LayerTable)tr.GetObject(zeichnung.Database.LayerTableId, OpenMode.ForRead))
                        .Cast<ObjectId>().Select(id => ((LayerTableRecord)tr.GetObject(id, OpenMode.ForRead)).Name).ToList();
                    Assert.Contains("GIPS_LS_GRAPH_KNOTEN", layer);
                    Assert.Contains("GIPS_LS_BAND_TEXT", layer);
                    Assert.Equal(12, layer.Count(l => l.StartsWith("GIPS_LS_")));
                }
            }
            finally
            {
                zeichnung.CloseAndDiscard();
            }
        }

        /// <summary>
        /// A manhole of the section without a cover height: the section's data are checked as they are read (the
        /// launcher's master data check), its drawing is not made and nothing is written; the message names the
        /// manhole and the missing value.
        /// </summary>
        [Fact]
        public void Laengsschnitt_mit_Schacht_ohne_Deckelhoehe_wird_nicht_exportiert()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            Laengsschnitt(projekt, "LS1", new[] { "S1", "S2", "A1" }, new[] { "H1", "H2" });
            projekt.Daten.GetByName<SchachtDO>("S2").Deckelhoehe0 = null;

            Exportieren();

            Assert.Contains(meldungen, m => m != null && m.StartsWith("Der Längsschnitt kann nicht gezeichnet werden. Name:S2 Eigenschaft:Deckelhöhe "));
            Assert.False(File.Exists(Path.Combine(dir, "Längsschnitte", "LS_LS1.dwg")));
        }

        /// <summary>
        /// The data the export draws from (GipsLaengsschnittLauncher, as GipsProject.ExportLaengsschnitte makes it, read
        /// while another drawing than the net is active, as during the export): a section against the flow, A1 → S2 → S1,
        /// is stationed from A1 (0, 50, 100 m) with the nodes' invert levels, and its pipes run against their direction:
        /// their inverts from and to are swapped.
        /// </summary>
        [Fact]
        public void Laengsschnitt_gegen_die_Fliessrichtung_stationiert_vom_Auslass_mit_getauschten_Sohlhoehen()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            GipsLaengsschnittDO ls = Laengsschnitt(projekt, "LS2", new[] { "A1", "S2", "S1" }, new[] { "H2", "H1" });
            GipsLaengsschnittConfigurationDO.GetConfiguration(projekt.Daten);
            var netz = AcadApp.DocumentManager.MdiActiveDocument;
            Drawing.MdiActiveDocument = zeichnung;
            DataSet daten;
            try
            {
                var tsl = new TypLaengsschnitt { Kantenliste = ls.Pfad.Kantenliste.ToList(), Knotenliste = ls.Pfad.Knotenliste.ToList() };
                daten = new GipsLaengsschnittLauncher(ls.Id, tsl, projekt.Daten, projekt.Netz, GipsManager.Manager.ViewerManager)
                    .GetLaengsschnittData(true);
            }
            finally
            {
                Drawing.MdiActiveDocument = netz;
            }

            var knoten = daten.Tables[EGipsLaengsschnittTables.tblKanaele.ToString()].Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "A1", "S2", "S1" }, knoten.Select(r => (string)r["Element"]));
            Assert.Equal(new[] { 0.0, 50.0, 100.0 }, knoten.Select(r => (double)r["Kantenentfernung"]));
            Assert.Equal(new[] { 99.0, 99.5, 100.0 }, knoten.Select(r => (double)r["Sohlhoehe"]));
            var haltungen = daten.Tables[EGipsLaengsschnittTables.tblHaltungen.ToString()].Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "H2", "H1" }, haltungen.Select(r => (string)r["Element"]));
            Assert.Equal(new[] { 0.0, 50.0 }, haltungen.Select(r => (double)r["Kantenentfernung"]));
            Assert.All(haltungen, r => Assert.False((bool)r["MitFliessrichtung"]));
            Assert.Equal(new[] { 99.0, 99.5 }, haltungen.Select(r => (double)r["RohrSohleVon"]));
            Assert.Equal(new[] { 99.5, 100.0 }, haltungen.Select(r => (double)r["RohrSohleNach"]));
        }

        /// <summary>
        /// A section whose definition names an edge the model no longer holds (H1, then a removed pipe): its data are
        /// read all the same; the node behind the missing edge is stationed where that edge began.
        /// </summary>
        [Fact]
        public void Laengsschnitt_mit_nicht_mehr_vorhandener_Kante_wird_gelesen()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            GipsLaengsschnittDO ls = Laengsschnitt(projekt, "LS3", new[] { "S1", "S2", "A1" }, new[] { "H1", "H2" });
            GipsLaengsschnittConfigurationDO.GetConfiguration(projekt.Daten);
            var netz = AcadApp.DocumentManager.MdiActiveDocument;
            Drawing.MdiActiveDocument = zeichnung;
            DataSet daten;
            try
            {
                var tsl = new TypLaengsschnitt { Kantenliste = new List<string> { "H1", "H2_entfernt" }, Knotenliste = ls.Pfad.Knotenliste.ToList() };
                daten = new GipsLaengsschnittLauncher(ls.Id, tsl, projekt.Daten, projekt.Netz, GipsManager.Manager.ViewerManager)
                    .GetLaengsschnittData(true);
            }
            finally
            {
                Drawing.MdiActiveDocument = netz;
            }

            var knoten = daten.Tables[EGipsLaengsschnittTables.tblKanaele.ToString()].Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "S1", "S2", "A1" }, knoten.Select(r => (string)r["Element"]));
            Assert.Equal(new[] { 0.0, 50.0, 50.0 }, knoten.Select(r => (double)r["Kantenentfernung"]));
        }
    }
}
