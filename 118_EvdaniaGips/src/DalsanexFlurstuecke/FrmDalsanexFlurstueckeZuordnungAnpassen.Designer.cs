namespace Evdania.Gips.DalsanexFlurstuecke
{
    partial class FrmDalsanexFlurstueckeZuordnungAnpassen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDalsanexFlurstueckeZuordnungAnpassen));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblZaunobjektIsOnLayer = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.lblZaunobjektHasZuordnung = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.tbLayer = new System.Windows.Forms.TextBox();
            this.tbZuordnung = new System.Windows.Forms.TextBox();
            this.tbFlurstuecksNr = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblZaunobjektIsOnLayer
            // 
            resources.ApplyResources(this.lblZaunobjektIsOnLayer, "lblZaunobjektIsOnLayer");
            this.lblZaunobjektIsOnLayer.Name = "lblZaunobjektIsOnLayer";
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblZaunobjektHasZuordnung
            // 
            resources.ApplyResources(this.lblZaunobjektHasZuordnung, "lblZaunobjektHasZuordnung");
            this.lblZaunobjektHasZuordnung.Name = "lblZaunobjektHasZuordnung";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // tbLayer
            // 
            resources.ApplyResources(this.tbLayer, "tbLayer");
            this.tbLayer.Name = "tbLayer";
            this.tbLayer.ReadOnly = true;
            // 
            // tbZuordnung
            // 
            resources.ApplyResources(this.tbZuordnung, "tbZuordnung");
            this.tbZuordnung.Name = "tbZuordnung";
            this.tbZuordnung.ReadOnly = true;
            // 
            // tbFlurstuecksNr
            // 
            resources.ApplyResources(this.tbFlurstuecksNr, "tbFlurstuecksNr");
            this.tbFlurstuecksNr.Name = "tbFlurstuecksNr";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // FrmDalsanexFlurstueckeZuordnungAnpassen
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.tbFlurstuecksNr);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbZuordnung);
            this.Controls.Add(this.tbLayer);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.lblZaunobjektHasZuordnung);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblZaunobjektIsOnLayer);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnHelp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDalsanexFlurstueckeZuordnungAnpassen";
            this.Tag = "";
            this.Load += new System.EventHandler(this.FrmEFZuordnungAnpassen_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblZaunobjektIsOnLayer;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label lblZaunobjektHasZuordnung;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox tbLayer;
        private System.Windows.Forms.TextBox tbZuordnung;
        private System.Windows.Forms.TextBox tbFlurstuecksNr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
    }
}
