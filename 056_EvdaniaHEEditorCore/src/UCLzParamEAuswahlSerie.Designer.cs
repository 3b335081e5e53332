namespace Evdania.HE_Editor.Core
{
    partial class UCLzParamEAuswahlSerie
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evdania.HE_Editor.Core.UCLzParamEAuswahlSerie));
            this.ucRegenreihe = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.txtBis = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtVon = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnErzeugenSerie = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ucMinWiederkehrzeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMindestregensumme = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucUeberstauhaeufigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKostraDatensatz = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.rbGrenzwertmethode = new System.Windows.Forms.RadioButton();
            this.rbKostraStatistik = new System.Windows.Forms.RadioButton();
            this.rbUeberstauhaeufigkeit = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ucTrockenzeit = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTrockenaequivalent = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucRegenreihe
            // 
            this.ucRegenreihe.DataClass = "LangzeitParametersatzDO";
            this.ucRegenreihe.DataMember = "Regenreihe";
            resources.ApplyResources(this.ucRegenreihe, "ucRegenreihe");
            this.ucRegenreihe.FillComboWithChild = false;
            this.ucRegenreihe.GesamteBreite = false;
            this.ucRegenreihe.IndexDataControl = 3;
            this.ucRegenreihe.IstDateinameExport = false;
            this.ucRegenreihe.IstDateinameImport = false;
            this.ucRegenreihe.Isy_DisplayMember = "WertBedeutung";
            this.ucRegenreihe.Isy_Nullable = true;
            this.ucRegenreihe.Isy_TypeName = null;
            this.ucRegenreihe.Isy_ValueMember = null;
            this.ucRegenreihe.KeineEinheit = false;
            this.ucRegenreihe.Multiline = false;
            this.ucRegenreihe.Name = "ucRegenreihe";
            this.ucRegenreihe.RefCombo_EntityInListCondition = null;
            this.ucRegenreihe.ReferenzAlsCombobox = true;
            this.ucRegenreihe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRegenreihe.StringAlsCombobox = false;
            this.ucRegenreihe.UseCompatibleTextRendering = false;
            // 
            // txtBis
            // 
            resources.ApplyResources(this.txtBis, "txtBis");
            this.txtBis.Name = "txtBis";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtVon
            // 
            resources.ApplyResources(this.txtVon, "txtVon");
            this.txtVon.Name = "txtVon";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnErzeugenSerie
            // 
            resources.ApplyResources(this.btnErzeugenSerie, "btnErzeugenSerie");
            this.btnErzeugenSerie.Name = "btnErzeugenSerie";
            this.btnErzeugenSerie.UseVisualStyleBackColor = true;
            this.btnErzeugenSerie.Click += new System.EventHandler(this.btnErzeugenSerie_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ucMinWiederkehrzeit);
            this.groupBox2.Controls.Add(this.ucMindestregensumme);
            this.groupBox2.Controls.Add(this.ucUeberstauhaeufigkeit);
            this.groupBox2.Controls.Add(this.ucKostraDatensatz);
            this.groupBox2.Controls.Add(this.rbGrenzwertmethode);
            this.groupBox2.Controls.Add(this.rbKostraStatistik);
            this.groupBox2.Controls.Add(this.rbUeberstauhaeufigkeit);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // ucMinWiederkehrzeit
            // 
            this.ucMinWiederkehrzeit.DataClass = "LangzeitParametersatzDO";
            this.ucMinWiederkehrzeit.DataMember = "MindestWiederkehrzeit";
            resources.ApplyResources(this.ucMinWiederkehrzeit, "ucMinWiederkehrzeit");
            this.ucMinWiederkehrzeit.FillComboWithChild = false;
            this.ucMinWiederkehrzeit.GesamteBreite = false;
            this.ucMinWiederkehrzeit.IndexDataControl = 4;
            this.ucMinWiederkehrzeit.IstDateinameExport = false;
            this.ucMinWiederkehrzeit.IstDateinameImport = false;
            this.ucMinWiederkehrzeit.Isy_DisplayMember = "WertBedeutung";
            this.ucMinWiederkehrzeit.Isy_Nullable = true;
            this.ucMinWiederkehrzeit.Isy_TypeName = null;
            this.ucMinWiederkehrzeit.Isy_ValueMember = null;
            this.ucMinWiederkehrzeit.KeineEinheit = false;
            this.ucMinWiederkehrzeit.Multiline = false;
            this.ucMinWiederkehrzeit.Name = "ucMinWiederkehrzeit";
            this.ucMinWiederkehrzeit.RefCombo_EntityInListCondition = null;
            this.ucMinWiederkehrzeit.ReferenzAlsCombobox = false;
            this.ucMinWiederkehrzeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMinWiederkehrzeit.StringAlsCombobox = false;
            this.ucMinWiederkehrzeit.UseCompatibleTextRendering = false;
            // 
            // ucMindestregensumme
            // 
            this.ucMindestregensumme.DataClass = "LangzeitParametersatzDO";
            this.ucMindestregensumme.DataMember = "Mindestregensumme";
            resources.ApplyResources(this.ucMindestregensumme, "ucMindestregensumme");
            this.ucMindestregensumme.FillComboWithChild = false;
            this.ucMindestregensumme.GesamteBreite = false;
            this.ucMindestregensumme.IndexDataControl = 4;
            this.ucMindestregensumme.IstDateinameExport = false;
            this.ucMindestregensumme.IstDateinameImport = false;
            this.ucMindestregensumme.Isy_DisplayMember = "WertBedeutung";
            this.ucMindestregensumme.Isy_Nullable = true;
            this.ucMindestregensumme.Isy_TypeName = null;
            this.ucMindestregensumme.Isy_ValueMember = null;
            this.ucMindestregensumme.KeineEinheit = false;
            this.ucMindestregensumme.Multiline = false;
            this.ucMindestregensumme.Name = "ucMindestregensumme";
            this.ucMindestregensumme.RefCombo_EntityInListCondition = null;
            this.ucMindestregensumme.ReferenzAlsCombobox = false;
            this.ucMindestregensumme.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMindestregensumme.StringAlsCombobox = false;
            this.ucMindestregensumme.UseCompatibleTextRendering = false;
            // 
            // ucUeberstauhaeufigkeit
            // 
            this.ucUeberstauhaeufigkeit.DataClass = "LangzeitParametersatzDO";
            this.ucUeberstauhaeufigkeit.DataMember = "Ueberstauhaeufigkeit";
            resources.ApplyResources(this.ucUeberstauhaeufigkeit, "ucUeberstauhaeufigkeit");
            this.ucUeberstauhaeufigkeit.FillComboWithChild = false;
            this.ucUeberstauhaeufigkeit.GesamteBreite = false;
            this.ucUeberstauhaeufigkeit.IndexDataControl = 4;
            this.ucUeberstauhaeufigkeit.IstDateinameExport = false;
            this.ucUeberstauhaeufigkeit.IstDateinameImport = false;
            this.ucUeberstauhaeufigkeit.Isy_DisplayMember = "WertBedeutung";
            this.ucUeberstauhaeufigkeit.Isy_Nullable = true;
            this.ucUeberstauhaeufigkeit.Isy_TypeName = null;
            this.ucUeberstauhaeufigkeit.Isy_ValueMember = null;
            this.ucUeberstauhaeufigkeit.KeineEinheit = false;
            this.ucUeberstauhaeufigkeit.Multiline = false;
            this.ucUeberstauhaeufigkeit.Name = "ucUeberstauhaeufigkeit";
            this.ucUeberstauhaeufigkeit.RefCombo_EntityInListCondition = null;
            this.ucUeberstauhaeufigkeit.ReferenzAlsCombobox = false;
            this.ucUeberstauhaeufigkeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucUeberstauhaeufigkeit.StringAlsCombobox = false;
            this.ucUeberstauhaeufigkeit.UseCompatibleTextRendering = false;
            // 
            // ucKostraDatensatz
            // 
            this.ucKostraDatensatz.DataClass = "LangzeitParametersatzDO";
            this.ucKostraDatensatz.DataMember = "KostraDatensatz";
            resources.ApplyResources(this.ucKostraDatensatz, "ucKostraDatensatz");
            this.ucKostraDatensatz.FillComboWithChild = false;
            this.ucKostraDatensatz.GesamteBreite = false;
            this.ucKostraDatensatz.IndexDataControl = 4;
            this.ucKostraDatensatz.IstDateinameExport = false;
            this.ucKostraDatensatz.IstDateinameImport = false;
            this.ucKostraDatensatz.Isy_DisplayMember = "WertBedeutung";
            this.ucKostraDatensatz.Isy_Nullable = true;
            this.ucKostraDatensatz.Isy_TypeName = null;
            this.ucKostraDatensatz.Isy_ValueMember = null;
            this.ucKostraDatensatz.KeineEinheit = false;
            this.ucKostraDatensatz.Multiline = false;
            this.ucKostraDatensatz.Name = "ucKostraDatensatz";
            this.ucKostraDatensatz.RefCombo_EntityInListCondition = null;
            this.ucKostraDatensatz.ReferenzAlsCombobox = true;
            this.ucKostraDatensatz.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKostraDatensatz.StringAlsCombobox = false;
            this.ucKostraDatensatz.UseCompatibleTextRendering = false;
            // 
            // rbGrenzwertmethode
            // 
            resources.ApplyResources(this.rbGrenzwertmethode, "rbGrenzwertmethode");
            this.rbGrenzwertmethode.Name = "rbGrenzwertmethode";
            this.rbGrenzwertmethode.TabStop = true;
            this.rbGrenzwertmethode.UseVisualStyleBackColor = true;
            this.rbGrenzwertmethode.CheckedChanged += new System.EventHandler(this.ArtEreignisauswahl_CheckedChanged);
            // 
            // rbKostraStatistik
            // 
            resources.ApplyResources(this.rbKostraStatistik, "rbKostraStatistik");
            this.rbKostraStatistik.Name = "rbKostraStatistik";
            this.rbKostraStatistik.TabStop = true;
            this.rbKostraStatistik.UseVisualStyleBackColor = true;
            this.rbKostraStatistik.CheckedChanged += new System.EventHandler(this.ArtEreignisauswahl_CheckedChanged);
            // 
            // rbUeberstauhaeufigkeit
            // 
            resources.ApplyResources(this.rbUeberstauhaeufigkeit, "rbUeberstauhaeufigkeit");
            this.rbUeberstauhaeufigkeit.Name = "rbUeberstauhaeufigkeit";
            this.rbUeberstauhaeufigkeit.TabStop = true;
            this.rbUeberstauhaeufigkeit.UseVisualStyleBackColor = true;
            this.rbUeberstauhaeufigkeit.CheckedChanged += new System.EventHandler(this.ArtEreignisauswahl_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ucTrockenzeit);
            this.groupBox1.Controls.Add(this.ucTrockenaequivalent);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ucTrockenzeit
            // 
            this.ucTrockenzeit.ControlPosition = 130;
            this.ucTrockenzeit.DataClass = "LangzeitParametersatzDO";
            this.ucTrockenzeit.DataMember = "TrockenzeitHHMM";
            resources.ApplyResources(this.ucTrockenzeit, "ucTrockenzeit");
            this.ucTrockenzeit.FillComboWithChild = false;
            this.ucTrockenzeit.GesamteBreite = false;
            this.ucTrockenzeit.IndexDataControl = 1;
            this.ucTrockenzeit.IstDateinameExport = false;
            this.ucTrockenzeit.IstDateinameImport = false;
            this.ucTrockenzeit.Isy_DisplayMember = "WertBedeutung";
            this.ucTrockenzeit.Isy_Nullable = true;
            this.ucTrockenzeit.Isy_TypeName = null;
            this.ucTrockenzeit.Isy_ValueMember = null;
            this.ucTrockenzeit.KeineEinheit = false;
            this.ucTrockenzeit.Multiline = false;
            this.ucTrockenzeit.Name = "ucTrockenzeit";
            this.ucTrockenzeit.RefCombo_EntityInListCondition = null;
            this.ucTrockenzeit.ReferenzAlsCombobox = false;
            this.ucTrockenzeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTrockenzeit.StringAlsCombobox = false;
            this.ucTrockenzeit.UseCompatibleTextRendering = false;
            // 
            // ucTrockenaequivalent
            // 
            this.ucTrockenaequivalent.ControlPosition = 130;
            this.ucTrockenaequivalent.DataClass = "LangzeitParametersatzDO";
            this.ucTrockenaequivalent.DataMember = "Trockenaequivalent";
            resources.ApplyResources(this.ucTrockenaequivalent, "ucTrockenaequivalent");
            this.ucTrockenaequivalent.FillComboWithChild = false;
            this.ucTrockenaequivalent.GesamteBreite = false;
            this.ucTrockenaequivalent.IndexDataControl = 1;
            this.ucTrockenaequivalent.IstDateinameExport = false;
            this.ucTrockenaequivalent.IstDateinameImport = false;
            this.ucTrockenaequivalent.Isy_DisplayMember = "WertBedeutung";
            this.ucTrockenaequivalent.Isy_Nullable = true;
            this.ucTrockenaequivalent.Isy_TypeName = null;
            this.ucTrockenaequivalent.Isy_ValueMember = null;
            this.ucTrockenaequivalent.KeineEinheit = false;
            this.ucTrockenaequivalent.Multiline = false;
            this.ucTrockenaequivalent.Name = "ucTrockenaequivalent";
            this.ucTrockenaequivalent.RefCombo_EntityInListCondition = null;
            this.ucTrockenaequivalent.ReferenzAlsCombobox = false;
            this.ucTrockenaequivalent.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTrockenaequivalent.StringAlsCombobox = false;
            this.ucTrockenaequivalent.UseCompatibleTextRendering = false;
            // 
            // UCLzParamEAuswahlSerie
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.txtBis);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtVon);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnErzeugenSerie);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.ucRegenreihe);
            this.Name = "UCLzParamEAuswahlSerie";
            this.Tag = "";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtBis;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtVon;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnErzeugenSerie;
        private System.Windows.Forms.GroupBox groupBox2;
        private Gui.Forms.EvdaniaUserControl ucMindestregensumme;
        private Gui.Forms.EvdaniaUserControl ucUeberstauhaeufigkeit;
        private System.Windows.Forms.RadioButton rbGrenzwertmethode;
        private System.Windows.Forms.RadioButton rbUeberstauhaeufigkeit;
        private System.Windows.Forms.GroupBox groupBox1;
        private Gui.Forms.EvdaniaUserControl ucTrockenzeit;
        private Gui.Forms.EvdaniaUserControl ucTrockenaequivalent;
        private Gui.Forms.EvdaniaUserControl ucRegenreihe;
        private System.Windows.Forms.RadioButton rbKostraStatistik;
        private Gui.Forms.EvdaniaUserControl ucKostraDatensatz;
        private Gui.Forms.EvdaniaUserControl ucMinWiederkehrzeit;
    }
}
