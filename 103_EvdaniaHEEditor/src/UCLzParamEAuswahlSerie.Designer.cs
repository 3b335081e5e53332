namespace Evdania.HE_Editor
{
  partial class UCLzParamEAuswahlSerie
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamEAuswahlSerie));
      this.txtBis = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.txtVon = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.btnErzeugenSerie = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.ucMindestregensumme = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucUeberstauhaeufigkeit = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.rbGrenzwertmethode = new System.Windows.Forms.RadioButton();
      this.rbUeberstauhaeufigkeit = new System.Windows.Forms.RadioButton();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.ucTrockenzeit = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucTrockenaequivalent = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucRegenreihe = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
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
      this.groupBox2.Controls.Add(this.ucMindestregensumme);
      this.groupBox2.Controls.Add(this.ucUeberstauhaeufigkeit);
      this.groupBox2.Controls.Add(this.rbGrenzwertmethode);
      this.groupBox2.Controls.Add(this.rbUeberstauhaeufigkeit);
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // ucMindestregensumme
      // 
      this.ucMindestregensumme.DataClass = "LangzeitParametersatzDO";
      this.ucMindestregensumme.DataMember = "Mindestregensumme";
      this.ucMindestregensumme.DisplayName = null;
      this.ucMindestregensumme.FillComboWithChild = false;
      this.ucMindestregensumme.GesamteBreite = false;
      this.ucMindestregensumme.IndexDataControl = 4;
      this.ucMindestregensumme.IstDateinameExport = false;
      this.ucMindestregensumme.IstDateinameImport = false;
      this.ucMindestregensumme.KeineEinheit = false;
      resources.ApplyResources(this.ucMindestregensumme, "ucMindestregensumme");
      this.ucMindestregensumme.Multiline = false;
      ((System.Windows.Forms.Control)this.ucMindestregensumme).Name = "ucMindestregensumme";
      this.ucMindestregensumme.RefCombo_EntityInListCondition = null;
      this.ucMindestregensumme.ReferenzAlsCombobox = false;
      this.ucMindestregensumme.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucUeberstauhaeufigkeit
      // 
      this.ucUeberstauhaeufigkeit.DataClass = "LangzeitParametersatzDO";
      this.ucUeberstauhaeufigkeit.DataMember = "Ueberstauhaeufigkeit";
      this.ucUeberstauhaeufigkeit.DisplayName = null;
      this.ucUeberstauhaeufigkeit.FillComboWithChild = false;
      this.ucUeberstauhaeufigkeit.GesamteBreite = false;
      this.ucUeberstauhaeufigkeit.IndexDataControl = 4;
      this.ucUeberstauhaeufigkeit.IstDateinameExport = false;
      this.ucUeberstauhaeufigkeit.IstDateinameImport = false;
      this.ucUeberstauhaeufigkeit.KeineEinheit = false;
      resources.ApplyResources(this.ucUeberstauhaeufigkeit, "ucUeberstauhaeufigkeit");
      this.ucUeberstauhaeufigkeit.Multiline = false;
      ((System.Windows.Forms.Control)this.ucUeberstauhaeufigkeit).Name = "ucUeberstauhaeufigkeit";
      this.ucUeberstauhaeufigkeit.RefCombo_EntityInListCondition = null;
      this.ucUeberstauhaeufigkeit.ReferenzAlsCombobox = false;
      this.ucUeberstauhaeufigkeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // rbGrenzwertmethode
      // 
      resources.ApplyResources(this.rbGrenzwertmethode, "rbGrenzwertmethode");
      this.rbGrenzwertmethode.Name = "rbGrenzwertmethode";
      this.rbGrenzwertmethode.TabStop = true;
      this.rbGrenzwertmethode.UseVisualStyleBackColor = true;
      this.rbGrenzwertmethode.CheckedChanged += new System.EventHandler(this.rbUeberstauhaeufigkeit_CheckedChanged);
      // 
      // rbUeberstauhaeufigkeit
      // 
      resources.ApplyResources(this.rbUeberstauhaeufigkeit, "rbUeberstauhaeufigkeit");
      this.rbUeberstauhaeufigkeit.Name = "rbUeberstauhaeufigkeit";
      this.rbUeberstauhaeufigkeit.TabStop = true;
      this.rbUeberstauhaeufigkeit.UseVisualStyleBackColor = true;
      this.rbUeberstauhaeufigkeit.CheckedChanged += new System.EventHandler(this.rbUeberstauhaeufigkeit_CheckedChanged);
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
      this.ucTrockenzeit.DisplayName = "Trockenzeit";
      this.ucTrockenzeit.FillComboWithChild = false;
      this.ucTrockenzeit.GesamteBreite = false;
      this.ucTrockenzeit.IndexDataControl = 1;
      this.ucTrockenzeit.IstDateinameExport = false;
      this.ucTrockenzeit.IstDateinameImport = false;
      this.ucTrockenzeit.KeineEinheit = false;
      resources.ApplyResources(this.ucTrockenzeit, "ucTrockenzeit");
      this.ucTrockenzeit.Multiline = false;
      ((System.Windows.Forms.Control)this.ucTrockenzeit).Name = "ucTrockenzeit";
      this.ucTrockenzeit.RefCombo_EntityInListCondition = null;
      this.ucTrockenzeit.ReferenzAlsCombobox = false;
      this.ucTrockenzeit.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucTrockenaequivalent
      // 
      this.ucTrockenaequivalent.ControlPosition = 130;
      this.ucTrockenaequivalent.DataClass = "LangzeitParametersatzDO";
      this.ucTrockenaequivalent.DataMember = "Trockenaequivalent";
      this.ucTrockenaequivalent.DisplayName = null;
      this.ucTrockenaequivalent.FillComboWithChild = false;
      this.ucTrockenaequivalent.GesamteBreite = false;
      this.ucTrockenaequivalent.IndexDataControl = 1;
      this.ucTrockenaequivalent.IstDateinameExport = false;
      this.ucTrockenaequivalent.IstDateinameImport = false;
      this.ucTrockenaequivalent.KeineEinheit = false;
      resources.ApplyResources(this.ucTrockenaequivalent, "ucTrockenaequivalent");
      this.ucTrockenaequivalent.Multiline = false;
      ((System.Windows.Forms.Control)this.ucTrockenaequivalent).Name = "ucTrockenaequivalent";
      this.ucTrockenaequivalent.RefCombo_EntityInListCondition = null;
      this.ucTrockenaequivalent.ReferenzAlsCombobox = false;
      this.ucTrockenaequivalent.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucRegenreihe
      // 
      this.ucRegenreihe.DataClass = "LangzeitParametersatzDO";
      this.ucRegenreihe.DataMember = "Regenreihe";
      this.ucRegenreihe.DisplayName = null;
      this.ucRegenreihe.FillComboWithChild = false;
      this.ucRegenreihe.GesamteBreite = false;
      this.ucRegenreihe.IndexDataControl = 3;
      this.ucRegenreihe.IstDateinameExport = false;
      this.ucRegenreihe.IstDateinameImport = false;
      this.ucRegenreihe.KeineEinheit = false;
      resources.ApplyResources(this.ucRegenreihe, "ucRegenreihe");
      this.ucRegenreihe.Multiline = false;
      ((System.Windows.Forms.Control)this.ucRegenreihe).Name = "ucRegenreihe";
      this.ucRegenreihe.RefCombo_EntityInListCondition = null;
      this.ucRegenreihe.ReferenzAlsCombobox = true;
      this.ucRegenreihe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // UCLzParamEAuswahlSerie
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
    private Evdania.Gui.Forms.EvdaniaUserControl ucMindestregensumme;
    private Evdania.Gui.Forms.EvdaniaUserControl ucUeberstauhaeufigkeit;
    private System.Windows.Forms.RadioButton rbGrenzwertmethode;
    private System.Windows.Forms.RadioButton rbUeberstauhaeufigkeit;
    private System.Windows.Forms.GroupBox groupBox1;
    private Evdania.Gui.Forms.EvdaniaUserControl ucTrockenzeit;
    private Evdania.Gui.Forms.EvdaniaUserControl ucTrockenaequivalent;
    private Evdania.Gui.Forms.EvdaniaUserControl ucRegenreihe;
  }
}
