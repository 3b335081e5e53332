using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The editor's windows with tables (the grid stand-in on a DataGridView), opened as the editor opens them on a model
    /// the editor manager opened: the table's columns are there as the window's layout and the bound list define them
    /// (the profile list before it is bound, the runoff set's snow table as soon as it is bound, the EXTRAN window's
    /// element list from its element type).
    /// </summary>
    [Collection("P056")]
    public class TabellenSpaltenTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056t-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;

        public TabellenSpaltenTests()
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
            EditorManager.Manager.fensterListe = new Fensterliste(new ListView(), null, null);
        }

        public void Dispose()
        {
            try
            {
                foreach (Form offen in Application.OpenForms.Cast<Form>().ToList())
                {
                    offen.Close();
                }
                if (EditorManager.Manager.ExtranSystem != null)
                {
                    EditorManager.Manager.CloseDatabase(true);
                }
            }
            finally
            {
                EditorManager.Manager.fensterListe = null;
                Environment.CurrentDirectory = altesVerzeichnis;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Saves the model to a model database and opens it in the editor manager.</summary>
        private void Oeffnen(ExtranSystem modell)
        {
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
        }

        /// <summary>The window the menu item (its tag names the window's type) opened.</summary>
        private static Form MenuOeffnen(string tag)
        {
            new MenuStarter(new Form()).mnuObjektDialog_Click(new ToolStripMenuItem { Tag = tag }, EventArgs.Empty);
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == tag);
        }

        private static T Steuerelement<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        /// <summary>
        /// Objekte > Profile > Profilliste on a model without a profile list: the window opens, its list has the shape
        /// column; a list made with "Element erstellen" takes a standard profile ("Kopieren") and shows its shape by name.
        /// </summary>
        [Fact]
        public void Profilliste_oeffnet_ohne_und_mit_Liste()
        {
            Oeffnen(P086.ModellJobsTests.Modell());

            Form dialog = MenuOeffnen("FrmProfilListe");
            var liste = Steuerelement<C1.Win.TrueDBGrid.C1TrueDBGrid>(dialog, "gridListe");
            Assert.Equal("Art", liste.Columns[0].DataField);

            Steuerelement<BindingNavigator>(dialog, "bindingNavigator1").Items["btnNeu"].PerformClick();
            ((IFrmObjektDialog)dialog).GetCurrentEntity().Name = "PL1";
            var din = Steuerelement<C1.Win.TrueDBGrid.C1TrueDBGrid>(dialog, "gridDIN");
            var profil = (ProfilDIN)din.GetDataBoundItem(0);
            din.SelectedRows.Add(0);
            Steuerelement<Button>(dialog, "btnCopy").PerformClick();
            Assert.Equal(1, liste.Splits[0].Rows.Count);
            Assert.Equal(ProfilListeDO.ProfilArtNameZeb(profil.EPTyp), ((DataGridView)liste)[0, 0].FormattedValue);
        }

        /// <summary>
        /// A runoff parameter set's dialog (AP1, opened as a double click in a list opens it) with snowmelt switched on in
        /// the settings: it comes up, its snow table with the column "Info".
        /// </summary>
        [Fact]
        public void Abflussparameter_Dialog_zeigt_die_Schneetabelle()
        {
            Oeffnen(P086.ModellJobsTests.Modell());
            var eingaben = EditorManager.Manager.Einstellungen.Eingaben;
            bool schnee = eingaben.schneeschmelzeEnabled;
            eingaben.schneeschmelzeEnabled = true;

            C1.Win.TrueDBGrid.C1DisplayColumn info = null;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmAbflussParameter);
                    if (dialog != null)
                    {
                        info = Steuerelement<C1.Win.TrueDBGrid.C1TrueDBGrid>(dialog, "AbflussSnowGrid").Splits[0].DisplayColumns["Info"];
                        dialog.Close();
                    }
                };
                timer.Start();
                EditorManager.Manager.ExtranSystem.GetByName<AbflussParameterDO>("AP1").ShowModalDialog();
            }
            eingaben.schneeschmelzeEnabled = schnee;
            Assert.NotNull(info);
        }

        /// <summary>
        /// Parameter > EXTRAN, tab "Laufende Ausgabe" of a set without complete output: the element list (manholes, pipes … in one list of elements) shows
        /// each element's values, and "Hinzufügen" takes the chosen element into the output list.
        /// </summary>
        [Fact]
        public void Extran_Laufende_Ausgabe_listet_Elemente_und_uebernimmt_eines()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            ExtranParametersatzDO e1 = modell.CreateEntity<ExtranParametersatzDO>();
            e1.Name = "E1";
            e1.KompletteAusgabe = false;
            Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmExtranParametersatz");
            var tab = Steuerelement<TabPage>(dialog, "tabLaufendeAusgabe");
            ((TabControl)tab.Parent).SelectedTab = tab;
            Application.DoEvents();
            DataGridView vorlage = Steuerelement<EvdaniaGrid>(dialog, "gridLaufendeAusgabeVorlage");
            Assert.Contains(vorlage.Rows.Cast<DataGridViewRow>(), r => r.DataBoundItem is RohrDO);
            using (var bild = new System.Drawing.Bitmap(vorlage.Width, vorlage.Height))
            {
                vorlage.DrawToBitmap(bild, vorlage.ClientRectangle);
            }

            var element = (ElementDO)vorlage.Rows[1].DataBoundItem;
            ((EvdaniaGrid)vorlage).SelectedRows.Add(1);
            Steuerelement<Button>(dialog, "btnAddLaufend").PerformClick();
            DataGridView ausgabe = Steuerelement<EvdaniaGrid>(dialog, "gridLaufendeAusgabe");
            Assert.Equal(new[] { element.Name }, ausgabe.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => ((LaufendeAusgabe)r.DataBoundItem).Name));
        }
    }
}
