/*
 * Wizard page that chooses how the rain quantity is determined, by Kostra or by the alternative
 * whose button is rbZebev. Init reads the duration and interval width from s_form.PageDauer and
 * the Jaehrlichkeit from s_form.PageVerteilung, then allows Kostra only when all three values meet
 * its limits. Next opens the Kostra or Zebev page to match the choice, and Previous returns to the
 * distribution page.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using PelraRo.Properties;
using Evdania.Langzeit;

namespace PelraRo.Assistent
{
    public class ucAssistPageMengeArt : ucPageBase
    {
        #region Members

        // Member
        private int m_iDauer;
        private int m_iIntervall;
        private double m_dJaehrlich;

        private IContainer components;
        private GroupBox groupBox1;
        internal RadioButton rbKostra;
        internal RadioButton rbZebev;

        #endregion

        
        public ucAssistPageMengeArt()
        {
            InitializeComponent();
        }

        public override void Init()
        {
            base.Init();

            // Zeitwerte holen
            SetTimes();

            // Kostra is allowed only if all three limits hold. For example, 1.0, 5 and 1440 enable
            // it and keep the current choice. A Dauer of 20000 forces Zebev.
            if((m_dJaehrlich >= 0.5) && (m_iIntervall >= 5) && (m_iDauer <= 10080))
                rbKostra.Enabled = true;
            else
            {
                // rbZebev is checked before rbKostra is disabled so that the disabled button is
                // never left selected. Both buttons sit in groupBox1, so checking one clears the
                // other.
                rbZebev.Checked = true;
                rbKostra.Enabled = false;
            }
            s_form.Anweisung = Resource.AnweisungPageMenge;
            s_form.Titel     = Resource.TitelPageMenge;

        }

        /// <summary>
        /// Setzt die Zeitwerte
        /// </summary>
        private void SetTimes()
        {
            // On failure, a message is shown and the fields keep their earlier values. On a first
            // call these are 0, which fails the interval limit of at least 5 and so disables
            // Kostra.
            try
            {
                m_iDauer      = (int)s_form.PageDauer.Dauer;
                m_iIntervall  = s_form.PageDauer.IntervallBreite;
                m_dJaehrlich  = s_form.PageVerteilung.Jaehrlichkeit;
            }
            catch (Exception e)
            {
                MessageBox.Show(this, e.Message);
            }
        }

        /// <summary>
        /// There is nothing to validate, so Next always moves on.
        /// </summary>
        protected override bool Check()
        {
            return true;
        }

        /// <summary>
        /// Gibt das gewählte Mengenverfahren zurück
        /// </summary>
        public MengeVerfahren MengenVerfahren
        {
            get
            {
                // Any state other than Kostra maps to Reinhold, even though the page it leads to
                // is PageZebev.
                if (rbKostra.Checked)
                    return MengeVerfahren.Kostra;
                else
                    return MengeVerfahren.Reinhold;
            }
        }

        public override bool Next()
        {
            if (!Check())
                return false;

            if (rbKostra.Checked)
                ShowPage ( s_form.PageKostra );
            else
                ShowPage (s_form.PageZebev);

            return true;
        }

        public override bool Previous()
        {
            RestoreButtonStates();
            ShowPage(s_form.PageVerteilung);
            return true;
        }

        /// <summary>
        /// Gibt die Beschreibung der gewählten Regenmenge zurück
        /// </summary>
        /// <returns></returns>
        public string GetResumeeDescription()
        {
            // The caption of the checked button is used as the summary text.
            if (rbKostra.Checked)
                return rbKostra.Text;
            else
                return rbZebev.Text;
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucAssistPageMengeArt));
            this.groupBox1 = new GroupBox();
            this.rbKostra = new RadioButton();
            this.rbZebev = new RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rbKostra);
            this.groupBox1.Controls.Add(this.rbZebev);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rbKostra
            // 
            resources.ApplyResources(this.rbKostra, "rbKostra");
            this.rbKostra.Checked = true;
            this.rbKostra.Name = "rbKostra";
            this.rbKostra.TabStop = true;
            this.rbKostra.UseVisualStyleBackColor = true;
            // 
            // rbZebev
            // 
            resources.ApplyResources(this.rbZebev, "rbZebev");
            this.rbZebev.Name = "rbZebev";
            this.rbZebev.TabStop = true;
            this.rbZebev.UseVisualStyleBackColor = true;
            // 
            // ucAssistPageMengeArt
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.Name = "ucAssistPageMengeArt";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
