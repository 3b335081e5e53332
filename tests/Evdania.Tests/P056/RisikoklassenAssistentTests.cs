using System;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Assistenten;
using Xunit;

namespace Evdania.Tests.P056
{
    [Collection("P056")]
    public class RisikoklassenAssistentTests : EditorMenueUmgebung
    {
        /// <summary>
        /// Assistenten > Risikoklassen reads its sources from config/Risikoklassen_de.xml beside the program (there was
        /// none: "Erstellen" threw NullReferenceException): the source "DWA-A 118" is listed, "Erstellen" makes its four
        /// classes, one of them is given to two manholes and kept in the model database.
        /// </summary>
        [Fact]
        public void Erstellen_legt_die_Risikoklassen_der_Datei_an()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<FrmRisikoklassenAssistent>(m => m.mnuBearbeitenSonstigeRisikoklassenv2_Click(null, EventArgs.Empty), frm =>
            {
                Assert.Equal("DWA-A 118", Feld<ComboBox>(frm, "comboQuelle").Text);
                Klick(frm, "btnCreate");
            });

            Assert.Single(meldungen);
            Assert.Equal(4, system.GetList<RisikoklasseDO>().Count);
            RisikoklasseDO wohngebiete = system.GetByName<RisikoklasseDO>("Wohngebiete (DWA-A 118)");
            Assert.Equal(0.333, wohngebiete.UeberstauHaeufigkeit.Value, 3);
            foreach (string schacht in new[] { "S1", "S2" })
            {
                system.GetByName<SchachtDO>(schacht).SchachtLangzeitExt_Risikoklasse = wohngebiete.Name;
            }
            Assert.False(system.SaveModelDatabase());
            Assert.Equal(new[] { "S1", "S2" }, system.GetList<SchachtDO>().Where(s => s.SchachtLangzeitExt_Risikoklasse == wohngebiete.Name).Select(s => s.Name).OrderBy(n => n));
        }

        /// <summary>
        /// The shown window lays out its grid as its code sets it up (the set-up ran before the grid stand-in had
        /// columns, and stopped at the hidden column's width 0): the Name column hidden, the frequencies with three
        /// decimals, and the source's kind named ("Typ:" stayed empty, the GUI catalogue had no ERisikoklasse).
        /// </summary>
        [Fact]
        public void Fenster_zeigt_Typ_und_Spalten_der_Quelle()
        {
            Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<FrmRisikoklassenAssistent>(m => m.mnuBearbeitenSonstigeRisikoklassenv2_Click(null, EventArgs.Empty), frm =>
            {
                var grid = Feld<C1.Win.TrueDBGrid.C1TrueDBGrid>(frm, "gridKlassen");
                Assert.Equal("Typ: Überstau", Feld<TextBox>(frm, "textTyp").Text);
                Assert.False(grid.Splits[0].DisplayColumns[0].Visible);
                Assert.Equal("0.000", grid.Columns[3].NumberFormat);
            });
        }
    }
}
