namespace Evdania.HE_Editor
{
  partial class UCLzParamEAuswahlEinzel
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamEAuswahlEinzel));
      this.ucRegenreihe = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucKostraRegendauer = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucKostraDatensatzEinzel = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.btnErzeugenEinzel = new System.Windows.Forms.Button();
      this.lbRegenreihe = new System.Windows.Forms.Label();
      this.rbRRneu = new System.Windows.Forms.RadioButton();
      this.rbRRueberschreiben = new System.Windows.Forms.RadioButton();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tbRegenreihe = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // ucRegenreihe
      // 
      this.ucRegenreihe.DataClass = "LangzeitParametersatzDO";
      this.ucRegenreihe.DataMember = "Regenreihe";
      this.ucRegenreihe.DisplayName = " ";
      this.ucRegenreihe.FillComboWithChild = false;
      this.ucRegenreihe.GesamteBreite = false;
      this.ucRegenreihe.IndexDataControl = 4;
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
      // ucKostraRegendauer
      // 
      this.ucKostraRegendauer.DataClass = "LangzeitParametersatzDO";
      this.ucKostraRegendauer.DataMember = "KostraRegendauer";
      this.ucKostraRegendauer.DisplayName = null;
      this.ucKostraRegendauer.FillComboWithChild = false;
      this.ucKostraRegendauer.GesamteBreite = false;
      this.ucKostraRegendauer.IndexDataControl = 4;
      this.ucKostraRegendauer.IstDateinameExport = false;
      this.ucKostraRegendauer.IstDateinameImport = false;
      this.ucKostraRegendauer.KeineEinheit = false;
      resources.ApplyResources(this.ucKostraRegendauer, "ucKostraRegendauer");
      this.ucKostraRegendauer.Multiline = false;
      ((System.Windows.Forms.Control)this.ucKostraRegendauer).Name = "ucKostraRegendauer";
      this.ucKostraRegendauer.RefCombo_EntityInListCondition = null;
      this.ucKostraRegendauer.ReferenzAlsCombobox = false;
      this.ucKostraRegendauer.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucKostraDatensatzEinzel
      // 
      this.ucKostraDatensatzEinzel.DataClass = "LangzeitParametersatzDO";
      this.ucKostraDatensatzEinzel.DataMember = "KostraDatensatz";
      this.ucKostraDatensatzEinzel.DisplayName = null;
      this.ucKostraDatensatzEinzel.FillComboWithChild = false;
      this.ucKostraDatensatzEinzel.GesamteBreite = false;
      this.ucKostraDatensatzEinzel.IndexDataControl = 4;
      this.ucKostraDatensatzEinzel.IstDateinameExport = false;
      this.ucKostraDatensatzEinzel.IstDateinameImport = false;
      this.ucKostraDatensatzEinzel.KeineEinheit = false;
      resources.ApplyResources(this.ucKostraDatensatzEinzel, "ucKostraDatensatzEinzel");
      this.ucKostraDatensatzEinzel.Multiline = false;
      ((System.Windows.Forms.Control)this.ucKostraDatensatzEinzel).Name = "ucKostraDatensatzEinzel";
      this.ucKostraDatensatzEinzel.RefCombo_EntityInListCondition = null;
      this.ucKostraDatensatzEinzel.ReferenzAlsCombobox = true;
      this.ucKostraDatensatzEinzel.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // btnErzeugenEinzel
      // 
      resources.ApplyResources(this.btnErzeugenEinzel, "btnErzeugenEinzel");
      this.btnErzeugenEinzel.Name = "btnErzeugenEinzel";
      this.btnErzeugenEinzel.UseVisualStyleBackColor = true;
      this.btnErzeugenEinzel.Click += new System.EventHandler(this.btnErzeugenEinzel_Click);
      // 
      // lbRegenreihe
      // 
      resources.ApplyResources(this.lbRegenreihe, "lbRegenreihe");
      this.lbRegenreihe.Name = "lbRegenreihe";
      // 
      // rbRRneu
      // 
      resources.ApplyResources(this.rbRRneu, "rbRRneu");
      this.rbRRneu.Name = "rbRRneu";
      this.toolTip1.SetToolTip(this.rbRRneu, resources.GetString("rbRRneu.ToolTip"));
      this.rbRRneu.UseVisualStyleBackColor = true;
      this.rbRRneu.CheckedChanged += new System.EventHandler(this.rbRRneu_CheckedChanged);
      // 
      // rbRRueberschreiben
      // 
      resources.ApplyResources(this.rbRRueberschreiben, "rbRRueberschreiben");
      this.rbRRueberschreiben.Checked = true;
      this.rbRRueberschreiben.Name = "rbRRueberschreiben";
      this.rbRRueberschreiben.TabStop = true;
      this.toolTip1.SetToolTip(this.rbRRueberschreiben, resources.GetString("rbRRueberschreiben.ToolTip"));
      this.rbRRueberschreiben.UseVisualStyleBackColor = true;
      // 
      // tbRegenreihe
      // 
      resources.ApplyResources(this.tbRegenreihe, "tbRegenreihe");
      this.tbRegenreihe.Name = "tbRegenreihe";
      // 
      // UCLzParamEAuswahlEinzel
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tbRegenreihe);
      this.Controls.Add(this.rbRRueberschreiben);
      this.Controls.Add(this.rbRRneu);
      this.Controls.Add(this.lbRegenreihe);
      this.Controls.Add(this.ucRegenreihe);
      this.Controls.Add(this.ucKostraRegendauer);
      this.Controls.Add(this.ucKostraDatensatzEinzel);
      this.Controls.Add(this.btnErzeugenEinzel);
      this.Name = "UCLzParamEAuswahlEinzel";
      this.VisibleChanged += new System.EventHandler(this.UCLzParamEAuswahlEinzel_VisibleChanged);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private Evdania.Gui.Forms.EvdaniaUserControl ucRegenreihe;
    private Evdania.Gui.Forms.EvdaniaUserControl ucKostraRegendauer;
    private Evdania.Gui.Forms.EvdaniaUserControl ucKostraDatensatzEinzel;
    private System.Windows.Forms.Button btnErzeugenEinzel;
    private System.Windows.Forms.Label lbRegenreihe;
    private System.Windows.Forms.RadioButton rbRRneu;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.RadioButton rbRRueberschreiben;
    private System.Windows.Forms.TextBox tbRegenreihe;
  }
}
