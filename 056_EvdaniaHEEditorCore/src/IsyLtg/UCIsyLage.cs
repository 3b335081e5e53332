/*
 * Builds a Windows Forms panel with seven EvdaniaUserControl fields and a comment label. Each
 * field is bound through DataClass and DataMember to one property of IsyAnschlusspunktDO.
 * Positions and sizes come from this class's resources.
 */
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.IsyLtg
{
	public class UCIsyLage : EvdaniaControlContainer
	{
		private IContainer components = null;

		private EvdaniaUserControl ucKommentarLage;

		private EvdaniaUserControl ucLageOberflaeche;

		private EvdaniaUserControl ucOrtsteilname;

		private EvdaniaUserControl ucOrtsteilschluessel;

		private EvdaniaUserControl ucStrassenname;

		private EvdaniaUserControl ucStrassenschluessel;

		private EvdaniaUserControl ucUeberschwemmungsgebiet;

		private Label lblKommentar;


		public UCIsyLage()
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


		/// <summary>
		/// Layout stays suspended while all controls are set up and added, then resumes once, so
		/// the resource-based positions are applied together.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIsyLage));
			this.ucKommentarLage = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucLageOberflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucOrtsteilname = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucOrtsteilschluessel = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucStrassenname = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucStrassenschluessel = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucUeberschwemmungsgebiet = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.lblKommentar = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ucKommentarLage
			// 
			this.ucKommentarLage.DataClass = "IsyAnschlusspunktDO";
			this.ucKommentarLage.DataMember = "KommentarLage";
			resources.ApplyResources(this.ucKommentarLage, "ucKommentarLage");
			this.ucKommentarLage.FillComboWithChild = false;
			this.ucKommentarLage.GesamteBreite = true;
			this.ucKommentarLage.IndexDataControl = 3;
			this.ucKommentarLage.IstDateinameExport = false;
			this.ucKommentarLage.IstDateinameImport = false;
			this.ucKommentarLage.Isy_DisplayMember = "WertBedeutung";
			this.ucKommentarLage.Isy_Nullable = true;
			this.ucKommentarLage.Isy_TypeName = null;
			this.ucKommentarLage.Isy_ValueMember = null;
			this.ucKommentarLage.KeineEinheit = true;
			this.ucKommentarLage.Multiline = true;
			this.ucKommentarLage.Name = "ucKommentarLage";
			this.ucKommentarLage.RefCombo_EntityInListCondition = null;
			this.ucKommentarLage.ReferenzAlsCombobox = false;
			this.ucKommentarLage.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucKommentarLage.StringAlsCombobox = false;
			this.ucKommentarLage.UseCompatibleTextRendering = false;
			// 
			// ucLageOberflaeche
			// 
			this.ucLageOberflaeche.DataClass = "IsyAnschlusspunktDO";
			this.ucLageOberflaeche.DataMember = "LageOberflaeche";
			resources.ApplyResources(this.ucLageOberflaeche, "ucLageOberflaeche");
			this.ucLageOberflaeche.FillComboWithChild = false;
			this.ucLageOberflaeche.GesamteBreite = false;
			this.ucLageOberflaeche.IndexDataControl = 3;
			this.ucLageOberflaeche.IstDateinameExport = false;
			this.ucLageOberflaeche.IstDateinameImport = false;
			this.ucLageOberflaeche.Isy_DisplayMember = "WertBedeutung";
			this.ucLageOberflaeche.Isy_Nullable = true;
			this.ucLageOberflaeche.Isy_TypeName = "LageType";
			this.ucLageOberflaeche.Isy_ValueMember = "ByteWert";
			this.ucLageOberflaeche.KeineEinheit = false;
			this.ucLageOberflaeche.Multiline = false;
			this.ucLageOberflaeche.Name = "ucLageOberflaeche";
			this.ucLageOberflaeche.RefCombo_EntityInListCondition = null;
			this.ucLageOberflaeche.ReferenzAlsCombobox = false;
			this.ucLageOberflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucLageOberflaeche.StringAlsCombobox = false;
			this.ucLageOberflaeche.UseCompatibleTextRendering = false;
			// 
			// ucOrtsteilname
			// 
			this.ucOrtsteilname.DataClass = "IsyAnschlusspunktDO";
			this.ucOrtsteilname.DataMember = "Ortsteilname";
			resources.ApplyResources(this.ucOrtsteilname, "ucOrtsteilname");
			this.ucOrtsteilname.FillComboWithChild = false;
			this.ucOrtsteilname.GesamteBreite = false;
			this.ucOrtsteilname.IndexDataControl = 3;
			this.ucOrtsteilname.IstDateinameExport = false;
			this.ucOrtsteilname.IstDateinameImport = false;
			this.ucOrtsteilname.Isy_DisplayMember = "WertBedeutung";
			this.ucOrtsteilname.Isy_Nullable = true;
			this.ucOrtsteilname.Isy_TypeName = null;
			this.ucOrtsteilname.Isy_ValueMember = null;
			this.ucOrtsteilname.KeineEinheit = false;
			this.ucOrtsteilname.Multiline = false;
			this.ucOrtsteilname.Name = "ucOrtsteilname";
			this.ucOrtsteilname.RefCombo_EntityInListCondition = null;
			this.ucOrtsteilname.ReferenzAlsCombobox = false;
			this.ucOrtsteilname.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucOrtsteilname.StringAlsCombobox = false;
			this.ucOrtsteilname.UseCompatibleTextRendering = false;
			// 
			// ucOrtsteilschluessel
			// 
			this.ucOrtsteilschluessel.DataClass = "IsyAnschlusspunktDO";
			this.ucOrtsteilschluessel.DataMember = "Ortsteilschluessel";
			resources.ApplyResources(this.ucOrtsteilschluessel, "ucOrtsteilschluessel");
			this.ucOrtsteilschluessel.FillComboWithChild = false;
			this.ucOrtsteilschluessel.GesamteBreite = false;
			this.ucOrtsteilschluessel.IndexDataControl = 3;
			this.ucOrtsteilschluessel.IstDateinameExport = false;
			this.ucOrtsteilschluessel.IstDateinameImport = false;
			this.ucOrtsteilschluessel.Isy_DisplayMember = "WertBedeutung";
			this.ucOrtsteilschluessel.Isy_Nullable = true;
			this.ucOrtsteilschluessel.Isy_TypeName = null;
			this.ucOrtsteilschluessel.Isy_ValueMember = null;
			this.ucOrtsteilschluessel.KeineEinheit = false;
			this.ucOrtsteilschluessel.Multiline = false;
			this.ucOrtsteilschluessel.Name = "ucOrtsteilschluessel";
			this.ucOrtsteilschluessel.RefCombo_EntityInListCondition = null;
			this.ucOrtsteilschluessel.ReferenzAlsCombobox = false;
			this.ucOrtsteilschluessel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucOrtsteilschluessel.StringAlsCombobox = false;
			this.ucOrtsteilschluessel.UseCompatibleTextRendering = false;
			// 
			// ucStrassenname
			// 
			this.ucStrassenname.DataClass = "IsyAnschlusspunktDO";
			this.ucStrassenname.DataMember = "Strassenname";
			resources.ApplyResources(this.ucStrassenname, "ucStrassenname");
			this.ucStrassenname.FillComboWithChild = false;
			this.ucStrassenname.GesamteBreite = false;
			this.ucStrassenname.IndexDataControl = 3;
			this.ucStrassenname.IstDateinameExport = false;
			this.ucStrassenname.IstDateinameImport = false;
			this.ucStrassenname.Isy_DisplayMember = "WertBedeutung";
			this.ucStrassenname.Isy_Nullable = true;
			this.ucStrassenname.Isy_TypeName = null;
			this.ucStrassenname.Isy_ValueMember = null;
			this.ucStrassenname.KeineEinheit = false;
			this.ucStrassenname.Multiline = false;
			this.ucStrassenname.Name = "ucStrassenname";
			this.ucStrassenname.RefCombo_EntityInListCondition = null;
			this.ucStrassenname.ReferenzAlsCombobox = false;
			this.ucStrassenname.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucStrassenname.StringAlsCombobox = false;
			this.ucStrassenname.UseCompatibleTextRendering = false;
			// 
			// ucStrassenschluessel
			// 
			this.ucStrassenschluessel.DataClass = "IsyAnschlusspunktDO";
			this.ucStrassenschluessel.DataMember = "Strassenschluessel1";
			resources.ApplyResources(this.ucStrassenschluessel, "ucStrassenschluessel");
			this.ucStrassenschluessel.FillComboWithChild = false;
			this.ucStrassenschluessel.GesamteBreite = false;
			this.ucStrassenschluessel.IndexDataControl = 3;
			this.ucStrassenschluessel.IstDateinameExport = false;
			this.ucStrassenschluessel.IstDateinameImport = false;
			this.ucStrassenschluessel.Isy_DisplayMember = "WertBedeutung";
			this.ucStrassenschluessel.Isy_Nullable = true;
			this.ucStrassenschluessel.Isy_TypeName = null;
			this.ucStrassenschluessel.Isy_ValueMember = null;
			this.ucStrassenschluessel.KeineEinheit = false;
			this.ucStrassenschluessel.Multiline = false;
			this.ucStrassenschluessel.Name = "ucStrassenschluessel";
			this.ucStrassenschluessel.RefCombo_EntityInListCondition = null;
			this.ucStrassenschluessel.ReferenzAlsCombobox = false;
			this.ucStrassenschluessel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucStrassenschluessel.StringAlsCombobox = false;
			this.ucStrassenschluessel.UseCompatibleTextRendering = false;
			// 
			// ucUeberschwemmungsgebiet
			// 
			this.ucUeberschwemmungsgebiet.DataClass = "IsyAnschlusspunktDO";
			this.ucUeberschwemmungsgebiet.DataMember = "UeberschwGebiet";
			resources.ApplyResources(this.ucUeberschwemmungsgebiet, "ucUeberschwemmungsgebiet");
			this.ucUeberschwemmungsgebiet.FillComboWithChild = false;
			this.ucUeberschwemmungsgebiet.GesamteBreite = false;
			this.ucUeberschwemmungsgebiet.IndexDataControl = 4;
			this.ucUeberschwemmungsgebiet.IstDateinameExport = false;
			this.ucUeberschwemmungsgebiet.IstDateinameImport = false;
			this.ucUeberschwemmungsgebiet.Isy_DisplayMember = "WertBedeutung";
			this.ucUeberschwemmungsgebiet.Isy_Nullable = true;
			this.ucUeberschwemmungsgebiet.Isy_TypeName = null;
			this.ucUeberschwemmungsgebiet.Isy_ValueMember = null;
			this.ucUeberschwemmungsgebiet.KeineEinheit = false;
			this.ucUeberschwemmungsgebiet.Multiline = false;
			this.ucUeberschwemmungsgebiet.Name = "ucUeberschwemmungsgebiet";
			this.ucUeberschwemmungsgebiet.RefCombo_EntityInListCondition = null;
			this.ucUeberschwemmungsgebiet.ReferenzAlsCombobox = false;
			this.ucUeberschwemmungsgebiet.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucUeberschwemmungsgebiet.StringAlsCombobox = false;
			this.ucUeberschwemmungsgebiet.UseCompatibleTextRendering = false;
			// 
			// lblKommentar
			// 
			resources.ApplyResources(this.lblKommentar, "lblKommentar");
			this.lblKommentar.Name = "lblKommentar";
			// 
			// UCIsyLage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.lblKommentar);
			this.Controls.Add(this.ucUeberschwemmungsgebiet);
			this.Controls.Add(this.ucKommentarLage);
			this.Controls.Add(this.ucLageOberflaeche);
			this.Controls.Add(this.ucOrtsteilname);
			this.Controls.Add(this.ucOrtsteilschluessel);
			this.Controls.Add(this.ucStrassenname);
			this.Controls.Add(this.ucStrassenschluessel);
			this.Name = "UCIsyLage";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
