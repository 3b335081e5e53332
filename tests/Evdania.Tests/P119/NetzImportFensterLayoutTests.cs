using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The editor's net import window as GIPS's evdania_FileImportNetz opens it (103 FrmNetzImport): collapsed and with
    /// "Weitere Optionen" open (the code adds 370 px), Import, Abbrechen and Hilfe lie inside the window, which fits a
    /// screen of 1080 lines (they stood at y 1449 in a 900-px window).
    /// </summary>
    [Collection("P119")]
    public class NetzImportFensterLayoutTests
    {
        [Fact]
        public void Knoepfe_im_Fenster_mit_und_ohne_weitere_Optionen()
        {
            using (var fenster = new Evdania.HE_Editor.FrmNetzImport(new ExtranSystem()))
            {
                fenster.Show();
                int zu = fenster.Height;
                for (int i = 0; i < 2; i++)
                {
                    if (i == 1)
                        ((Button)fenster.Controls.Find("btnWeitereOptionen", true).Single()).PerformClick();
                    Application.DoEvents();
                    Assert.True(fenster.Height <= 1040, "Höhe " + fenster.Height);
                    foreach (string name in new[] { "btnImport", "btnAbort", "btnHelp" })
                        Assert.True(fenster.Controls.Find(name, true).Single().Bottom <= fenster.ClientSize.Height, name + " " + fenster.Controls.Find(name, true).Single().Bounds);
                }
                Assert.True(fenster.Height > zu);
            }
        }
    }
}
