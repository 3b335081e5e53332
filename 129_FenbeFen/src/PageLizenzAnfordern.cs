/*
 * Wizard page that asks whether the licence is for a single workstation or for a network. Init
 * records whether a network directory is already stored and preselects the network option if so.
 * Next refuses to continue until an option is chosen. Choosing single-workstation while a network
 * location is stored needs confirmation, which deletes that location; declining reverts the
 * choice. Next then moves to pageCodeFestlegen, and Previous returns to pageStart.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace FenbeFen
{
    public class PageLizenzAnfordern : BasisSeite
    {
        /// <summary>
        /// True when Program.State holds a non-empty network directory. Set in Init and read by
        /// Next to detect a switch away from a network licence.
        /// </summary>
        private bool hasLicLocation;
        private IContainer components;
        internal RadioButton rbEinzelplatz;
        internal RadioButton rbNetzwerk;
        private ToolTip toolTip1;
        private Label lblHeader;
        internal CheckBox chkSendePfad;

        public PageLizenzAnfordern()
        {
            this.InitializeComponent();
        }

        public override void Init()
        {
            base.Init();
            this.hasLicLocation = Program.State.ReadNetzwerkDirectory().Length > 0;
            // Syncs the checkbox before the preselection below; if that changes the radio state,
            // the CheckedChanged handler syncs it again.
            this.chkSendePfad.Enabled = this.rbNetzwerk.Checked;
            if (this.hasLicLocation)
                this.rbNetzwerk.Checked = true;
        }

        public override bool Next()
        {
            if (!this.rbEinzelplatz.Checked && !this.rbNetzwerk.Checked)
            {
                MessageBox.Show(Properties.Resources.LizenzartAuswaehlen, Properties.Resources.UeberschriftMeldungen);
                return false;
            }
            // Switching to single-workstation while a network location is stored: Yes deletes the
            // stored location and continues, No restores the network choice and keeps the page
            // shown.
            if (this.hasLicLocation && this.rbEinzelplatz.Checked)
            {
                if (MessageBox.Show(Properties.Resources.Wechsel2Einzelplatz, Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Program.State.DeleteLicLocation();
                }
                else
                {
                    this.rbNetzwerk.Checked = true;
                    return false;
                }
            }
            this.ShowPage(BasisSeite.form.pageCodeFestlegen);
            return true;
        }

        public override bool Previous()
        {
            this.ShowPage(BasisSeite.form.pageStart);
            return true;
        }

        private void rbNetzwerk_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps chkSendePfad usable only while the network option is selected.
            this.chkSendePfad.Enabled = this.rbNetzwerk.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenbeFen.PageLizenzAnfordern));
            this.rbEinzelplatz = new System.Windows.Forms.RadioButton();
            this.rbNetzwerk = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblHeader = new System.Windows.Forms.Label();
            this.chkSendePfad = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            //
            //rbEinzelplatz
            //
            resources.ApplyResources(this.rbEinzelplatz, "rbEinzelplatz");
            this.rbEinzelplatz.Checked = true;
            this.rbEinzelplatz.Name = "rbEinzelplatz";
            this.rbEinzelplatz.TabStop = true;
            this.toolTip1.SetToolTip(this.rbEinzelplatz, resources.GetString("rbEinzelplatz.ToolTip"));
            this.rbEinzelplatz.UseVisualStyleBackColor = true;
            //
            //rbNetzwerk
            //
            resources.ApplyResources(this.rbNetzwerk, "rbNetzwerk");
            this.rbNetzwerk.Name = "rbNetzwerk";
            this.rbNetzwerk.TabStop = true;
            this.toolTip1.SetToolTip(this.rbNetzwerk, resources.GetString("rbNetzwerk.ToolTip"));
            this.rbNetzwerk.UseVisualStyleBackColor = true;
            this.rbNetzwerk.CheckedChanged += new System.EventHandler(this.rbNetzwerk_CheckedChanged);
            //
            //lblHeader
            //
            resources.ApplyResources(this.lblHeader, "lblHeader");
            this.lblHeader.Name = "lblHeader";
            //
            //chkSendePfad
            //
            resources.ApplyResources(this.chkSendePfad, "chkSendePfad");
            this.chkSendePfad.Checked = true;
            this.chkSendePfad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSendePfad.Name = "chkSendePfad";
            this.chkSendePfad.UseVisualStyleBackColor = true;
            //
            //PageLizenzAnfordern
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkSendePfad);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.rbNetzwerk);
            this.Controls.Add(this.rbEinzelplatz);
            this.HelpId = 1009;
            this.Name = "PageLizenzAnfordern";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
