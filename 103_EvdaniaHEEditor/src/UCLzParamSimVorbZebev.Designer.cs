namespace Evdania.HE_Editor
{
	partial class UCLzParamSimVorbZebev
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
            this.ucKostraZebev = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucZebev = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLangzeitBatch1 = new Evdania.HE_Editor.UCLangzeitBatch();
            this.SuspendLayout();
            // 
            // ucKostraZebev
            // 
            this.ucKostraZebev.DataClass = "LangzeitParametersatzDO";
            this.ucKostraZebev.DataMember = "KostraDatensatz";
            this.ucKostraZebev.DisplayName = null;
            this.ucKostraZebev.FillComboWithChild = false;
            this.ucKostraZebev.GesamteBreite = false;
            this.ucKostraZebev.IndexDataControl = 2;
            this.ucKostraZebev.IstDateinameExport = false;
            this.ucKostraZebev.IstDateinameImport = false;
            this.ucKostraZebev.KeineEinheit = false;
            this.ucKostraZebev.Location = new System.Drawing.Point(3, 31);
            this.ucKostraZebev.Multiline = false;
            this.ucKostraZebev.Name = "ucKostraZebev";
            this.ucKostraZebev.RefCombo_EntityInListCondition = null;
            this.ucKostraZebev.ReferenzAlsCombobox = true;
            this.ucKostraZebev.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKostraZebev.Size = new System.Drawing.Size(405, 22);
            this.ucKostraZebev.TabIndex = 1;
            // 
            // ucZebev
            // 
            this.ucZebev.DataClass = "LangzeitParametersatzDO";
            this.ucZebev.DataMember = "Zebev";
            this.ucZebev.DisplayName = null;
            this.ucZebev.FillComboWithChild = false;
            this.ucZebev.GesamteBreite = false;
            this.ucZebev.IndexDataControl = 2;
            this.ucZebev.IstDateinameExport = false;
            this.ucZebev.IstDateinameImport = false;
            this.ucZebev.KeineEinheit = false;
            this.ucZebev.Location = new System.Drawing.Point(3, 3);
            this.ucZebev.Multiline = false;
            this.ucZebev.Name = "ucZebev";
            this.ucZebev.RefCombo_EntityInListCondition = null;
            this.ucZebev.ReferenzAlsCombobox = true;
            this.ucZebev.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucZebev.Size = new System.Drawing.Size(405, 22);
            this.ucZebev.TabIndex = 0;
            // 
            // ucLangzeitBatch1
            // 
            this.ucLangzeitBatch1.Location = new System.Drawing.Point(-2, 107);
            this.ucLangzeitBatch1.Name = "ucLangzeitBatch1";
            this.ucLangzeitBatch1.Size = new System.Drawing.Size(650, 121);
            this.ucLangzeitBatch1.TabIndex = 2;
            // 
            // UCLzParamSimVorbZebev
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucLangzeitBatch1);
            this.Controls.Add(this.ucKostraZebev);
            this.Controls.Add(this.ucZebev);
            this.Name = "UCLzParamSimVorbZebev";
            this.Size = new System.Drawing.Size(672, 238);
            this.VisibleChanged += new System.EventHandler(this.UC_VisibleChanged);
            this.ResumeLayout(false);

		}

		#endregion

        private Evdania.Gui.Forms.EvdaniaUserControl ucKostraZebev;
        private Evdania.Gui.Forms.EvdaniaUserControl ucZebev;
        private UCLangzeitBatch ucLangzeitBatch1;
	}
}
