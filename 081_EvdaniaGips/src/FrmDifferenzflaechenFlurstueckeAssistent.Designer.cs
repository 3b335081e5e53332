namespace Evdania.Gips
{
    partial class FrmDifferenzflaechenFlurstueckeAssistent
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDifferenzflaechenFlurstueckeAssistent));
            this.chkDifferenzAuffuellen = new System.Windows.Forms.CheckBox();
            this.chkDifferenzReduzieren = new System.Windows.Forms.CheckBox();
            this.grpAuffuellen = new System.Windows.Forms.GroupBox();
            this.labelBy = new System.Windows.Forms.Label();
            this.lblMaxBefestigungsgrad = new System.Windows.Forms.Label();
            this.lblProzent = new System.Windows.Forms.Label();
            this.textProzentVergroessern = new System.Windows.Forms.TextBox();
            this.lblAbflussparameter = new System.Windows.Forms.Label();
            this.comboAbflussparameter = new System.Windows.Forms.ComboBox();
            this.rdBefestigteFlaechenVergroessern = new System.Windows.Forms.RadioButton();
            this.rdMitEinzelflaecheAuffuellen = new System.Windows.Forms.RadioButton();
            this.grpReduzieren = new System.Windows.Forms.GroupBox();
            this.rdBeideReduzieren = new System.Windows.Forms.RadioButton();
            this.rdBefReduzieren = new System.Windows.Forms.RadioButton();
            this.rdUnbefReduzieren = new System.Windows.Forms.RadioButton();
            this.lblDifferenzflaeche = new System.Windows.Forms.Label();
            this.grpFilter = new System.Windows.Forms.GroupBox();
            this.textFlurstueck = new System.Windows.Forms.TextBox();
            this.rdAusgewaehltesFlurstueck = new System.Windows.Forms.RadioButton();
            this.comboGruppe = new System.Windows.Forms.ComboBox();
            this.rdGruppe = new System.Windows.Forms.RadioButton();
            this.rdAlle = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.grpAuffuellen.SuspendLayout();
            this.grpReduzieren.SuspendLayout();
            this.grpFilter.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkDifferenzAuffuellen
            // 
            resources.ApplyResources(this.chkDifferenzAuffuellen, "chkDifferenzAuffuellen");
            this.chkDifferenzAuffuellen.Checked = true;
            this.chkDifferenzAuffuellen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDifferenzAuffuellen.Name = "chkDifferenzAuffuellen";
            this.chkDifferenzAuffuellen.UseVisualStyleBackColor = true;
            this.chkDifferenzAuffuellen.CheckedChanged += new System.EventHandler(this.chkDifferenzAuffuellen_CheckedChanged);
            // 
            // chkDifferenzReduzieren
            // 
            resources.ApplyResources(this.chkDifferenzReduzieren, "chkDifferenzReduzieren");
            this.chkDifferenzReduzieren.Checked = true;
            this.chkDifferenzReduzieren.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDifferenzReduzieren.Name = "chkDifferenzReduzieren";
            this.chkDifferenzReduzieren.UseVisualStyleBackColor = true;
            this.chkDifferenzReduzieren.CheckedChanged += new System.EventHandler(this.chkDifferenzReduzieren_CheckedChanged);
            // 
            // grpAuffuellen
            // 
            this.grpAuffuellen.Controls.Add(this.labelBy);
            this.grpAuffuellen.Controls.Add(this.lblMaxBefestigungsgrad);
            this.grpAuffuellen.Controls.Add(this.lblProzent);
            this.grpAuffuellen.Controls.Add(this.textProzentVergroessern);
            this.grpAuffuellen.Controls.Add(this.lblAbflussparameter);
            this.grpAuffuellen.Controls.Add(this.comboAbflussparameter);
            this.grpAuffuellen.Controls.Add(this.rdBefestigteFlaechenVergroessern);
            this.grpAuffuellen.Controls.Add(this.rdMitEinzelflaecheAuffuellen);
            resources.ApplyResources(this.grpAuffuellen, "grpAuffuellen");
            this.grpAuffuellen.Name = "grpAuffuellen";
            this.grpAuffuellen.TabStop = false;
            // 
            // labelBy
            // 
            resources.ApplyResources(this.labelBy, "labelBy");
            this.labelBy.Name = "labelBy";
            // 
            // lblMaxBefestigungsgrad
            // 
            resources.ApplyResources(this.lblMaxBefestigungsgrad, "lblMaxBefestigungsgrad");
            this.lblMaxBefestigungsgrad.Name = "lblMaxBefestigungsgrad";
            // 
            // lblProzent
            // 
            resources.ApplyResources(this.lblProzent, "lblProzent");
            this.lblProzent.Name = "lblProzent";
            // 
            // textProzentVergroessern
            // 
            resources.ApplyResources(this.textProzentVergroessern, "textProzentVergroessern");
            this.textProzentVergroessern.Name = "textProzentVergroessern";
            // 
            // lblAbflussparameter
            // 
            resources.ApplyResources(this.lblAbflussparameter, "lblAbflussparameter");
            this.lblAbflussparameter.Name = "lblAbflussparameter";
            // 
            // comboAbflussparameter
            // 
            this.comboAbflussparameter.FormattingEnabled = true;
            resources.ApplyResources(this.comboAbflussparameter, "comboAbflussparameter");
            this.comboAbflussparameter.Name = "comboAbflussparameter";
            // 
            // rdBefestigteFlaechenVergroessern
            // 
            resources.ApplyResources(this.rdBefestigteFlaechenVergroessern, "rdBefestigteFlaechenVergroessern");
            this.rdBefestigteFlaechenVergroessern.Name = "rdBefestigteFlaechenVergroessern";
            this.rdBefestigteFlaechenVergroessern.TabStop = true;
            this.rdBefestigteFlaechenVergroessern.UseVisualStyleBackColor = true;
            // 
            // rdMitEinzelflaecheAuffuellen
            // 
            resources.ApplyResources(this.rdMitEinzelflaecheAuffuellen, "rdMitEinzelflaecheAuffuellen");
            this.rdMitEinzelflaecheAuffuellen.Name = "rdMitEinzelflaecheAuffuellen";
            this.rdMitEinzelflaecheAuffuellen.TabStop = true;
            this.rdMitEinzelflaecheAuffuellen.UseVisualStyleBackColor = true;
            // 
            // grpReduzieren
            // 
            this.grpReduzieren.Controls.Add(this.rdBeideReduzieren);
            this.grpReduzieren.Controls.Add(this.rdBefReduzieren);
            this.grpReduzieren.Controls.Add(this.rdUnbefReduzieren);
            resources.ApplyResources(this.grpReduzieren, "grpReduzieren");
            this.grpReduzieren.Name = "grpReduzieren";
            this.grpReduzieren.TabStop = false;
            // 
            // rdBeideReduzieren
            // 
            resources.ApplyResources(this.rdBeideReduzieren, "rdBeideReduzieren");
            this.rdBeideReduzieren.Name = "rdBeideReduzieren";
            this.rdBeideReduzieren.TabStop = true;
            this.rdBeideReduzieren.UseVisualStyleBackColor = true;
            // 
            // rdBefReduzieren
            // 
            resources.ApplyResources(this.rdBefReduzieren, "rdBefReduzieren");
            this.rdBefReduzieren.Name = "rdBefReduzieren";
            this.rdBefReduzieren.TabStop = true;
            this.rdBefReduzieren.UseVisualStyleBackColor = true;
            // 
            // rdUnbefReduzieren
            // 
            resources.ApplyResources(this.rdUnbefReduzieren, "rdUnbefReduzieren");
            this.rdUnbefReduzieren.Name = "rdUnbefReduzieren";
            this.rdUnbefReduzieren.TabStop = true;
            this.rdUnbefReduzieren.UseVisualStyleBackColor = true;
            // 
            // lblDifferenzflaeche
            // 
            resources.ApplyResources(this.lblDifferenzflaeche, "lblDifferenzflaeche");
            this.lblDifferenzflaeche.Name = "lblDifferenzflaeche";
            // 
            // grpFilter
            // 
            this.grpFilter.Controls.Add(this.textFlurstueck);
            this.grpFilter.Controls.Add(this.rdAusgewaehltesFlurstueck);
            this.grpFilter.Controls.Add(this.comboGruppe);
            this.grpFilter.Controls.Add(this.rdGruppe);
            this.grpFilter.Controls.Add(this.rdAlle);
            resources.ApplyResources(this.grpFilter, "grpFilter");
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.TabStop = false;
            // 
            // textFlurstueck
            // 
            resources.ApplyResources(this.textFlurstueck, "textFlurstueck");
            this.textFlurstueck.Name = "textFlurstueck";
            this.textFlurstueck.ReadOnly = true;
            // 
            // rdAusgewaehltesFlurstueck
            // 
            resources.ApplyResources(this.rdAusgewaehltesFlurstueck, "rdAusgewaehltesFlurstueck");
            this.rdAusgewaehltesFlurstueck.Name = "rdAusgewaehltesFlurstueck";
            this.rdAusgewaehltesFlurstueck.UseVisualStyleBackColor = true;
            // 
            // comboGruppe
            // 
            this.comboGruppe.FormattingEnabled = true;
            resources.ApplyResources(this.comboGruppe, "comboGruppe");
            this.comboGruppe.Name = "comboGruppe";
            // 
            // rdGruppe
            // 
            resources.ApplyResources(this.rdGruppe, "rdGruppe");
            this.rdGruppe.Name = "rdGruppe";
            this.rdGruppe.UseVisualStyleBackColor = true;
            this.rdGruppe.CheckedChanged += new System.EventHandler(this.rdGruppe_CheckedChanged);
            // 
            // rdAlle
            // 
            resources.ApplyResources(this.rdAlle, "rdAlle");
            this.rdAlle.Name = "rdAlle";
            this.rdAlle.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHilfe
            // 
            resources.ApplyResources(this.btnHilfe, "btnHilfe");
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.UseVisualStyleBackColor = true;
            this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
            // 
            // FrmDifferenzflaechenFlurstueckeAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkDifferenzReduzieren);
            this.Controls.Add(this.chkDifferenzAuffuellen);
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpFilter);
            this.Controls.Add(this.lblDifferenzflaeche);
            this.Controls.Add(this.grpReduzieren);
            this.Controls.Add(this.grpAuffuellen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmDifferenzflaechenFlurstueckeAssistent";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDifferenzflaechenFlurstueckeAssistent_FormClosing);
            this.grpAuffuellen.ResumeLayout(false);
            this.grpAuffuellen.PerformLayout();
            this.grpReduzieren.ResumeLayout(false);
            this.grpReduzieren.PerformLayout();
            this.grpFilter.ResumeLayout(false);
            this.grpFilter.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkDifferenzAuffuellen;
        private System.Windows.Forms.CheckBox chkDifferenzReduzieren;
        private System.Windows.Forms.GroupBox grpAuffuellen;
        private System.Windows.Forms.RadioButton rdBefestigteFlaechenVergroessern;
        private System.Windows.Forms.RadioButton rdMitEinzelflaecheAuffuellen;
        private System.Windows.Forms.GroupBox grpReduzieren;
        private System.Windows.Forms.RadioButton rdBeideReduzieren;
        private System.Windows.Forms.RadioButton rdBefReduzieren;
        private System.Windows.Forms.RadioButton rdUnbefReduzieren;
        private System.Windows.Forms.Label lblDifferenzflaeche;
        private System.Windows.Forms.Label lblAbflussparameter;
        private System.Windows.Forms.ComboBox comboAbflussparameter;
        private System.Windows.Forms.GroupBox grpFilter;
        private System.Windows.Forms.RadioButton rdGruppe;
        private System.Windows.Forms.RadioButton rdAlle;
        private System.Windows.Forms.ComboBox comboGruppe;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHilfe;
        private System.Windows.Forms.Label lblMaxBefestigungsgrad;
        private System.Windows.Forms.Label lblProzent;
        private System.Windows.Forms.TextBox textProzentVergroessern;
        private System.Windows.Forms.TextBox textFlurstueck;
        private System.Windows.Forms.RadioButton rdAusgewaehltesFlurstueck;
        private System.Windows.Forms.Label labelBy;
    }
}
