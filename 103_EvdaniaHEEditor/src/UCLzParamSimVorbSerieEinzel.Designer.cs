namespace Evdania.HE_Editor
{
	partial class UCLzParamSimVorbSerieEinzel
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamSimVorbSerieEinzel));
			this.ucLeerlaufzeitHEserie = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucExtranSerie = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucHystemSerie = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucLangzeitBatch1 = new Evdania.HE_Editor.UCLangzeitBatch();
			this.SuspendLayout();
			// 
			// ucLeerlaufzeitHEserie
			// 
			this.ucLeerlaufzeitHEserie.AccessibleDescription = null;
			this.ucLeerlaufzeitHEserie.AccessibleName = null;
			resources.ApplyResources(this.ucLeerlaufzeitHEserie, "ucLeerlaufzeitHEserie");
			this.ucLeerlaufzeitHEserie.BackgroundImage = null;
			this.ucLeerlaufzeitHEserie.DataClass = "LangzeitParametersatzDO";
			this.ucLeerlaufzeitHEserie.DataMember = "LeerlaufzeitHHMM";
			this.ucLeerlaufzeitHEserie.DisplayName = "Leerlaufzeit";
			this.ucLeerlaufzeitHEserie.FillComboWithChild = false;
			this.ucLeerlaufzeitHEserie.Font = null;
			this.ucLeerlaufzeitHEserie.GesamteBreite = false;
			this.ucLeerlaufzeitHEserie.IndexDataControl = 3;
			this.ucLeerlaufzeitHEserie.IstDateinameExport = false;
			this.ucLeerlaufzeitHEserie.IstDateinameImport = false;
			this.ucLeerlaufzeitHEserie.KeineEinheit = false;
			this.ucLeerlaufzeitHEserie.Multiline = false;
			this.ucLeerlaufzeitHEserie.Name = "ucLeerlaufzeitHEserie";
			this.ucLeerlaufzeitHEserie.RefCombo_EntityInListCondition = null;
			this.ucLeerlaufzeitHEserie.ReferenzAlsCombobox = false;
			this.ucLeerlaufzeitHEserie.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucExtranSerie
			// 
			this.ucExtranSerie.AccessibleDescription = null;
			this.ucExtranSerie.AccessibleName = null;
			resources.ApplyResources(this.ucExtranSerie, "ucExtranSerie");
			this.ucExtranSerie.BackgroundImage = null;
			this.ucExtranSerie.DataClass = "LangzeitParametersatzDO";
			this.ucExtranSerie.DataMember = "Extran";
			this.ucExtranSerie.DisplayName = null;
			this.ucExtranSerie.FillComboWithChild = false;
			this.ucExtranSerie.Font = null;
			this.ucExtranSerie.GesamteBreite = false;
			this.ucExtranSerie.IndexDataControl = 2;
			this.ucExtranSerie.IstDateinameExport = false;
			this.ucExtranSerie.IstDateinameImport = false;
			this.ucExtranSerie.KeineEinheit = false;
			this.ucExtranSerie.Multiline = false;
			this.ucExtranSerie.Name = "ucExtranSerie";
			this.ucExtranSerie.RefCombo_EntityInListCondition = null;
			this.ucExtranSerie.ReferenzAlsCombobox = true;
			this.ucExtranSerie.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucHystemSerie
			// 
			this.ucHystemSerie.AccessibleDescription = null;
			this.ucHystemSerie.AccessibleName = null;
			resources.ApplyResources(this.ucHystemSerie, "ucHystemSerie");
			this.ucHystemSerie.BackgroundImage = null;
			this.ucHystemSerie.DataClass = "LangzeitParametersatzDO";
			this.ucHystemSerie.DataMember = "Hystem";
			this.ucHystemSerie.DisplayName = null;
			this.ucHystemSerie.FillComboWithChild = true;
			this.ucHystemSerie.Font = null;
			this.ucHystemSerie.GesamteBreite = false;
			this.ucHystemSerie.IndexDataControl = 2;
			this.ucHystemSerie.IstDateinameExport = false;
			this.ucHystemSerie.IstDateinameImport = false;
			this.ucHystemSerie.KeineEinheit = false;
			this.ucHystemSerie.Multiline = false;
			this.ucHystemSerie.Name = "ucHystemSerie";
			this.ucHystemSerie.RefCombo_EntityInListCondition = null;
			this.ucHystemSerie.ReferenzAlsCombobox = true;
			this.ucHystemSerie.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			// 
			// ucLangzeitBatch1
			// 
			this.ucLangzeitBatch1.AccessibleDescription = null;
			this.ucLangzeitBatch1.AccessibleName = null;
			resources.ApplyResources(this.ucLangzeitBatch1, "ucLangzeitBatch1");
			this.ucLangzeitBatch1.BackgroundImage = null;
			this.ucLangzeitBatch1.Font = null;
			this.ucLangzeitBatch1.Name = "ucLangzeitBatch1";
			// 
			// UCLzParamSimVorbSerieEinzel
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.ucLangzeitBatch1);
			this.Controls.Add(this.ucLeerlaufzeitHEserie);
			this.Controls.Add(this.ucExtranSerie);
			this.Controls.Add(this.ucHystemSerie);
			this.Font = null;
			this.Name = "UCLzParamSimVorbSerieEinzel";
			this.VisibleChanged += new System.EventHandler(this.UC_VisibleChanged);
			this.ResumeLayout(false);

		}

		#endregion

        private Evdania.Gui.Forms.EvdaniaUserControl ucLeerlaufzeitHEserie;
        private Evdania.Gui.Forms.EvdaniaUserControl ucExtranSerie;
        private Evdania.Gui.Forms.EvdaniaUserControl ucHystemSerie;
        private UCLangzeitBatch ucLangzeitBatch1;
	}
}
