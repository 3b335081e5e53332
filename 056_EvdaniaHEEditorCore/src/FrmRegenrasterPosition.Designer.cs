namespace Evdania.HE_Editor.Core
{
    partial class FrmRegenrasterPosition
    {
        private System.Windows.Forms.GroupBox groupRegenrasterBild;
        private System.Windows.Forms.PictureBox pictureBoxRaster;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusCell;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.ComboBox comboBoxHysPar;
        private System.Windows.Forms.Label lblHysPar;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblEnd;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.TextBox txtEnd;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRegenrasterPosition));
            this.groupRegenrasterBild = new System.Windows.Forms.GroupBox();
            this.pictureBoxRaster = new System.Windows.Forms.PictureBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusCell = new System.Windows.Forms.ToolStripStatusLabel();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.comboBoxHysPar = new System.Windows.Forms.ComboBox();
            this.lblHysPar = new System.Windows.Forms.Label();
            this.lblStart = new System.Windows.Forms.Label();
            this.lblEnd = new System.Windows.Forms.Label();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.groupRegenrasterBild.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRaster)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupRegenrasterBild
            // 
            this.groupRegenrasterBild.Controls.Add(this.pictureBoxRaster);
            resources.ApplyResources(this.groupRegenrasterBild, "groupRegenrasterBild");
            this.groupRegenrasterBild.Name = "groupRegenrasterBild";
            this.groupRegenrasterBild.TabStop = false;
            // 
            // pictureBoxRaster
            // 
            this.pictureBoxRaster.Cursor = System.Windows.Forms.Cursors.Cross;
            resources.ApplyResources(this.pictureBoxRaster, "pictureBoxRaster");
            this.pictureBoxRaster.Name = "pictureBoxRaster";
            this.pictureBoxRaster.TabStop = false;
            this.pictureBoxRaster.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRaster_MouseDown);
            this.pictureBoxRaster.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRaster_MouseMove);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusCell});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // statusCell
            // 
            this.statusCell.Name = "statusCell";
            resources.ApplyResources(this.statusCell, "statusCell");
            // 
            // comboBoxHysPar
            // 
            this.comboBoxHysPar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHysPar.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxHysPar, "comboBoxHysPar");
            this.comboBoxHysPar.Name = "comboBoxHysPar";
            // 
            // lblHysPar
            // 
            resources.ApplyResources(this.lblHysPar, "lblHysPar");
            this.lblHysPar.Name = "lblHysPar";
            // 
            // lblStart
            // 
            resources.ApplyResources(this.lblStart, "lblStart");
            this.lblStart.Name = "lblStart";
            // 
            // lblEnd
            // 
            resources.ApplyResources(this.lblEnd, "lblEnd");
            this.lblEnd.Name = "lblEnd";
            // 
            // txtStart
            // 
            resources.ApplyResources(this.txtStart, "txtStart");
            this.txtStart.Name = "txtStart";
            this.txtStart.ReadOnly = true;
            // 
            // txtEnd
            // 
            resources.ApplyResources(this.txtEnd, "txtEnd");
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.ReadOnly = true;
            // 
            // FrmRegenrasterPosition
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.txtEnd);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.lblEnd);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.lblHysPar);
            this.Controls.Add(this.comboBoxHysPar);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupRegenrasterBild);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmRegenrasterPosition";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FrmRegenrasterPosition_Load);
            this.Resize += new System.EventHandler(this.FrmRegenrasterPosition_Resize);
            this.groupRegenrasterBild.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRaster)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        #endregion

        }
    }
}
