namespace Evdania.Gips.LangzeitThemenplan.controls
{
  partial class CtrlLzBeschriftung
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if( disposing && (components != null) )
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlLzBeschriftung));
      Evdania.Basestructures.EvdaniaColor evdaniaColor2 = new Evdania.Basestructures.EvdaniaColor();
      this.grpBoxBeschriftung = new System.Windows.Forms.GroupBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.mtbZeilenabstand = new System.Windows.Forms.MaskedTextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.mtbBreitenfaktor = new System.Windows.Forms.MaskedTextBox();
      this.mtbHoehenfaktor = new System.Windows.Forms.MaskedTextBox();
      this.cmboSchriftstil = new Evdania.Acad.SchriftstilComboBox(this.components);
      this.mtbEditYOffset = new System.Windows.Forms.MaskedTextBox();
      this.mtbEditXOffset = new System.Windows.Forms.MaskedTextBox();
      this.chkBeschriftungsanzeiger = new System.Windows.Forms.CheckBox();
      this.label16 = new System.Windows.Forms.Label();
      this.label15 = new System.Windows.Forms.Label();
      this.chkUeberstauDauerMittl = new System.Windows.Forms.CheckBox();
      this.chkUeberstauVolZul = new System.Windows.Forms.CheckBox();
      this.chkUeberstauVolMittl = new System.Windows.Forms.CheckBox();
      this.chkUeberstauVolMax = new System.Windows.Forms.CheckBox();
      this.chkUeberstauhaeufigkeitZul = new System.Windows.Forms.CheckBox();
      this.chkUeberstauhaeufigkeit = new System.Windows.Forms.CheckBox();
      this.chkUeberstauanzahl = new System.Windows.Forms.CheckBox();
      this.chkEinstaudauer = new System.Windows.Forms.CheckBox();
      this.chkEinstauhaeufigkeit = new System.Windows.Forms.CheckBox();
      this.chkEinstauzahl = new System.Windows.Forms.CheckBox();
      this.chkSchachtname = new System.Windows.Forms.CheckBox();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.ctrlColorPicker21 = new Evdania.Gips.LangzeitThemenplan.controls.CtrlColorPicker2();
      this.cmboBeschriftungsLayer = new Evdania.Acad.LayerComboBox(this.components);
      this.lblBeschriftungsFarbe = new System.Windows.Forms.Label();
      this.chkZeichneAufStandardLayer = new System.Windows.Forms.CheckBox();
      this.chkBeschriftungZeichnen = new System.Windows.Forms.CheckBox();
      this.groupBox6 = new System.Windows.Forms.GroupBox();
      this.gruppenComboBox2 = new Evdania.Acad.GruppenComboBox(this.components);
      this.rbSchachtGruppe = new System.Windows.Forms.RadioButton();
      this.rbAlleSchaechte = new System.Windows.Forms.RadioButton();
      this.grpBoxBeschriftung.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.groupBox5.SuspendLayout();
      this.groupBox6.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpBoxBeschriftung
      // 
      this.grpBoxBeschriftung.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.grpBoxBeschriftung.Controls.Add(this.groupBox1);
      this.grpBoxBeschriftung.Controls.Add(this.chkUeberstauDauerMittl);
      this.grpBoxBeschriftung.Controls.Add(this.chkUeberstauVolZul);
      this.grpBoxBeschriftung.Controls.Add(this.chkUeberstauVolMittl);
      this.grpBoxBeschriftung.Controls.Add(this.chkUeberstauVolMax);
      this.grpBoxBeschriftung.Controls.Add(this.chkUeberstauhaeufigkeitZul);
      this.grpBoxBeschriftung.Controls.Add(this.chkUeberstauhaeufigkeit);
      this.grpBoxBeschriftung.Controls.Add(this.chkUeberstauanzahl);
      this.grpBoxBeschriftung.Controls.Add(this.chkEinstaudauer);
      this.grpBoxBeschriftung.Controls.Add(this.chkEinstauhaeufigkeit);
      this.grpBoxBeschriftung.Controls.Add(this.chkEinstauzahl);
      this.grpBoxBeschriftung.Controls.Add(this.chkSchachtname);
      this.grpBoxBeschriftung.Controls.Add(this.groupBox5);
      this.grpBoxBeschriftung.Controls.Add(this.chkBeschriftungZeichnen);
      resources.ApplyResources(this.grpBoxBeschriftung, "grpBoxBeschriftung");
      this.grpBoxBeschriftung.Name = "grpBoxBeschriftung";
      this.grpBoxBeschriftung.TabStop = false;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.mtbZeilenabstand);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.mtbBreitenfaktor);
      this.groupBox1.Controls.Add(this.mtbHoehenfaktor);
      this.groupBox1.Controls.Add(this.cmboSchriftstil);
      this.groupBox1.Controls.Add(this.mtbEditYOffset);
      this.groupBox1.Controls.Add(this.mtbEditXOffset);
      this.groupBox1.Controls.Add(this.chkBeschriftungsanzeiger);
      this.groupBox1.Controls.Add(this.label16);
      this.groupBox1.Controls.Add(this.label15);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // mtbZeilenabstand
      // 
      resources.ApplyResources(this.mtbZeilenabstand, "mtbZeilenabstand");
      this.mtbZeilenabstand.Name = "mtbZeilenabstand";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // mtbBreitenfaktor
      // 
      resources.ApplyResources(this.mtbBreitenfaktor, "mtbBreitenfaktor");
      this.mtbBreitenfaktor.Name = "mtbBreitenfaktor";
      this.mtbBreitenfaktor.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.mtbBreitenfaktor_LostFocus);
      // 
      // mtbHoehenfaktor
      // 
      resources.ApplyResources(this.mtbHoehenfaktor, "mtbHoehenfaktor");
      this.mtbHoehenfaktor.Name = "mtbHoehenfaktor";
      this.mtbHoehenfaktor.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.mtbHoehenfaktor_LostFocus);
      // 
      // cmboSchriftstil
      // 
      this.cmboSchriftstil.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cmboSchriftstil, "cmboSchriftstil");
      this.cmboSchriftstil.FormattingEnabled = true;
      this.cmboSchriftstil.Name = "cmboSchriftstil";
      this.cmboSchriftstil.Sorted = true;
      this.cmboSchriftstil.SelectedIndexChanged += new System.EventHandler(this.cmboSchriftstil_SelectedIndexChanged);
      // 
      // mtbEditYOffset
      // 
      resources.ApplyResources(this.mtbEditYOffset, "mtbEditYOffset");
      this.mtbEditYOffset.Name = "mtbEditYOffset";
      // 
      // mtbEditXOffset
      // 
      resources.ApplyResources(this.mtbEditXOffset, "mtbEditXOffset");
      this.mtbEditXOffset.Name = "mtbEditXOffset";
      // 
      // chkBeschriftungsanzeiger
      // 
      resources.ApplyResources(this.chkBeschriftungsanzeiger, "chkBeschriftungsanzeiger");
      this.chkBeschriftungsanzeiger.Name = "chkBeschriftungsanzeiger";
      this.chkBeschriftungsanzeiger.UseVisualStyleBackColor = true;
      this.chkBeschriftungsanzeiger.CheckedChanged += new System.EventHandler(this.chkBeschriftungsanzeiger_CheckedChanged);
      // 
      // label16
      // 
      resources.ApplyResources(this.label16, "label16");
      this.label16.Name = "label16";
      // 
      // label15
      // 
      resources.ApplyResources(this.label15, "label15");
      this.label15.Name = "label15";
      // 
      // chkUeberstauDauerMittl
      // 
      resources.ApplyResources(this.chkUeberstauDauerMittl, "chkUeberstauDauerMittl");
      this.chkUeberstauDauerMittl.Name = "chkUeberstauDauerMittl";
      this.chkUeberstauDauerMittl.UseVisualStyleBackColor = true;
      this.chkUeberstauDauerMittl.CheckedChanged += new System.EventHandler(this.chkUeberstauDauerMittl_CheckedChanged);
      // 
      // chkUeberstauVolZul
      // 
      resources.ApplyResources(this.chkUeberstauVolZul, "chkUeberstauVolZul");
      this.chkUeberstauVolZul.Name = "chkUeberstauVolZul";
      this.chkUeberstauVolZul.UseVisualStyleBackColor = true;
      this.chkUeberstauVolZul.CheckedChanged += new System.EventHandler(this.chkUeberstauVolZul_CheckedChanged);
      // 
      // chkUeberstauVolMittl
      // 
      resources.ApplyResources(this.chkUeberstauVolMittl, "chkUeberstauVolMittl");
      this.chkUeberstauVolMittl.Name = "chkUeberstauVolMittl";
      this.chkUeberstauVolMittl.UseVisualStyleBackColor = true;
      this.chkUeberstauVolMittl.CheckedChanged += new System.EventHandler(this.chkUeberstauVolMittl_CheckedChanged);
      // 
      // chkUeberstauVolMax
      // 
      resources.ApplyResources(this.chkUeberstauVolMax, "chkUeberstauVolMax");
      this.chkUeberstauVolMax.Name = "chkUeberstauVolMax";
      this.chkUeberstauVolMax.UseVisualStyleBackColor = true;
      this.chkUeberstauVolMax.CheckedChanged += new System.EventHandler(this.chkUeberstauVolMax_CheckedChanged);
      // 
      // chkUeberstauhaeufigkeitZul
      // 
      resources.ApplyResources(this.chkUeberstauhaeufigkeitZul, "chkUeberstauhaeufigkeitZul");
      this.chkUeberstauhaeufigkeitZul.Name = "chkUeberstauhaeufigkeitZul";
      this.chkUeberstauhaeufigkeitZul.UseVisualStyleBackColor = true;
      this.chkUeberstauhaeufigkeitZul.CheckedChanged += new System.EventHandler(this.chkUeberstauhaeufigkeitZul_CheckedChanged);
      // 
      // chkUeberstauhaeufigkeit
      // 
      resources.ApplyResources(this.chkUeberstauhaeufigkeit, "chkUeberstauhaeufigkeit");
      this.chkUeberstauhaeufigkeit.Name = "chkUeberstauhaeufigkeit";
      this.chkUeberstauhaeufigkeit.UseVisualStyleBackColor = true;
      this.chkUeberstauhaeufigkeit.CheckedChanged += new System.EventHandler(this.chkUeberstauhaeufigkeit_CheckedChanged);
      // 
      // chkUeberstauanzahl
      // 
      resources.ApplyResources(this.chkUeberstauanzahl, "chkUeberstauanzahl");
      this.chkUeberstauanzahl.Name = "chkUeberstauanzahl";
      this.chkUeberstauanzahl.UseVisualStyleBackColor = true;
      this.chkUeberstauanzahl.CheckedChanged += new System.EventHandler(this.chkUeberstauanzahl_CheckedChanged);
      // 
      // chkEinstaudauer
      // 
      resources.ApplyResources(this.chkEinstaudauer, "chkEinstaudauer");
      this.chkEinstaudauer.Name = "chkEinstaudauer";
      this.chkEinstaudauer.UseVisualStyleBackColor = true;
      this.chkEinstaudauer.CheckedChanged += new System.EventHandler(this.chkEinstaudauer_CheckedChanged);
      // 
      // chkEinstauhaeufigkeit
      // 
      resources.ApplyResources(this.chkEinstauhaeufigkeit, "chkEinstauhaeufigkeit");
      this.chkEinstauhaeufigkeit.Name = "chkEinstauhaeufigkeit";
      this.chkEinstauhaeufigkeit.UseVisualStyleBackColor = true;
      this.chkEinstauhaeufigkeit.CheckedChanged += new System.EventHandler(this.chkEinstauhaeufigkeit_CheckedChanged);
      // 
      // chkEinstauzahl
      // 
      resources.ApplyResources(this.chkEinstauzahl, "chkEinstauzahl");
      this.chkEinstauzahl.Name = "chkEinstauzahl";
      this.chkEinstauzahl.UseVisualStyleBackColor = true;
      this.chkEinstauzahl.CheckedChanged += new System.EventHandler(this.chkEinstauzahl_CheckedChanged);
      // 
      // chkSchachtname
      // 
      resources.ApplyResources(this.chkSchachtname, "chkSchachtname");
      this.chkSchachtname.Name = "chkSchachtname";
      this.chkSchachtname.UseVisualStyleBackColor = true;
      this.chkSchachtname.CheckedChanged += new System.EventHandler(this.chkSchachtname_CheckedChanged);
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.ctrlColorPicker21);
      this.groupBox5.Controls.Add(this.cmboBeschriftungsLayer);
      this.groupBox5.Controls.Add(this.lblBeschriftungsFarbe);
      this.groupBox5.Controls.Add(this.chkZeichneAufStandardLayer);
      resources.ApplyResources(this.groupBox5, "groupBox5");
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.TabStop = false;
      this.groupBox5.Enter += new System.EventHandler(this.groupBox5_Enter);
      // 
      // ctrlColorPicker21
      // 
      this.ctrlColorPicker21.ButtonLocation = new System.Drawing.Point(0, 0);
      this.ctrlColorPicker21.ButtonSize = new System.Drawing.Size(46, 21);
      this.ctrlColorPicker21.ByLayer = false;
      this.ctrlColorPicker21.EvdaniaColor = evdaniaColor2;
      resources.ApplyResources(this.ctrlColorPicker21, "ctrlColorPicker21");
      this.ctrlColorPicker21.Name = "ctrlColorPicker21";
      this.ctrlColorPicker21.ShowACITab = true;
      this.ctrlColorPicker21.ShowTrueColorTab = true;
      this.ctrlColorPicker21.ColorChanged += new System.ComponentModel.PropertyChangedEventHandler(this.ctrlColorPicker21_ColorChanged);
      // 
      // cmboBeschriftungsLayer
      // 
      this.cmboBeschriftungsLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cmboBeschriftungsLayer, "cmboBeschriftungsLayer");
      this.cmboBeschriftungsLayer.FormattingEnabled = true;
      this.cmboBeschriftungsLayer.Name = "cmboBeschriftungsLayer";
      this.cmboBeschriftungsLayer.Sorted = true;
      this.cmboBeschriftungsLayer.SelectedIndexChanged += new System.EventHandler(this.cmboBeschriftungsLayer_SelectedIndexChanged);
      // 
      // lblBeschriftungsFarbe
      // 
      resources.ApplyResources(this.lblBeschriftungsFarbe, "lblBeschriftungsFarbe");
      this.lblBeschriftungsFarbe.Name = "lblBeschriftungsFarbe";
      // 
      // chkZeichneAufStandardLayer
      // 
      resources.ApplyResources(this.chkZeichneAufStandardLayer, "chkZeichneAufStandardLayer");
      this.chkZeichneAufStandardLayer.Checked = true;
      this.chkZeichneAufStandardLayer.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkZeichneAufStandardLayer.Name = "chkZeichneAufStandardLayer";
      this.chkZeichneAufStandardLayer.UseVisualStyleBackColor = true;
      this.chkZeichneAufStandardLayer.CheckedChanged += new System.EventHandler(this.chkZeichneAufStandardLayer_CheckedChanged);
      // 
      // chkBeschriftungZeichnen
      // 
      resources.ApplyResources(this.chkBeschriftungZeichnen, "chkBeschriftungZeichnen");
      this.chkBeschriftungZeichnen.Name = "chkBeschriftungZeichnen";
      this.chkBeschriftungZeichnen.UseVisualStyleBackColor = true;
      this.chkBeschriftungZeichnen.CheckedChanged += new System.EventHandler(this.chkBeschriftungZeichnen_CheckedChanged);
      // 
      // groupBox6
      // 
      this.groupBox6.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.groupBox6.Controls.Add(this.gruppenComboBox2);
      this.groupBox6.Controls.Add(this.rbSchachtGruppe);
      this.groupBox6.Controls.Add(this.rbAlleSchaechte);
      resources.ApplyResources(this.groupBox6, "groupBox6");
      this.groupBox6.Name = "groupBox6";
      this.groupBox6.TabStop = false;
      // 
      // gruppenComboBox2
      // 
      this.gruppenComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.gruppenComboBox2.FormattingEnabled = true;
      resources.ApplyResources(this.gruppenComboBox2, "gruppenComboBox2");
      this.gruppenComboBox2.Name = "gruppenComboBox2";
      this.gruppenComboBox2.Sorted = true;
      this.gruppenComboBox2.SelectedIndexChanged += new System.EventHandler(this.gruppenComboBox2_SelectedIndexChanged);
      // 
      // rbSchachtGruppe
      // 
      resources.ApplyResources(this.rbSchachtGruppe, "rbSchachtGruppe");
      this.rbSchachtGruppe.Name = "rbSchachtGruppe";
      this.rbSchachtGruppe.UseVisualStyleBackColor = true;
      // 
      // rbAlleSchaechte
      // 
      resources.ApplyResources(this.rbAlleSchaechte, "rbAlleSchaechte");
      this.rbAlleSchaechte.Checked = true;
      this.rbAlleSchaechte.Name = "rbAlleSchaechte";
      this.rbAlleSchaechte.TabStop = true;
      this.rbAlleSchaechte.UseVisualStyleBackColor = true;
      this.rbAlleSchaechte.CheckedChanged += new System.EventHandler(this.rbAlleSchaechte_CheckedChanged);
      // 
      // CtrlLzBeschriftung
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.Controls.Add(this.groupBox6);
      this.Controls.Add(this.grpBoxBeschriftung);
      this.Name = "CtrlLzBeschriftung";
      this.grpBoxBeschriftung.ResumeLayout(false);
      this.grpBoxBeschriftung.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.groupBox6.ResumeLayout(false);
      this.groupBox6.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.GroupBox grpBoxBeschriftung;
    private System.Windows.Forms.CheckBox chkUeberstauDauerMittl;
    private System.Windows.Forms.CheckBox chkUeberstauVolZul;
    private System.Windows.Forms.CheckBox chkUeberstauVolMittl;
    private System.Windows.Forms.CheckBox chkUeberstauVolMax;
    private System.Windows.Forms.CheckBox chkUeberstauhaeufigkeitZul;
    private System.Windows.Forms.CheckBox chkUeberstauhaeufigkeit;
    private System.Windows.Forms.CheckBox chkUeberstauanzahl;
    private System.Windows.Forms.CheckBox chkEinstaudauer;
    private System.Windows.Forms.CheckBox chkEinstauhaeufigkeit;
    private System.Windows.Forms.CheckBox chkEinstauzahl;
    private System.Windows.Forms.CheckBox chkSchachtname;
    private System.Windows.Forms.GroupBox groupBox5;
    private Evdania.Acad.LayerComboBox cmboBeschriftungsLayer;
    private System.Windows.Forms.Label lblBeschriftungsFarbe;
    private System.Windows.Forms.CheckBox chkZeichneAufStandardLayer;
    private System.Windows.Forms.CheckBox chkBeschriftungZeichnen;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.MaskedTextBox mtbEditYOffset;
    private System.Windows.Forms.MaskedTextBox mtbEditXOffset;
    private System.Windows.Forms.CheckBox chkBeschriftungsanzeiger;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.Label label15;
    private Evdania.Acad.SchriftstilComboBox cmboSchriftstil;
    private System.Windows.Forms.GroupBox groupBox6;
    private System.Windows.Forms.RadioButton rbSchachtGruppe;
    private System.Windows.Forms.RadioButton rbAlleSchaechte;
    private Evdania.Acad.GruppenComboBox gruppenComboBox2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.MaskedTextBox mtbBreitenfaktor;
    private System.Windows.Forms.MaskedTextBox mtbHoehenfaktor;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.MaskedTextBox mtbZeilenabstand;
    private Evdania.Gips.LangzeitThemenplan.controls.CtrlColorPicker2 ctrlColorPicker21;
  }
}
