namespace Evdania.HE_Editor
{
    partial class FrmSubnetzAssistent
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

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSubnetzAssistent));
            this.cmdAnalysieren = new System.Windows.Forms.Button();
            this.lvSubnetze = new System.Windows.Forms.ListView();
            this.colSubnetz = new System.Windows.Forms.ColumnHeader();
            this.colHatAuslass = new System.Windows.Forms.ColumnHeader();
            this.btnSchliessen = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.lblFarbe = new System.Windows.Forms.Label();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.ctrlColorPicker1 = new Evdania.Gui.Controls.CtrlColorPicker();
            this.cmdEinfaerben = new System.Windows.Forms.Button();
            this.cmdUndoEinfaerben = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdAnalysieren
            // 
            resources.ApplyResources(this.cmdAnalysieren, "cmdAnalysieren");
            this.cmdAnalysieren.Name = "cmdAnalysieren";
            this.cmdAnalysieren.UseVisualStyleBackColor = true;
            this.cmdAnalysieren.Click += new System.EventHandler(this.cmdAnalysieren_Click);
            // 
            // lvSubnetze
            // 
            resources.ApplyResources(this.lvSubnetze, "lvSubnetze");
            this.lvSubnetze.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSubnetz,
            this.colHatAuslass});
            this.lvSubnetze.Name = "lvSubnetze";
            this.lvSubnetze.UseCompatibleStateImageBehavior = false;
            this.lvSubnetze.View = System.Windows.Forms.View.List;
            this.lvSubnetze.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvSubnetze_ItemChecked);
            this.lvSubnetze.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvSubnetze_ColumnClick);
            // 
            // colSubnetz
            // 
            resources.ApplyResources(this.colSubnetz, "colSubnetz");
            // 
            // colHatAuslass
            // 
            resources.ApplyResources(this.colHatAuslass, "colHatAuslass");
            // 
            // btnSchliessen
            // 
            resources.ApplyResources(this.btnSchliessen, "btnSchliessen");
            this.btnSchliessen.Name = "btnSchliessen";
            this.btnSchliessen.UseVisualStyleBackColor = true;
            this.btnSchliessen.Click += new System.EventHandler(this.btnSchliessen_Click);
            // 
            // btnHilfe
            // 
            resources.ApplyResources(this.btnHilfe, "btnHilfe");
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.UseVisualStyleBackColor = true;
            this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.cmdUndoEinfaerben);
            this.groupBox1.Controls.Add(this.lblFarbe);
            this.groupBox1.Controls.Add(this.cmdSelect);
            this.groupBox1.Controls.Add(this.ctrlColorPicker1);
            this.groupBox1.Controls.Add(this.cmdEinfaerben);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // cmdDelete
            // 
            resources.ApplyResources(this.cmdDelete, "cmdDelete");
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // lblFarbe
            // 
            resources.ApplyResources(this.lblFarbe, "lblFarbe");
            this.lblFarbe.Name = "lblFarbe";
            // 
            // cmdSelect
            // 
            resources.ApplyResources(this.cmdSelect, "cmdSelect");
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.UseVisualStyleBackColor = true;
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // ctrlColorPicker1
            // 
            resources.ApplyResources(this.ctrlColorPicker1, "ctrlColorPicker1");
            this.ctrlColorPicker1.Name = "ctrlColorPicker1";
            // 
            // cmdEinfaerben
            // 
            resources.ApplyResources(this.cmdEinfaerben, "cmdEinfaerben");
            this.cmdEinfaerben.Name = "cmdEinfaerben";
            this.cmdEinfaerben.UseVisualStyleBackColor = true;
            this.cmdEinfaerben.Click += new System.EventHandler(this.cmdEinfaerben_Click);
            // 
            // cmdUndoEinfaerben
            // 
            resources.ApplyResources(this.cmdUndoEinfaerben, "cmdUndoEinfaerben");
            this.cmdUndoEinfaerben.Name = "cmdUndoEinfaerben";
            this.cmdUndoEinfaerben.UseVisualStyleBackColor = true;
            this.cmdUndoEinfaerben.Click += new System.EventHandler(this.cmdUndoEinfaerben_Click);
            // 
            // FrmSubnetzAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.btnSchliessen);
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.lvSubnetze);
            this.Controls.Add(this.cmdAnalysieren);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmSubnetzAssistent";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button cmdAnalysieren;
        private System.Windows.Forms.ListView lvSubnetze;
        private System.Windows.Forms.ColumnHeader colHatAuslass;
        private System.Windows.Forms.ColumnHeader colSubnetz;
        private System.Windows.Forms.Button btnSchliessen;
        private System.Windows.Forms.Button btnHilfe;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblFarbe;
        private System.Windows.Forms.Button cmdSelect;
        private Evdania.Gui.Controls.CtrlColorPicker ctrlColorPicker1;
        private System.Windows.Forms.Button cmdEinfaerben;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdUndoEinfaerben;
    }
}
