/*
 * Lays out a panel of EvdaniaUserControl fields, each bound by DataClass and DataMember to a
 * property of IsyAnschlusspunktDO, plus a comment label. Sizes, positions and texts come from the
 * resource file through ApplyResources. Four fields also name an Isy type, with Wert or Int16Wert
 * as value member.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core.IsyLtg
{
	public class UCGeometrieAllgemein : EvdaniaControlContainer
	{
		private System.ComponentModel.IContainer components;
		private EvdaniaUserControl ucGeomHoehenGenKl;
		private EvdaniaUserControl ucGeomLageGenKl;
		private EvdaniaUserControl ucGeoObjekttyp;
		private EvdaniaUserControl ucGeoObjektart;
		private EvdaniaUserControl ucGeomVorlBez;
		private EvdaniaUserControl ucGeomDtHerk;
		private EvdaniaUserControl ucGeomKommentar;
		private Label lblKommentar;
		private EvdaniaUserControl evdaniaUserControl1;

		public UCGeometrieAllgemein()
		{
			InitializeComponent();
		}

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGeometrieAllgemein));
			this.ucGeomHoehenGenKl = new EvdaniaUserControl();
			this.ucGeomLageGenKl = new EvdaniaUserControl();
			this.ucGeoObjekttyp = new EvdaniaUserControl();
			this.ucGeoObjektart = new EvdaniaUserControl();
			this.ucGeomVorlBez = new EvdaniaUserControl();
			this.ucGeomDtHerk = new EvdaniaUserControl();
			this.ucGeomKommentar = new EvdaniaUserControl();
			this.lblKommentar = new Label();
			this.evdaniaUserControl1 = new EvdaniaUserControl();
			this.SuspendLayout();
			// 
			// ucGeomHoehenGenKl
			// 
			this.ucGeomHoehenGenKl.ControlPosition = 125;
			this.ucGeomHoehenGenKl.DataClass = "IsyAnschlusspunktDO";
			this.ucGeomHoehenGenKl.DataMember = "GeomHoehenGenKlStr";
			resources.ApplyResources(this.ucGeomHoehenGenKl, "ucGeomHoehenGenKl");
			this.ucGeomHoehenGenKl.FillComboWithChild = false;
			this.ucGeomHoehenGenKl.GesamteBreite = false;
			this.ucGeomHoehenGenKl.IndexDataControl = 1;
			this.ucGeomHoehenGenKl.IstDateinameExport = false;
			this.ucGeomHoehenGenKl.IstDateinameImport = false;
			this.ucGeomHoehenGenKl.Isy_DisplayMember = "WertBedeutung";
			this.ucGeomHoehenGenKl.Isy_Nullable = true;
			this.ucGeomHoehenGenKl.Isy_TypeName = "HoehengenauigkeitsklasseType";
			this.ucGeomHoehenGenKl.Isy_ValueMember = "Wert";
			this.ucGeomHoehenGenKl.KeineEinheit = false;
			this.ucGeomHoehenGenKl.Multiline = false;
			this.ucGeomHoehenGenKl.Name = "ucGeomHoehenGenKl";
			this.ucGeomHoehenGenKl.RefCombo_EntityInListCondition = null;
			this.ucGeomHoehenGenKl.ReferenzAlsCombobox = false;
			this.ucGeomHoehenGenKl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucGeomHoehenGenKl.StringAlsCombobox = false;
			this.ucGeomHoehenGenKl.UseCompatibleTextRendering = false;
			// 
			// ucGeomLageGenKl
			// 
			this.ucGeomLageGenKl.ControlPosition = 125;
			this.ucGeomLageGenKl.DataClass = "IsyAnschlusspunktDO";
			this.ucGeomLageGenKl.DataMember = "GeomLageGenKlStr";
			resources.ApplyResources(this.ucGeomLageGenKl, "ucGeomLageGenKl");
			this.ucGeomLageGenKl.FillComboWithChild = false;
			this.ucGeomLageGenKl.GesamteBreite = false;
			this.ucGeomLageGenKl.IndexDataControl = 1;
			this.ucGeomLageGenKl.IstDateinameExport = false;
			this.ucGeomLageGenKl.IstDateinameImport = false;
			this.ucGeomLageGenKl.Isy_DisplayMember = "WertBedeutung";
			this.ucGeomLageGenKl.Isy_Nullable = true;
			this.ucGeomLageGenKl.Isy_TypeName = "LagegenauigkeitsklasseType";
			this.ucGeomLageGenKl.Isy_ValueMember = "Wert";
			this.ucGeomLageGenKl.KeineEinheit = false;
			this.ucGeomLageGenKl.Multiline = false;
			this.ucGeomLageGenKl.Name = "ucGeomLageGenKl";
			this.ucGeomLageGenKl.RefCombo_EntityInListCondition = null;
			this.ucGeomLageGenKl.ReferenzAlsCombobox = false;
			this.ucGeomLageGenKl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucGeomLageGenKl.StringAlsCombobox = false;
			this.ucGeomLageGenKl.UseCompatibleTextRendering = false;
			// 
			// ucGeoObjekttyp
			// 
			this.ucGeoObjekttyp.ControlPosition = 125;
			this.ucGeoObjekttyp.DataClass = "IsyAnschlusspunktDO";
			this.ucGeoObjekttyp.DataMember = "GeoObjekttypStr";
			resources.ApplyResources(this.ucGeoObjekttyp, "ucGeoObjekttyp");
			this.ucGeoObjekttyp.FillComboWithChild = false;
			this.ucGeoObjekttyp.GesamteBreite = false;
			this.ucGeoObjekttyp.IndexDataControl = 1;
			this.ucGeoObjekttyp.IstDateinameExport = false;
			this.ucGeoObjekttyp.IstDateinameImport = false;
			this.ucGeoObjekttyp.Isy_DisplayMember = "WertBedeutung";
			this.ucGeoObjekttyp.Isy_Nullable = true;
			this.ucGeoObjekttyp.Isy_TypeName = "GeoObjektTypType";
			this.ucGeoObjekttyp.Isy_ValueMember = "Wert";
			this.ucGeoObjekttyp.KeineEinheit = false;
			this.ucGeoObjekttyp.Multiline = false;
			this.ucGeoObjekttyp.Name = "ucGeoObjekttyp";
			this.ucGeoObjekttyp.RefCombo_EntityInListCondition = null;
			this.ucGeoObjekttyp.ReferenzAlsCombobox = false;
			this.ucGeoObjekttyp.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucGeoObjekttyp.StringAlsCombobox = false;
			this.ucGeoObjekttyp.UseCompatibleTextRendering = false;
			// 
			// ucGeoObjektart
			// 
			this.ucGeoObjektart.ControlPosition = 125;
			this.ucGeoObjektart.DataClass = "IsyAnschlusspunktDO";
			this.ucGeoObjektart.DataMember = "GeoObjektart";
			resources.ApplyResources(this.ucGeoObjektart, "ucGeoObjektart");
			this.ucGeoObjektart.FillComboWithChild = false;
			this.ucGeoObjektart.GesamteBreite = false;
			this.ucGeoObjektart.IndexDataControl = 1;
			this.ucGeoObjektart.IstDateinameExport = false;
			this.ucGeoObjektart.IstDateinameImport = false;
			this.ucGeoObjektart.Isy_DisplayMember = "WertBedeutung";
			this.ucGeoObjektart.Isy_Nullable = true;
			this.ucGeoObjektart.Isy_TypeName = "GeoObjektartType";
			this.ucGeoObjektart.Isy_ValueMember = "Int16Wert";
			this.ucGeoObjektart.KeineEinheit = false;
			this.ucGeoObjektart.Multiline = false;
			this.ucGeoObjektart.Name = "ucGeoObjektart";
			this.ucGeoObjektart.RefCombo_EntityInListCondition = null;
			this.ucGeoObjektart.ReferenzAlsCombobox = false;
			this.ucGeoObjektart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucGeoObjektart.StringAlsCombobox = false;
			this.ucGeoObjektart.UseCompatibleTextRendering = false;
			// 
			// ucGeomVorlBez
			// 
			this.ucGeomVorlBez.ControlPosition = 125;
			this.ucGeomVorlBez.DataClass = "IsyAnschlusspunktDO";
			this.ucGeomVorlBez.DataMember = "GeomVorlBez";
			resources.ApplyResources(this.ucGeomVorlBez, "ucGeomVorlBez");
			this.ucGeomVorlBez.FillComboWithChild = false;
			this.ucGeomVorlBez.GesamteBreite = false;
			this.ucGeomVorlBez.IndexDataControl = 1;
			this.ucGeomVorlBez.IstDateinameExport = false;
			this.ucGeomVorlBez.IstDateinameImport = false;
			this.ucGeomVorlBez.Isy_DisplayMember = null;
			this.ucGeomVorlBez.Isy_Nullable = false;
			this.ucGeomVorlBez.Isy_TypeName = null;
			this.ucGeomVorlBez.Isy_ValueMember = null;
			this.ucGeomVorlBez.KeineEinheit = false;
			this.ucGeomVorlBez.Multiline = false;
			this.ucGeomVorlBez.Name = "ucGeomVorlBez";
			this.ucGeomVorlBez.RefCombo_EntityInListCondition = null;
			this.ucGeomVorlBez.ReferenzAlsCombobox = false;
			this.ucGeomVorlBez.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucGeomVorlBez.StringAlsCombobox = false;
			this.ucGeomVorlBez.UseCompatibleTextRendering = false;
			// 
			// ucGeomDtHerk
			// 
			this.ucGeomDtHerk.ControlPosition = 125;
			this.ucGeomDtHerk.DataClass = "IsyAnschlusspunktDO";
			this.ucGeomDtHerk.DataMember = "GeomDtHerk";
			resources.ApplyResources(this.ucGeomDtHerk, "ucGeomDtHerk");
			this.ucGeomDtHerk.FillComboWithChild = false;
			this.ucGeomDtHerk.GesamteBreite = false;
			this.ucGeomDtHerk.IndexDataControl = 1;
			this.ucGeomDtHerk.IstDateinameExport = false;
			this.ucGeomDtHerk.IstDateinameImport = false;
			this.ucGeomDtHerk.Isy_DisplayMember = null;
			this.ucGeomDtHerk.Isy_Nullable = false;
			this.ucGeomDtHerk.Isy_TypeName = null;
			this.ucGeomDtHerk.Isy_ValueMember = null;
			this.ucGeomDtHerk.KeineEinheit = false;
			this.ucGeomDtHerk.Multiline = false;
			this.ucGeomDtHerk.Name = "ucGeomDtHerk";
			this.ucGeomDtHerk.RefCombo_EntityInListCondition = null;
			this.ucGeomDtHerk.ReferenzAlsCombobox = false;
			this.ucGeomDtHerk.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucGeomDtHerk.StringAlsCombobox = false;
			this.ucGeomDtHerk.UseCompatibleTextRendering = false;
			// 
			// ucGeomKommentar
			// 
			this.ucGeomKommentar.DataClass = "IsyAnschlusspunktDO";
			this.ucGeomKommentar.DataMember = "GeomKommentar";
			resources.ApplyResources(this.ucGeomKommentar, "ucGeomKommentar");
			this.ucGeomKommentar.FillComboWithChild = false;
			this.ucGeomKommentar.GesamteBreite = true;
			this.ucGeomKommentar.IndexDataControl = 4;
			this.ucGeomKommentar.IstDateinameExport = false;
			this.ucGeomKommentar.IstDateinameImport = false;
			this.ucGeomKommentar.Isy_DisplayMember = null;
			this.ucGeomKommentar.Isy_Nullable = false;
			this.ucGeomKommentar.Isy_TypeName = null;
			this.ucGeomKommentar.Isy_ValueMember = null;
			this.ucGeomKommentar.KeineEinheit = true;
			this.ucGeomKommentar.Multiline = true;
			this.ucGeomKommentar.Name = "ucGeomKommentar";
			this.ucGeomKommentar.RefCombo_EntityInListCondition = null;
			this.ucGeomKommentar.ReferenzAlsCombobox = false;
			this.ucGeomKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucGeomKommentar.StringAlsCombobox = false;
			this.ucGeomKommentar.UseCompatibleTextRendering = false;
			// 
			// lblKommentar
			// 
			resources.ApplyResources(this.lblKommentar, "lblKommentar");
			this.lblKommentar.Name = "lblKommentar";
			// 
			// evdaniaUserControl1
			// 
			this.evdaniaUserControl1.ControlPosition = 125;
			this.evdaniaUserControl1.DataClass = "IsyAnschlusspunktDO";
			this.evdaniaUserControl1.DataMember = "GeomCRSLage";
			resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
			this.evdaniaUserControl1.FillComboWithChild = false;
			this.evdaniaUserControl1.GesamteBreite = false;
			this.evdaniaUserControl1.IndexDataControl = 1;
			this.evdaniaUserControl1.IstDateinameExport = false;
			this.evdaniaUserControl1.IstDateinameImport = false;
			this.evdaniaUserControl1.Isy_DisplayMember = null;
			this.evdaniaUserControl1.Isy_Nullable = false;
			this.evdaniaUserControl1.Isy_TypeName = null;
			this.evdaniaUserControl1.Isy_ValueMember = null;
			this.evdaniaUserControl1.KeineEinheit = false;
			this.evdaniaUserControl1.Multiline = false;
			this.evdaniaUserControl1.Name = "evdaniaUserControl1";
			this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
			this.evdaniaUserControl1.ReferenzAlsCombobox = false;
			this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.evdaniaUserControl1.StringAlsCombobox = false;
			this.evdaniaUserControl1.UseCompatibleTextRendering = false;
			// 
			// UCGeometrieAllgemein
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.evdaniaUserControl1);
			this.Controls.Add(this.lblKommentar);
			this.Controls.Add(this.ucGeomKommentar);
			this.Controls.Add(this.ucGeomDtHerk);
			this.Controls.Add(this.ucGeomHoehenGenKl);
			this.Controls.Add(this.ucGeomLageGenKl);
			this.Controls.Add(this.ucGeoObjekttyp);
			this.Controls.Add(this.ucGeoObjektart);
			this.Controls.Add(this.ucGeomVorlBez);
			this.Name = "UCGeometrieAllgemein";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
