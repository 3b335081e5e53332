namespace Evdania.HE_Editor.Core
{
	partial class UCLzParamSimVorbZebev
	{
		private System.ComponentModel.IContainer components;
		private Evdania.Gui.Forms.EvdaniaUserControl ucKostraZebev;
		private Evdania.Gui.Forms.EvdaniaUserControl ucZebev;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamSimVorbZebev));
			this.ucKostraZebev = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucZebev = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucLangzeitBatch1 = new UCLangzeitBatch();
			this.SuspendLayout();
			// 
			// ucKostraZebev
			// 
			this.ucKostraZebev.DataClass = "LangzeitParametersatzDO";
			this.ucKostraZebev.DataMember = "KostraDatensatz";
			resources.ApplyResources(this.ucKostraZebev, "ucKostraZebev");
			this.ucKostraZebev.FillComboWithChild = false;
			this.ucKostraZebev.GesamteBreite = false;
			this.ucKostraZebev.IndexDataControl = 2;
			this.ucKostraZebev.IstDateinameExport = false;
			this.ucKostraZebev.IstDateinameImport = false;
			this.ucKostraZebev.Isy_DisplayMember = "WertBedeutung";
			this.ucKostraZebev.Isy_Nullable = true;
			this.ucKostraZebev.Isy_TypeName = null;
			this.ucKostraZebev.Isy_ValueMember = null;
			this.ucKostraZebev.KeineEinheit = false;
			this.ucKostraZebev.Multiline = false;
			this.ucKostraZebev.Name = "ucKostraZebev";
			this.ucKostraZebev.RefCombo_EntityInListCondition = null;
			this.ucKostraZebev.ReferenzAlsCombobox = true;
			this.ucKostraZebev.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucKostraZebev.StringAlsCombobox = false;
			this.ucKostraZebev.UseCompatibleTextRendering = false;
			// 
			// ucZebev
			// 
			this.ucZebev.DataClass = "LangzeitParametersatzDO";
			this.ucZebev.DataMember = "Zebev";
			resources.ApplyResources(this.ucZebev, "ucZebev");
			this.ucZebev.FillComboWithChild = false;
			this.ucZebev.GesamteBreite = false;
			this.ucZebev.IndexDataControl = 2;
			this.ucZebev.IstDateinameExport = false;
			this.ucZebev.IstDateinameImport = false;
			this.ucZebev.Isy_DisplayMember = "WertBedeutung";
			this.ucZebev.Isy_Nullable = true;
			this.ucZebev.Isy_TypeName = null;
			this.ucZebev.Isy_ValueMember = null;
			this.ucZebev.KeineEinheit = false;
			this.ucZebev.Multiline = false;
			this.ucZebev.Name = "ucZebev";
			this.ucZebev.RefCombo_EntityInListCondition = null;
			this.ucZebev.ReferenzAlsCombobox = true;
			this.ucZebev.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucZebev.StringAlsCombobox = false;
			this.ucZebev.UseCompatibleTextRendering = false;
			// 
			// ucLangzeitBatch1
			// 
			resources.ApplyResources(this.ucLangzeitBatch1, "ucLangzeitBatch1");
			this.ucLangzeitBatch1.Name = "ucLangzeitBatch1";
			// 
			// UCLzParamSimVorbZebev
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ucLangzeitBatch1);
			this.Controls.Add(this.ucKostraZebev);
			this.Controls.Add(this.ucZebev);
			this.Name = "UCLzParamSimVorbZebev";
			this.VisibleChanged += new System.EventHandler(this.UC_VisibleChanged);
			this.ResumeLayout(false);
		}
	}
}
