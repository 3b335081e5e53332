using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.Viewer;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.P108
{
    /// <summary>
    /// The viewer's table window (085's FrmShowTable, which 108's Viewer uses) on a SQLite database made here.
    /// </summary>
    [Collection("P090")]
    public class TabellenfensterTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p108t-" + Guid.NewGuid().ToString("N"));
        private readonly string oldSettingsDir = Einstellungen.SaveDirectory;
        private readonly string produkt = "p108t-" + Guid.NewGuid().ToString("N");

        public TabellenfensterTests()
        {
            Directory.CreateDirectory(dir);
            Einstellungen.SaveDirectory = dir;
            string bin = Path.GetDirectoryName(typeof(ViewerManager).Assembly.Location);
            File.Copy(Path.Combine(bin, "Einstellungen.config.xml"), Path.Combine(dir, "Einstellungen.config.xml"));
            (HelperClassGeneral.CompanyName, HelperClassGeneral.ProductName, HelperClassGeneral.ProductVersion) = ("Evdania", produkt, new Version(1, 0));
            new ViewerManager(bin, null).LoadSettings();
        }

        public void Dispose()
        {
            typeof(ViewerManager).GetField("manager", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
            ViewerManager.Settings = null;
            Einstellungen.SaveDirectory = oldSettingsDir;
            Directory.Delete(dir, true);
            string lokal = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Evdania", produkt);
            if (Directory.Exists(lokal))
                Directory.Delete(lokal, true);
        }

        private class Fenster : FrmShowTable
        {
            public Fenster(DataTable table, XmlDocument config)
                : base(table, "Tabelle", "", config, config.SelectSingleNode("/Viewdefinition/Tabelle"), false, "", "")
            {
            }

            public EvdaniaTableManager Manager => tableManager;
        }

        // A query window (SELECT ...) whose query returns two columns named NAME: the second one is renamed, and
        // each column keeps the value of its own field.
        [Fact]
        public void ZweiSpaltenGleichenNamensBehaltenIhreWerte()
        {
            string file = Path.Combine(dir, "a.idbr");
            var db = new DirectDatabase();
            db.Create(file);
            db.ExecuteDirectNonQuery("CREATE TABLE ROHR (NAME VARCHAR(30), SCHACHTOBEN VARCHAR(30))");
            db.ExecuteDirectNonQuery("INSERT INTO ROHR VALUES ('R1', 'S1')");
            db.Commit();
            try
            {
                using (var frm = new FrmShowTable(db.ReadSelect("SELECT NAME, SCHACHTOBEN AS NAME FROM ROHR"), file))
                {
                    frm.Show();
                    Assert.Equal(new object[] { "R1", "S1" }, frm.Table.Rows[0].ItemArray);
                    frm.Close();
                }
            }
            finally
            {
                db.Close();
            }
        }

        // A column's comparison tolerance written with a decimal point, read on a German system.
        [Fact]
        public void VergleichstoleranzMitPunktGiltAuchUnterDeutscherKultur()
        {
            var config = new XmlDocument();
            config.LoadXml("<Viewdefinition><Tabelle Name=\"ROHR\"><Spalte Name=\"WERT\" Vergleichstoleranz=\"0.5\"/></Tabelle></Viewdefinition>");
            var table = new DataTable("ROHR");
            table.Columns.Add("WERT", typeof(double));
            CultureInfo alt = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var frm = new Fenster(table, config))
                {
                    Assert.Equal(0.5, frm.Manager.GetColumnVergleichToleranz("WERT"));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = alt;
            }
        }
    }
}
