/*
 * Puts four bound child controls in a group box whose layout comes from resources, and lets a host
 * reshape them through setters. DataMembers points two children at numbered data members.
 * HydrLeitfaehigkeitVisible shows one of two children and hides the other. Drainage hides one
 * child and shrinks the control. The heights Drainage uses are captured once, after
 * InitializeComponent, so the height defined in the resources is the baseline.
 */
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
	public class UCVersickerung : Evdania.Gui.Forms.EvdaniaControlContainer
	{
		public enum EDataMembers { Data1 = 1, Data2 = 2 };

		private EDataMembers dataMembers = EDataMembers.Data1;

		private System.ComponentModel.IContainer components;
		private Panel panel;
		private GroupBox groupBox;
		private Evdania.Gui.Forms.EvdaniaUserControl ucAnteilDrainge;
		private Evdania.Gui.Forms.EvdaniaUserControl ucHydrLeitfaehigkeit;
		private Evdania.Gui.Forms.EvdaniaUserControl ucFlaeche;
		private Evdania.Gui.Forms.EvdaniaUserControl ucFaktorVerdunstung;

		public UCVersickerung()
		{
			InitializeComponent();
			_origHeight = Height;
			// The reduced height is 27 pixels less than the designed height; a designed height of
			// 100 gives 73 when Drainage is false.
			_reducedHeight = Height - 27;
		}

		public void EntityChanged(Evdania.Business.Framework.BusinessEntity be)
		{
		}

		public EDataMembers DataMembers
		{
			set
			{
				dataMembers = value;
				// Member names are built from the enum's integer value: Data2 gives "Flaeche2qm"
				// and "HydrLeitfaehigkeit2". Until this setter runs, the designer values
				// "Flaeche1" and "HydrLeitfaehigkeit1" stay in effect.
				ucFlaeche.DataMember = "Flaeche" + ((Int32)dataMembers).ToString() + "qm";
				ucHydrLeitfaehigkeit.DataMember = "HydrLeitfaehigkeit" + ((Int32)dataMembers).ToString();
			}
		}

		public bool HydrLeitfaehigkeitVisible
		{
			get
			{
				return ucHydrLeitfaehigkeit.Visible;
			}
			set
			{
				ucHydrLeitfaehigkeit.Visible = value;
				// After this setter, exactly one of the two children is visible.
				ucFaktorVerdunstung.Visible = !value;
			}
		}

		public String Caption
		{
			set
			{
				groupBox.Text = value;
			}
		}

		public String DisplayNameFlaeche
		{
			set
			{
				ucFlaeche.DisplayName = value;
			}
		}

		public String DisplayNameHydrLeitfaehigkeit
		{
			get
			{
				return ucHydrLeitfaehigkeit.DisplayNameLabel;
			}
			set
			{
				ucHydrLeitfaehigkeit.DisplayNameLabel = value;
			}
		}

		public bool Drainage
		{
			set
			{
				ucAnteilDrainge.Visible = value;
				Height = value ? _origHeight : _reducedHeight;
			}
		}

		public void OverrideTooltipFor_Flaeche1(String TooltipText)
		{
			ucFlaeche.OverrideTooltip(TooltipText);
		}

		public void OverrideTooltipFor_HydrLeitfaehigkeit(String TooltipText)
		{
			ucHydrLeitfaehigkeit.OverrideTooltip(TooltipText);
		}

		public void OverrideTooltipFor_AnteilDrainage(String TooltipText)
		{
			ucAnteilDrainge.OverrideTooltip(TooltipText);
		}

		private readonly int _origHeight;
		private readonly int _reducedHeight;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCVersickerung));
			this.panel = new Panel();
			this.groupBox = new GroupBox();
			this.ucFaktorVerdunstung = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucAnteilDrainge = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucHydrLeitfaehigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucFlaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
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
			this.groupBox.Controls.Add(this.ucFaktorVerdunstung);
			this.groupBox.Controls.Add(this.ucAnteilDrainge);
			this.groupBox.Controls.Add(this.ucHydrLeitfaehigkeit);
			this.groupBox.Controls.Add(this.ucFlaeche);
			resources.ApplyResources(this.groupBox, "groupBox");
			this.groupBox.Name = "groupBox";
			this.groupBox.TabStop = false;
			// 
			// ucFaktorVerdunstung
			// 
			this.ucFaktorVerdunstung.ControlPosition = 125;
			this.ucFaktorVerdunstung.DataMember = "FaktorVerdunstung";
			resources.ApplyResources(this.ucFaktorVerdunstung, "ucFaktorVerdunstung");
			this.ucFaktorVerdunstung.DisplayNameLabel = "FaktorVerdunstung";
			this.ucFaktorVerdunstung.FillComboWithChild = false;
			this.ucFaktorVerdunstung.GesamteBreite = false;
			this.ucFaktorVerdunstung.IndexDataControl = 1;
			this.ucFaktorVerdunstung.IstDateinameExport = false;
			this.ucFaktorVerdunstung.IstDateinameImport = false;
			this.ucFaktorVerdunstung.IstVerzeichnis = false;
			this.ucFaktorVerdunstung.Isy_DisplayMember = "WertBedeutung";
			this.ucFaktorVerdunstung.Isy_Nullable = true;
			this.ucFaktorVerdunstung.Isy_TypeName = null;
			this.ucFaktorVerdunstung.Isy_ValueMember = null;
			this.ucFaktorVerdunstung.KeineEinheit = false;
			this.ucFaktorVerdunstung.Multiline = false;
			this.ucFaktorVerdunstung.Name = "ucFaktorVerdunstung";
			this.ucFaktorVerdunstung.RefCombo_EntityInListCondition = null;
			this.ucFaktorVerdunstung.ReferenzAlsCombobox = false;
			this.ucFaktorVerdunstung.ReferenzAlsComboboxNullable = false;
			this.ucFaktorVerdunstung.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ucFaktorVerdunstung.StringAlsCombobox = false;
			this.ucFaktorVerdunstung.UseCompatibleTextRendering = false;
			// 
			// ucAnteilDrainge
			// 
			this.ucAnteilDrainge.ControlPosition = 125;
			this.ucAnteilDrainge.DataMember = "Drainage";
			resources.ApplyResources(this.ucAnteilDrainge, "ucAnteilDrainge");
			this.ucAnteilDrainge.DisplayNameLabel = "Drainage";
			this.ucAnteilDrainge.FillComboWithChild = false;
			this.ucAnteilDrainge.GesamteBreite = false;
			this.ucAnteilDrainge.IndexDataControl = 1;
			this.ucAnteilDrainge.IstDateinameExport = false;
			this.ucAnteilDrainge.IstDateinameImport = false;
			this.ucAnteilDrainge.IstVerzeichnis = false;
			this.ucAnteilDrainge.Isy_DisplayMember = "WertBedeutung";
			this.ucAnteilDrainge.Isy_Nullable = true;
			this.ucAnteilDrainge.Isy_TypeName = null;
			this.ucAnteilDrainge.Isy_ValueMember = null;
			this.ucAnteilDrainge.KeineEinheit = false;
			this.ucAnteilDrainge.Multiline = false;
			this.ucAnteilDrainge.Name = "ucAnteilDrainge";
			this.ucAnteilDrainge.RefCombo_EntityInListCondition = null;
			this.ucAnteilDrainge.ReferenzAlsCombobox = false;
			this.ucAnteilDrainge.ReferenzAlsComboboxNullable = false;
			this.ucAnteilDrainge.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ucAnteilDrainge.StringAlsCombobox = false;
			this.ucAnteilDrainge.UseCompatibleTextRendering = false;
			// 
			// ucHydrLeitfaehigkeit
			// 
			this.ucHydrLeitfaehigkeit.ControlPosition = 125;
			this.ucHydrLeitfaehigkeit.DataMember = "HydrLeitfaehigkeit1";
			resources.ApplyResources(this.ucHydrLeitfaehigkeit, "ucHydrLeitfaehigkeit");
			this.ucHydrLeitfaehigkeit.DisplayNameLabel = "HydrLeitfaehigkeit1";
			this.ucHydrLeitfaehigkeit.FillComboWithChild = false;
			this.ucHydrLeitfaehigkeit.GesamteBreite = false;
			this.ucHydrLeitfaehigkeit.IndexDataControl = 1;
			this.ucHydrLeitfaehigkeit.IstDateinameExport = false;
			this.ucHydrLeitfaehigkeit.IstDateinameImport = false;
			this.ucHydrLeitfaehigkeit.IstVerzeichnis = false;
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
			// ucFlaeche
			// 
			this.ucFlaeche.ControlPosition = 125;
			this.ucFlaeche.DataMember = "Flaeche1";
			resources.ApplyResources(this.ucFlaeche, "ucFlaeche");
			this.ucFlaeche.DisplayNameLabel = "Flaeche1";
			this.ucFlaeche.FillComboWithChild = false;
			this.ucFlaeche.GesamteBreite = false;
			this.ucFlaeche.IndexDataControl = 1;
			this.ucFlaeche.IstDateinameExport = false;
			this.ucFlaeche.IstDateinameImport = false;
			this.ucFlaeche.IstVerzeichnis = false;
			this.ucFlaeche.Isy_DisplayMember = "WertBedeutung";
			this.ucFlaeche.Isy_Nullable = true;
			this.ucFlaeche.Isy_TypeName = null;
			this.ucFlaeche.Isy_ValueMember = null;
			this.ucFlaeche.KeineEinheit = false;
			this.ucFlaeche.Multiline = false;
			this.ucFlaeche.Name = "ucFlaeche";
			this.ucFlaeche.RefCombo_EntityInListCondition = null;
			this.ucFlaeche.ReferenzAlsCombobox = false;
			this.ucFlaeche.ReferenzAlsComboboxNullable = false;
			this.ucFlaeche.ScrollbarsBeiTextfeld = ScrollBars.None;
			this.ucFlaeche.StringAlsCombobox = false;
			this.ucFlaeche.UseCompatibleTextRendering = false;
			// 
			// UCVersickerung
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.panel);
			this.Name = "UCVersickerung";
			this.panel.ResumeLayout(false);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
