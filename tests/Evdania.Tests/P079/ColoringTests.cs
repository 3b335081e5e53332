using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using C1.Win.TrueDBGrid;
using Evdania.Basestructures;
using Evdania.Coloring;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Xunit;

namespace Evdania.Tests.P079
{
    /// <summary>
    /// The colouring dialog as the viewer wires it for an opened database (its results page, the
    /// view definition's criteria, the button bars). The data model (086) is not used: the model
    /// database holds the colouring tables and the pipes as plain tables.
    /// </summary>
    [Collection("P090")]
    public class ColoringTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p079-" + Guid.NewGuid().ToString("N"));

        private const string Ansicht =
            "<Viewdefinition><Netzansicht><Kanten>" +
            "<Einfaerben InternerName=\"Laenge\" DisplayName=\"Länge\">SELECT Name FROM Rohr WHERE Laenge &gt;= @1 AND Laenge &lt; @2</Einfaerben>" +
            "</Kanten></Netzansicht></Viewdefinition>";

        public ColoringTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        private static DirectDatabase Modell(string file)
        {
            var db = new DirectDatabase();
            db.Create(file);
            foreach (string sql in new[]
            {
                "CREATE TABLE EVDANIA$PROGINFO (PROGRAMM VARCHAR(30), VERSION VARCHAR(30), RECHENZEIT DOUBLE, DBVERSION INTEGER, PROJEKT VARCHAR(60), NEXTID INTEGER, LASTMODIFIED VARCHAR(30), NEXTRUNNINGID INTEGER)",
                "INSERT INTO EVDANIA$PROGINFO VALUES ('HE-Modell', '8.1', 0, 1, '', 100, NULL, 1)",
                "CREATE TABLE GRUPPE (Id INTEGER PRIMARY KEY, Name VARCHAR(30))",
                "CREATE TABLE Rohr (Id INTEGER PRIMARY KEY, Name VARCHAR(30), Laenge DOUBLE)",
                "INSERT INTO Rohr VALUES (1, 'R1', 10), (2, 'R2', 40), (3, 'R3', 80)",
                "CREATE TABLE Einfaerbung2 (Id INTEGER PRIMARY KEY, Name VARCHAR(30), Kommentar VARCHAR(60), LastModified VARCHAR(30), Version INTEGER, " +
                    "InternerName VARCHAR(60), NameEinfaerbung VARCHAR(255), Modus VARCHAR(30), Kategorie INTEGER, SubKategorie INTEGER, Program INTEGER, TypBedingung INTEGER, Data BLOB)",
                "CREATE TABLE EinfaerbeBedingung2 (Id INTEGER PRIMARY KEY, Name VARCHAR(30), Kommentar VARCHAR(60), LastModified VARCHAR(30), Einfaerbung2Ref INTEGER, " +
                    "Einfaerbung2 VARCHAR(30), Indexfarbe SMALLINT, TypBedingung INTEGER, Von DOUBLE, Bis DOUBLE, Enum INTEGER, String60 VARCHAR(60), Bool BOOLEAN, Version INTEGER, ColorArgb INTEGER)",
            })
                db.ExecuteDirectNonQuery(sql);
            db.CreateRowCountTable();
            db.Commit();
            return db;
        }

        private static ResultDatabase Geoeffnet(string file, DirectDatabase db, string ansicht = Ansicht)
        {
            var config = new XmlDocument();
            config.LoadXml(ansicht);
            var rdb = new ResultDatabase { Dateiname = file, DataBase = db, ActiveResultType = "HE-Modell" };
            rdb.ResultConfigs.Add(new ResultConfig(config, "HE-Modell", new List<string>()));
            return rdb;
        }

        /// <summary>The host's part of the dialog, as the viewer gives it: apply, save, import.</summary>
        private class Wirt : FrmColoring
        {
            public readonly Dictionary<string, NamedColoredLayer> Kanten = new Dictionary<string, NamedColoredLayer>();

            public Wirt(ResultDatabase rdb) : base(EExecutingProgram.HydVal)
            {
                IColoringUI ui = this;
                var gridSetter = new GridSetterErgebnis(rdb.DataBase, UseEditor);
                ui.EinfaerbenLoeschenSpeichernImport = new Speichern(this);
                ui.EinfaerbenZuruecksAnzeigenSchliessenHilfe = new Anzeigen(this);
                ui.EinfaerbungReadWrite = new EinfaerbungReadWriteErgebnis(rdb, null);
                ui.EinfaerbungenSetzen = new Netz(rdb.DataBase, Kanten) { GridSetterErgebnis = gridSetter };
                _ergebnisse.Init(ui.EinfaerbungReadWrite, gridSetter, ui.EinfaerbungenSetzen, false);
                Init();
            }

            public IEinfaerbenPage Seite => EinfaerbenPages[ActivePage];
        }

        private class Speichern : EinfaerbenLoeschenSpeichernImport
        {
            private readonly Wirt _wirt;
            public Speichern(Wirt wirt) => _wirt = wirt;
            protected override void btnSave_Click(object sender, EventArgs e) => _wirt.Seite.Save();
            protected override void btnImport_Click(object sender, EventArgs e) => _wirt.Seite.Import();
        }

        private class Anzeigen : EinfaerbenZuruecksAnzeigenSchliessenHilfe
        {
            private readonly Wirt _wirt;
            public Anzeigen(Wirt wirt) => _wirt = wirt;
            public override void btnEinfaerben_Click(object sender, EventArgs e) =>
                _wirt.Seite.EinfaerbungenSetzen.Einfaerben(_wirt.Seite.EinfaerbungUI.ActiveEinfaerbung);
        }

        /// <summary>The network view: keeps the colours it is given for the links.</summary>
        private class Netz : EinfaerbungenSetzenErgebnis
        {
            private readonly Dictionary<string, NamedColoredLayer> _kanten;
            public Netz(DirectDatabase db, Dictionary<string, NamedColoredLayer> kanten) : base(db) => _kanten = kanten;
            public override void Aufheben(IEinfaerbung einfaerbung) => _kanten.Clear();
            public override void Aufheben() => _kanten.Clear();
            protected override void EinfaerbenAusfuehren(Dictionary<string, NamedColoredLayer> knoten, Dictionary<string, NamedColoredLayer> kanten,
                Dictionary<string, NamedColoredLayer> einzelflaechen, Dictionary<string, NamedColoredLayer> einzugsflaechen, Dictionary<string, NamedColoredLayer> strassenablaeufe)
            {
                foreach (var paar in kanten ?? new Dictionary<string, NamedColoredLayer>())
                    _kanten[paar.Key] = paar.Value;
            }
        }

        private static IEnumerable<Control> Alle(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control inner in Alle(c))
                    yield return inner;
            }
        }

        private static void Klick(Control form, string name) => ((Button)Alle(form).First(c => c.Name == name)).PerformClick();

        [Fact]
        public void A_range_colouring_of_the_pipes_colours_them_and_is_imported_into_a_second_database()
        {
            string fileA = Path.Combine(dir, "a.idbm");
            DirectDatabase dbA = Modell(fileA);
            using (var frm = new Wirt(Geoeffnet(fileA, dbA)))
            {
                frm.Show();
                Application.DoEvents();
                var grid = Alle(frm).OfType<C1TrueDBGrid>().First(g => g.Name == "grid");
                Assert.Equal("Länge", frm.Seite.EinfaerbungUI.ActiveEinfaerbung.DisplayName);

                var table = (DataTable)grid.DataSource;
                table.Rows.Add(Color.Red, 0.0, 30.0);
                table.Rows.Add(Color.Blue, 30.0, 100.0);
                Klick(frm, "btnEinfaerben");

                Assert.Equal(Color.Red.ToArgb(), frm.Kanten["R1"].EvdaniaColor.Color.Value.ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), frm.Kanten["R2"].EvdaniaColor.Color.Value.ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), frm.Kanten["R3"].EvdaniaColor.Color.Value.ToArgb());
                // The grid shows how many pipes each range coloured.
                Assert.Equal(new[] { 1, 2 }, ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[3])));

                Klick(frm, "btnSpeichern");
                frm.Close();
            }
            dbA.Close();

            string fileB = Path.Combine(dir, "b.idbm");
            DirectDatabase dbB = Modell(fileB);
            using (var frm = new Wirt(Geoeffnet(fileB, dbB)))
            {
                frm.Show();
                Application.DoEvents();
                Assert.Empty(frm.Seite.EinfaerbungUI.ActiveEinfaerbung.EinfaerbeBedingungen);

                string meldungen = null;
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form is FrmColoringImport && form.Visible)
                        {
                            timer.Stop();
                            Alle(form).OfType<Evdania.Gui.Controls.CtrlDateiname>().Single().Filename = fileA;
                            Klick(form, "btnImport");
                            meldungen = Alle(form).First(c => c.Name == "tbResult").Text;
                            form.Close();
                        }
                    }
                };
                timer.Start();
                Klick(frm, "btnImport");
                timer.Dispose();

                Assert.True(meldungen.Contains("Laenge"), meldungen);
                var bedingungen = frm.Seite.EinfaerbungUI.ActiveEinfaerbung.EinfaerbeBedingungen;
                Assert.Equal(new[] { (0.0, 30.0, Color.Red.ToArgb()), (30.0, 100.0, Color.Blue.ToArgb()) },
                    bedingungen.Select(b => (b.Von, b.Bis, b.EvdaniaColor.Color.Value.ToArgb())).OrderBy(b => b.Item1));

                Klick(frm, "btnEinfaerben");
                Assert.Equal(Color.Red.ToArgb(), frm.Kanten["R1"].EvdaniaColor.Color.Value.ToArgb());
                frm.Close();
            }
            dbB.Close();
        }

        [Fact]
        public void Importing_a_colouring_twice_into_a_model_database_keeps_one_rule()
        {
            string file = Path.Combine(dir, "c.idbm");
            DirectDatabase db = Modell(file);
            var readWrite = new EinfaerbungReadWriteErgebnis(Geoeffnet(file, db), null);
            IEinfaerbungen einfaerbungen = readWrite.Read(EKategorie.Ergebnis, ESubKategorie.Kante);
            IEinfaerbeBedingung bedingung = einfaerbungen.ListEinfaerbungen.Single().AddNewBedingung();
            bedingung.Von = 0;
            bedingung.Bis = 30;
            bedingung.EvdaniaColor = new EvdaniaColor(Color.Red);

            readWrite.Write(einfaerbungen, EKategorie.Ergebnis, ESubKategorie.Kante);
            readWrite.Write(einfaerbungen, EKategorie.Ergebnis, ESubKategorie.Kante);

            var gespeichert = new EinfaerbungReadWriteDirect(db, "HE-Modell").Read(EKategorie.Ergebnis, ESubKategorie.Kante).ListEinfaerbungen;
            Assert.Single(gespeichert);
            Assert.Single(gespeichert[0].EinfaerbeBedingungen);
            db.Close();
        }

        [Fact]
        public void A_predefined_colouring_chosen_for_the_shown_criterion_is_taken_into_the_grid()
        {
            string ansicht = Ansicht.Replace("</Viewdefinition>",
                "<Einfaerbung Objekttyp=\"Kante\" InternerName=\"Laenge\" DisplayName=\"Kurz rot\">" +
                "<Bedingung R=\"255\" G=\"0\" B=\"0\" Von=\"0\" Bis=\"50\"/></Einfaerbung></Viewdefinition>");
            string file = Path.Combine(dir, "d.idbm");
            DirectDatabase db = Modell(file);
            using (var frm = new Wirt(Geoeffnet(file, db, ansicht)))
            {
                frm.Show();
                Application.DoEvents();
                var vordefiniert = Alle(frm).OfType<ComboBox>().First(c => c.Name == "comboVordefinierte");
                vordefiniert.SelectedItem = vordefiniert.Items.Cast<IEinfaerbung>().First(e => e.DisplayName == "Kurz rot");

                var grid = Alle(frm).OfType<C1TrueDBGrid>().First(g => g.Name == "grid");
                Assert.Equal(new[] { (0.0, 50.0) },
                    ((DataTable)grid.DataSource).Rows.Cast<DataRow>().Select(r => (Convert.ToDouble(r[1]), Convert.ToDouble(r[2]))));
                Assert.Single(frm.Seite.EinfaerbungUI.ActiveEinfaerbung.EinfaerbeBedingungen);
                frm.Close();
            }
            db.Close();
        }

        [Fact]
        public void A_removed_colouring_of_the_old_format_is_gone_from_the_list()
        {
            var db = new DirectDatabase();
            db.Create(Path.Combine(dir, "e.idbm"));
            db.ExecuteDirectNonQuery("CREATE TABLE Einfaerbung (ID INTEGER PRIMARY KEY, MODUS VARCHAR(30), OBJECTTYP INTEGER, INTERNERNAME VARCHAR(30), SPECIFIEDPARAMS INTEGER, NAME VARCHAR(30))");
            db.ExecuteDirectNonQuery("CREATE TABLE Einfaerbebedingung (ID INTEGER PRIMARY KEY, EINFAERBUNG VARCHAR(30), RED INTEGER, BLUE INTEGER, GREEN INTEGER, FARBINDEX INTEGER, VON DOUBLE, BIS DOUBLE, AUSWAHL INTEGER, GRUPPE VARCHAR(30))");
            db.Commit();
            var abfrage = new IdbfEinfaerbungAbfrage(db);
            var bedingungen = new DataTable();
            bedingungen.Columns.Add("Farbe", typeof(object));
            bedingungen.Columns.Add("Von", typeof(double));
            bedingungen.Columns.Add("Bis", typeof(double));
            bedingungen.Rows.Add(abfrage.SetColor(Color.Red), 0.0, 30.0);
            Assert.True(abfrage.UpdateEinfaerbung("Edge", Objecttype.Kante, "Laenge", SpecifiedParameter.Intervall, bedingungen));

            abfrage.RemoveEinfaerbung("Edge", Objecttype.Kante, "Laenge");

            var liste = new List<Einfaerbung>();
            Assert.True(abfrage.ReadEinfaerbungen(liste));
            Assert.Empty(liste);
            db.Close();
        }

        /// <summary>Statistics of three values 10..80 for the classification assistant.</summary>
        private class Statistik : IEinfaerbenAssistentManager
        {
            public Icon Icon { get; set; }
            public TextResources TextResources { set { } }
            public string DisplayNameKriterium => "Länge";
            public int AnzahlNull => 0;
            public int Anzahl => 3;
            public double MinValue => 10;
            public double MaxValue => 80;
            public double Mittelwert => 43.3;
            public bool IsInteger => false;
            public System.Text.StringBuilder StatistikTextStringBuilder { get; } = new System.Text.StringBuilder();
            public void StatistikBerechnen() { }
            public void ShowDialog() { }
            public void ShowStatistik() { }
            public void BtnHelpClick() { }
        }

        [Fact]
        public void A_non_numeric_traffic_light_threshold_keeps_the_assistant_open_and_its_rows()
        {
            var table = new DataTable();
            table.Columns.Add("Farbe", typeof(object));
            table.Columns.Add("Von", typeof(double));
            table.Columns.Add("Bis", typeof(double));
            table.Rows.Add(Color.Red, 0.0, 30.0);
            using (var frm = new FrmEinfaerbenAssistent(new Statistik(), new TextBox(), table))
            {
                frm.Show();
                Application.DoEvents();
                var tabs = Alle(frm).OfType<TabControl>().First(c => c.Name == "tabControl1");
                tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().First(p => p.Name == "pageAmpel");
                Alle(frm).First(c => c.Name == "txtAmpelGelb").Text = "gelb";
                Klick(frm, "btnOK");

                Assert.Equal(DialogResult.None, frm.DialogResult);
                Assert.Single(table.Rows);
                frm.Close();
            }
        }
    }
}
