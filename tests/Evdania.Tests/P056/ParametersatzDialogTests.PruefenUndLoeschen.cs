using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>The object dialog's validation after each input and its "Element löschen".</summary>
    public partial class ParametersatzDialogTests
    {
        /// <summary>
        /// On a valid set, −5 s as the EXTRAN time step breaks the set's rule (not below 0): the error line shows
        /// "Der Wert -5 muss mindestens 0 sein." and "Simulation" is disabled; 5 s clears the line and enables it again.
        /// </summary>
        [Fact]
        public void Extran_Parametersatz_zeigt_den_Fehler_eines_negativen_Zeitschritts()
        {
            // The set P1 of the calculation runs' model (times, steps, HYSTEM set), valid as it stands.
            Assert.True(EditorManager.Manager.OpenDatabase(P064.ExtranRechenlaufTests.Modelldatenbank(dir), false));

            Form dialog = MenuOeffnen("FrmExtranParametersatz");
            var fehlerzeile = Steuerelement<ErrorProviderLabel>(dialog, "errorProviderLabel1");
            Button simulation = Steuerelement<Button>(dialog, "btnSimulation");
            Assert.True(simulation.Enabled);
            Eingeben(dialog, "ucSimulationZeitschritt", "-5");
            Assert.Contains("Der Wert -5 muss mindestens 0 sein", fehlerzeile.Text);
            Assert.False(simulation.Enabled);
            Eingeben(dialog, "ucSimulationZeitschritt", "5");
            Assert.Equal("", fehlerzeile.Text);
            Assert.True(simulation.Enabled);
        }

        /// <summary>
        /// "Element löschen" on E1, answered "Ja": E1 leaves the model, the dialog (its title and current object) shows E2,
        /// and a second "Element löschen" deletes E2 (the title then names none).
        /// </summary>
        [Fact]
        public void Element_loeschen_zeigt_das_verbleibende_Objekt()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<ExtranParametersatzDO>().Name = "E1";
            modell.CreateEntity<ExtranParametersatzDO>().Name = "E2";
            Oeffnen(modell);

            Form dialog = MenuOeffnen("FrmExtranParametersatz");
            ToolStripItem loeschen = Steuerelement<BindingNavigator>(dialog, "bindingNavigator1").Items["btnLoeschen"];
            Assert.Equal(new[] { "Element löschen: E1?" }, MitJa(() => loeschen.PerformClick()));
            Assert.Equal("E2", ((IFrmObjektDialog)dialog).GetCurrentEntity().Name);
            Assert.EndsWith("E2", dialog.Text);
            Assert.Equal(new[] { "Element löschen: E2?" }, MitJa(() => loeschen.PerformClick()));
            Assert.Empty(EditorManager.Manager.ExtranSystem.GetList<ExtranParametersatzDO>());
            Assert.DoesNotContain("E2", dialog.Text);
        }

        /// <summary>The text of each question shown while the action runs, each answered "Ja".</summary>
        private static System.Collections.Generic.List<string> MitJa(System.Action aktion)
        {
            var fragen = new System.Collections.Generic.List<string>();
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f =>
                {
                    fragen.Add((string)f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(f));
                    f.DialogResult = DialogResult.Yes;
                });
                timer.Start();
                aktion();
            }
            return fragen;
        }
    }
}
