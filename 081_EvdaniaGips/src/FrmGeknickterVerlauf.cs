/*
 * Always-on-top tool window that offers three choices, named by EAuswahl. Each choice button
 * stores its value in Auswahl, sets DialogResult to OK and closes. Abbrechen closes with Cancel
 * and leaves Auswahl unset.
 */
using System;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Gips
{
    public partial class FrmGeknickterVerlauf : Form
    {
        /// <summary>
        /// The numeric values are set explicitly to 0, 1 and 2, so code that handles them as
        /// integers sees a fixed mapping.
        /// </summary>
        public enum EAuswahl
        {
            VerlaufDigitalisieren = 0,
            PolylinieUebernehmen = 1,
            GeometrieLoeschen = 2,
        }

        /// <summary>
        /// Null until a choice button is pressed. It stays null after Abbrechen or after the window
        /// is closed through its frame.
        /// </summary>
        public EAuswahl? Auswahl { get; private set; }

        public FrmGeknickterVerlauf()
        {
            InitializeComponent();
        }

        private void btnVerlaufDigitalisieren_Click(object sender, EventArgs e)
        {
            Auswahl = EAuswahl.VerlaufDigitalisieren;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnPolylinieUebernehmen_Click(object sender, EventArgs e)
        {
            Auswahl = EAuswahl.PolylinieUebernehmen;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnGeometrieLoeschen_Click(object sender, EventArgs e)
        {
            Auswahl = EAuswahl.GeometrieLoeschen;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsGeknickterVerlauf);
        }
    }
}
