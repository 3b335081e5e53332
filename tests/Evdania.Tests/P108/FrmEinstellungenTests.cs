using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Viewer;
using Evdania.Viewer.Core;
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
        // values, OK saves the changed one into the settings file and the net view settings of each program.
        [Fact]
        public void SettingsAreReadAndSavedWithOk()
        {
            Assert.False(ViewerManager.Settings.FrmViewerMain.MultipleDockingDialogs);
            using (var frm = new FrmEinstellungen())
            {
                frm.Show();
                var kategorien = (TreeView)frm.Controls.Find("tvKategorie", true).Single();
                Assert.Equal(new[] { "Allgemein", "EXTRAN" }, kategorien.Nodes.Cast<TreeNode>().Select(n => n.Text));
                var mehrere = (CheckBox)frm.Controls.Find("chkMultipleDockingDialogs", true).Single();
                Assert.False(mehrere.Checked);
                Assert.True(((CheckBox)frm.Controls.Find("chkShowAktionMenue", true).Single()).Checked);
                mehrere.Checked = true;
                ((Button)frm.Controls.Find("btnOK", true).Single()).PerformClick();
            }

            Einstellungen.LoadFromFile(Path.Combine(dir, "Einstellungen.config.xml"), out Einstellungen gelesen, out Exception fehler);
            Assert.Null(fehler);
            Assert.True(gelesen.FrmViewerMain.MultipleDockingDialogs);
            Assert.True(File.Exists(Path.Combine(HelperClassGeneral.GetLocalApplicationPath(), "EXTRAN.Einstellungen.xml")));
        }
    }
}
