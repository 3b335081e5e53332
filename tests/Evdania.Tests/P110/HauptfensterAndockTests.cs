using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.Command;
using Evdania.Viewer;
using Xunit;

namespace Evdania.Tests.P110
{
    /// <summary>
    /// The docks of the viewer's main window (110 FrmViewerMain) as its InitializeComponent builds them: a command dock
    /// holding its docking tab, its resources applied from the form's own .resx.
    /// </summary>
    public class HauptfensterAndockTests
    {
        private static readonly ComponentResourceManager Ressourcen = new ComponentResourceManager(typeof(FrmViewerMain));

        // dockTabDiagramm and dockTabTree sit in command docks; their resources gave them Dock=Fill, which a docking tab
        // in a command dock refuses (ArgumentException in the constructor).
        [Fact]
        public void Reiter_des_Hauptfensters_nehmen_ihre_Ressourcen_im_Andockbereich_an()
        {
            foreach (string name in new[] { "dockTabDiagramm", "dockTabTree" })
            {
                var dock = new C1CommandDock();
                var tab = new C1DockingTab();
                dock.Controls.Add(tab);

                Ressourcen.ApplyResources(tab, name);

                Assert.Equal(DockStyle.None, tab.Dock);
            }
        }

        // dockBottom holds the error line (lbFehlerStatus) and the curve and table tab: its first layout sorts both
        // (InvalidOperationException before: the layout items could not be compared).
        [Fact]
        public void Unterer_Andockbereich_mit_Fehlerzeile_und_Reiter_wird_angeordnet()
        {
            using (var form = new Form { ClientSize = new Size(800, 600) })
            {
                var dock = new C1CommandDock { Dock = DockStyle.Bottom };
                var fehler = new Label { Text = "Fehler" };
                var tab = new C1DockingTab();
                tab.TabPages.Add(new C1DockingTabPage { Text = "Haltungen" });
                dock.Controls.Add(fehler);
                dock.Controls.Add(tab);
                Ressourcen.ApplyResources(tab, "dockTabDiagramm");
                form.Controls.Add(dock);

                form.Show();
                Application.DoEvents();

                Assert.True(tab.Height > 100, "Höhe " + tab.Height);
            }
        }

        // With "Mehrere Fenster im Dockbereich" off, a second table takes the first table's page out of the tab
        // (DockPageManager.PlaceUserControl); Mono paints that page once more, which threw NullReferenceException (no
        // owner, so no renderer) and ended the viewer.
        [Fact]
        public void Aus_dem_Reiter_genommene_Seite_wird_ohne_Fehler_gezeichnet()
        {
            using (var form = new Form { ClientSize = new Size(800, 600) })
            {
                var dock = new C1CommandDock { Dock = DockStyle.Bottom, Size = new Size(800, 250) };
                var tab = new C1DockingTab { ShowCaption = true, Size = new Size(800, 250) };
                var erste = new C1DockingTabPage { Text = "Haltungen", CaptionVisible = true };
                var zweite = new C1DockingTabPage { Text = "Schächte", CaptionVisible = true };
                tab.TabPages.Add(erste);
                dock.Controls.Add(tab);
                form.Controls.Add(dock);
                form.Show();
                Application.DoEvents();
                tab.TabPages.Add(zweite);

                tab.TabPages.RemoveAt(tab.TabPages.IndexOf(erste));

                using (var bild = new Bitmap(800, 250))
                using (var g = Graphics.FromImage(bild))
                    typeof(Control).GetMethod("OnPaint", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(erste, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 800, 250)) });
                Assert.Null(erste.Parent);
            }
        }
    }
}
