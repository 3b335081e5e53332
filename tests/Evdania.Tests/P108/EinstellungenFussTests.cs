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
    /// The viewer's settings window (Extras > Einstellungen) on the settings the viewer core loads, set up as
    /// <see cref="FrmEinstellungenTests"/> does: its footer spans the window and shows OK, "Abbrechen" and "Hilfe".
    /// </summary>
    [Collection("P090")]
    public class EinstellungenFussTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p108f-" + Guid.NewGuid().ToString("N"));
        private readonly string oldSettingsDir = Einstellungen.SaveDirectory;
        private readonly string produkt = "p108f-" + Guid.NewGuid().ToString("N");

        public EinstellungenFussTests()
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

        [Fact]
        public void Fuss_zeigt_alle_Knoepfe()
        {
            using (var frm = new FrmEinstellungen())
            {
                frm.Show();
                Application.DoEvents();
                Control fuss = frm.Controls.Find("pnFoot", true).Single();
                Assert.Equal(frm.ClientSize.Width, fuss.Width);
                foreach (string name in new[] { "btnOK", "btnAbort", "btnHelp" })
                    Assert.True(fuss.ClientRectangle.Contains(fuss.Controls[name].Bounds), name + " " + fuss.Controls[name].Bounds + " in " + fuss.ClientSize);
                frm.Close();
            }
        }
    }
}
