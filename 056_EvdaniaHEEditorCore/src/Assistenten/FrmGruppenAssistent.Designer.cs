namespace Evdania.HE_Editor.Core.Assistenten
{
    partial class FrmGruppenAssistent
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGruppenAssistent));
            this.cmdCreateKaGruppe = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tabCtl = new System.Windows.Forms.TabControl();
            this.tabKanalart = new System.Windows.Forms.TabPage();
            this.chkMitEEL = new System.Windows.Forms.CheckBox();
            this.chkMitAussengebieten = new System.Windows.Forms.CheckBox();
            this.chkAlleKanalarten = new System.Windows.Forms.CheckBox();
            this.chkMitAngschlFlaechen = new System.Windows.Forms.CheckBox();
            this.chkMitAngschlElementen = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtNameGroppeKA = new System.Windows.Forms.TextBox();
            this.lblNameGruppe = new System.Windows.Forms.Label();
            this.lblKanalart = new System.Windows.Forms.Label();
            this.cmbKanalArt = new System.Windows.Forms.ComboBox();
            this.tabSonderbauwerke = new System.Windows.Forms.TabPage();
            this.cmdCreateSoBauGruppe = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtNameSOBAU = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tabCtl.SuspendLayout();
            this.tabKanalart.SuspendLayout();
            this.tabSonderbauwerke.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCreateKaGruppe
            // 
            resources.ApplyResources(this.cmdCreateKaGruppe, "cmdCreateKaGruppe");
            this.cmdCreateKaGruppe.Name = "cmdCreateKaGruppe";
            this.cmdCreateKaGruppe.UseVisualStyleBackColor = true;
            this.cmdCreateKaGruppe.Click += new System.EventHandler(this.cmdCreateKaGruppe_Click);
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
            // tabCtl
            // 
            this.tabCtl.Controls.Add(this.tabKanalart);
            this.tabCtl.Controls.Add(this.tabSonderbauwerke);
            resources.ApplyResources(this.tabCtl, "tabCtl");
            this.tabCtl.Name = "tabCtl";
            this.tabCtl.SelectedIndex = 0;
            // 
            // tabKanalart
            // 
            this.tabKanalart.Controls.Add(this.chkMitEEL);
            this.tabKanalart.Controls.Add(this.chkMitAussengebieten);
            this.tabKanalart.Controls.Add(this.cmdCreateKaGruppe);
            this.tabKanalart.Controls.Add(this.chkAlleKanalarten);
            this.tabKanalart.Controls.Add(this.chkMitAngschlFlaechen);
            this.tabKanalart.Controls.Add(this.chkMitAngschlElementen);
            this.tabKanalart.Controls.Add(this.label4);
            this.tabKanalart.Controls.Add(this.txtNameGroppeKA);
            this.tabKanalart.Controls.Add(this.lblNameGruppe);
            this.tabKanalart.Controls.Add(this.lblKanalart);
            this.tabKanalart.Controls.Add(this.cmbKanalArt);
            resources.ApplyResources(this.tabKanalart, "tabKanalart");
            this.tabKanalart.Name = "tabKanalart";
            this.tabKanalart.UseVisualStyleBackColor = true;
            // 
            // chkMitEEL
            // 
            resources.ApplyResources(this.chkMitEEL, "chkMitEEL");
            this.chkMitEEL.Checked = true;
            this.chkMitEEL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMitEEL.Name = "chkMitEEL";
            this.chkMitEEL.UseVisualStyleBackColor = true;
            // 
            // chkMitAussengebieten
            // 
            resources.ApplyResources(this.chkMitAussengebieten, "chkMitAussengebieten");
            this.chkMitAussengebieten.Checked = true;
            this.chkMitAussengebieten.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMitAussengebieten.Name = "chkMitAussengebieten";
            this.chkMitAussengebieten.UseVisualStyleBackColor = true;
            // 
            // chkAlleKanalarten
            // 
            resources.ApplyResources(this.chkAlleKanalarten, "chkAlleKanalarten");
            this.chkAlleKanalarten.Name = "chkAlleKanalarten";
            this.chkAlleKanalarten.UseVisualStyleBackColor = true;
            this.chkAlleKanalarten.CheckedChanged += new System.EventHandler(this.chkAlleKanalarten_CheckedChanged);
            // 
            // chkMitAngschlFlaechen
            // 
            resources.ApplyResources(this.chkMitAngschlFlaechen, "chkMitAngschlFlaechen");
            this.chkMitAngschlFlaechen.Checked = true;
            this.chkMitAngschlFlaechen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMitAngschlFlaechen.Name = "chkMitAngschlFlaechen";
            this.chkMitAngschlFlaechen.UseVisualStyleBackColor = true;
            // 
            // chkMitAngschlElementen
            // 
            resources.ApplyResources(this.chkMitAngschlElementen, "chkMitAngschlElementen");
            this.chkMitAngschlElementen.Checked = true;
            this.chkMitAngschlElementen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMitAngschlElementen.Name = "chkMitAngschlElementen";
            this.chkMitAngschlElementen.Tag = "";
            this.chkMitAngschlElementen.UseVisualStyleBackColor = true;
            this.chkMitAngschlElementen.CheckedChanged += new System.EventHandler(this.chkMitAngschlElementen_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txtNameGroppeKA
            // 
            resources.ApplyResources(this.txtNameGroppeKA, "txtNameGroppeKA");
            this.txtNameGroppeKA.Name = "txtNameGroppeKA";
            // 
            // lblNameGruppe
            // 
            resources.ApplyResources(this.lblNameGruppe, "lblNameGruppe");
            this.lblNameGruppe.Name = "lblNameGruppe";
            // 
            // lblKanalart
            // 
            resources.ApplyResources(this.lblKanalart, "lblKanalart");
            this.lblKanalart.Name = "lblKanalart";
            // 
            // cmbKanalArt
            // 
            this.cmbKanalArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbKanalArt.FormattingEnabled = true;
            resources.ApplyResources(this.cmbKanalArt, "cmbKanalArt");
            this.cmbKanalArt.Name = "cmbKanalArt";
            // 
            // tabSonderbauwerke
            // 
            this.tabSonderbauwerke.Controls.Add(this.cmdCreateSoBauGruppe);
            this.tabSonderbauwerke.Controls.Add(this.label5);
            this.tabSonderbauwerke.Controls.Add(this.txtNameSOBAU);
            this.tabSonderbauwerke.Controls.Add(this.label3);
            resources.ApplyResources(this.tabSonderbauwerke, "tabSonderbauwerke");
            this.tabSonderbauwerke.Name = "tabSonderbauwerke";
            this.tabSonderbauwerke.UseVisualStyleBackColor = true;
            // 
            // cmdCreateSoBauGruppe
            // 
            resources.ApplyResources(this.cmdCreateSoBauGruppe, "cmdCreateSoBauGruppe");
            this.cmdCreateSoBauGruppe.Name = "cmdCreateSoBauGruppe";
            this.cmdCreateSoBauGruppe.UseVisualStyleBackColor = true;
            this.cmdCreateSoBauGruppe.Click += new System.EventHandler(this.cmdCreateSoBauGruppe_Click);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtNameSOBAU
            // 
            resources.ApplyResources(this.txtNameSOBAU, "txtNameSOBAU");
            this.txtNameSOBAU.Name = "txtNameSOBAU";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FrmGruppenAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tabCtl);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGruppenAssistent";
            this.tabCtl.ResumeLayout(false);
            this.tabKanalart.ResumeLayout(false);
            this.tabKanalart.PerformLayout();
            this.tabSonderbauwerke.ResumeLayout(false);
            this.tabSonderbauwerke.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdCreateKaGruppe;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.TabControl tabCtl;
        private System.Windows.Forms.TabPage tabKanalart;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtNameGroppeKA;
        private System.Windows.Forms.Label lblNameGruppe;
        private System.Windows.Forms.Label lblKanalart;
        private System.Windows.Forms.ComboBox cmbKanalArt;
        private System.Windows.Forms.TabPage tabSonderbauwerke;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtNameSOBAU;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.CheckBox chkMitAngschlFlaechen;
        private System.Windows.Forms.CheckBox chkMitAngschlElementen;
        private System.Windows.Forms.CheckBox chkAlleKanalarten;
        private System.Windows.Forms.CheckBox chkMitAussengebieten;
        private System.Windows.Forms.Button cmdCreateSoBauGruppe;
        private System.Windows.Forms.CheckBox chkMitEEL;
    }
}
