using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    public partial class ParametersatzDialogTests
    {
        /// <summary>
        /// Parameter > Otter-König (tag FrmOtterKoenigerParametersatz): the window opens on the model's set OK1; on its
        /// settings step a return period of 5 years with rain heights by hand, "Erzeugen" makes a model rain event per
        /// duration level with its model rain series, the events step lists them; the editor saves the model, whose
        /// database holds them.
        /// </summary>
        [Fact]
        public void OtterKoenig_Parametersatz_erzeugt_Modellregen_und_speichert_sie()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<OtterKoenigerParametersatzDO>().Name = "OK1";
            string datei = Oeffnen(modell);

            Form dialog = null;
            Assert.Empty(Meldungen(() => dialog = MenuOeffnen("FrmOtterKoenigerParametersatz")));
            Assert.Equal("OK1", ((IFrmObjektDialog)dialog).GetCurrentEntity().Name);
            Steuerelement<Button>(dialog, "btnState1").PerformClick();
            Steuerelement<RadioButton>(dialog, "rbManuell").Checked = true;
            Eingeben(dialog, "ucWiederkehrzeit", "5");
            Steuerelement<Button>(dialog, "btnErzeugenSerie").PerformClick();

            int stufen = OtterKoenigerEinheitsmodellregen.ModellregenStufen.Count;
            var liste = Steuerelement<UcOtterKoenigerEreignisseAnzeigen>(dialog, "ucOtterKoenigerEreignisseAnzeigen1");
            Assert.True(liste.Visible);
            Assert.Equal(stufen, liste.AnzahlEreignisse);
            Assert.False(EditorManager.Manager.SaveDB());

            var gelesen = new ExtranSystem();
            gelesen.LoadModelDatabase(datei, false, false);
            try
            {
                var ereignisse = gelesen.GetList<OtterKoenigerEreignisDO>();
                Assert.Equal(stufen, ereignisse.Count);
                Assert.All(ereignisse, e => Assert.StartsWith("_T005", e.RegenreiheRef.Name));
            }
            finally
            {
                gelesen.Close();
            }
        }
    }
}
