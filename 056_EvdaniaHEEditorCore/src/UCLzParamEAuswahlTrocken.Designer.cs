namespace Evdania.HE_Editor.Core
{
    partial class UCLzParamEAuswahlTrocken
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamEAuswahlTrocken));
            this.btnErzeugenSerie = new System.Windows.Forms.Button();
            this.ucIntervall = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.grpTrockenwetter = new System.Windows.Forms.GroupBox();
            this.evdaniaUserControl1 = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTrockenwetter = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucRegelserie = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucExtranSerie = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.grpTrockenwetter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnErzeugenSerie
            // 
            resources.ApplyResources(this.btnErzeugenSerie, "btnErzeugenSerie");
            this.btnErzeugenSerie.Name = "btnErzeugenSerie";
            this.btnErzeugenSerie.UseVisualStyleBackColor = true;
            this.btnErzeugenSerie.Click += new System.EventHandler(this.btnErzeugenSerie_Click);
            // 
            // ucIntervall
            // 
            this.ucIntervall.DataClass = "LangzeitParametersatzDO";
            this.ucIntervall.DataMember = "TWIntervall";
            resources.ApplyResources(this.ucIntervall, "ucIntervall");
            this.ucIntervall.FillComboWithChild = false;
            this.ucIntervall.GesamteBreite = false;
            this.ucIntervall.IndexDataControl = 5;
            this.ucIntervall.IstDateinameExport = false;
            this.ucIntervall.IstDateinameImport = false;
            this.ucIntervall.Isy_DisplayMember = "Int16Wert";
            this.ucIntervall.Isy_Nullable = false;
            this.ucIntervall.Isy_TypeName = null;
            this.ucIntervall.Isy_ValueMember = null;
            this.ucIntervall.KeineEinheit = false;
            this.ucIntervall.Multiline = false;
            this.ucIntervall.Name = "ucIntervall";
            this.ucIntervall.RefCombo_EntityInListCondition = null;
            this.ucIntervall.ReferenzAlsCombobox = false;
            this.ucIntervall.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucIntervall.StringAlsCombobox = false;
            this.ucIntervall.UseCompatibleTextRendering = false;
            // 
            // grpTrockenwetter
            // 
            this.grpTrockenwetter.Controls.Add(this.evdaniaUserControl1);
            this.grpTrockenwetter.Controls.Add(this.ucIntervall);
            resources.ApplyResources(this.grpTrockenwetter, "grpTrockenwetter");
            this.grpTrockenwetter.Name = "grpTrockenwetter";
            this.grpTrockenwetter.TabStop = false;
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.DataClass = "LangzeitParametersatzDO";
            this.evdaniaUserControl1.DataMember = "TWAnzahl";
            resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
            this.evdaniaUserControl1.FillComboWithChild = false;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = 5;
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl1.Isy_Nullable = true;
            this.evdaniaUserControl1.Isy_TypeName = null;
            this.evdaniaUserControl1.Isy_ValueMember = null;
            this.evdaniaUserControl1.KeineEinheit = true;
            this.evdaniaUserControl1.Multiline = false;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.evdaniaUserControl1.StringAlsCombobox = false;
            this.evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // ucTrockenwetter
            // 
            this.ucTrockenwetter.DataClass = "LangzeitParametersatzDO";
            this.ucTrockenwetter.DataMember = "TWTrockenserie";
            resources.ApplyResources(this.ucTrockenwetter, "ucTrockenwetter");
            this.ucTrockenwetter.FillComboWithChild = false;
            this.ucTrockenwetter.GesamteBreite = false;
            this.ucTrockenwetter.IndexDataControl = 4;
            this.ucTrockenwetter.IstDateinameExport = false;
            this.ucTrockenwetter.IstDateinameImport = false;
            this.ucTrockenwetter.Isy_DisplayMember = "WertBedeutung";
            this.ucTrockenwetter.Isy_Nullable = true;
            this.ucTrockenwetter.Isy_TypeName = null;
            this.ucTrockenwetter.Isy_ValueMember = null;
            this.ucTrockenwetter.KeineEinheit = true;
            this.ucTrockenwetter.Multiline = false;
            this.ucTrockenwetter.Name = "ucTrockenwetter";
            this.ucTrockenwetter.RefCombo_EntityInListCondition = null;
            this.ucTrockenwetter.ReferenzAlsCombobox = false;
            this.ucTrockenwetter.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTrockenwetter.StringAlsCombobox = false;
            this.ucTrockenwetter.UseCompatibleTextRendering = false;
            // 
            // ucRegelserie
            // 
            this.ucRegelserie.DataClass = "LangzeitParametersatzDO";
            this.ucRegelserie.DataMember = "TWRegelserie";
            resources.ApplyResources(this.ucRegelserie, "ucRegelserie");
            this.ucRegelserie.FillComboWithChild = false;
            this.ucRegelserie.GesamteBreite = false;
            this.ucRegelserie.IndexDataControl = 3;
            this.ucRegelserie.IstDateinameExport = false;
            this.ucRegelserie.IstDateinameImport = false;
            this.ucRegelserie.Isy_DisplayMember = "WertBedeutung";
            this.ucRegelserie.Isy_Nullable = true;
            this.ucRegelserie.Isy_TypeName = null;
            this.ucRegelserie.Isy_ValueMember = null;
            this.ucRegelserie.KeineEinheit = true;
            this.ucRegelserie.Multiline = false;
            this.ucRegelserie.Name = "ucRegelserie";
            this.ucRegelserie.RefCombo_EntityInListCondition = null;
            this.ucRegelserie.ReferenzAlsCombobox = false;
            this.ucRegelserie.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegelserie.StringAlsCombobox = false;
            this.ucRegelserie.UseCompatibleTextRendering = false;
            // 
            // ucExtranSerie
            // 
            this.ucExtranSerie.DataClass = "LangzeitParametersatzDO";
            this.ucExtranSerie.DataMember = "Extran";
            resources.ApplyResources(this.ucExtranSerie, "ucExtranSerie");
            this.ucExtranSerie.FillComboWithChild = true;
            this.ucExtranSerie.GesamteBreite = false;
            this.ucExtranSerie.IndexDataControl = 2;
            this.ucExtranSerie.IstDateinameExport = false;
            this.ucExtranSerie.IstDateinameImport = false;
            this.ucExtranSerie.Isy_DisplayMember = "WertBedeutung";
            this.ucExtranSerie.Isy_Nullable = true;
            this.ucExtranSerie.Isy_TypeName = null;
            this.ucExtranSerie.Isy_ValueMember = null;
            this.ucExtranSerie.KeineEinheit = false;
            this.ucExtranSerie.Multiline = false;
            this.ucExtranSerie.Name = "ucExtranSerie";
            this.ucExtranSerie.RefCombo_EntityInListCondition = null;
            this.ucExtranSerie.ReferenzAlsCombobox = true;
            this.ucExtranSerie.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucExtranSerie.StringAlsCombobox = false;
            this.ucExtranSerie.UseCompatibleTextRendering = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucExtranSerie);
            this.Controls.Add(this.ucRegelserie);
            this.Controls.Add(this.ucTrockenwetter);
            this.Controls.Add(this.grpTrockenwetter);
            this.Controls.Add(this.btnErzeugenSerie);
            this.Name = "UCLzParamEAuswahlTrocken";
            this.Tag = "";
            this.grpTrockenwetter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnErzeugenSerie;
        private Evdania.Gui.Forms.EvdaniaUserControl ucIntervall;
        private System.Windows.Forms.GroupBox grpTrockenwetter;
        private Evdania.Gui.Forms.EvdaniaUserControl evdaniaUserControl1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTrockenwetter;
        private Evdania.Gui.Forms.EvdaniaUserControl ucRegelserie;
        private Evdania.Gui.Forms.EvdaniaUserControl ucExtranSerie;
    }
}
