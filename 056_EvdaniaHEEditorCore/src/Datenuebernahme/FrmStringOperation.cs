/*
 * Dialog that edits the optional text operation of one UebernahmeZuordnung: either shortening by a
 * one-based start position and length, or extraction by a regular expression. The constructor
 * copies the existing TextOp into the controls. The checkbox handler enables or disables the
 * option controls. The OK handler builds a new operation object from the controls and writes it
 * back to the same mapping. Entering a numeric field or the expression box selects the matching
 * radio button, so OK builds the kind of operation the user last edited. The caller reads
 * DialogResult to tell OK from Cancel.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core.Datenuebernahme
{
	public class FrmStringOperation:Form
	{
	    /// <summary>
	    /// Mapping passed in by the caller. The OK handler replaces its TextOp in place, so the
	    /// caller sees the change through its own reference, while Cancel leaves it untouched.
	    /// </summary>
	    private UebernahmeZuordnung _zuordnung;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.RadioButton rbStringShortening;
        private System.Windows.Forms.RadioButton rbStringExtraction;
        private System.Windows.Forms.TextBox tbRegexp;
        private System.Windows.Forms.Label lblTextStartPosion;
        private System.Windows.Forms.NumericUpDown numStartPos;
        private System.Windows.Forms.NumericUpDown numLength;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.CheckBox cbTextverarbeitungVerwenden;
        private System.Windows.Forms.Label lblRegexp;

	    public FrmStringOperation(UebernahmeZuordnung zuordnung)
	    {
	        InitializeComponent();

	        _zuordnung = zuordnung;
            // Controls start disabled. Setting the checkbox below raises CheckedChanged, which
            // enables them again when a text operation exists.
            EnableUserControls(false);
            if (_zuordnung.HasTextOp)
            {
                cbTextverarbeitungVerwenden.Checked = true;

                UebernahmeShortenTextOp shortenStrOp = _zuordnung.TextOp as UebernahmeShortenTextOp;
                if (shortenStrOp != null)
                {
                    rbStringShortening.Checked = true;
                    // NumericUpDown throws if the stored start position or length lies outside the
                    // range of 1 to 1024 set in InitializeComponent.
                    numStartPos.Value = shortenStrOp.StartPositionOneBased;
                    numLength.Value = shortenStrOp.Length;
                    return;
                }

                // A TextOp of any other type leaves the checkbox set and the radio buttons at
                // their designer default, which is shortening.
                UebernahmeRegExpOp expStrOp = _zuordnung.TextOp as UebernahmeRegExpOp;
                if (expStrOp != null)
                {
                    rbStringExtraction.Checked = true;
                    this.tbRegexp.Text = expStrOp.Expression;
                    return;
                }
            }
	    }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbTextverarbeitungVerwenden.Checked)
            {
                // With extraction selected but a blank expression, no branch assigns, so the
                // previous TextOp stays on the mapping and the dialog still closes with OK.
                if (rbStringShortening.Checked)
                {
                    // A shortening operation is built from the numeric fields even when they still
                    // hold their defaults of 1 and 1.
                    _zuordnung.TextOp = new UebernahmeShortenTextOp((int)numStartPos.Value, (int)numLength.Value);
                }
                else if (rbStringExtraction.Checked &&
                    !string.IsNullOrWhiteSpace(this.tbRegexp.Text))
                {
                    _zuordnung.TextOp = new UebernahmeRegExpOp(tbRegexp.Text);
                }
            }
            else
            {
                // Unchecking the option removes any operation from the mapping.
                _zuordnung.TextOp = null;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel also carries DialogResult.Cancel and is the form's CancelButton, so
            // pressing Escape ends here too.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void cbTextverarbeitungVerwenden_CheckedChanged(object sender, EventArgs e)
        {
            EnableUserControls(cbTextverarbeitungVerwenden.Checked);
        }

        /// <summary>
        /// Enables or disables the user controls in the dialog.
        /// </summary>
        /// <param name="enabled">If <c>true</c> enable the controls, otherwise disable them.</param>
        private void EnableUserControls(bool enabled)
        {
            rbStringShortening.Enabled = enabled;
            lblTextStartPosion.Enabled = enabled;
            numStartPos.Enabled = enabled;
            lblLength.Enabled = enabled;
            numLength.Enabled = enabled;
            rbStringExtraction.Enabled = enabled;
            lblRegexp.Enabled = enabled;
            tbRegexp.Enabled = enabled;
        }

        /// <summary>
        /// Checks the <c>rbStringShortening</c> <see cref="RadioButton"/> because the user has entered something to the <c>numStartPos</c> <see cref="NumericUpDown" />.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Ignored.</param>
        private void numStartPos_Enter(object sender, EventArgs e)
        {
            rbStringShortening.Checked = true;
        }

        /// <summary>
        /// Checks the <c>rbStringShortening</c> <see cref="RadioButton"/> because the user has entered something to the <c>numLength</c> <see cref="NumericUpDown" />.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Ignored.</param>
        private void numLength_Enter(object sender, EventArgs e)
        {
            rbStringShortening.Checked = true;
        }


        /// <summary>
        /// Checks the <c>rbStringExtraction</c> <see cref="RadioButton"/> because the user has entered something to the <c>tbRegexp</c> <see cref="TextBox" />.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Ignored.</param>
        private void tbRegexp_Enter(object sender, EventArgs e)
        {
            rbStringExtraction.Checked = true;
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.ShapeImportStringOperationDialog);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, positions and sizes come from the form's resources through ApplyResources. The
        /// code itself sets both numeric fields to the range 1 to 1024 with a default of 1, makes
        /// shortening the default choice, and wires the Enter, Click and CheckedChanged handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStringOperation));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.rbStringShortening = new System.Windows.Forms.RadioButton();
            this.rbStringExtraction = new System.Windows.Forms.RadioButton();
            this.tbRegexp = new System.Windows.Forms.TextBox();
            this.lblTextStartPosion = new System.Windows.Forms.Label();
            this.numStartPos = new System.Windows.Forms.NumericUpDown();
            this.numLength = new System.Windows.Forms.NumericUpDown();
            this.lblLength = new System.Windows.Forms.Label();
            this.cbTextverarbeitungVerwenden = new System.Windows.Forms.CheckBox();
            this.lblRegexp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numStartPos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLength)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // rbStringShortening
            // 
            resources.ApplyResources(this.rbStringShortening, "rbStringShortening");
            this.rbStringShortening.Checked = true;
            this.rbStringShortening.Name = "rbStringShortening";
            this.rbStringShortening.TabStop = true;
            this.rbStringShortening.UseVisualStyleBackColor = true;
            // 
            // rbStringExtraction
            // 
            resources.ApplyResources(this.rbStringExtraction, "rbStringExtraction");
            this.rbStringExtraction.Name = "rbStringExtraction";
            this.rbStringExtraction.TabStop = true;
            this.rbStringExtraction.UseVisualStyleBackColor = true;
            // 
            // tbRegexp
            // 
            resources.ApplyResources(this.tbRegexp, "tbRegexp");
            this.tbRegexp.Name = "tbRegexp";
            this.tbRegexp.Enter += new System.EventHandler(this.tbRegexp_Enter);
            // 
            // lblTextStartPosion
            // 
            resources.ApplyResources(this.lblTextStartPosion, "lblTextStartPosion");
            this.lblTextStartPosion.Name = "lblTextStartPosion";
            // 
            // numStartPos
            // 
            resources.ApplyResources(this.numStartPos, "numStartPos");
            this.numStartPos.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numStartPos.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStartPos.Name = "numStartPos";
            this.numStartPos.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStartPos.Enter += new System.EventHandler(this.numStartPos_Enter);
            // 
            // numLength
            // 
            resources.ApplyResources(this.numLength, "numLength");
            this.numLength.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.numLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLength.Name = "numLength";
            this.numLength.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLength.Enter += new System.EventHandler(this.numLength_Enter);
            // 
            // lblLength
            // 
            resources.ApplyResources(this.lblLength, "lblLength");
            this.lblLength.Name = "lblLength";
            // 
            // cbTextverarbeitungVerwenden
            // 
            resources.ApplyResources(this.cbTextverarbeitungVerwenden, "cbTextverarbeitungVerwenden");
            this.cbTextverarbeitungVerwenden.Name = "cbTextverarbeitungVerwenden";
            this.cbTextverarbeitungVerwenden.UseVisualStyleBackColor = true;
            this.cbTextverarbeitungVerwenden.CheckedChanged += new System.EventHandler(this.cbTextverarbeitungVerwenden_CheckedChanged);
            // 
            // lblRegexp
            // 
            resources.ApplyResources(this.lblRegexp, "lblRegexp");
            this.lblRegexp.Name = "lblRegexp";
            // 
            // FrmStringOperation
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.lblRegexp);
            this.Controls.Add(this.cbTextverarbeitungVerwenden);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.numLength);
            this.Controls.Add(this.numStartPos);
            this.Controls.Add(this.lblTextStartPosion);
            this.Controls.Add(this.tbRegexp);
            this.Controls.Add(this.rbStringExtraction);
            this.Controls.Add(this.rbStringShortening);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmStringOperation";
            ((System.ComponentModel.ISupportInitialize)(this.numStartPos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
