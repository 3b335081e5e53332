namespace Evdania.Gui.Controls
{
	partial class CtrlColorPicker
	{
		private System.ComponentModel.IContainer components;
		private C1.Win.Input.Pickers.C1ColorPicker colorPicker1;
		private System.Windows.Forms.Label lblColorName;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlColorPicker));
			this.colorPicker1 = new C1.Win.Input.Pickers.C1ColorPicker();
			this.lblColorName = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.colorPicker1)).BeginInit();
			this.SuspendLayout();
			// 
			// colorPicker1
			// 
			resources.ApplyResources(this.colorPicker1, "colorPicker1");
			this.colorPicker1.Name = "colorPicker1";
			this.colorPicker1.VisibleChanged += new System.EventHandler(this.colorPicker1_VisibleChanged);
			this.colorPicker1.ValueChanged += new System.EventHandler(this.ColorPicker1_ValueChanged);
			// 
			// lblColorName
			// 
			resources.ApplyResources(this.lblColorName, "lblColorName");
			this.lblColorName.Name = "lblColorName";
			// 
			// CtrlColorPicker
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lblColorName);
			this.Controls.Add(this.colorPicker1);
			this.Name = "CtrlColorPicker";
			((System.ComponentModel.ISupportInitialize)(this.colorPicker1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
