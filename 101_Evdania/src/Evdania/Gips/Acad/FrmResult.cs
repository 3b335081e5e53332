/*
 * Defines a result window deriving from FrmBasis; its setup sets a 566 by 301 client size,
 * font-based scaling, and an icon from its resources.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Gips.Acad
{
	public class FrmResult: FrmBasis
	{
		private IContainer components;

		public FrmResult()
		{
			InitializeComponent();
		}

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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmResult));
			this.SuspendLayout();
			// 
			// FrmResult
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(566, 301);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "FrmResult";
			this.ResumeLayout(false);
		}
	}
}
