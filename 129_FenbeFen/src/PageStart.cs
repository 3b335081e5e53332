/*
 * Runs the first page of a wizard: the user picks one of the actions rbAnfordern, rbVerwenden,
 * rbLizenzinformation, rbReset or rbActivation. Init turns these choices on or off and sets the
 * status text from Program.State.Status. The CheckedChanged handlers keep form.AnzahlSchritte in
 * line with the checked action. Next checks that an action is chosen and passes the matching page
 * of the shared form to ShowPage. The page reads Program.StandAlone, Program.State and
 * Program.configreader, so Program fills these before the main form runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FenbeFen
{
    public class PageStart : FenbeFen.BasisSeite
    {
        #region Windows-Designer generierter Code
        private System.ComponentModel.IContainer components; 
        private System.Windows.Forms.ToolTip toolTip1;
        internal System.Windows.Forms.RadioButton rbLizenzinformation;
        internal System.Windows.Forms.RadioButton rbVerwenden;
        internal System.Windows.Forms.RadioButton rbAnfordern;
        internal System.Windows.Forms.RadioButton rbReset;
        internal System.Windows.Forms.RadioButton rbActivation;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Button cmdTTAnfordern;
        private System.Windows.Forms.Button cmdTTverwenden;
        private System.Windows.Forms.Button cmdTTanzeigen;
        private System.Windows.Forms.Button cmdTTreset;

        public PageStart()
            : base()
        {
            this.InitializeComponent();
            // The constructor sets this header, and Init replaces it with StartDirekt in
            // standalone mode.
            this.Header = Properties.Resources.HeaderStart;
        }

        /// <summary>
        /// Returns false and stays on this page when no action is checked. All radio buttons sit
        /// directly on this page, so WinForms keeps at most one of them checked, and exactly one
        /// branch below runs.
        /// </summary>
        public override bool Next()
        {
            if (!rbLizenzinformation.Checked && !rbVerwenden.Checked && !rbAnfordern.Checked && !rbReset.Checked && !rbActivation.Checked)
            {
                MessageBox.Show(Properties.Resources.AktionAuswaehlen, Properties.Resources.UeberschriftMeldungen);
                return false;
            }

            // This is the first page, where Init turns Previous off, so it is turned back on just
            // before the wizard moves forward.
            form.btnPrevious.Enabled = true;

            if (this.rbAnfordern.Checked)
            {
                // With NurEinzelplatz set, the request path starts at pageCodeFestlegen instead of
                // pageLizenzAnfordern. This matches the 4 steps instead of 5 that AnzahlBestimmen
                // counts for it.
                if (!Program.configreader.NurEinzelplatz)
                {
                    ShowPage(form.pageLizenzAnfordern);
                }
                else
                {
                    ShowPage(form.pageCodeFestlegen);
                }
            }
            else if (this.rbVerwenden.Checked)
            {
                ShowPage(form.pageLizenzVerwenden);
            }
            else if (this.rbLizenzinformation.Checked)
            {
                ShowPage(form.pageLizenzinformation);
            }
            else if (this.rbReset.Checked)
            {
                ShowPage(form.pageReset);
            }
            else if (this.rbActivation.Checked)
            {
                ShowPage(form.pageAktivierung);
            }

            return true;
        }

        /// <summary>
        /// Runs each time the page is entered. It sets the step count, then turns choices on or off
        /// and picks a default from the license status. Setting Checked here runs the
        /// CheckedChanged handlers, so the count follows any choice made by Init.
        /// </summary>
        public override void Init()
        {
            // Standalone-Mode
            if (Program.StandAlone)
            {
                this.Header = Properties.Resources.StartDirekt;
            }


            base.Init();

            // InitializeComponent checks rbAnfordern before it attaches that button's
            // CheckedChanged handler, so the count for the first selection is worked out here.
            AnzahlBestimmen();

            form.btnPrevious.Enabled = false;
            
            switch (Program.State.Status)
            {
                // Every choice except rbReset is turned off and Next is disabled, so the wizard
                // cannot leave this page.
                case CheckStatus.EStatus.SystemdatumManipuliert:
                    this.rbActivation.Enabled = false;
                    this.rbAnfordern.Enabled = false;
                    this.rbLizenzinformation.Enabled = false;
                    this.rbVerwenden.Enabled = false;

                    form.btnNext.Enabled = false;

                    form.lblStatus.Text = Properties.Resources.SystemdatumManipuliert;
                    break;
                // Without a license, rbAnfordern and rbVerwenden stay on only outside standalone
                // mode. Checking rbReset unchecks rbAnfordern, and the handler then sets the step
                // count to 2.
                case CheckStatus.EStatus.KeineLizenzvorhanden:
                    this.rbActivation.Enabled = false;
                    this.rbAnfordern.Enabled = !Program.StandAlone;
                    this.rbLizenzinformation.Enabled = true;
                    this.rbVerwenden.Enabled = !Program.StandAlone;

                    this.rbReset.Checked = true;

                    form.btnNext.Enabled = true;

                    form.lblStatus.Text = Properties.Resources.StatusLizenzUngueltig;
                    break;
                default:
                    // A pending request of either kind checks rbVerwenden, and through its handler
                    // the count becomes 2. For example, EinzelLizenzAngefordert shows
                    // StatusEinzellizenzAngefordert and, on Next, opens pageLizenzVerwenden.
                    if ((Program.State.Status == CheckStatus.EStatus.EinzelLizenzAngefordert) ||
                        (Program.State.Status == CheckStatus.EStatus.NetzLizenzAngefordert))
                    {
                        this.rbVerwenden.Checked = true;
                    }

                    this.rbActivation.Enabled = true;
                    this.rbAnfordern.Enabled = true;
                    this.rbLizenzinformation.Enabled = true;
                    this.rbVerwenden.Enabled = true;

                    form.btnNext.Enabled = true;

                    switch (Program.State.Status)
                    {
                        case CheckStatus.EStatus.EinzelLizenzAngefordert:
                            form.lblStatus.Text = Properties.Resources.StatusEinzellizenzAngefordert;
                            break;
                        case CheckStatus.EStatus.NetzLizenzAngefordert:
                            form.lblStatus.Text = Properties.Resources.StatusNetzlizenzAngefordert;
                            break;
                        case CheckStatus.EStatus.EinzelLizenzVorhanden:
                            form.lblStatus.Text = Properties.Resources.StatusEinzellizenz;
                            break;
                        case CheckStatus.EStatus.NetzLizenzvorhanden:
                            form.lblStatus.Text = Properties.Resources.StatusNetzlizenz;
                            break;
                        case CheckStatus.EStatus.DemoLizenz:
                            form.lblStatus.Text = Properties.Resources.StatusDemoLizenz;
                            break;
                        // Statuses that have no text of their own leave the status label empty.
                        default:
                            form.lblStatus.Text = string.Empty;
                            break;
                    }
                    break;
            }
            
        }

        /// <summary>
        /// Stores the total step count for the checked action in form.AnzahlSchritte. rbAnfordern
        /// gives 5, or 4 with NurEinzelplatz; rbActivation gives 3; the other actions give 2. If
        /// nothing is checked, the previous count stays.
        /// </summary>
        private void AnzahlBestimmen()
        {
            if (this.rbAnfordern.Checked)
            {
                if (!Program.configreader.NurEinzelplatz)
                {
                    form.AnzahlSchritte = 5;
                }
                else
                {
                    form.AnzahlSchritte = 4;
                }
            }
            else if (this.rbVerwenden.Checked)
            {
                form.AnzahlSchritte = 2;
            }
            else if (this.rbLizenzinformation.Checked)
            {
                form.AnzahlSchritte = 2;
            }
            else if (this.rbReset.Checked)
            {
                form.AnzahlSchritte = 2;
            }
            else if (this.rbActivation.Checked)
            {
                form.AnzahlSchritte = 3;
            }
        }

        /// <summary>
        /// Switching buttons raises CheckedChanged on the button being unchecked and on the one
        /// being checked, so the count can be worked out twice. Because it reads only the current
        /// Checked states, the last call reflects the new choice.
        /// </summary>
        private void rbAnfordern_CheckedChanged(object sender, EventArgs e)
        {
            AnzahlBestimmen();
        }

        private void rbVerwenden_CheckedChanged(object sender, EventArgs e)
        {
            AnzahlBestimmen();
        }

        private void rbLizenzinformation_CheckedChanged(object sender, EventArgs e)
        {
            AnzahlBestimmen();
        }

        private void rbReset_CheckedChanged(object sender, EventArgs e)
        {
            AnzahlBestimmen();
        }

        /// <summary>
        /// The small info buttons show their text through ShowToolTip when the mouse hovers over
        /// them, not through toolTip1.
        /// </summary>
        private void cmdTTAnfordern_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(Properties.Resources.PageStartTTanfordern, cmdTTAnfordern);
        }

        private void cmdTTreset_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(Properties.Resources.PageStartTTreset, cmdTTreset);
        }

        private void cmdTTanzeigen_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(Properties.Resources.PageStartTTanzeigen, cmdTTanzeigen);
        }

        private void cmdTTverwenden_MouseHover(object sender, EventArgs e)
        {
            ShowToolTip(Properties.Resources.PageStartTTverwenden, cmdTTverwenden);
        }

        /// <summary>
        /// Disposing components also disposes toolTip1, because toolTip1 was created inside that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ApplyResources loads localized property values for the current UI culture, which Program
        /// sets before FrmMain is created. rbAnfordern is checked before its handler is attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageStart));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rbReset = new System.Windows.Forms.RadioButton();
            this.cmdTTreset = new System.Windows.Forms.Button();
            this.cmdTTanzeigen = new System.Windows.Forms.Button();
            this.cmdTTverwenden = new System.Windows.Forms.Button();
            this.cmdTTAnfordern = new System.Windows.Forms.Button();
            this.lblHeader = new System.Windows.Forms.Label();
            this.rbActivation = new System.Windows.Forms.RadioButton();
            this.rbLizenzinformation = new System.Windows.Forms.RadioButton();
            this.rbVerwenden = new System.Windows.Forms.RadioButton();
            this.rbAnfordern = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();

            //
            // rbReset
            //
            resources.ApplyResources(this.rbReset, "rbReset");
            this.rbReset.Name = "rbReset";
            this.rbReset.TabStop = true;
            this.toolTip1.SetToolTip(this.rbReset, resources.GetString("rbReset.ToolTip"));
            this.rbReset.UseVisualStyleBackColor = true;
            this.rbReset.CheckedChanged += new System.EventHandler(this.rbReset_CheckedChanged);
            //
            // cmdTTreset
            //
            this.cmdTTreset.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmdTTreset, "cmdTTreset");
            this.cmdTTreset.Name = "cmdTTreset";
            this.cmdTTreset.UseVisualStyleBackColor = true;
            this.cmdTTreset.MouseHover += new System.EventHandler(this.cmdTTreset_MouseHover);
            //
            // cmdTTanzeigen
            //
            this.cmdTTanzeigen.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmdTTanzeigen, "cmdTTanzeigen");
            this.cmdTTanzeigen.Name = "cmdTTanzeigen";
            this.cmdTTanzeigen.UseVisualStyleBackColor = true;
            this.cmdTTanzeigen.MouseHover += new System.EventHandler(this.cmdTTanzeigen_MouseHover);
            //
            // cmdTTverwenden
            //
            this.cmdTTverwenden.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.cmdTTverwenden, "cmdTTverwenden");
            this.cmdTTverwenden.Name = "cmdTTverwenden";
            this.cmdTTverwenden.UseVisualStyleBackColor = true;
            this.cmdTTverwenden.MouseHover += new System.EventHandler(this.cmdTTverwenden_MouseHover);
            //
            // cmdTTAnfordern
            //
            this.cmdTTAnfordern.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.cmdTTAnfordern.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.cmdTTAnfordern, "cmdTTAnfordern");
            this.cmdTTAnfordern.Name = "cmdTTAnfordern";
            this.cmdTTAnfordern.UseVisualStyleBackColor = true;
            this.cmdTTAnfordern.MouseHover += new System.EventHandler(this.cmdTTAnfordern_MouseHover);
            //
            // lblHeader
            //
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            //
            // rbActivation
            //
            resources.ApplyResources(this.rbActivation, "rbActivation");
            this.rbActivation.Name = "rbActivation";
            this.rbActivation.TabStop = true;
            this.rbActivation.UseVisualStyleBackColor = true;
            //
            // rbLizenzinformation
            //
            resources.ApplyResources(this.rbLizenzinformation, "rbLizenzinformation");
            this.rbLizenzinformation.Name = "rbLizenzinformation";
            this.rbLizenzinformation.UseVisualStyleBackColor = true;
            this.rbLizenzinformation.CheckedChanged += new System.EventHandler(this.rbLizenzinformation_CheckedChanged);
            //
            // rbVerwenden
            //
            resources.ApplyResources(this.rbVerwenden, "rbVerwenden");
            this.rbVerwenden.Name = "rbVerwenden";
            this.rbVerwenden.UseVisualStyleBackColor = true;
            this.rbVerwenden.CheckedChanged += new System.EventHandler(this.rbVerwenden_CheckedChanged);

            //
            // rbAnfordern
            //
            resources.ApplyResources(this.rbAnfordern, "rbAnfordern");
            this.rbAnfordern.Checked = true;
            this.rbAnfordern.Name = "rbAnfordern";
            this.rbAnfordern.TabStop = true;
            this.rbAnfordern.UseVisualStyleBackColor = true;
            this.rbAnfordern.CheckedChanged += new System.EventHandler(this.rbAnfordern_CheckedChanged);
            //
            // PageStart
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdTTreset);
            this.Controls.Add(this.cmdTTanzeigen);
            this.Controls.Add(this.cmdTTverwenden);
            this.Controls.Add(this.cmdTTAnfordern);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.rbActivation);
            this.Controls.Add(this.rbReset);
            this.Controls.Add(this.rbLizenzinformation);
            this.Controls.Add(this.rbVerwenden);
            this.Controls.Add(this.rbAnfordern);
            this.HelpId = 1006;
            this.Name = "PageStart";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        
    }
}
