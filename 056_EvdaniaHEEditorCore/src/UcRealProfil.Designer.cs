namespace Evdania.HE_Editor.Core
{
    partial class UcRealProfil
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
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			dataGridViewRealProfil = new System.Windows.Forms.DataGridView();
			this.crossSectionChartRealProfil = new Gui.Controls.CrossSectionChart.AdvancedCrossSectionChart();
			((System.ComponentModel.ISupportInitialize)(dataGridViewRealProfil)).BeginInit();
			SuspendLayout();
			// 
			// dataGridViewRealProfil
			// 
			dataGridViewRealProfil.AllowUserToAddRows = false;
			dataGridViewRealProfil.AllowUserToDeleteRows = false;
			dataGridViewRealProfil.AllowUserToResizeRows = false;
			dataGridViewCellStyle1.NullValue = null;
			dataGridViewRealProfil.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			dataGridViewRealProfil.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Right)));
			dataGridViewRealProfil.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
			dataGridViewRealProfil.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewRealProfil.Location = new System.Drawing.Point(337, 4);
			dataGridViewRealProfil.Name = "dataGridViewRealProfil";
			dataGridViewRealProfil.ReadOnly = true;
			dataGridViewRealProfil.RowHeadersWidth = 25;
			dataGridViewRealProfil.Size = new System.Drawing.Size(172, 251);
			dataGridViewRealProfil.TabIndex = 36;
			// 
			// crossSectionChartRealProfil
			// 
			this.crossSectionChartRealProfil.AllowDrawSelectionRectangle = false;
			this.crossSectionChartRealProfil.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.crossSectionChartRealProfil.AxisXUnit = "";
			this.crossSectionChartRealProfil.AxisYUnit = "";
			this.crossSectionChartRealProfil.BackColor = System.Drawing.Color.White;
			this.crossSectionChartRealProfil.CrossingSectionImage = null;
			this.crossSectionChartRealProfil.Location = new System.Drawing.Point(14, 4);
			this.crossSectionChartRealProfil.Name = "crossSectionChartRealProfil";
			this.crossSectionChartRealProfil.Size = new System.Drawing.Size(303, 251);
			this.crossSectionChartRealProfil.TabIndex = 37;
			// 
			// UcRealProfil
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			Controls.Add(dataGridViewRealProfil);
			Controls.Add(this.crossSectionChartRealProfil);
			Name = "UcRealProfil";
			Size = new System.Drawing.Size(524, 259);
			((System.ComponentModel.ISupportInitialize)(dataGridViewRealProfil)).EndInit();
			ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.DataGridView dataGridViewRealProfil;
        private Gui.Controls.CrossSectionChart.AdvancedCrossSectionChart crossSectionChartRealProfil;
    }
}
