using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Command;
using Evdania.Gui.Controls;
using HEManagerInterface;
using Xunit;

namespace Evdania.Tests.P090
{
    /// <summary>
    /// The viewer's tables and curves (085 UcShowTable, UcShowGraph) are UcBasis controls made on the viewer's main window,
    /// which sets the mode UcBasis picks their manager by (108/110 FrmViewerMain: UcBasis.ucUseStandard). Their C1
    /// components and the main window refuse their licences here, so a control of the test's own on UcBasis and a main
    /// window with the bottom dock and tab template of 110's stand in.
    /// </summary>
    [Collection("P090")]
    public class UcUseTests
    {
        private class Ansicht : UcBasis
        {
            public Ansicht(IDockPageContainer main) : base(main)
            {
            }
        }

        private class Hauptfenster : Form, IDockPageContainer
        {
            public readonly List<string> Fenster = new List<string>();
            public C1CommandDock DockBottom { get; } = new C1CommandDock { Dock = DockStyle.Bottom };
            public C1DockingTab DockTabVorlage { get; } = new C1DockingTab();
            public int SettingsDiagramDockHeight => 200;
            public bool SettingsMultipleDockingDialogs => true;
            public bool SettingsShowMenueAktion => true;
            public object WindowIcon => SystemIcons.Application;
            public string ActiveDatabase => "netz.idbr";
            public void AddWindow(IUcManager ucManager) => Fenster.Add("+" + ((Control)ucManager).Text);
            public void RemoveWindow(IUcManager ucManager) => Fenster.Add("-" + ((Control)ucManager).Text);
            public object GetForm() => this;

            public Hauptfenster()
            {
                Controls.Add(DockBottom);
            }
        }

        /// <summary>
        /// In the mode the main window sets, a curve opened from the tree becomes a tab page in the main window's bottom
        /// dock, registered with the main window, and its manager reports the mode it was picked for (DatenbankManager
        /// compares a table's mode with the one asked for).
        /// </summary>
        [Fact]
        public void Ansicht_des_Hauptfensters_wird_Seite_in_dessen_Dock()
        {
            eUcUse standard = UcBasis.ucUseStandard;
            using (var main = new Hauptfenster())
            {
                try
                {
                    main.Show();
                    UcBasis.ucUseStandard = eUcUse.DOCKPAGE;
                    var kurve = new Ansicht(main) { Text = "Ganglinie R1" };
                    kurve.SetCaption();
                    kurve.PlaceUserControl();

                    var seite = Assert.IsType<C1DockingTabPage>(kurve.Parent);
                    Assert.Same(main.DockBottom, seite.Parent.Parent);
                    Assert.Equal("Ganglinie R1", seite.Text);
                    Assert.Equal(new[] { "+Ganglinie R1" }, main.Fenster);
                    Assert.Equal(eUcUse.DOCKPAGE, kurve.UcManager.UcUse);
                }
                finally
                {
                    UcBasis.ucUseStandard = standard;
                }
            }
        }
    }
}
