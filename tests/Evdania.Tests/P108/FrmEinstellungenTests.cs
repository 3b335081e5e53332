using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Viewer;
using Evdania.Viewer.Core;
using Evdania.Viewer.KosimViewer;
using Xunit;

namespace Evdania.Tests.P108
{
    /// <summary>
    /// The viewer's settings window (main form's Extras > Einstellungen) on the settings the viewer core loads (as P085
    /// sets them up: a settings folder of the test, the shipped Einstellungen.config.xml and view definitions).
    /// </summary>
    [Collection("P090")]
    public class FrmEinstellungenTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p108-" + Guid.NewGuid().ToString("N"));
        private readonly string oldSettingsDir = Einstellungen.SaveDirectory;
        private readonly string produkt = "p108-" + Guid.NewGuid().ToString("N");

        public FrmEinstellungenTests()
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

        // The window lists the general page and a net view page per view definition; the general page shows the stored
        // values, OK saves the changed one into the settings file and the net view settings of each program,
        // which the net view of that program's result reads.
        [Fact]
        public void SettingsAreReadAndSavedWithOk()
        {
            Assert.False(ViewerManager.Settings.FrmViewerMain.MultipleDockingDialogs);
            using (var frm = new FrmEinstellungen())
            {
                frm.Show();
                var kategorien = (TreeView)frm.Controls.Find("tvKategorie", true).Single();
                Assert.Equal(new[] { "Allgemein", "EXTRAN", "HE-Modell" }, kategorien.Nodes.Cast<TreeNode>().Select(n => n.Text).OrderBy(t => t != "Allgemein").ThenBy(t => t));
                var mehrere = (CheckBox)frm.Controls.Find("chkMultipleDockingDialogs", true).Single();
                Assert.False(mehrere.Checked);
                Assert.True(((CheckBox)frm.Controls.Find("chkShowAktionMenue", true).Single()).Checked);
                mehrere.Checked = true;
                kategorien.SelectedNode = kategorien.Nodes.Cast<TreeNode>().Single(n => n.Text == "EXTRAN");
                var netzansicht = (PropertyGrid)frm.Controls.Find("panelMain", true).Single().Controls.OfType<UCEinstellungenNetzansicht>().Single().Controls[0];
                ((ProduktabhaengigeEinstellung)netzansicht.SelectedObject).GeheZuDocScale = 777;
                ((Button)frm.Controls.Find("btnOK", true).Single()).PerformClick();
            }

            Einstellungen.LoadFromFile(Path.Combine(dir, "Einstellungen.config.xml"), out Einstellungen gelesen, out Exception fehler);
            Assert.Null(fehler);
            Assert.True(gelesen.FrmViewerMain.MultipleDockingDialogs);
            Assert.True(File.Exists(Path.Combine(HelperClassGeneral.GetLocalApplicationPath(), "EXTRAN.Einstellungen.xml")));

            // The net view of an open EXTRAN result reads the value saved on the window's EXTRAN page (made without
            // its constructor, which builds the diagram control; the database stands for an opened one).
            var db = (DatenbankManager)FormatterServices.GetUninitializedObject(typeof(DatenbankManager));
            GC.SuppressFinalize(db);
            typeof(DatenbankManager).GetField("currentMode", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(db, new ViewModus { Programmname = "EXTRAN" });
            typeof(ViewerManager).GetField("aktuelleDatenbank", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ViewerManager.Manager, db);
            var view = (NetzansichtView)FormatterServices.GetUninitializedObject(typeof(NetzansichtView));
            GC.SuppressFinalize(view);
            view.ReadNetzansichtsEinstellungen();
            Assert.Equal(777, view.Einstellungen.GeheZuDocScale);
        }
    }
}
