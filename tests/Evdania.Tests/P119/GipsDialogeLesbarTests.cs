using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// GIPS's dialogs as its commands open them on the project: their texts whole, their columns inside their control,
    /// the window on the screen.
    /// </summary>
    [Collection("P119")]
    public class GipsDialogeLesbarTests : GipsProjektTestbasis
    {
        /// <summary>A text fits in its control's width (a button draws it inside a margin).</summary>
        private static void Passt(Control c)
        {
            int rand = c is Button ? 10 : 0;
            Assert.True(TextRenderer.MeasureText(c.Text, c.Font).Width + rand <= c.Width, c.Name + " '" + c.Text + "': " + TextRenderer.MeasureText(c.Text, c.Font).Width + " in " + c.Width);
        }

        /// <summary>gips_lsExport: the three selection buttons under the list show their texts ("Auswahl umkehren").</summary>
        [Fact]
        public void Laengsschnittexport_zeigt_die_Texte_seiner_Auswahlknoepfe()
        {
            ProjektOeffnen();
            Modal(() => GipsManager.Manager.ExportLaengsschnitte(), "FrmGipsLaengsschnittExport",
                f => Assert.All(new[] { "button1", "button2", "button3" }, n => Passt(f.Controls[n])));
        }

        /// <summary>The Differenzflächen assistant's note on what the difference is fits its label.</summary>
        [Fact]
        public void Differenzflaechen_Hinweis_passt_in_sein_Feld()
        {
            using (var f = new FrmDifferenzflaechenFlurstueckeAssistent(new ExtranSystem(), new DifferenzflaechenFlurstueckeAssistent_Optionen()))
            {
                f.Show();
                Application.DoEvents();
                Passt(Alle(f).Single(c => c.Name == "lblDifferenzflaeche"));
            }
        }

        /// <summary>evdania_FileImportKostra: GIPS does not show the editor's main form; the dialog opens in the middle of the screen.</summary>
        [Fact]
        public void Kostra_Import_oeffnet_auf_dem_Bildschirm()
        {
            ProjektOeffnen();
            Modal(() => Eingeben("evdania_FileImportKostra"), "FrmImportKostra",
                f => Assert.InRange(f.Left + f.Width / 2, Screen.PrimaryScreen.WorkingArea.Width / 2 - 20, Screen.PrimaryScreen.WorkingArea.Width / 2 + 20));
        }

        /// <summary>
        /// The parcel import (GipsManager.ImportFlurstueck, the editor's GIS data transfer for parcels): the mapping's header
        /// holds its three columns (model attribute, source, conversion) inside it, each no wider than its column below.
        /// </summary>
        [Fact]
        public void Flurstueckimport_zeigt_die_Spalten_der_Zuordnung()
        {
            ProjektOeffnen();
            Modal(() => GipsManager.Manager.ImportFlurstueck(), "FrmShapeImportDatenuebernahme", f =>
            {
                Control kopf = Alle(f).Single(c => c.Name == "ucDatenuebernahmeAttributZuordnung1").Controls["tableLayoutPanel1"];
                Assert.All(new[] { "panel1", "panel2", "panel3" }, n => Assert.True(Innerhalb(kopf.Controls[n]), n + " " + kopf.Controls[n].Bounds + " in " + kopf.ClientSize));
                Assert.All(kopf.Controls.Cast<Control>(), p => Passt(p.Controls[0]));
            });
        }
    }
}
