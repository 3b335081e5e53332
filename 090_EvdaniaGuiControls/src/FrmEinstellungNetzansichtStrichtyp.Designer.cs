namespace Evdania.Gui.Controls
{
    partial class FrmEinstellungNetzansichtStrichtyp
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinstellungNetzansichtStrichtyp));
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbKeineAngabe = new System.Windows.Forms.ComboBox();
            this.cbVorhanden = new System.Windows.Forms.ComboBox();
            this.cbGeplant = new System.Windows.Forms.ComboBox();
            this.cbFiktiv = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbVerfuellt = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbAusserBetrieb = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbKeineAngabe = new System.Windows.Forms.Label();
            this.lbVorhanden = new System.Windows.Forms.Label();
            this.lbGeplant = new System.Windows.Forms.Label();
            this.lbFiktiv = new System.Windows.Forms.Label();
            this.lbAusserBetrieb = new System.Windows.Forms.Label();
            this.lbVerfuellt = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lbPicKeineAngabe = new System.Windows.Forms.Label();
            this.lbPicVorhanden = new System.Windows.Forms.Label();
            this.lbPicGeplant = new System.Windows.Forms.Label();
            this.lbPicFiktiv = new System.Windows.Forms.Label();
            this.lbPicAusserBetrieb = new System.Windows.Forms.Label();
            this.lbPicVerfuellt = new System.Windows.Forms.Label();
            this.SuspendLayout();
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbKeineAngabe
            // 
            this.cbKeineAngabe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbKeineAngabe.FormattingEnabled = true;
            resources.ApplyResources(this.cbKeineAngabe, "cbKeineAngabe");
            this.cbKeineAngabe.Name = "cbKeineAngabe";
            this.cbKeineAngabe.SelectedIndexChanged += new System.EventHandler(this.cbKeineAngabe_SelectedIndexChanged);
            // 
            // cbVorhanden
            // 
            this.cbVorhanden.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVorhanden.FormattingEnabled = true;
            resources.ApplyResources(this.cbVorhanden, "cbVorhanden");
            this.cbVorhanden.Name = "cbVorhanden";
            this.cbVorhanden.SelectedIndexChanged += new System.EventHandler(this.cbVorhanden_SelectedIndexChanged);
            // 
            // cbGeplant
            // 
            this.cbGeplant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGeplant.FormattingEnabled = true;
            resources.ApplyResources(this.cbGeplant, "cbGeplant");
            this.cbGeplant.Name = "cbGeplant";
            this.cbGeplant.SelectedIndexChanged += new System.EventHandler(this.cbGeplant_SelectedIndexChanged);
            // 
            // cbFiktiv
            // 
            this.cbFiktiv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFiktiv.FormattingEnabled = true;
            resources.ApplyResources(this.cbFiktiv, "cbFiktiv");
            this.cbFiktiv.Name = "cbFiktiv";
            this.cbFiktiv.SelectedIndexChanged += new System.EventHandler(this.cbFiktiv_SelectedIndexChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbVerfuellt
            // 
            this.cbVerfuellt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVerfuellt.FormattingEnabled = true;
            resources.ApplyResources(this.cbVerfuellt, "cbVerfuellt");
            this.cbVerfuellt.Name = "cbVerfuellt";
            this.cbVerfuellt.SelectedIndexChanged += new System.EventHandler(this.cbVerfuellt_SelectedIndexChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbAusserBetrieb
            // 
            this.cbAusserBetrieb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAusserBetrieb.FormattingEnabled = true;
            resources.ApplyResources(this.cbAusserBetrieb, "cbAusserBetrieb");
            this.cbAusserBetrieb.Name = "cbAusserBetrieb";
            this.cbAusserBetrieb.SelectedIndexChanged += new System.EventHandler(this.cbAusserBetrieb_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // lbKeineAngabe
            // 
            resources.ApplyResources(this.lbKeineAngabe, "lbKeineAngabe");
            this.lbKeineAngabe.Name = "lbKeineAngabe";
            // 
            // lbVorhanden
            // 
            resources.ApplyResources(this.lbVorhanden, "lbVorhanden");
            this.lbVorhanden.Name = "lbVorhanden";
            // 
            // lbGeplant
            // 
            resources.ApplyResources(this.lbGeplant, "lbGeplant");
            this.lbGeplant.Name = "lbGeplant";
            // 
            // lbFiktiv
            // 
            resources.ApplyResources(this.lbFiktiv, "lbFiktiv");
            this.lbFiktiv.Name = "lbFiktiv";
            // 
            // lbAusserBetrieb
            // 
            resources.ApplyResources(this.lbAusserBetrieb, "lbAusserBetrieb");
            this.lbAusserBetrieb.Name = "lbAusserBetrieb";
            // 
            // lbVerfuellt
            // 
            resources.ApplyResources(this.lbVerfuellt, "lbVerfuellt");
            this.lbVerfuellt.Name = "lbVerfuellt";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "durchgezogen2.png");
            this.imageList1.Images.SetKeyName(1, "gestrichelt2.png");
            this.imageList1.Images.SetKeyName(2, "gepunktet2.png");
            // 
            // lbPicKeineAngabe
            // 
            this.lbPicKeineAngabe.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbPicKeineAngabe, "lbPicKeineAngabe");
            this.lbPicKeineAngabe.ImageList = this.imageList1;
            this.lbPicKeineAngabe.Name = "lbPicKeineAngabe";
            // 
            // lbPicVorhanden
            // 
            this.lbPicVorhanden.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbPicVorhanden, "lbPicVorhanden");
            this.lbPicVorhanden.ImageList = this.imageList1;
            this.lbPicVorhanden.Name = "lbPicVorhanden";
            // 
            // lbPicGeplant
            // 
            this.lbPicGeplant.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbPicGeplant, "lbPicGeplant");
            this.lbPicGeplant.ImageList = this.imageList1;
            this.lbPicGeplant.Name = "lbPicGeplant";
            // 
            // lbPicFiktiv
            // 
            this.lbPicFiktiv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbPicFiktiv, "lbPicFiktiv");
            this.lbPicFiktiv.ImageList = this.imageList1;
            this.lbPicFiktiv.Name = "lbPicFiktiv";
            // 
            // lbPicAusserBetrieb
            // 
            this.lbPicAusserBetrieb.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbPicAusserBetrieb, "lbPicAusserBetrieb");
            this.lbPicAusserBetrieb.ImageList = this.imageList1;
            this.lbPicAusserBetrieb.Name = "lbPicAusserBetrieb";
            // 
            // lbPicVerfuellt
            // 
            this.lbPicVerfuellt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbPicVerfuellt, "lbPicVerfuellt");
            this.lbPicVerfuellt.ImageList = this.imageList1;
            this.lbPicVerfuellt.Name = "lbPicVerfuellt";
            // 
            // FrmEinstellungNetzansichtStrichtyp
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbPicVerfuellt);
            this.Controls.Add(this.lbPicAusserBetrieb);
            this.Controls.Add(this.lbPicFiktiv);
            this.Controls.Add(this.lbPicGeplant);
            this.Controls.Add(this.lbPicVorhanden);
            this.Controls.Add(this.lbPicKeineAngabe);
            this.Controls.Add(this.lbVerfuellt);
            this.Controls.Add(this.lbAusserBetrieb);
            this.Controls.Add(this.lbFiktiv);
            this.Controls.Add(this.lbGeplant);
            this.Controls.Add(this.lbVorhanden);
            this.Controls.Add(this.lbKeineAngabe);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbVerfuellt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbAusserBetrieb);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbFiktiv);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbGeplant);
            this.Controls.Add(this.cbVorhanden);
            this.Controls.Add(this.cbKeineAngabe);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmEinstellungNetzansichtStrichtyp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmEinstellungNetzansichtStrichtyp_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbKeineAngabe;
        private System.Windows.Forms.ComboBox cbVorhanden;
        private System.Windows.Forms.ComboBox cbGeplant;
        private System.Windows.Forms.ComboBox cbFiktiv;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbVerfuellt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbAusserBetrieb;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbKeineAngabe;
        private System.Windows.Forms.Label lbVorhanden;
        private System.Windows.Forms.Label lbGeplant;
        private System.Windows.Forms.Label lbFiktiv;
        private System.Windows.Forms.Label lbAusserBetrieb;
        private System.Windows.Forms.Label lbVerfuellt;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lbPicKeineAngabe;
        private System.Windows.Forms.Label lbPicVorhanden;
        private System.Windows.Forms.Label lbPicGeplant;
        private System.Windows.Forms.Label lbPicFiktiv;
        private System.Windows.Forms.Label lbPicAusserBetrieb;
        private System.Windows.Forms.Label lbPicVerfuellt;
    }
}
