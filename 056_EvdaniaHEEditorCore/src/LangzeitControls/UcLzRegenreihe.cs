/*
 * Shows the time span of a rain series for a long-term parameter set. It shows either the series'
 * own dates in text boxes or editable begin and end dates bound to the parameter set. Both setters
 * must be assigned before InitRegenreihe, which rebuilds the bindings and the visibility of the
 * controls. The button flips UseOwnTimePeriod and runs InitRegenreihe again, and each validated
 * date edit calls the parameter set's check for that bound.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core.LangzeitControls
{
    public partial class UcLzRegenreihe : UserControl
    {
        private LangzeitParametersatzDO langzeitParametersatz;
        private RegenreiheDO regenreihe;

        public RegenreiheDO Regenreihe
        {
            set { regenreihe = value; }
        }

        public LangzeitParametersatzDO LangzeitParametersatz
        {
            set { langzeitParametersatz = value; }
        }

        public UcLzRegenreihe()
        {
            InitializeComponent();
        }

        internal void InitRegenreihe()
        {
            // Without a parameter set nothing is bound, and the previous layout stays as it was.
            if (langzeitParametersatz == null) return;
            langzeitParametersatz.CheckRegenBeginn();
            langzeitParametersatz.CheckRegenEnde();
            // Clearing before adding is required because this method runs again on every button
            // click, and adding a second binding for Value would throw.
            this.dateEditBeginn.DataBindings.Clear();
            this.dateEditEnde.DataBindings.Clear();
            this.dateEditBeginn.DataBindings.Add("Value", langzeitParametersatz, "RegenBeginn");
            this.dateEditEnde.DataBindings.Add("Value", langzeitParametersatz, "RegenEnde");
            this.btnZeitraum.Visible = false;
            // Without a rain series the button stays hidden and empty text boxes are shown,
            // whatever UseOwnTimePeriod holds.
            if (regenreihe != null)
            {
                txtVon.Text = regenreihe.Regenbeginn.ToShortDateString();
                txtBis.Text = regenreihe.Regenende.ToShortDateString();

                if (langzeitParametersatz != null)
                {
                    if (this.langzeitParametersatz.UseOwnTimePeriod)
                    {
                        // für den Fall dass Zeitraum angepasst worden ist (Benutzer hat den Zeiträumen der Ganglinie widersprochen)
                        this.btnZeitraum.Visible = true;
                        this.btnZeitraum.Text = Properties.Resources.ZeitraumZuruecksetzen;
                        this.txtBis.Visible = this.txtVon.Visible = false;
                        this.dateEditBeginn.Visible = this.dateEditEnde.Visible = true;
                    }
                    else  // normaler Mode, es werden einheitliche Zeiträume von Ganglinie und Regenreihe verwendet
                    {
                        this.btnZeitraum.Visible = true;
                        this.btnZeitraum.Text = Properties.Resources.ZeitraumAnpassen;
                        this.txtBis.Visible = this.txtVon.Visible = true;
                        this.dateEditBeginn.Visible = this.dateEditEnde.Visible = false;
                    }
                }
            }
            else
            {
                this.txtBis.Visible = this.txtVon.Visible = true;
                this.dateEditBeginn.Visible = this.dateEditEnde.Visible = false;
                this.txtVon.Text = "";
                this.txtBis.Text = "";
            }
            this.ucRegenreihe.BackColor = EvdaniaUserControl.NotOptionalColor;
        }

        /// <summary>
        /// Toggles between the series' own dates and a user-chosen period. For example, false
        /// becomes true, so InitRegenreihe swaps the text boxes for the date edits and relabels the
        /// button as reset.
        /// </summary>
        private void btnZeitraumAnpassen_Click(object sender, EventArgs e)
        {
            if (langzeitParametersatz == null)
                return;
            langzeitParametersatz.UseOwnTimePeriod = !langzeitParametersatz.UseOwnTimePeriod;
            InitRegenreihe();
        }

        private void dateEditBeginn_Validated(object sender, EventArgs e)
        {
            langzeitParametersatz?.CheckRegenBeginn();
        }

        private void dateEditEnde_Validated(object sender, EventArgs e)
        {
            langzeitParametersatz?.CheckRegenEnde();
        }
    }
}
