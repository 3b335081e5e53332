/*
 * Extends UCSpeicherbauwerk by adding bound controls to the tabVolumen and tabBautechnik tabs it
 * inherits. EnableControls forwards the element type to the embedded UCVersickerungselementVolume.
 */
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
	public class UCVersickerungselement : UCSpeicherbauwerk
	{
		private System.ComponentModel.IContainer components;
		private UCVersickerungselementVolume ucVersickerungselementVolume;
		private Evdania.Gui.Forms.EvdaniaUserControl ucHydrLeitfaehigkeit;
		private Evdania.Gui.Forms.EvdaniaUserControl ucTyp;
		private Evdania.Gui.Forms.EvdaniaPropertyPanel ucSonderschacht;
		private Evdania.Gui.Forms.EvdaniaCheckBox chkSonderschacht;
		private Evdania.Gui.Forms.EvdaniaLabel_Name lblNameSonderschacht;

		public UCVersickerungselement()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Only forwards typ; this class keeps no state for it, and all handling of it happens in
		/// UCVersickerungselementVolume.
		/// </summary>
		public void EnableControls(Evdania.Extran.Simulation.EVersickerungselement typ)
		{
			ucVersickerungselementVolume.EnableControls(typ);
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCVersickerungselement));
			this.ucVersickerungselementVolume = new UCVersickerungselementVolume();
			this.ucHydrLeitfaehigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucTyp = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucSonderschacht = new Evdania.Gui.Forms.EvdaniaPropertyPanel(this.components);
			this.chkSonderschacht = new Evdania.Gui.Forms.EvdaniaCheckBox();
			this.lblNameSonderschacht = new Evdania.Gui.Forms.EvdaniaLabel_Name(this.components);
			this.tabControl1.SuspendLayout();
			this.tabVolumen.SuspendLayout();
			this.tabBautechnik.SuspendLayout();
			this.ucSonderschacht.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.SetChildIndex(this.tabZusatztext, 0);
			this.tabControl1.Controls.SetChildIndex(this.tabAussengebiet, 0);
			this.tabControl1.Controls.SetChildIndex(this.tabHydZustand, 0);
			this.tabControl1.Controls.SetChildIndex(this.tabBautechnik, 0);
			this.tabControl1.Controls.SetChildIndex(this.tabVolumen, 0);
			// 
			// tabVolumen
			// 
			this.tabVolumen.Controls.Add(this.ucTyp);
			this.tabVolumen.Controls.Add(this.ucVersickerungselementVolume);
			this.tabVolumen.Controls.SetChildIndex(this.ucVersickerungselementVolume, 0);
			this.tabVolumen.Controls.SetChildIndex(this.ucTyp, 0);
			// 
			// tabBautechnik
			// 
			this.tabBautechnik.Controls.Add(this.ucSonderschacht);
			this.tabBautechnik.Controls.Add(this.ucHydrLeitfaehigkeit);
			this.tabBautechnik.Controls.SetChildIndex(this.ucHydrLeitfaehigkeit, 0);
			this.tabBautechnik.Controls.SetChildIndex(this.ucSonderschacht, 0);
			// 
			// ucVersickerungselementVolume
			// 
			this.ucVersickerungselementVolume.BackColor = System.Drawing.SystemColors.ControlLightLight;
			resources.ApplyResources(this.ucVersickerungselementVolume, "ucVersickerungselementVolume");
			this.ucVersickerungselementVolume.Name = "ucVersickerungselementVolume";
			// 
			// ucHydrLeitfaehigkeit
			// 
			this.ucHydrLeitfaehigkeit.ControlPosition = 100;
			this.ucHydrLeitfaehigkeit.DataMember = "HydrLeitfaehigkeit";
			resources.ApplyResources(this.ucHydrLeitfaehigkeit, "ucHydrLeitfaehigkeit");
			this.ucHydrLeitfaehigkeit.DisplayNameLabel = "HydrLeitfaehigkeit";
			this.ucHydrLeitfaehigkeit.FillComboWithChild = false;
			this.ucHydrLeitfaehigkeit.GesamteBreite = false;
			this.ucHydrLeitfaehigkeit.IndexDataControl = 1;
			this.ucHydrLeitfaehigkeit.IstDateinameExport = false;
			this.ucHydrLeitfaehigkeit.IstDateinameImport = false;
			this.ucHydrLeitfaehigkeit.Isy_DisplayMember = "WertBedeutung";
			this.ucHydrLeitfaehigkeit.Isy_Nullable = true;
			this.ucHydrLeitfaehigkeit.Isy_TypeName = null;
			this.ucHydrLeitfaehigkeit.Isy_ValueMember = null;
			this.ucHydrLeitfaehigkeit.KeineEinheit = false;
			this.ucHydrLeitfaehigkeit.Multiline = false;
			this.ucHydrLeitfaehigkeit.Name = "ucHydrLeitfaehigkeit";
			this.ucHydrLeitfaehigkeit.RefCombo_EntityInListCondition = null;
			this.ucHydrLeitfaehigkeit.ReferenzAlsCombobox = false;
			this.ucHydrLeitfaehigkeit.ReferenzAlsComboboxNullable = false;
			this.ucHydrLeitfaehigkeit.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ucHydrLeitfaehigkeit.StringAlsCombobox = false;
			this.ucHydrLeitfaehigkeit.UseCompatibleTextRendering = false;
			// 
			// ucTyp
			// 
			this.ucTyp.ControlPosition = 102;
			this.ucTyp.DataMember = "Typ";
			resources.ApplyResources(this.ucTyp, "ucTyp");
			this.ucTyp.DisplayNameLabel = "Typ";
			this.ucTyp.FillComboWithChild = false;
			this.ucTyp.GesamteBreite = false;
			this.ucTyp.IndexDataControl = 1;
			this.ucTyp.IstDateinameExport = false;
			this.ucTyp.IstDateinameImport = false;
			this.ucTyp.Isy_DisplayMember = "WertBedeutung";
			this.ucTyp.Isy_Nullable = true;
			this.ucTyp.Isy_TypeName = null;
			this.ucTyp.Isy_ValueMember = null;
			this.ucTyp.KeineEinheit = false;
			this.ucTyp.Multiline = false;
			this.ucTyp.Name = "ucTyp";
			this.ucTyp.RefCombo_EntityInListCondition = null;
			this.ucTyp.ReferenzAlsCombobox = false;
			this.ucTyp.ReferenzAlsComboboxNullable = false;
			this.ucTyp.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ucTyp.StringAlsCombobox = false;
			this.ucTyp.UseCompatibleTextRendering = false;
			// 
			// ucSonderschacht
			// 
			this.ucSonderschacht.Controls.Add(this.chkSonderschacht);
			this.ucSonderschacht.Controls.Add(this.lblNameSonderschacht);
			this.ucSonderschacht.DataMember = "Sonderschacht";
			resources.ApplyResources(this.ucSonderschacht, "ucSonderschacht");
			this.ucSonderschacht.FillComboWithChild = false;
			this.ucSonderschacht.IstDateinameExport = false;
			this.ucSonderschacht.IstDateinameImport = false;
			this.ucSonderschacht.Isy_DisplayMember = "WertBedeutung";
			this.ucSonderschacht.Isy_Nullable = true;
			this.ucSonderschacht.Isy_TypeName = null;
			this.ucSonderschacht.Isy_ValueMember = null;
			this.ucSonderschacht.Name = "ucSonderschacht";
			this.ucSonderschacht.RefCombo_EntityInListCondition = null;
			this.ucSonderschacht.ReferenzAlsCombobox = false;
			this.ucSonderschacht.StringAlsCombobox = false;
			this.ucSonderschacht.UseCompatibleTextRendering = false;
			// 
			// chkSonderschacht
			// 
			resources.ApplyResources(this.chkSonderschacht, "chkSonderschacht");
			this.chkSonderschacht.Name = "chkSonderschacht";
			this.chkSonderschacht.NameEvdaniaComponent = null;
			this.chkSonderschacht.UseVisualStyleBackColor = true;
			// 
			// lblNameSonderschacht
			// 
			resources.ApplyResources(this.lblNameSonderschacht, "lblNameSonderschacht");
			this.lblNameSonderschacht.DataMember = null;
			this.lblNameSonderschacht.Name = "lblNameSonderschacht";
			this.lblNameSonderschacht.NameEvdaniaComponent = null;
			// 
			// UCVersickerungselement
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.Name = "UCVersickerungselement";
			this.tabControl1.ResumeLayout(false);
			this.tabVolumen.ResumeLayout(false);
			this.tabVolumen.PerformLayout();
			this.tabBautechnik.ResumeLayout(false);
			this.ucSonderschacht.ResumeLayout(false);
			this.ucSonderschacht.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
