using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    [Collection("P056")]
    public class AbflusskonzentrationsAssistentTests : EditorMenueUmgebung
    {
        /// <summary>
        /// Assistenten > Abflusskonzentrationsparameter from its menu item (it ended the editor: the grid set its unchanged
        /// sort again on a list that cannot sort): all areas chosen (F1 on H1, F2 on H2), "Berechnen" gives both areas
        /// their storage parameters.
        /// </summary>
        [Fact]
        public void Assistent_berechnet_die_Speicherparameter_zweier_Flaechen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            FlaecheDO f2 = modell.CreateEntity<FlaecheDO>();
            f2.Name = "F2";
            f2.Haltung = "H2";
            f2.Groesse = 0.4;
            f2.Regenschreiber = "R1";
            f2.Parametersatz = "AP1";
            f2.Neigungsklasse = ENeigungsklasse.eins;
            ExtranSystem system = Oeffnen(modell);

            Bedienen<FrmAbflussKonzParameterAssistent>(m => m.mnuAbflussKonzParameterAssistent_Click(null, EventArgs.Empty), frm =>
            {
                Klick(frm, "cmdAlle");
                Klick(frm, "btnCalculate");
            });

            Assert.Equal(new[] { Evdania.HE_Editor.Core.Properties.Resources.AktionErfolgreich }, meldungen);
            Assert.All(new[] { "F1", "F2" }, name =>
            {
                FlaecheDO flaeche = system.GetByName<FlaecheDO>(name);
                Assert.Equal(3, flaeche.AnzahlSpeicher);
                Assert.True(flaeche.Speicherkonstante > 0, name);
            });
        }
    }
}
