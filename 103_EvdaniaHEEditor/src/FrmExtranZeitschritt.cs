/*
 * Dialog that works out a suggested simulation time step for the Extran system it was opened with.
 * Pressing the calculate button builds a throwaway parameter set from the dialog's inputs, runs
 * the manager's data check on it and reads back the time step. The result is rounded, shown in a
 * read-only box and copied to the clipboard. Two check boxes let the user supply at most one extra
 * limit, either a minimum pipe length or a minimum time step, and each enables its own text box.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Evdania.Gui.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Properties;
using C1.Win.C1TrueDBGrid;

namespace Evdania.HE_Editor
{
    public class FrmExtranZeitschritt : System.Windows.Forms.Form
    {	
        /// <summary>
        /// Set once in the constructor by an "as" cast, so it is null when the passed system is not
        /// an ExtranSystem.
        /// </summary>
        private Evdania.Extran.Data.DataObjects.ExtranSystem extranSystem;

		private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnSchliessen;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHilfe;
        private System.Windows.Forms.Button btnBerechnen;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtZeitschritt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblZwischenablage;
        private System.Windows.Forms.Label lblMindesthaltungslänge;
        private System.Windows.Forms.TextBox txtMindesthaltungslänge;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblMinimalerZeitschritt;
        private System.Windows.Forms.TextBox txtMinimalerZeitschritt;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkMindesthaltungslänge;
        private System.Windows.Forms.CheckBox chkMinimalerZeitschritt;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolTip toolTip1;

		public FrmExtranZeitschritt(EvdaniaSystem evdaniaSystem)
		{
            InitializeComponent();

            this.extranSystem = evdaniaSystem as ExtranSystem;
		}

        private void btnSchliessen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds a parameter set, runs the data check and publishes the returned time step to the
        /// text box and the clipboard.
        /// </summary>
        private void btnBerechnen_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                Evdania.Extran.Data.ExtranIO.ExtranIOManager mgr = new Evdania.Extran.Data.ExtranIO.ExtranIOManager();
                mgr.ExtranSystem = extranSystem;

                Evdania.Extran.Data.DataObjects.ExtranParametersatzDO parSatz = new Evdania.Extran.Data.DataObjects.ExtranParametersatzDO();
                // Start and end are the same instant and the step is fixed at 1000, because only
                // the time step returned by the data check is used.
                parSatz.SimulationAnfang = DateTime.Now;
                parSatz.SimulationEnde = DateTime.Now;
                parSatz.SimulationZeitschritt = 1000;

                // Only a checked box is parsed, so text in a disabled box is ignored; a parse
                // failure shows a message and aborts.
                try
                {
                    if (chkMindesthaltungslänge.Checked)
                    {
                        parSatz.Mindesthaltungslaenge = Double.Parse(txtMindesthaltungslänge.Text);
                    }
                    if (chkMinimalerZeitschritt.Checked)
                    {
                        parSatz.ZeitschrittRohrverlaengerung = Double.Parse(txtMinimalerZeitschritt.Text);
                    }
                    parSatz.RoutingModell = Evdania.Extran.Simulation.ERoutingModell.DynamischeWelle;
                }
                catch (Exception)
                {
                    // Reset here because the return skips the cursor reset at the end of the
                    // method.
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(Resources.KeineZahl);
                    return;
                }

                Double dt;
                mgr.DatencheckSimulation(parSatz, out dt);
                // Detaches the system from the manager once the time step has been read.
                mgr.ExtranSystem = null;
                // For example, 0.12345 becomes 0.123, formatted with the current culture's decimal
                // separator.
                txtZeitschritt.Text = Math.Round(dt, 3).ToString();
                Clipboard.SetText(txtZeitschritt.Text);
                lblZwischenablage.Visible = true;

            }
            catch (Exception ex)
            {
                // Any other failure, including one from the data check, is logged and shown; the
                // cursor is then reset below.
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Keeps the two limits mutually exclusive by unchecking the other box when both end up
        /// checked.
        /// </summary>
        private void chkMindesthaltungslänge_CheckedChanged(object sender, EventArgs e)
        {
            txtMindesthaltungslänge.Enabled = chkMindesthaltungslänge.Checked;
            if (chkMindesthaltungslänge.Checked && chkMinimalerZeitschritt.Checked)
            {
                // This raises the other box's handler, which disables its text box; there both
                // boxes are no longer checked, so the calls stop.
                chkMinimalerZeitschritt.Checked = false;
            }
        }

        private void chkMinimalerZeitschritt_CheckedChanged(object sender, EventArgs e)
        {
            txtMinimalerZeitschritt.Enabled = chkMinimalerZeitschritt.Checked;
            if (chkMindesthaltungslänge.Checked && chkMinimalerZeitschritt.Checked)
            {
                chkMindesthaltungslänge.Checked = false;
            }
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.ExtranzeitschrittAssistent);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region Vom Designer generiert

        /// <summary>
        /// Designer-generated layout; this is where the button and check box handlers are attached
        /// and the result box is made read-only.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExtranZeitschritt));
            this.btnSchliessen = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.btnBerechnen = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtZeitschritt = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblZwischenablage = new System.Windows.Forms.Label();
            this.lblMindesthaltungslänge = new System.Windows.Forms.Label();
            this.txtMindesthaltungslänge = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblMinimalerZeitschritt = new System.Windows.Forms.Label();
            this.txtMinimalerZeitschritt = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkMindesthaltungslänge = new System.Windows.Forms.CheckBox();
            this.chkMinimalerZeitschritt = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSchliessen
            // 
            resources.ApplyResources(this.btnSchliessen, "btnSchliessen");
            this.btnSchliessen.Name = "btnSchliessen";
            this.btnSchliessen.UseVisualStyleBackColor = true;
            this.btnSchliessen.Click += new System.EventHandler(this.btnSchliessen_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnHilfe
            // 
            resources.ApplyResources(this.btnHilfe, "btnHilfe");
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.UseVisualStyleBackColor = true;
            this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
            // 
            // btnBerechnen
            // 
            resources.ApplyResources(this.btnBerechnen, "btnBerechnen");
            this.btnBerechnen.Name = "btnBerechnen";
            this.btnBerechnen.UseVisualStyleBackColor = true;
            this.btnBerechnen.Click += new System.EventHandler(this.btnBerechnen_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtZeitschritt
            // 
            resources.ApplyResources(this.txtZeitschritt, "txtZeitschritt");
            this.txtZeitschritt.Name = "txtZeitschritt";
            this.txtZeitschritt.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblZwischenablage
            // 
            resources.ApplyResources(this.lblZwischenablage, "lblZwischenablage");
            this.lblZwischenablage.Name = "lblZwischenablage";
            // 
            // lblMindesthaltungslänge
            // 
            resources.ApplyResources(this.lblMindesthaltungslänge, "lblMindesthaltungslänge");
            this.lblMindesthaltungslänge.Name = "lblMindesthaltungslänge";
            this.toolTip1.SetToolTip(this.lblMindesthaltungslänge, resources.GetString("lblMindesthaltungslänge.ToolTip"));
            // 
            // txtMindesthaltungslänge
            // 
            resources.ApplyResources(this.txtMindesthaltungslänge, "txtMindesthaltungslänge");
            this.txtMindesthaltungslänge.Name = "txtMindesthaltungslänge";
            // 
            // lblUnit
            // 
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Name = "lblUnit";
            // 
            // lblMinimalerZeitschritt
            // 
            resources.ApplyResources(this.lblMinimalerZeitschritt, "lblMinimalerZeitschritt");
            this.lblMinimalerZeitschritt.Name = "lblMinimalerZeitschritt";
            this.toolTip1.SetToolTip(this.lblMinimalerZeitschritt, resources.GetString("lblMinimalerZeitschritt.ToolTip"));
            // 
            // txtMinimalerZeitschritt
            // 
            resources.ApplyResources(this.txtMinimalerZeitschritt, "txtMinimalerZeitschritt");
            this.txtMinimalerZeitschritt.Name = "txtMinimalerZeitschritt";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // chkMindesthaltungslänge
            // 
            resources.ApplyResources(this.chkMindesthaltungslänge, "chkMindesthaltungslänge");
            this.chkMindesthaltungslänge.Name = "chkMindesthaltungslänge";
            this.chkMindesthaltungslänge.UseVisualStyleBackColor = true;
            this.chkMindesthaltungslänge.CheckedChanged += new System.EventHandler(this.chkMindesthaltungslänge_CheckedChanged);
            // 
            // chkMinimalerZeitschritt
            // 
            resources.ApplyResources(this.chkMinimalerZeitschritt, "chkMinimalerZeitschritt");
            this.chkMinimalerZeitschritt.Name = "chkMinimalerZeitschritt";
            this.chkMinimalerZeitschritt.UseVisualStyleBackColor = true;
            this.chkMinimalerZeitschritt.CheckedChanged += new System.EventHandler(this.chkMinimalerZeitschritt_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkMinimalerZeitschritt);
            this.groupBox1.Controls.Add(this.lblMindesthaltungslänge);
            this.groupBox1.Controls.Add(this.chkMindesthaltungslänge);
            this.groupBox1.Controls.Add(this.txtMindesthaltungslänge);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblUnit);
            this.groupBox1.Controls.Add(this.txtMinimalerZeitschritt);
            this.groupBox1.Controls.Add(this.lblMinimalerZeitschritt);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // FrmExtranZeitschritt
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lblZwischenablage);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtZeitschritt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBerechnen);
            this.Controls.Add(this.btnSchliessen);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHilfe);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmExtranZeitschritt";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion



    }
}
