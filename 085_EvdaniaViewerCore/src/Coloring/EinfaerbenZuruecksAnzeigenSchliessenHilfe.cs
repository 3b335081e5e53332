using System;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Viewer.Core.Coloring
{
    /// <summary>
    /// Schaltflächenleiste (Einfärben, Zurücksetzen, Schließen, Hilfe) für das Fenster <see cref="FrmColoring"/>.
    /// </summary>
    public class EinfaerbenZuruecksAnzeigenSchliessenHilfe : Evdania.Coloring.EinfaerbenZuruecksAnzeigenSchliessenHilfe
    {
        /// <summary>
        /// Set once in the constructor and used by every handler, so each click acts on the
        /// FrmColoring instance this bar was created for.
        /// </summary>
        private FrmColoring frmColoring;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="frm">Übergeordnetes Viewer-Fenster</param>
        public EinfaerbenZuruecksAnzeigenSchliessenHilfe(FrmColoring frm)
        {
            // The reference is stored without a null check; a null form would only fail later, at
            // the first click on Schließen, Zurücksetzen, Alles zurücksetzen or Einfärben.
            frmColoring = frm;
        }

        /// <summary>
        /// Klick auf die Hilfeanzeige.
        /// </summary>
        public override void btnHilfe_Click(object sender, EventArgs e)
        {
            // Help is the only button that does not go through the form, so it works even if the
            // coloring form is not in a usable state.
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.Einfaerben);
        }

        /// <summary>
        /// Klick auf den Schliessen-Button, schließt das Fenster <see cref="FrmColoring"/>.
        /// </summary>
        public override void btnSchliessen_Click(object sender, EventArgs e)
        {
            frmColoring.Close();
        }

        /// <summary>
        /// Klick auf den Zurücksetzen-Button, setzt die aktuell überarbeitten Werte auf die aktiven Werte zurück.
        /// </summary>
        public override void btnZuruecksetzen_Click(object sender, EventArgs e)
        {
            // Reset only touches the form's working values; the coloring already applied stays
            // until Einfärben runs again.
            frmColoring.Zuruecksetzen();
        }

        /// <summary>
        /// Klick auf den AllesZurücksetzen-Button, setzt die überarbeitten Werte der gesamten Detailansicht auf Werksauslieferung zurück.
        /// </summary>
        public override void btnAllesZuruecksetzen_Click(object sender, EventArgs e)
        {
            frmColoring.AllesZuruecksetzen();
        }

        /// <summary>
        /// Klick auf den Einfärben-Button, löst das Einfärben des Netzes aus.
        /// </summary>
        public override void btnEinfaerben_Click(object sender, EventArgs e)
        {
            frmColoring.Einfaerben();
        }
    }
}
