namespace Evdania.HE_Editor.Core
{
    partial class UCListeAngeschlFlurstuecke
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCListeAngeschlFlurstuecke));
            this.btnRemoveFlaeche = new System.Windows.Forms.Button();
            this.btnAddFlaeche = new System.Windows.Forms.Button();
            this.refGridFlaechen = new Gui.Forms.EvdaniaRefGrid(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.refGridFlaechen)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemoveFlaeche
            // 
            resources.ApplyResources(this.btnRemoveFlaeche, "btnRemoveFlaeche");
            this.btnRemoveFlaeche.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRemoveFlaeche.Name = "btnRemoveFlaeche";
            this.btnRemoveFlaeche.UseVisualStyleBackColor = true;
            this.btnRemoveFlaeche.Click += new System.EventHandler(this.btnRemoveFlaeche_Click);
            // 
            // btnAddFlaeche
            // 
            resources.ApplyResources(this.btnAddFlaeche, "btnAddFlaeche");
            this.btnAddFlaeche.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddFlaeche.Name = "btnAddFlaeche";
            this.btnAddFlaeche.UseVisualStyleBackColor = true;
            this.btnAddFlaeche.Click += new System.EventHandler(this.btnAddFlaeche_Click);
            // 
            // refGridFlaechen
            // 
            resources.ApplyResources(this.refGridFlaechen, "refGridFlaechen");
            this.refGridFlaechen.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.refGridFlaechen.GridsDataSource = null;
            this.refGridFlaechen.Images.Add(((System.Drawing.Image)(resources.GetObject("refGridFlaechen.Images"))));
            this.refGridFlaechen.Name = "refGridFlaechen";
            this.refGridFlaechen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.refGridFlaechen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.refGridFlaechen.PreviewInfo.ZoomFactor = 75D;
            this.refGridFlaechen.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.refGridFlaechen.PrintInfo.MeasurementPrinterName = null;
            this.refGridFlaechen.UseCompatibleTextRendering = false;
            this.refGridFlaechen.PropBag = resources.GetString("refGridFlaechen.PropBag");
            // 
            // UCListeAngeschlFlurstuecke
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnRemoveFlaeche);
            this.Controls.Add(this.btnAddFlaeche);
            this.Controls.Add(this.refGridFlaechen);
            this.Name = "UCListeAngeschlFlurstuecke";
            ((System.ComponentModel.ISupportInitialize)(this.refGridFlaechen)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Gui.Forms.EvdaniaRefGrid refGridFlaechen;
        private System.Windows.Forms.Button btnRemoveFlaeche;
        private System.Windows.Forms.Button btnAddFlaeche;
    }
}
