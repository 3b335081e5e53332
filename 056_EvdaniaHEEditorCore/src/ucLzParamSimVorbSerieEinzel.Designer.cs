namespace Evdania.HE_Editor.Core
{
	partial class UCLzParamSimVorbSerieEinzel
	{
		private System.ComponentModel.IContainer components;
		private Evdania.Gui.Forms.EvdaniaUserControl ucLeerlaufzeitHEserie;
		private Evdania.Gui.Forms.EvdaniaUserControl ucExtranSerie;
		private Evdania.Gui.Forms.EvdaniaUserControl ucHystemSerie;
		private UCLangzeitBatch ucLangzeitBatch1;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamSimVorbSerieEinzel));
			this.ucLeerlaufzeitHEserie = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucExtranSerie = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucHystemSerie = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucLangzeitBatch1 = new UCLangzeitBatch();
			this.SuspendLayout();
			// 
			// ucLeerlaufzeitHEserie
			// 
			this.ucLeerlaufzeitHEserie.DataClass = "LangzeitParametersatzDO";
			this.ucLeerlaufzeitHEserie.DataMember = "LeerlaufzeitHHMM";
			resources.ApplyResources(this.ucLeerlaufzeitHEserie, "ucLeerlaufzeitHEserie");
			this.ucLeerlaufzeitHEserie.DisplayNameLabel = "Nachlaufzeit";
			this.ucLeerlaufzeitHEserie.FillComboWithChild = false;
			this.ucLeerlaufzeitHEserie.GesamteBreite = false;
			this.ucLeerlaufzeitHEserie.IndexDataControl = 3;
			this.ucLeerlaufzeitHEserie.IstDateinameExport = false;
			this.ucLeerlaufzeitHEserie.IstDateinameImport = false;
			this.ucLeerlaufzeitHEserie.IstVerzeichnis = false;
			this.ucLeerlaufzeitHEserie.Isy_DisplayMember = "WertBedeutung";
			this.ucLeerlaufzeitHEserie.Isy_Nullable = true;
			this.ucLeerlaufzeitHEserie.Isy_TypeName = null;
			this.ucLeerlaufzeitHEserie.Isy_ValueMember = null;
			this.ucLeerlaufzeitHEserie.KeineEinheit = false;
			this.ucLeerlaufzeitHEserie.Multiline = false;
			this.ucLeerlaufzeitHEserie.Name = "ucLeerlaufzeitHEserie";
			this.ucLeerlaufzeitHEserie.RefCombo_EntityInListCondition = null;
			this.ucLeerlaufzeitHEserie.ReferenzAlsCombobox = false;
			this.ucLeerlaufzeitHEserie.ReferenzAlsComboboxNullable = false;
			this.ucLeerlaufzeitHEserie.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucLeerlaufzeitHEserie.StringAlsCombobox = false;
			this.ucLeerlaufzeitHEserie.UseCompatibleTextRendering = false;
			// 
			// ucExtranSerie
			// 
			this.ucExtranSerie.DataClass = "LangzeitParametersatzDO";
			this.ucExtranSerie.DataMember = "Extran";
			resources.ApplyResources(this.ucExtranSerie, "ucExtranSerie");
			this.ucExtranSerie.DisplayNameLabel = "Extran";
			this.ucExtranSerie.FillComboWithChild = false;
			this.ucExtranSerie.GesamteBreite = false;
			this.ucExtranSerie.IndexDataControl = 2;
			this.ucExtranSerie.IstDateinameExport = false;
			this.ucExtranSerie.IstDateinameImport = false;
			this.ucExtranSerie.IstVerzeichnis = false;
			this.ucExtranSerie.Isy_DisplayMember = "WertBedeutung";
			this.ucExtranSerie.Isy_Nullable = true;
			this.ucExtranSerie.Isy_TypeName = null;
			this.ucExtranSerie.Isy_ValueMember = null;
			this.ucExtranSerie.KeineEinheit = false;
			this.ucExtranSerie.Multiline = false;
			this.ucExtranSerie.Name = "ucExtranSerie";
			this.ucExtranSerie.RefCombo_EntityInListCondition = null;
			this.ucExtranSerie.ReferenzAlsCombobox = true;
			this.ucExtranSerie.ReferenzAlsComboboxNullable = false;
			this.ucExtranSerie.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucExtranSerie.StringAlsCombobox = false;
			this.ucExtranSerie.UseCompatibleTextRendering = false;
			// 
			// ucHystemSerie
			// 
			this.ucHystemSerie.DataClass = "LangzeitParametersatzDO";
			this.ucHystemSerie.DataMember = "Hystem";
			resources.ApplyResources(this.ucHystemSerie, "ucHystemSerie");
			this.ucHystemSerie.DisplayNameLabel = "Hystem";
			this.ucHystemSerie.FillComboWithChild = true;
			this.ucHystemSerie.GesamteBreite = false;
			this.ucHystemSerie.IndexDataControl = 2;
			this.ucHystemSerie.IstDateinameExport = false;
			this.ucHystemSerie.IstDateinameImport = false;
			this.ucHystemSerie.IstVerzeichnis = false;
			this.ucHystemSerie.Isy_DisplayMember = "WertBedeutung";
			this.ucHystemSerie.Isy_Nullable = true;
			this.ucHystemSerie.Isy_TypeName = null;
			this.ucHystemSerie.Isy_ValueMember = null;
			this.ucHystemSerie.KeineEinheit = false;
			this.ucHystemSerie.Multiline = false;
			this.ucHystemSerie.Name = "ucHystemSerie";
			this.ucHystemSerie.RefCombo_EntityInListCondition = null;
			this.ucHystemSerie.ReferenzAlsCombobox = true;
			this.ucHystemSerie.ReferenzAlsComboboxNullable = false;
			this.ucHystemSerie.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucHystemSerie.StringAlsCombobox = false;
			this.ucHystemSerie.UseCompatibleTextRendering = false;
			// 
			// ucLangzeitBatch1
			// 
			resources.ApplyResources(this.ucLangzeitBatch1, "ucLangzeitBatch1");
			this.ucLangzeitBatch1.Name = "ucLangzeitBatch1";
			// 
			// UCLzParamSimVorbSerieEinzel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ucLangzeitBatch1);
			this.Controls.Add(this.ucLeerlaufzeitHEserie);
			this.Controls.Add(this.ucExtranSerie);
			this.Controls.Add(this.ucHystemSerie);
			this.Name = "UCLzParamSimVorbSerieEinzel";
			this.VisibleChanged += new System.EventHandler(this.UC_VisibleChanged);
			this.ResumeLayout(false);
		}
	}
}
