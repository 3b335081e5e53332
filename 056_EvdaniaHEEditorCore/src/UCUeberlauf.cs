/*
 * Places two bound child controls, ucMuldeRigole and ucInKanalnetz, in a group box inside a panel,
 * with the layout loaded from resources. The MuldeRigole setter switches the control between one
 * visible row and two. The tooltip methods pass override text to the matching child.
 */
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
	public class UCUeberlauf : Evdania.Gui.Forms.EvdaniaControlContainer
	{
		private System.ComponentModel.IContainer components;
		private Panel panel;
		private GroupBox groupBox;
		private Evdania.Gui.Forms.EvdaniaUserControl ucMuldeRigole;
		private Evdania.Gui.Forms.EvdaniaUserControl ucInKanalnetz;

		public UCUeberlauf()
		{
			InitializeComponent();
		}

		public bool MuldeRigole
		{
			set
			{
				this.ucMuldeRigole.Visible = value;
				// Height follows visibility: 88 when ucMuldeRigole is shown and 60 when it is
				// hidden, so the container shrinks along with the hidden row.
				this.Height = value ? 88 : 60;
				this.ucInKanalnetz.DisplayName = value ? Properties.Resources.RigoleInsKanalnetz : Properties.Resources.InsKanalnetz;
			}
		}

		public void OverrideTooltipFor_UeberlaufInsKanalnetz(String TooltipText)
		{
			ucInKanalnetz.OverrideTooltip(TooltipText);
		}

		public void OverrideTooltipFor_MuldeInRigole(String TooltipText)
		{
			ucMuldeRigole.OverrideTooltip(TooltipText);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCUeberlauf));
			this.panel = new Panel();
			this.groupBox = new GroupBox();
			this.ucMuldeRigole = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucInKanalnetz = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.panel.SuspendLayout();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Controls.Add(this.groupBox);
			resources.ApplyResources(this.panel, "panel");
			this.panel.Name = "panel";
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.ucMuldeRigole);
			this.groupBox.Controls.Add(this.ucInKanalnetz);
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			this.groupBox.TabStop = false;
			// 
			// ucMuldeRigole
			// 
			this.ucMuldeRigole.ControlPosition = 150;
			this.ucMuldeRigole.DataMember = "UeberlaufMuldeRigole";
			resources.ApplyResources(this.ucMuldeRigole, "ucMuldeRigole");
			this.ucMuldeRigole.DisplayNameLabel = "Mulde in die Rigole";
			this.ucMuldeRigole.FillComboWithChild = false;
			this.ucMuldeRigole.GesamteBreite = false;
			this.ucMuldeRigole.IndexDataControl = 1;
			this.ucMuldeRigole.IstDateinameExport = false;
			this.ucMuldeRigole.IstDateinameImport = false;
			this.ucMuldeRigole.Isy_DisplayMember = "WertBedeutung";
			this.ucMuldeRigole.Isy_Nullable = false;
			this.ucMuldeRigole.Isy_TypeName = null;
			this.ucMuldeRigole.Isy_ValueMember = null;
			this.ucMuldeRigole.KeineEinheit = false;
			this.ucMuldeRigole.Multiline = false;
			this.ucMuldeRigole.Name = "ucMuldeRigole";
			this.ucMuldeRigole.RefCombo_EntityInListCondition = null;
			this.ucMuldeRigole.ReferenzAlsCombobox = false;
			this.ucMuldeRigole.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ucMuldeRigole.StringAlsCombobox = false;
			this.ucMuldeRigole.UseCompatibleTextRendering = false;
			// 
			// ucInKanalnetz
			// 
			this.ucInKanalnetz.ControlPosition = 150;
			this.ucInKanalnetz.DataMember = "UeberlaufInKanalnetz";
			resources.ApplyResources(this.ucInKanalnetz, "ucInKanalnetz");
			this.ucInKanalnetz.DisplayNameLabel = "UeberlaufInKanalnetz";
			this.ucInKanalnetz.FillComboWithChild = false;
			this.ucInKanalnetz.GesamteBreite = false;
			this.ucInKanalnetz.IndexDataControl = 1;
			this.ucInKanalnetz.IstDateinameExport = false;
			this.ucInKanalnetz.IstDateinameImport = false;
			this.ucInKanalnetz.Isy_DisplayMember = "WertBedeutung";
			this.ucInKanalnetz.Isy_Nullable = false;
			this.ucInKanalnetz.Isy_TypeName = null;
			this.ucInKanalnetz.Isy_ValueMember = null;
			this.ucInKanalnetz.KeineEinheit = false;
			this.ucInKanalnetz.Multiline = false;
			this.ucInKanalnetz.Name = "ucInKanalnetz";
			this.ucInKanalnetz.RefCombo_EntityInListCondition = null;
			this.ucInKanalnetz.ReferenzAlsCombobox = false;
			this.ucInKanalnetz.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ucInKanalnetz.StringAlsCombobox = false;
			this.ucInKanalnetz.UseCompatibleTextRendering = false;
			// 
			// UCUeberlauf
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.panel);
			this.Name = "UCUeberlauf";
			this.panel.ResumeLayout(false);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
