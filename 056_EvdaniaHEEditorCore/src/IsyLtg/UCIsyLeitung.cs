/*
 * Builds a Windows Forms panel with seven EvdaniaUserControl fields, each bound through DataClass
 * and DataMember to an IsyLeitungDO property. The layout comes from this class's resources.
 */
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.IsyLtg
{
	public class UCIsyLeitung : EvdaniaControlContainer
	{
		private IContainer components = null;

		private EvdaniaUserControl ucLeitungsfunktion;

		private EvdaniaUserControl ucInnenschutz;

		private EvdaniaUserControl ucAuskleidung;

		private EvdaniaUserControl ucMaterialAuskleidung;

		private EvdaniaUserControl ucNenndruck;

		private EvdaniaUserControl ucDruckverfahren;

		/// <summary>
		/// Bound to the Rueckstausicherung member and labelled "Rückstausich.", with KeineEinheit
		/// set to true.
		/// </summary>
		private EvdaniaUserControl evdaniaUserControl1;


		public UCIsyLeitung()
		{
			this.InitializeComponent();
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIsyLeitung));
			this.ucLeitungsfunktion = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucInnenschutz = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucAuskleidung = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucMaterialAuskleidung = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucNenndruck = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucDruckverfahren = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.SuspendLayout();
			// 
			// ucLeitungsfunktion
			// 
			this.ucLeitungsfunktion.DataClass = "IsyLeitungDO";
			this.ucLeitungsfunktion.DataMember = "LeitungsFunktion";
			resources.ApplyResources(this.ucLeitungsfunktion, "ucLeitungsfunktion");
			this.ucLeitungsfunktion.DisplayNameLabel = "Leitungsfunktion";
			this.ucLeitungsfunktion.FillComboWithChild = false;
			this.ucLeitungsfunktion.GesamteBreite = false;
			this.ucLeitungsfunktion.IndexDataControl = 3;
			this.ucLeitungsfunktion.IstDateinameExport = false;
			this.ucLeitungsfunktion.IstDateinameImport = false;
			this.ucLeitungsfunktion.IstVerzeichnis = false;
			this.ucLeitungsfunktion.Isy_DisplayMember = "WertBedeutung";
			this.ucLeitungsfunktion.Isy_Nullable = true;
			this.ucLeitungsfunktion.Isy_TypeName = "LeitungsFunktionType";
			this.ucLeitungsfunktion.Isy_ValueMember = "ByteWert";
			this.ucLeitungsfunktion.KeineEinheit = false;
			this.ucLeitungsfunktion.Multiline = false;
			this.ucLeitungsfunktion.Name = "ucLeitungsfunktion";
			this.ucLeitungsfunktion.RefCombo_EntityInListCondition = null;
			this.ucLeitungsfunktion.ReferenzAlsCombobox = false;
			this.ucLeitungsfunktion.ReferenzAlsComboboxNullable = false;
			this.ucLeitungsfunktion.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucLeitungsfunktion.StringAlsCombobox = false;
			this.ucLeitungsfunktion.UseCompatibleTextRendering = false;
			// 
			// ucInnenschutz
			// 
			this.ucInnenschutz.DataClass = "IsyLeitungDO";
			this.ucInnenschutz.DataMember = "Innenschutz";
			resources.ApplyResources(this.ucInnenschutz, "ucInnenschutz");
			this.ucInnenschutz.DisplayNameLabel = "Innenschutz";
			this.ucInnenschutz.FillComboWithChild = false;
			this.ucInnenschutz.GesamteBreite = false;
			this.ucInnenschutz.IndexDataControl = 3;
			this.ucInnenschutz.IstDateinameExport = false;
			this.ucInnenschutz.IstDateinameImport = false;
			this.ucInnenschutz.IstVerzeichnis = false;
			this.ucInnenschutz.Isy_DisplayMember = "WertBedeutung";
			this.ucInnenschutz.Isy_Nullable = true;
			this.ucInnenschutz.Isy_TypeName = "InnenschutzType";
			this.ucInnenschutz.Isy_ValueMember = "Wert";
			this.ucInnenschutz.KeineEinheit = false;
			this.ucInnenschutz.Multiline = false;
			this.ucInnenschutz.Name = "ucInnenschutz";
			this.ucInnenschutz.RefCombo_EntityInListCondition = null;
			this.ucInnenschutz.ReferenzAlsCombobox = false;
			this.ucInnenschutz.ReferenzAlsComboboxNullable = false;
			this.ucInnenschutz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucInnenschutz.StringAlsCombobox = false;
			this.ucInnenschutz.UseCompatibleTextRendering = false;
			// 
			// ucAuskleidung
			// 
			this.ucAuskleidung.DataClass = "IsyLeitungDO";
			this.ucAuskleidung.DataMember = "Auskleidung";
			resources.ApplyResources(this.ucAuskleidung, "ucAuskleidung");
			this.ucAuskleidung.DisplayNameLabel = "Auskleidung";
			this.ucAuskleidung.FillComboWithChild = false;
			this.ucAuskleidung.GesamteBreite = false;
			this.ucAuskleidung.IndexDataControl = 3;
			this.ucAuskleidung.IstDateinameExport = false;
			this.ucAuskleidung.IstDateinameImport = false;
			this.ucAuskleidung.IstVerzeichnis = false;
			this.ucAuskleidung.Isy_DisplayMember = "WertBedeutung";
			this.ucAuskleidung.Isy_Nullable = true;
			this.ucAuskleidung.Isy_TypeName = "AuskleidungType";
			this.ucAuskleidung.Isy_ValueMember = "ByteWert";
			this.ucAuskleidung.KeineEinheit = false;
			this.ucAuskleidung.Multiline = false;
			this.ucAuskleidung.Name = "ucAuskleidung";
			this.ucAuskleidung.RefCombo_EntityInListCondition = null;
			this.ucAuskleidung.ReferenzAlsCombobox = false;
			this.ucAuskleidung.ReferenzAlsComboboxNullable = false;
			this.ucAuskleidung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucAuskleidung.StringAlsCombobox = false;
			this.ucAuskleidung.UseCompatibleTextRendering = false;
			// 
			// ucMaterialAuskleidung
			// 
			this.ucMaterialAuskleidung.DataClass = "IsyLeitungDO";
			this.ucMaterialAuskleidung.DataMember = "MaterialAuskleidung";
			resources.ApplyResources(this.ucMaterialAuskleidung, "ucMaterialAuskleidung");
			this.ucMaterialAuskleidung.DisplayNameLabel = "Material Auskleidung";
			this.ucMaterialAuskleidung.FillComboWithChild = false;
			this.ucMaterialAuskleidung.GesamteBreite = false;
			this.ucMaterialAuskleidung.IndexDataControl = 3;
			this.ucMaterialAuskleidung.IstDateinameExport = false;
			this.ucMaterialAuskleidung.IstDateinameImport = false;
			this.ucMaterialAuskleidung.IstVerzeichnis = false;
			this.ucMaterialAuskleidung.Isy_DisplayMember = "WertBedeutung";
			this.ucMaterialAuskleidung.Isy_Nullable = true;
			this.ucMaterialAuskleidung.Isy_TypeName = "MaterialType";
			this.ucMaterialAuskleidung.Isy_ValueMember = "Wert";
			this.ucMaterialAuskleidung.KeineEinheit = false;
			this.ucMaterialAuskleidung.Multiline = false;
			this.ucMaterialAuskleidung.Name = "ucMaterialAuskleidung";
			this.ucMaterialAuskleidung.RefCombo_EntityInListCondition = null;
			this.ucMaterialAuskleidung.ReferenzAlsCombobox = false;
			this.ucMaterialAuskleidung.ReferenzAlsComboboxNullable = false;
			this.ucMaterialAuskleidung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucMaterialAuskleidung.StringAlsCombobox = false;
			this.ucMaterialAuskleidung.UseCompatibleTextRendering = false;
			// 
			// ucNenndruck
			// 
			this.ucNenndruck.DataClass = "IsyLeitungDO";
			this.ucNenndruck.DataMember = "Nenndruck";
			resources.ApplyResources(this.ucNenndruck, "ucNenndruck");
			this.ucNenndruck.DisplayNameLabel = "Nenndruck";
			this.ucNenndruck.FillComboWithChild = false;
			this.ucNenndruck.GesamteBreite = false;
			this.ucNenndruck.IndexDataControl = 3;
			this.ucNenndruck.IstDateinameExport = false;
			this.ucNenndruck.IstDateinameImport = false;
			this.ucNenndruck.IstVerzeichnis = false;
			this.ucNenndruck.Isy_DisplayMember = "WertBedeutung";
			this.ucNenndruck.Isy_Nullable = true;
			this.ucNenndruck.Isy_TypeName = null;
			this.ucNenndruck.Isy_ValueMember = null;
			this.ucNenndruck.KeineEinheit = false;
			this.ucNenndruck.Multiline = false;
			this.ucNenndruck.Name = "ucNenndruck";
			this.ucNenndruck.RefCombo_EntityInListCondition = null;
			this.ucNenndruck.ReferenzAlsCombobox = false;
			this.ucNenndruck.ReferenzAlsComboboxNullable = false;
			this.ucNenndruck.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucNenndruck.StringAlsCombobox = false;
			this.ucNenndruck.UseCompatibleTextRendering = false;
			// 
			// ucDruckverfahren
			// 
			this.ucDruckverfahren.DataClass = "IsyLeitungDO";
			this.ucDruckverfahren.DataMember = "Druckverfahren";
			resources.ApplyResources(this.ucDruckverfahren, "ucDruckverfahren");
			this.ucDruckverfahren.DisplayNameLabel = "Druckverfahren";
			this.ucDruckverfahren.FillComboWithChild = false;
			this.ucDruckverfahren.GesamteBreite = false;
			this.ucDruckverfahren.IndexDataControl = 3;
			this.ucDruckverfahren.IstDateinameExport = false;
			this.ucDruckverfahren.IstDateinameImport = false;
			this.ucDruckverfahren.IstVerzeichnis = false;
			this.ucDruckverfahren.Isy_DisplayMember = "WertBedeutung";
			this.ucDruckverfahren.Isy_Nullable = true;
			this.ucDruckverfahren.Isy_TypeName = "DruckverfahrenType";
			this.ucDruckverfahren.Isy_ValueMember = "ByteWert";
			this.ucDruckverfahren.KeineEinheit = false;
			this.ucDruckverfahren.Multiline = false;
			this.ucDruckverfahren.Name = "ucDruckverfahren";
			this.ucDruckverfahren.RefCombo_EntityInListCondition = null;
			this.ucDruckverfahren.ReferenzAlsCombobox = false;
			this.ucDruckverfahren.ReferenzAlsComboboxNullable = false;
			this.ucDruckverfahren.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucDruckverfahren.StringAlsCombobox = false;
			this.ucDruckverfahren.UseCompatibleTextRendering = false;
			// 
			// evdaniaUserControl1
			// 
			this.evdaniaUserControl1.DataClass = "IsyLeitungDO";
			this.evdaniaUserControl1.DataMember = "Rueckstausicherung";
			resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
			this.evdaniaUserControl1.DisplayNameLabel = "Rückstausich.";
			this.evdaniaUserControl1.FillComboWithChild = false;
			this.evdaniaUserControl1.GesamteBreite = false;
			this.evdaniaUserControl1.IndexDataControl = 3;
			this.evdaniaUserControl1.IstDateinameExport = false;
			this.evdaniaUserControl1.IstDateinameImport = false;
			this.evdaniaUserControl1.IstVerzeichnis = false;
			this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
			this.evdaniaUserControl1.Isy_Nullable = true;
			this.evdaniaUserControl1.Isy_TypeName = "RueckstausicherungType";
			this.evdaniaUserControl1.Isy_ValueMember = "ByteWert";
			this.evdaniaUserControl1.KeineEinheit = true;
			this.evdaniaUserControl1.Multiline = false;
			this.evdaniaUserControl1.Name = "evdaniaUserControl1";
			this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
			this.evdaniaUserControl1.ReferenzAlsCombobox = false;
			this.evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
			this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.evdaniaUserControl1.StringAlsCombobox = false;
			this.evdaniaUserControl1.UseCompatibleTextRendering = false;
			// 
			// UCIsyLeitung
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.evdaniaUserControl1);
			this.Controls.Add(this.ucDruckverfahren);
			this.Controls.Add(this.ucNenndruck);
			this.Controls.Add(this.ucMaterialAuskleidung);
			this.Controls.Add(this.ucAuskleidung);
			this.Controls.Add(this.ucInnenschutz);
			this.Controls.Add(this.ucLeitungsfunktion);
			this.Name = "UCIsyLeitung";
			this.ResumeLayout(false);

		}
	}
}
