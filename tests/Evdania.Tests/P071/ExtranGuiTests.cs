using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Gui;
using Evdania.Viewer;
using Xunit;

namespace Evdania.Tests.P071
{
    [CollectionDefinition("P071", DisableParallelization = true)]
    public class P071Sammlung
    {
    }

    /// <summary>
    /// The viewer's add-ins on a SQLite result database made here: the net of P086's model (two manholes, an outfall,
    /// two pipes, a rain series) written as the simulation writes its result database, with long-term results of the
    /// two pipes.
    /// </summary>
    [Collection("P071")]
    public class ExtranGuiTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p071-" + Guid.NewGuid().ToString("N"));
        private readonly DirectDatabase db = new DirectDatabase();

        public ExtranGuiTests()
        {
            Directory.CreateDirectory(dir);
            string datei = Path.Combine(dir, "netz_erg.idbr");
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.CreateReportDatabase(datei, "");
            system.DoReportDatabase();
            // the parameter set of the long-term run (kind: continuous simulation), as the long-term run writes it
            var befehl = system.ReportDatabase.NewCommand("INSERT INTO LangzeitParametersatz (Id, Name, Art) VALUES (1, @name, @art)");
            foreach (var (name, wert) in new (string, object)[] { ("@name", "Serie"), ("@art", (int)ELangzeitArt.HESerie) })
            {
                var parameter = befehl.CreateParameter();
                parameter.ParameterName = name;
                parameter.Value = wert;
                befehl.Parameters.Add(parameter);
            }
            befehl.ExecuteNonQuery();
            foreach (var (kante, klasse) in new[] { ("H1", 2), ("H2", 4) })
            {
                new LangzeitKante { Kante = kante, ZustandsklasseUeberstau = klasse }.ExportToResultDB(system.ReportDatabase);
            }
            system.CloseReportDatabase();
            db.Open(datei);
        }

        public void Dispose()
        {
            db.Close();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ShowRegenGibtDieRegenreiheMitDemLetztenBlockUndBeachtetDenZeitraum()
        {
            DataTable regen = new ShowRegen().GetTable(db, "Modellregen", null, null);
            Assert.Equal("RS01", regen.TableName);
            Assert.Equal(new[] { 1.5, 2.5, 3.5, 4.5, 4.5 }, regen.Rows.Cast<DataRow>().Select(r => (double)r["WERT"]));
            // the last value is repeated one interval (5 min) after the last time
            Assert.Equal(new DateTime(2024, 6, 1, 12, 20, 0), (DateTime)regen.Rows[4]["ZEITPUNKT"]);

            DataTable teil = new ShowRegen().GetTable(db, "Modellregen", new DateTime(2024, 6, 1, 12, 5, 0), new DateTime(2024, 6, 1, 12, 10, 0));
            Assert.Equal(new[] { 2.5, 3.5, 3.5 }, teil.Rows.Cast<DataRow>().Select(r => (double)r["WERT"]));
            Assert.Equal(new DateTime(2024, 6, 1, 12, 15, 0), (DateTime)teil.Rows[2]["ZEITPUNKT"]);
        }

        [Fact]
        public void BewertungIsybauWirdUeberDasAddInAlsXmlMitDenKlassenDerHaltungenExportiert()
        {
            string ziel = Path.Combine(dir, "bewertung.xml");
            // created as the viewer creates its add-ins: by library and class name
            IExport export = ExtraFabrik.GetInterface<IExport>("Extran.Gui.dll", "Evdania.Extran.Gui.ExportBewertungIsy06");
            Assert.NotNull(export);
            Beantworte<FrmExportBewertungIsy06>(f =>
            {
                f.Controls.OfType<TextBox>().First().Text = ziel;
                f.Controls.OfType<RadioButton>().First(r => r.Text == "Überstaunachweis").Checked = true;
                f.AcceptButton.PerformClick();
            });
            using (var wirt = new Form())
            {
                wirt.Show();
                export.SimpleExport(db);
            }

            XNamespace ns = "http://www.ofd-hannover.la/Identifikation";
            var haltungen = XDocument.Load(ziel).Descendants(ns + "HydraulikObjekt")
                .ToDictionary(h => (string)h.Element(ns + "Objektbezeichnung"), h => (string)h.Descendants(ns + "HaltungsklasseAuto").Single());
            Assert.Equal("2", haltungen["H1"]);
            Assert.Equal("4", haltungen["H2"]);
        }

        [Fact]
        public void ShowSchneehoehenGibtDieSchneehoehenDerGewaehltenFlaeche()
        {
            // the snow depths of the one area (F1: parameter set AP1, rain gauge R1), as the snow model writes them
            int id = Convert.ToInt32(db.ReadSingleValue("SELECT ID FROM FLAECHE"));
            var t0 = new DateTime(2024, 1, 10, 6, 0, 0);
            new SchneeKopf { ZeitpunktAnfang = t0, ZeitpunktEnde = t0.AddHours(2), AnzahlParameter = 1, IDs = BitConverter.GetBytes(id) }.ExportToResultDB(db);
            double[] hoehen = { 12.5, 11.0, 9.5 };
            for (int i = 0; i < hoehen.Length; i++)
            {
                new SchneeZeitschritt { Zeitpunkt = t0.AddHours(i), Array = BitConverter.GetBytes(hoehen[i]) }.ExportToResultDB(db);
            }

            Beantworte<FrmSchneeAuswahl>(f =>
            {
                Assert.Equal("AP1 - R1", f.Controls.OfType<ComboBox>().Single().Text);
                f.AcceptButton.PerformClick();
            });
            DataTable schnee = ((IExtras)new ShowSchneehoehen()).GetTable(db);

            Assert.Equal(hoehen, schnee.Rows.Cast<DataRow>().Select(r => (double)r["WERT"]));
            Assert.Equal(t0.AddHours(2), (DateTime)schnee.Rows[2]["ZEITPUNKT"]);
        }

        /// <summary>A run's result database: the model and the maxima of the two pipes' flows.</summary>
        private string Lauf(string name, double h1, double h2, string programm = "EXTRAN")
        {
            string datei = Path.Combine(dir, name + ".idbr");
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.SetVariable("Kommentar", name);
            // the full-flow capacity, as the simulation sets it before it writes the net into the result database
            system.GetByName<RohrDO>("H1").DurchflussVollfuellung = system.GetByName<RohrDO>("H2").DurchflussVollfuellung = 0.5;
            system.CreateReportDatabase(datei, "");
            system.DoReportDatabase();
            system.WriteProgrammInfo(programm);
            foreach (var (kante, durchfluss) in new[] { ("H1", h1), ("H2", h2) })
            {
                new KanteMax { Id = system.GetByName<KanteDO>(kante).Id, Kante = kante, Durchfluss = durchfluss }.ExportToResultDB(system.ReportDatabase);
            }
            system.CloseReportDatabase();
            return datei;
        }

        [Fact]
        public void MaximalauswertungZweierLaeufeGibtJeHaltungDenGroesstenDurchfluss()
        {
            var dateien = new System.Collections.Generic.List<string> { Lauf("lauf1", 0.4, 0.2), Lauf("lauf2", 0.3, 0.5) };
            string ziel = Path.Combine(dir, "maximum.idbr");
            // created as the viewer's maximum analysis creates it
            IMaximalauswertung auswertung = ExtraFabrik.GetInterface<IMaximalauswertung>("Extran.Gui.dll", "Evdania.Extran.Gui.Maximalauswertung");

            Assert.True(auswertung.Start(ziel, "EXTRAN", "Maximum", dateien, Vergleichsfunktion.Maximum));
            Assert.True(auswertung.NextFile());
            Assert.False(auswertung.NextFile());

            var ergebnis = new DirectDatabase();
            ergebnis.Open(ziel);
            try
            {
                var maxima = Evdania.Business.Framework.DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteMax>(ergebnis)
                    .ToDictionary(k => k.Kante, k => k.Durchfluss);
                Assert.Equal(0.4, maxima["H1"]);
                Assert.Equal(0.5, maxima["H2"]);
            }
            finally
            {
                ergebnis.Close();
            }
        }

        /// <summary>A run's results through the export add-in, its dialog's entry "ISYBAU 2013": the file of that edition.</summary>
        [Fact]
        public void ErgebnisseWerdenUeberDasAddInImGewaehltenIsybauFormatExportiert()
        {
            var lauf = new DirectDatabase();
            lauf.Open(Lauf("lauf1", 0.4, 0.2));
            string ziel = Path.Combine(dir, "ergebnis.xml");
            IExport export = ExtraFabrik.GetInterface<IExport>("Extran.Gui.dll", "Evdania.Extran.Gui.ExportExtranErgebnisse");
            Beantworte<FrmExportExtranErgebnisse>(f =>
            {
                f.Controls.OfType<ComboBox>().Single().Text = "ISYBAU 2013 Ergebnisformat";
                f.Controls.OfType<TextBox>().First().Text = ziel;
                f.Controls.OfType<TextBox>().Last().Text = "Lauf 1";
                f.AcceptButton.PerformClick();
            });
            try
            {
                using (var wirt = new Form())
                {
                    wirt.Show();
                    Assert.True(export.SimpleExport(lauf));
                }
            }
            finally
            {
                lauf.Close();
            }

            XElement[] elemente = XDocument.Load(ziel).Descendants().ToArray();
            Assert.Equal("2013-02", elemente.Single(e => e.Name.LocalName == "Version").Value);
            Assert.Equal("Lauf 1", elemente.Single(e => e.Name.LocalName == "Rechenlaufkennung").Value);
            // the pipes with their maximum flow and utilisation (of the full-flow capacity 0.5)
            var haltungen = elemente.Where(e => e.Name.LocalName == "HydraulikObjekt").ToDictionary(h => h.Elements().First().Value,
                h => string.Join(" ", h.Descendants().Where(e => e.Name.LocalName == "maxAbfluss" || e.Name.LocalName == "Auslastungsgrad").Select(e => e.Value)));
            Assert.Equal("0.400 80.0", haltungen["H1"]);
            Assert.Equal("0.200 40.0", haltungen["H2"]);
        }

        [Fact]
        public void MaximalauswertungNimmtWederDieZieldatenbankAlsLaufNochDenLaufEinesAnderenProgramms()
        {
            string lauf1 = Lauf("lauf1", 0.4, 0.2);
            string hystem = Lauf("hystem", 0.3, 0.5, "HYSTEM");
            var auswertung = new Maximalauswertung();

            long laenge = new FileInfo(lauf1).Length;
            Assert.Throws<InvalidDataException>(() =>
                auswertung.Start(lauf1, "EXTRAN", "", new System.Collections.Generic.List<string> { lauf1 }, Vergleichsfunktion.Maximum));
            Assert.Equal(laenge, new FileInfo(lauf1).Length);
            Assert.Throws<InvalidDataException>(() =>
                auswertung.Start(Path.Combine(dir, "maximum.idbr"), "EXTRAN", "", new System.Collections.Generic.List<string> { hystem }, Vergleichsfunktion.Maximum));
            Assert.False(File.Exists(Path.Combine(dir, "maximum.idbr")));
        }

        /// <summary>Answers the add-in's dialog once it is open (as the user would).</summary>
        private static void Beantworte<T>(Action<T> antwort) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    try
                    {
                        antwort(form);
                    }
                    catch (Exception)
                    {
                        // the dialog closes without OK (no modal error window that nothing closes): the test fails on its result
                        form.Close();
                    }
                }
            };
            timer.Start();
        }
    }
}
