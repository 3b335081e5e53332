namespace Evdania.Gips.DalsanexFlurstuecke
{
    partial class FlurstueckTabellendialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlurstueckTabellendialog));
            this.lblFlurstueckNr = new System.Windows.Forms.Label();
            this.tbFlurstueckNr = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblHa = new System.Windows.Forms.Label();
            this.tbHaltung = new System.Windows.Forms.TextBox();
            this.lblHaltung = new System.Windows.Forms.Label();
            this.gipsUcFlurstueckTabelle1 = new GipsUcFlurstueckTabelle();
            this.tbBef = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbUnbef = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblFlurstueckNr
            // 
            resources.ApplyResources(this.lblFlurstueckNr, "lblFlurstueckNr");
            this.lblFlurstueckNr.Name = "lblFlurstueckNr";
            // 
            // tbFlurstueckNr
            // 
            resources.ApplyResources(this.tbFlurstueckNr, "tbFlurstueckNr");
            this.tbFlurstueckNr.Name = "tbFlurstueckNr";
            this.tbFlurstueckNr.ReadOnly = true;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblHa
            // 
            resources.ApplyResources(this.lblHa, "lblHa");
            this.lblHa.Name = "lblHa";
            // 
            // tbHaltung
            // 
            resources.ApplyResources(this.tbHaltung, "tbHaltung");
            this.tbHaltung.Name = "tbHaltung";
            this.tbHaltung.ReadOnly = true;
            // 
            // lblHaltung
            // 
            resources.ApplyResources(this.lblHaltung, "lblHaltung");
            this.lblHaltung.Name = "lblHaltung";
            // 
            // gipsUcFlurstueckTabelle1
            // 
            resources.ApplyResources(this.gipsUcFlurstueckTabelle1, "gipsUcFlurstueckTabelle1");
            this.gipsUcFlurstueckTabelle1.Name = "gipsUcFlurstueckTabelle1";
            // 
            // tbBef
            // 
            resources.ApplyResources(this.tbBef, "tbBef");
            this.tbBef.Name = "tbBef";
            this.tbBef.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbUnbef
            // 
            resources.ApplyResources(this.tbUnbef, "tbUnbef");
            this.tbUnbef.Name = "tbUnbef";
            this.tbUnbef.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // FlurstueckTabellendialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbUnbef);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbBef);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbHaltung);
            this.Controls.Add(this.lblHaltung);
            this.Controls.Add(this.lblHa);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tbFlurstueckNr);
            this.Controls.Add(this.lblFlurstueckNr);
            this.Controls.Add(this.gipsUcFlurstueckTabelle1);
            this.Name = "FlurstueckTabellendialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private GipsUcFlurstueckTabelle gipsUcFlurstueckTabelle1;
        private System.Windows.Forms.Label lblFlurstueckNr;
        private System.Windows.Forms.TextBox tbFlurstueckNr;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblHa;
        private System.Windows.Forms.TextBox tbHaltung;
        private System.Windows.Forms.Label lblHaltung;
        private System.Windows.Forms.TextBox tbBef;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbUnbef;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
    }
}
