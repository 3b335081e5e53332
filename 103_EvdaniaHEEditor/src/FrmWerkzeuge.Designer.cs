namespace Evdania.HE_Editor
{
    partial class FrmWerkzeuge
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWerkzeuge));
            this.btnExecute = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.rbQVollBerechnen = new System.Windows.Forms.RadioButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.rbLeerzeichen = new System.Windows.Forms.RadioButton();
            this.rbDeckelRelationGelaendehoehe = new System.Windows.Forms.RadioButton();
            this.txtDeckelGelaendeRelation = new System.Windows.Forms.TextBox();
            this.lblEinheit_m = new System.Windows.Forms.Label();
            this.rbSohleAufTiefsteRorhsohle = new System.Windows.Forms.RadioButton();
            this.chkNurWennHoeher = new System.Windows.Forms.CheckBox();
            this.rbLoescheFreieFlaechen = new System.Windows.Forms.RadioButton();
            this.rbDeckelRelationRohrscheitel = new System.Windows.Forms.RadioButton();
            this.rbSpeicherschacht = new System.Windows.Forms.RadioButton();
            this.rbRegenschreiber = new System.Windows.Forms.RadioButton();
            this.cbRegenschreiber = new System.Windows.Forms.ComboBox();
            this.rbBerHaltungsLaenge = new System.Windows.Forms.RadioButton();
            this.chkNurWenn0 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // rbQVollBerechnen
            // 
            resources.ApplyResources(this.rbQVollBerechnen, "rbQVollBerechnen");
            this.rbQVollBerechnen.Checked = true;
            this.rbQVollBerechnen.Name = "rbQVollBerechnen";
            this.rbQVollBerechnen.TabStop = true;
            this.rbQVollBerechnen.UseVisualStyleBackColor = true;
            this.rbQVollBerechnen.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtResult
            // 
            resources.ApplyResources(this.txtResult, "txtResult");
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            // 
            // rbLeerzeichen
            // 
            resources.ApplyResources(this.rbLeerzeichen, "rbLeerzeichen");
            this.rbLeerzeichen.Name = "rbLeerzeichen";
            this.rbLeerzeichen.UseVisualStyleBackColor = true;
            this.rbLeerzeichen.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // rbDeckelRelationGelaendehoehe
            // 
            resources.ApplyResources(this.rbDeckelRelationGelaendehoehe, "rbDeckelRelationGelaendehoehe");
            this.rbDeckelRelationGelaendehoehe.Name = "rbDeckelRelationGelaendehoehe";
            this.rbDeckelRelationGelaendehoehe.UseVisualStyleBackColor = true;
            this.rbDeckelRelationGelaendehoehe.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // txtDeckelGelaendeRelation
            // 
            resources.ApplyResources(this.txtDeckelGelaendeRelation, "txtDeckelGelaendeRelation");
            this.txtDeckelGelaendeRelation.Name = "txtDeckelGelaendeRelation";
            // 
            // lblEinheit_m
            // 
            resources.ApplyResources(this.lblEinheit_m, "lblEinheit_m");
            this.lblEinheit_m.Name = "lblEinheit_m";
            // 
            // rbSohleAufTiefsteRorhsohle
            // 
            resources.ApplyResources(this.rbSohleAufTiefsteRorhsohle, "rbSohleAufTiefsteRorhsohle");
            this.rbSohleAufTiefsteRorhsohle.Name = "rbSohleAufTiefsteRorhsohle";
            this.rbSohleAufTiefsteRorhsohle.UseVisualStyleBackColor = true;
            this.rbSohleAufTiefsteRorhsohle.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // chkNurWennHoeher
            // 
            resources.ApplyResources(this.chkNurWennHoeher, "chkNurWennHoeher");
            this.chkNurWennHoeher.Name = "chkNurWennHoeher";
            this.chkNurWennHoeher.UseVisualStyleBackColor = true;
            // 
            // rbLoescheFreieFlaechen
            // 
            resources.ApplyResources(this.rbLoescheFreieFlaechen, "rbLoescheFreieFlaechen");
            this.rbLoescheFreieFlaechen.Name = "rbLoescheFreieFlaechen";
            this.rbLoescheFreieFlaechen.UseVisualStyleBackColor = true;
            this.rbLoescheFreieFlaechen.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // rbDeckelRelationRohrscheitel
            // 
            resources.ApplyResources(this.rbDeckelRelationRohrscheitel, "rbDeckelRelationRohrscheitel");
            this.rbDeckelRelationRohrscheitel.Name = "rbDeckelRelationRohrscheitel";
            this.rbDeckelRelationRohrscheitel.TabStop = true;
            this.rbDeckelRelationRohrscheitel.UseVisualStyleBackColor = true;
            this.rbDeckelRelationRohrscheitel.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // rbSpeicherschacht
            // 
            resources.ApplyResources(this.rbSpeicherschacht, "rbSpeicherschacht");
            this.rbSpeicherschacht.Name = "rbSpeicherschacht";
            this.rbSpeicherschacht.TabStop = true;
            this.rbSpeicherschacht.UseVisualStyleBackColor = true;
            this.rbSpeicherschacht.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // rbRegenschreiber
            // 
            resources.ApplyResources(this.rbRegenschreiber, "rbRegenschreiber");
            this.rbRegenschreiber.Name = "rbRegenschreiber";
            this.rbRegenschreiber.TabStop = true;
            this.rbRegenschreiber.UseVisualStyleBackColor = true;
            this.rbRegenschreiber.CheckedChanged += new System.EventHandler(this.CheckedChanged);
            // 
            // cbRegenschreiber
            // 
            this.cbRegenschreiber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbRegenschreiber, "cbRegenschreiber");
            this.cbRegenschreiber.FormattingEnabled = true;
            this.cbRegenschreiber.Name = "cbRegenschreiber";
            // 
            // rbBerHaltungsLaenge
            // 
            resources.ApplyResources(this.rbBerHaltungsLaenge, "rbBerHaltungsLaenge");
            this.rbBerHaltungsLaenge.Name = "rbBerHaltungsLaenge";
            this.rbBerHaltungsLaenge.TabStop = true;
            this.rbBerHaltungsLaenge.UseVisualStyleBackColor = true;
            // 
            // chkNurWenn0
            // 
            resources.ApplyResources(this.chkNurWenn0, "chkNurWenn0");
            this.chkNurWenn0.Checked = true;
            this.chkNurWenn0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNurWenn0.Name = "chkNurWenn0";
            this.chkNurWenn0.UseVisualStyleBackColor = true;
            // 
            // FrmWerkzeuge
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkNurWenn0);
            this.Controls.Add(this.rbBerHaltungsLaenge);
            this.Controls.Add(this.cbRegenschreiber);
            this.Controls.Add(this.rbRegenschreiber);
            this.Controls.Add(this.rbSpeicherschacht);
            this.Controls.Add(this.rbDeckelRelationRohrscheitel);
            this.Controls.Add(this.rbLoescheFreieFlaechen);
            this.Controls.Add(this.chkNurWennHoeher);
            this.Controls.Add(this.rbSohleAufTiefsteRorhsohle);
            this.Controls.Add(this.lblEinheit_m);
            this.Controls.Add(this.txtDeckelGelaendeRelation);
            this.Controls.Add(this.rbDeckelRelationGelaendehoehe);
            this.Controls.Add(this.rbLeerzeichen);
            this.Controls.Add(this.rbQVollBerechnen);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExecute);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "FrmWerkzeuge";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.RadioButton rbQVollBerechnen;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.RadioButton rbLeerzeichen;
        private System.Windows.Forms.RadioButton rbDeckelRelationGelaendehoehe;
        private System.Windows.Forms.TextBox txtDeckelGelaendeRelation;
        private System.Windows.Forms.Label lblEinheit_m;
        private System.Windows.Forms.RadioButton rbSohleAufTiefsteRorhsohle;
        private System.Windows.Forms.CheckBox chkNurWennHoeher;
        private System.Windows.Forms.RadioButton rbLoescheFreieFlaechen;
        private System.Windows.Forms.RadioButton rbDeckelRelationRohrscheitel;
        private System.Windows.Forms.RadioButton rbSpeicherschacht;
        private System.Windows.Forms.RadioButton rbRegenschreiber;
        private System.Windows.Forms.ComboBox cbRegenschreiber;
        private System.Windows.Forms.RadioButton rbBerHaltungsLaenge;
        private System.Windows.Forms.CheckBox chkNurWenn0;
    }
}
