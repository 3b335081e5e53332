/*
 * Collects the settings for an ISYBAU XML export: the target file, whether profile IDs are kept,
 * and the norm passed in by the caller. The caller shows the form as a dialog and, after
 * DialogResult.OK, reads DateiName, ProfilIdsBehalten and Norm; Export and Abort only set the
 * result and close. The constructor adapts the resource title to the norm year.
 */
namespace Evdania.HE_Editor.Core.IsybauImportExport
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Evdania.Gui.Controls;
    using Evdania.HE_Editor.Core.Properties;

    /// <summary>
    /// Chooses the ISYBAU schema version; the form only stores it and uses it for the title.
    /// </summary>
    public enum IsyBauNorm
    {
        /// <summary>
        /// DIN SPEC 2006
        /// </summary>
        DIN_SPEC_2006,

        /// <summary>
        /// DIN SPEC 2013
        /// </summary>
        DIN_SPEC_2013,
    }

    public class FrmExportStammdaten : Form
    {
        /// <summary>
        /// Set once in the constructor and exposed read-only through Norm.
        /// </summary>
        private IsyBauNorm m_norm;

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button cmdDatei;

        private System.Windows.Forms.TextBox txtDateiname;

        private System.Windows.Forms.Label lblDateiname;

        private System.Windows.Forms.Button btnAbort;

        private System.Windows.Forms.Button btnHelp;

        private System.Windows.Forms.Button btnExport;

        /// <summary>
        /// Starts checked in InitializeComponent, so ProfilIdsBehalten is true unless the user
        /// clears it.
        /// </summary>
        private System.Windows.Forms.CheckBox chkKeepProfilIds;

        public FrmExportStammdaten(IsyBauNorm norm)
        {
            // Must run first: it loads the resource title that the Replace calls below work on.
            InitializeComponent();

            m_norm = norm;

            // Replace changes the title only if it contains "ISYBAU XML"; otherwise the resource
            // title stays as it is.
            switch (norm)
            {
                case IsyBauNorm.DIN_SPEC_2006:
                    this.Text = this.Text.Replace("ISYBAU XML", "ISYBAU 2006");
                    break;
                case IsyBauNorm.DIN_SPEC_2013:
                    this.Text = this.Text.Replace("ISYBAU XML", "ISYBAU 2013");
                    break;
            }
        }

        public string DateiName
        {
            get
            {
                // Returned exactly as typed or chosen; empty when nothing was entered.
                return txtDateiname.Text;
            }
        }

        public bool ProfilIdsBehalten
        {
            get
            {
                return chkKeepProfilIds.Checked;
            }
        }

        /// <summary>
        ///     Gets the norm.
        /// </summary>
        public IsyBauNorm Norm
        {
            get
            {
                return m_norm;
            }
        }

        private void cmdDatei_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Resources.DateiFilterXML;
            if (!string.IsNullOrEmpty(txtDateiname.Text))
            {
                // Prefills the dialog from the current path, e.g. C:\daten\netz.xml gives file
                // name netz.xml in folder C:\daten.
                FileInfo fi = new FileInfo(txtDateiname.Text);
                saveFileDialog.FileName = fi.Name;
                saveFileDialog.InitialDirectory = fi.DirectoryName;
            }

            // Cancelling the dialog leaves the text box unchanged.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtDateiname.Text = saveFileDialog.FileName;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.ISYBAU2006DatenExportieren);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            // Sets the result that the caller's ShowDialog returns once the form closes.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <see langword="true" /> if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Runs even when components is null, so the Form base releases its controls and
            // handle.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode muss nicht
        /// mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExportStammdaten));
            this.cmdDatei = new System.Windows.Forms.Button();
            this.txtDateiname = new System.Windows.Forms.TextBox();
            this.lblDateiname = new System.Windows.Forms.Label();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.chkKeepProfilIds = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cmdDatei
            // 
            resources.ApplyResources(this.cmdDatei, "cmdDatei");
            this.cmdDatei.Name = "cmdDatei";
            this.cmdDatei.UseVisualStyleBackColor = true;
            this.cmdDatei.Click += new System.EventHandler(this.cmdDatei_Click);
            // 
            // txtDateiname
            // 
            resources.ApplyResources(this.txtDateiname, "txtDateiname");
            this.txtDateiname.Name = "txtDateiname";
            // 
            // lblDateiname
            // 
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            this.lblDateiname.Name = "lblDateiname";
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // chkKeepProfilIds
            // 
            resources.ApplyResources(this.chkKeepProfilIds, "chkKeepProfilIds");
            this.chkKeepProfilIds.Checked = true;
            this.chkKeepProfilIds.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkKeepProfilIds.Name = "chkKeepProfilIds";
            this.chkKeepProfilIds.UseVisualStyleBackColor = true;
            // 
            // FrmExportStammdaten
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkKeepProfilIds);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.cmdDatei);
            this.Controls.Add(this.txtDateiname);
            this.Controls.Add(this.lblDateiname);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExportStammdaten";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
