/*
 * Lets a long-term parameter set use either the common rain period or its own begin and end dates,
 * shown in one of two modes. Assigning LangzeitParametersatz does not redraw anything. Setting
 * Modus or calling InitControls rebuilds the date bindings and decides which labels, date edits
 * and button text appear. The button toggles UseOwnTimePeriod, reruns the parameter set's checks
 * and year setup, and then redraws.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.LangzeitControls
{
    public partial class UcUngleichmUeberregnungHystemVorlauf : UserControl
    {
        private LangzeitParametersatzDO langzeitParametersatz;

        public LangzeitParametersatzDO LangzeitParametersatz
        {
            set { langzeitParametersatz = value; }
        }

        public UcUngleichmUeberregnungHystemVorlauf()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is the default mode. The mode only decides whether the simulation time label shows
        /// when the common period is used.
        /// </summary>
        private ArtUeberregnung modus = ArtUeberregnung.HystemVorlauf;
        public enum ArtUeberregnung
        {
            UngleichmaessigeUeberregnung,
            HystemVorlauf
        }

        public ArtUeberregnung Modus
        {
            get { return modus; }
            // Every assignment redraws, so the parameter set should be assigned before Modus is
            // set.
            set
            {
                modus = value;
                InitControls();
            }
        }

        public string TextRegenschreiber
        {
            set { lblRegenschreiber.Text = value; }
        }

        public string TextRegenreihen
        {
            set { lblRegenreihen.Text = value; }
        }

        public string TextNiederschlagszeitraum
        {
            set { lblNiederschlagszeitraum.Text = value; }
        }

        public string TextSimulationszeit
        {
            set { lblSimulationszeit.Text = value; }
        }

        internal void InitControls()
        {
            this.dateEditBeginn.DataBindings.Clear();
            this.dateEditEnde.DataBindings.Clear();
            this.btnZeitraum.Visible = false;

            // These three labels are made visible on each call. With no parameter set the method
            // stops here, with the button hidden.
            this.lblSimulationszeit.Visible = this.lblRegenreihen.Visible = this.lblRegenschreiber.Visible = true;
            if (langzeitParametersatz != null)
            {
                this.dateEditBeginn.DataBindings.Add("Value", this.langzeitParametersatz, "RegenBeginn");
                this.dateEditEnde.DataBindings.Add("Value", this.langzeitParametersatz, "RegenEnde");

                if (this.langzeitParametersatz.UseOwnTimePeriod)
                {
                    // für den Fall dass Zeitraum angepasst worden ist (Benutzer hat den Zeiträumen der Ganglinie widersprochen)
                    this.btnZeitraum.Visible = true;
                    this.btnZeitraum.Text = Properties.Resources.ZeitraumZuruecksetzen;
                    this.lblSimulationszeit.Visible = false;
                    this.lblBis.Visible = this.lblVon.Visible = this.dateEditBeginn.Visible = this.dateEditEnde.Visible = true;
                }
                else  // normaler Mode, es werden einheitliche Zeiträume von Ganglinie und Regenreihe verwendet
                {
                    this.btnZeitraum.Visible = true;
                    this.btnZeitraum.Text = Properties.Resources.ZeitraumAnpassen;
                    // When the common period is used, the simulation time label appears only in
                    // HystemVorlauf mode. For example, UngleichmaessigeUeberregnung hides it.
                    this.lblSimulationszeit.Visible = modus == ArtUeberregnung.HystemVorlauf;
                    this.lblBis.Visible = this.lblVon.Visible = this.dateEditBeginn.Visible = this.dateEditEnde.Visible = false;
                }
            }
        }

        private void btnZeitraumAnpassen_Click(object sender, EventArgs e)
        {
            if (langzeitParametersatz == null)
                return;
            langzeitParametersatz.UseOwnTimePeriod = !langzeitParametersatz.UseOwnTimePeriod;
            // The checks and the year setup run after the toggle, so they see the new
            // UseOwnTimePeriod value before InitControls rebinds the date edits.
            langzeitParametersatz.CheckRegenBeginn();
            langzeitParametersatz.CheckRegenEnde();
            langzeitParametersatz.SetzeJahreRegenreihe(true);
            InitControls();
        }

        /// <summary>
        /// Each finished edit of a date goes through the parameter set's check for that bound. With
        /// no parameter set nothing happens.
        /// </summary>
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
