using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DotSpatial.Projections;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.UI;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The editor's menu jobs (MenuStarter, as 103's main window calls them) on a model the editor manager opened, in
    /// demo mode. Process-wide state (the manager's model, the current directory, the licence manager) is restored as
    /// in <see cref="EditorManagerTests"/>.
    /// </summary>
    [Collection("P056")]
    public class MenuStarterTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056s-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;

        public MenuStarterTests()
        {
            Directory.CreateDirectory(dir);
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.HystemExtran;
            LizenzManager.SetInstanceNull();
            LizenzManager.Instance.ValidateLicence(false);
            string xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p056-editor"));
                EditorManager.GetInstance();
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            }
        }

        public void Dispose()
        {
            try
            {
                if (EditorManager.Manager.ExtranSystem != null)
                {
                    EditorManager.Manager.CloseDatabase(true);
                }
            }
            finally
            {
                Environment.CurrentDirectory = altesVerzeichnis;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// The coordinate reference system chosen in the status bar (as 103's main window calls it): the dialog is
        /// answered with UTM 32 for a model in Gauss-Krueger zone 3; the model's manholes are reprojected (the 9th
        /// meridian is both systems' centre: x near 500000) and the model's system is UTM 32. Any other window that
        /// opens (a message) is closed and fails the test, as does a dialog still open after 60 s.
        /// </summary>
        [Fact]
        public void Koordinatenbezugssystem_waehlen_projiziert_das_Modell_um()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.Koordinatenbezugssystem = ProjectionInfo.FromEpsgCode(31467);
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
            var system = (ExtranSystem)EditorManager.Manager.ExtranSystem;
            Assert.Equal(31467, system.Koordinatenbezugssystem.AuthorityCode);

            var fremd = new List<string>();
            bool beantwortet = false;
            DateTime ende = DateTime.Now.AddSeconds(60);
            using (var hauptfenster = new Form())
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form offen in Application.OpenForms.Cast<Form>().Where(f => f != hauptfenster).ToList())
                    {
                        if (offen is FrmKBSAuswahl && !beantwortet && DateTime.Now < ende)
                        {
                            beantwortet = true;
                            var empfohlen = (DataGridView)offen.Controls.Find("dgvRecommendedKBS", true).Single();
                            empfohlen.Rows.Cast<DataGridViewRow>().Single(r => ((ProjectionInfo)r.DataBoundItem).AuthorityCode == 25832).Selected = true;
                            ((Button)offen.Controls.Find("btnOK", true).Single()).PerformClick();
                        }
                        else if (!(offen is FrmKBSAuswahl) || DateTime.Now >= ende)
                        {
                            fremd.Add(offen.Text + (string)offen.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(offen));
                            offen.Close();
                        }
                    }
                };
                timer.Start();
                new MenuStarter(hauptfenster).statusBarKBSAuswahl_Click(false);
            }

            Assert.Empty(fremd);
            Assert.Equal(25832, system.Koordinatenbezugssystem.AuthorityCode);
            SchachtDO s1 = system.GetByName<SchachtDO>("S1");
            Assert.InRange(s1.XKoordinate.Value, 499800, 500200);
            Assert.InRange(s1.YKoordinate.Value, 5597000, 5599500);
        }
    

        /// <summary>
        /// The group export (as 103's main window calls it): a group of the pipe H1 and its two manholes; the dialog
        /// is answered with the group and a new file. The new model database holds the group's objects and the
        /// group, not the pipe and outlet outside it. Any other window (a message) is closed and fails the test.
        /// </summary>
        [Fact]
        public void Gruppe_exportieren_schreibt_die_Objekte_der_Gruppe_in_neue_Modelldatenbank()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            GruppeDO gruppe = modell.CreateEntity<GruppeDO>();
            gruppe.Name = "G1";
            foreach (string name in new[] { "S1", "S2", "H1" })
            {
                gruppe.AddEntity(modell.GetByName<ModellObjektDO>(name));
            }
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
            string export = Path.Combine(dir, "gruppe.idbm");

            var fremd = new List<string>();
            bool beantwortet = false;
            DateTime ende = DateTime.Now.AddSeconds(60);
            using (var hauptfenster = new Form())
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form offen in Application.OpenForms.Cast<Form>().Where(f => f != hauptfenster).ToList())
                    {
                        if (offen is Evdania.Extran.Gui.FrmExportGruppe && !beantwortet && DateTime.Now < ende)
                        {
                            beantwortet = true;
                            ((ComboBox)offen.Controls.Find("cmbGruppe", true).Single()).SelectedIndex = 0;
                            offen.Controls.Find("txtDateiname", true).Single().Text = export;
                            ((Button)offen.Controls.Find("btnOK", true).Single()).PerformClick();
                        }
                        else if (!(offen is Evdania.Extran.Gui.FrmExportGruppe) || DateTime.Now >= ende)
                        {
                            fremd.Add(offen.Text + (string)offen.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(offen));
                            offen.Close();
                        }
                    }
                };
                timer.Start();
                new MenuStarter(hauptfenster).mnuFileExportGruppeIdbf_Click(null, EventArgs.Empty);
            }

            Assert.Empty(fremd);
            var geladen = new ExtranSystem();
            geladen.LoadModelDatabase(export, false, false);
            try
            {
                Assert.Equal(new[] { "S1", "S2" }, geladen.GetList<KnotenDO>().Select(k => k.Name).OrderBy(n => n));
                RohrDO h1 = Assert.Single(geladen.GetList<RohrDO>());
                Assert.Equal("H1", h1.Name);
                Assert.Same(geladen.GetByName<SchachtDO>("S2"), h1.SchachtUntenRef);
                Assert.Equal(3, geladen.GetByName<GruppeDO>("G1").GetModellObjektListe().Count);
            }
            finally
            {
                geladen.Close();
            }
        }

        /// <summary>
        /// Objekte > Flurstück (103's menu tag FrmFlurstueck, modal as without a window list) on the parcel P1 of the
        /// areas F1 and F2: its single-area tab lists both areas in rows to be seen, its name column as wide as its
        /// heading, and a double click on F2's row opens F2's dialog (with the list placed 30 pixels high its grid was
        /// 1 pixel high: no row to click, and choosing another row ended in an ArgumentOutOfRangeException).
        /// </summary>
        [Fact]
        public void Flurstueck_aus_dem_Menue_oeffnet_die_zweite_Flaeche_mit_Doppelklick()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            FlurstueckDO p1 = modell.CreateEntity<FlurstueckDO>();
            p1.Name = "P1";
            p1.Typ = EFlurstueckTyp.Einzelflaechen;
            FlaecheDO f2 = modell.CreateEntity<FlaecheDO>();
            f2.Name = "F2";
            f2.Groesse = 2.5;
            f2.Haltung = "H1";
            f2.Regenschreiber = "R1";
            f2.Parametersatz = "AP1";
            f2.Flurstueck = "P1";
            modell.GetByName<FlaecheDO>("F1").Flurstueck = "P1";
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));

            var fremd = new List<string>();
            string geoeffnet = null;
            bool geklickt = false;
            int zeilenhoehe = 0;
            bool lesbar = false;
            DateTime ende = DateTime.Now.AddSeconds(60);
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form offen in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (offen is FrmFlaeche flaeche)
                        {
                            geoeffnet = ((IFrmObjektDialog)flaeche).GetCurrentEntity().Name;
                            flaeche.Close();
                        }
                        else if (offen is FrmFlurstueck dialog && !geklickt && DateTime.Now < ende)
                        {
                            // The list's tab as the user chooses it; a double click on F2's name, as a mouse gives it.
                            var tab = (TabControl)dialog.Controls.Find("tabControl", true).Single();
                            tab.SelectedTab = tab.TabPages["tabPageTypEinzelflaeche"];
                            var grid = (EvdaniaRefGrid)dialog.Controls.Find("ucListeAngeschlFlaechen2", true).Single().Controls.Find("refGridFlaechen", true).Single();
                            if (grid.Rows.Count < 2)
                            {
                                continue;
                            }
                            geklickt = true;
                            zeilenhoehe = grid.Height;
                            int zeile = Enumerable.Range(0, grid.Rows.Count).Single(z => (string)grid[z, "Name"] == "F2");
                            DataGridViewColumn namen = ((DataGridView)grid).Columns.Cast<DataGridViewColumn>().First(c => c.Visible);
                            lesbar = namen.Width >= TextRenderer.MeasureText(namen.HeaderText, grid.Font).Width;
                            System.Drawing.Rectangle zelle = grid.GetCellDisplayRectangle(namen.Index, zeile, false);
                            var maus = new MouseEventArgs(MouseButtons.Left, 2, zelle.X + zelle.Width / 2, zelle.Y + zelle.Height / 2, 0);
                            // Outside the timer's tick, which does not come again while F2's dialog is open in it.
                            dialog.BeginInvoke(new Action(() =>
                            {
                                foreach (string ereignis in new[] { "OnMouseDown", "OnMouseUp", "OnDoubleClick" })
                                {
                                    typeof(DataGridView).GetMethod(ereignis, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { maus });
                                }
                            }));
                        }
                        else if (!(offen is FrmFlurstueck) || DateTime.Now >= ende)
                        {
                            fremd.Add(offen.Text + (string)offen.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(offen));
                            offen.Close();
                        }
                        else if (geoeffnet != null)
                        {
                            offen.Close();
                        }
                    }
                };
                timer.Start();
                new MenuStarter(new Form()).mnuObjektDialog_Click(new ToolStripMenuItem { Tag = "FrmFlurstueck" }, EventArgs.Empty);
            }

            Assert.Empty(fremd);
            Assert.InRange(zeilenhoehe, 80, 1000);
            Assert.True(lesbar);
            Assert.Equal("F2", geoeffnet);
        }
    }
}
