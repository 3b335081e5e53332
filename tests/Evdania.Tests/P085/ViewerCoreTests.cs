using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Database;
using Evdania.ProgramManagement;
using Evdania.Viewer;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.P085
{
    /// <summary>
    /// The viewer core as 069's factory creates it (ViewerManager(configPath, logfile)) on SQLite result databases
    /// made here: three manholes, two pipes and their time series. The licence engine refuses, so it runs in demo
    /// mode of HYSTEM-EXTRAN.
    /// </summary>
    [Collection("P090")]
    public partial class ViewerCoreTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p085-" + Guid.NewGuid().ToString("N"));
        private readonly string settingsDir;
        private readonly string oldSettingsDir = Einstellungen.SaveDirectory;
        private readonly Timer watcher;

        public ViewerCoreTests()
        {
            Directory.CreateDirectory(dir);
            settingsDir = Path.Combine(dir, "settings");
            Directory.CreateDirectory(settingsDir);
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.HystemExtran;
            LizenzManager.SetInstanceNull();
            LizenzManager.Instance.ValidateLicence(false);
            watcher = MeldungenBeantworten();
            Einstellungen.SaveDirectory = settingsDir;
            File.Copy(Path.Combine(BinFolder, "Einstellungen.config.xml"), Path.Combine(settingsDir, "Einstellungen.config.xml"));
        }

        public void Dispose()
        {
            watcher.Dispose();
            if (ViewerManager.Manager != null)
            {
                foreach (DatenbankManager db in ViewerManager.Manager.DatenbankListe.ToList())
                {
                    db.CloseAllWindows();
                    db.Close();
                }
            }

            typeof(ViewerManager).GetField("manager", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            ViewerManager.Settings = null;
            Einstellungen.SaveDirectory = oldSettingsDir;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            LizenzManager.SetInstanceNull();
            Directory.Delete(dir, true);
        }

        /// <summary>The texts of the message boxes shown meanwhile; each is answered with its first button.</summary>
        private readonly System.Collections.Generic.List<string> meldungen = new System.Collections.Generic.List<string>();

        private Timer MeldungenBeantworten()
        {
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        // Mono's message box draws its text itself and keeps it in a field.
                        meldungen.Add(string.Join(" ", form.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form)).Where(t => !string.IsNullOrEmpty(t))));
                        form.Close();
                    }
                }
            };
            timer.Start();
            return timer;
        }

        private static string BinFolder => Path.GetDirectoryName(typeof(ViewerManager).Assembly.Location);

        /// <summary>A result database of EXTRAN (tables as the simulation names them) with the pipes R1, R2 (or more) between manholes, their flows and maxima.</summary>
        private string Ergebnis(string name, int rohre = 2, double abflussR1 = 0.25)
        {
            string file = Path.Combine(dir, name + ".idbr");
            var db = new DirectDatabase();
            db.Create(file);
            db.ExecuteDirectNonQuery("CREATE TABLE EVDANIA$PROGINFO (PROGRAMM VARCHAR(30), VERSION VARCHAR(30), RECHENZEIT DOUBLE, DBVERSION INTEGER, PROJEKT VARCHAR(60), NEXTID INTEGER, LASTMODIFIED VARCHAR(30), NEXTRUNNINGID INTEGER)");
            db.ExecuteDirectNonQuery("INSERT INTO EVDANIA$PROGINFO VALUES ('EXTRAN', '8.1', 12, 2, 'Test', 100, NULL, 1)");
            db.ExecuteDirectNonQuery("CREATE TABLE EVDANIA$VARIABLEN (NAME VARCHAR(30), INHALT VARCHAR(60))");
            db.ExecuteDirectNonQuery("CREATE TABLE Schacht (NAME VARCHAR(30))");
            db.ExecuteDirectNonQuery("CREATE TABLE LAU_MAX_S (KNOTEN VARCHAR(30), WASSERSTAND DOUBLE)");
            db.ExecuteDirectNonQuery("CREATE TABLE Rohr (NAME VARCHAR(30), SCHACHTOBEN VARCHAR(30), SCHACHTUNTEN VARCHAR(30))");
            db.ExecuteDirectNonQuery("CREATE TABLE LAU_MAX_EL (KANTE VARCHAR(30), DURCHFLUSS DOUBLE)");
            db.ExecuteDirectNonQuery("CREATE TABLE LAU_GL_EL (KANTE VARCHAR(30), ZEITPUNKT TIMESTAMP, DURCHFLUSS DOUBLE)");
            db.ExecuteDirectNonQuery("CREATE TABLE LAU_GL_S (KNOTEN VARCHAR(30), ZEITPUNKT TIMESTAMP, WASSERSTAND DOUBLE)");
            for (int s = 1; s <= rohre + 1; s++)
            {
                Insert(db, "INSERT INTO SCHACHT VALUES (@n)", "S" + s);
                Insert(db, "INSERT INTO LAU_MAX_S VALUES (@n, @w)", "S" + s, 100.0 + s / 10.0);
                for (int t = 0; t < 3; t++)
                    Insert(db, "INSERT INTO LAU_GL_S VALUES (@n, @z, @w)", "S" + s, Zeit(t), 100.0 + t / 10.0);
            }

            for (int r = 1; r <= rohre; r++)
            {
                double q = r == 1 ? abflussR1 : 0.1 * r;
                Insert(db, "INSERT INTO ROHR VALUES (@n, @o, @u)", "R" + r, "S" + r, "S" + (r + 1));
                Insert(db, "INSERT INTO LAU_MAX_EL VALUES (@n, @w)", "R" + r, q);
                for (int t = 0; t < 3; t++)
                    Insert(db, "INSERT INTO LAU_GL_EL VALUES (@n, @z, @w)", "R" + r, Zeit(t), q * (t + 1) / 3.0);
            }

            db.CreateRowCountTable();
            db.Commit();
            db.Close();
            return file;
        }

        private static string Zeit(int minute) => "2026-06-01 10:0" + minute + ":00";

        private static void Insert(DirectDatabase db, string sql, params object[] werte)
        {
            using (var command = db.NewCommand(sql))
            {
                string[] namen = sql.Split('@').Skip(1).Select(n => "@" + new string(n.TakeWhile(char.IsLetter).ToArray())).ToArray();
                for (int i = 0; i < werte.Length; i++)
                {
                    var parameter = command.CreateParameter();
                    parameter.ParameterName = namen[i];
                    parameter.Value = werte[i];
                    command.Parameters.Add(parameter);
                }

                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The viewer as the main form joins it: settings loaded and its database tree handed over. The tree
        /// holds a C1SuperTooltip, whose licence check refuses: it is made here without its constructor, as in P070.
        /// </summary>
        private static ViewerManager Viewer()
        {
            var viewer = new ViewerManager(BinFolder, null);
            viewer.LoadSettings();
            var tree = (Evdania.HE_Viewer.Controls.UcTreeView)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Evdania.HE_Viewer.Controls.UcTreeView));
            GC.SuppressFinalize(tree);
            tree.treeViewControl = new TreeView();
            viewer.SetTreeViewControl(tree, false, "", false, false, true);
            return viewer;
        }

        private static DatenbankManager Oeffnen(ViewerManager viewer, string file)
        {
            DatenbankManager db = viewer.OpenDatabase(file);
            Assert.True(db.IsOpen);
            viewer.SetActiveResultType("EXTRAN");
            return db;
        }

        // The viewer's table and curve controls (UcShowTable, UcShowGraph) hold a C1SuperTooltip and a FlexChart, whose
        // licence checks refuse here (as the report preview's C1PrintPreviewControl does): the table is shown in the
        // viewer's table window, the curve's values are read as the curve reads them.
        [Fact]
        public void TableOfThePipesShowsItsTwoRows()
        {
            string file = Ergebnis("Netz");
            ViewerManager viewer = Viewer();
            DatenbankManager db = Oeffnen(viewer, file);

            using (var tabelle = new FrmShowTable(db, "Rohr", "Haltungen", db.CurrentMode, "Tabelle", file))
            {
                tabelle.Show();
                Assert.Equal(new[] { "R1", "R2" }, tabelle.Table.Rows.Cast<DataRow>().Select(r => (string)r["NAME"]));
            }
        }

        [Fact]
        public void CurveOfAPipeReadsItsFlowsFromTheDatabase()
        {
            string file = Ergebnis("Netz", abflussR1: 0.3);
            ViewerManager viewer = Viewer();
            DatenbankManager db = Oeffnen(viewer, file);

            var abfluss = db.GetListeAllerKantenDiagramme().Single(d => d.Attributes["InternerName"].Value == "Abfluss");
            DataTable kurve = FrmSelectGraph.ReadGanglinienTables(abfluss, "R1", null).Single();

            Assert.Equal(new[] { 0.1, 0.2, 0.3 }, kurve.Rows.Cast<DataRow>().Select(r => Math.Round((double)r[0], 3)));
            Assert.Equal(new DateTime(2026, 6, 1, 10, 2, 0), Convert.ToDateTime(kurve.Rows[2][1]));
        }

        [Fact]
        public void DemoModeClosesADatabaseWithMoreThan80PipesWithTheDemoMessage()
        {
            string file = Ergebnis("Gross", rohre: 81);
            ViewerManager viewer = Viewer();

            DatenbankManager db = viewer.OpenDatabase(file);

            Assert.False(db.IsOpen);
            Assert.Empty(viewer.DatenbankListe);
            Assert.StartsWith("Demoversion: Es können nur Netze mit höchstens 80 Haltungen", Assert.Single(meldungen));
        }

        [Fact]
        public void ViewerOpensTheResultDatabaseWithItsViewDefinition()
        {
            string file = Ergebnis("Netz");
            ViewerManager viewer = Viewer();

            DatenbankManager db = viewer.OpenDatabase(file);

            Assert.Empty(meldungen);
            Assert.True(db.IsOpen);
            Assert.Same(db, viewer.AktuelleDatenbank);
            Assert.Equal("EXTRAN", db.CurrentMode.Programmname);
            Assert.Equal("m³/s", db.CurrentMode.GetUnitReference("Abfluss").Text);
        }
    }
}
