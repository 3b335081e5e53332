using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
namespace Evdania.HE_Editor
{
  partial class UCRohr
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCRohr));
      this.ucSystem = new EvdaniaUserControl();
      this.ucBerechneteLaenge = new EvdaniaUserControl();
      this.ucAnzahl = new EvdaniaUserControl();
      this.ucStrasse = new EvdaniaUserControl();
      this.ucKanalart = new EvdaniaUserControl();
      this.ucGefaelle = new EvdaniaUserControl();
      this.ucLaenge = new EvdaniaUserControl();
      this.cmnuUebernehmen = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.mnuUebernahme = new System.Windows.Forms.ToolStripMenuItem();
      this.ucSohlhoeheOben = new EvdaniaUserControl();
      this.ucSohlhoeheUnten = new EvdaniaUserControl();
      this.ucPlanungsstatus = new EvdaniaUserControl();
      this.btnKanteUebernahme = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.ucRueckschlagklappe = new EvdaniaUserControl();
      this.ucSchachtObenUnten1 = new Evdania.HE_Editor.UCSchachtObenUnten();
      this.ucZugeordneteGruppen1 = new Evdania.HE_Editor.UcZugeordneteGruppen();
      this.label1 = new System.Windows.Forms.Label();
      this.cmnuUebernehmen.SuspendLayout();
      this.SuspendLayout();
      // 
      // ucSystem
      // 
      this.ucSystem.DataClass = "RohrDO";
      this.ucSystem.DataMember = "Abflussart";
      this.ucSystem.DisplayName = null;
      this.ucSystem.FillComboWithChild = false;
      this.ucSystem.GesamteBreite = false;
      this.ucSystem.IndexDataControl = 3;
      this.ucSystem.IstDateinameExport = false;
      this.ucSystem.IstDateinameImport = false;
      this.ucSystem.KeineEinheit = true;
      resources.ApplyResources(this.ucSystem, "ucSystem");
      this.ucSystem.Multiline = false;
      this.ucSystem.Name = "ucSystem";
      this.ucSystem.RefCombo_EntityInListCondition = null;
      this.ucSystem.ReferenzAlsCombobox = false;
      this.ucSystem.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucBerechneteLaenge
      // 
      this.ucBerechneteLaenge.DataClass = "RohrDO";
      this.ucBerechneteLaenge.DataMember = "BerechneteLaenge";
      this.ucBerechneteLaenge.DisplayName = null;
      this.ucBerechneteLaenge.FillComboWithChild = false;
      this.ucBerechneteLaenge.GesamteBreite = false;
      this.ucBerechneteLaenge.IndexDataControl = 3;
      this.ucBerechneteLaenge.IstDateinameExport = false;
      this.ucBerechneteLaenge.IstDateinameImport = false;
      this.ucBerechneteLaenge.KeineEinheit = false;
      resources.ApplyResources(this.ucBerechneteLaenge, "ucBerechneteLaenge");
      this.ucBerechneteLaenge.Multiline = false;
      this.ucBerechneteLaenge.Name = "ucBerechneteLaenge";
      this.ucBerechneteLaenge.RefCombo_EntityInListCondition = null;
      this.ucBerechneteLaenge.ReferenzAlsCombobox = false;
      this.ucBerechneteLaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucAnzahl
      // 
      this.ucAnzahl.DataClass = "RohrDO";
      this.ucAnzahl.DataMember = "Anzahl";
      this.ucAnzahl.DisplayName = null;
      this.ucAnzahl.FillComboWithChild = false;
      this.ucAnzahl.GesamteBreite = false;
      this.ucAnzahl.IndexDataControl = 3;
      this.ucAnzahl.IstDateinameExport = false;
      this.ucAnzahl.IstDateinameImport = false;
      this.ucAnzahl.KeineEinheit = false;
      resources.ApplyResources(this.ucAnzahl, "ucAnzahl");
      this.ucAnzahl.Multiline = false;
      this.ucAnzahl.Name = "ucAnzahl";
      this.ucAnzahl.RefCombo_EntityInListCondition = null;
      this.ucAnzahl.ReferenzAlsCombobox = false;
      this.ucAnzahl.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucStrasse
      // 
      this.ucStrasse.ControlPosition = ((uint)(94u));
      this.ucStrasse.DataClass = "RohrDO";
      this.ucStrasse.DataMember = "Strasse";
      this.ucStrasse.DisplayName = null;
      this.ucStrasse.FillComboWithChild = false;
      this.ucStrasse.GesamteBreite = false;
      this.ucStrasse.IndexDataControl = 1;
      this.ucStrasse.IstDateinameExport = false;
      this.ucStrasse.IstDateinameImport = false;
      this.ucStrasse.KeineEinheit = false;
      resources.ApplyResources(this.ucStrasse, "ucStrasse");
      this.ucStrasse.Multiline = false;
      this.ucStrasse.Name = "ucStrasse";
      this.ucStrasse.RefCombo_EntityInListCondition = null;
      this.ucStrasse.ReferenzAlsCombobox = true;
      this.ucStrasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucKanalart
      // 
      this.ucKanalart.DataClass = "RohrDO";
      this.ucKanalart.DataMember = "Kanalart";
      this.ucKanalart.DisplayName = null;
      this.ucKanalart.FillComboWithChild = false;
      this.ucKanalart.GesamteBreite = false;
      this.ucKanalart.IndexDataControl = 3;
      this.ucKanalart.IstDateinameExport = false;
      this.ucKanalart.IstDateinameImport = false;
      this.ucKanalart.KeineEinheit = false;
      resources.ApplyResources(this.ucKanalart, "ucKanalart");
      this.ucKanalart.Multiline = false;
      this.ucKanalart.Name = "ucKanalart";
      this.ucKanalart.RefCombo_EntityInListCondition = null;
      this.ucKanalart.ReferenzAlsCombobox = false;
      this.ucKanalart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucGefaelle
      // 
      this.ucGefaelle.DataMember = "Gefaelle";
      this.ucGefaelle.DisplayName = null;
      this.ucGefaelle.FillComboWithChild = false;
      this.ucGefaelle.GesamteBreite = false;
      this.ucGefaelle.IndexDataControl = 3;
      this.ucGefaelle.IstDateinameExport = false;
      this.ucGefaelle.IstDateinameImport = false;
      this.ucGefaelle.KeineEinheit = false;
      resources.ApplyResources(this.ucGefaelle, "ucGefaelle");
      this.ucGefaelle.Multiline = false;
      this.ucGefaelle.Name = "ucGefaelle";
      this.ucGefaelle.RefCombo_EntityInListCondition = null;
      this.ucGefaelle.ReferenzAlsCombobox = false;
      this.ucGefaelle.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucLaenge
      // 
      this.ucLaenge.ContextMenuStrip = this.cmnuUebernehmen;
      this.ucLaenge.DataClass = "RohrDO";
      this.ucLaenge.DataMember = "Laenge";
      this.ucLaenge.DisplayName = null;
      this.ucLaenge.FillComboWithChild = false;
      this.ucLaenge.GesamteBreite = false;
      this.ucLaenge.IndexDataControl = 3;
      this.ucLaenge.IstDateinameExport = false;
      this.ucLaenge.IstDateinameImport = false;
      this.ucLaenge.KeineEinheit = false;
      resources.ApplyResources(this.ucLaenge, "ucLaenge");
      this.ucLaenge.Multiline = false;
      this.ucLaenge.Name = "ucLaenge";
      this.ucLaenge.RefCombo_EntityInListCondition = null;
      this.ucLaenge.ReferenzAlsCombobox = false;
      this.ucLaenge.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // cmnuUebernehmen
      // 
      this.cmnuUebernehmen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuUebernahme});
      this.cmnuUebernehmen.Name = "cmnuUebernehmen";
      resources.ApplyResources(this.cmnuUebernehmen, "cmnuUebernehmen");
      this.cmnuUebernehmen.Opening += new System.ComponentModel.CancelEventHandler(this.cmnuUebernehmen_Opening);
      // 
      // mnuUebernahme
      // 
      this.mnuUebernahme.Name = "mnuUebernahme";
      resources.ApplyResources(this.mnuUebernahme, "mnuUebernahme");
      this.mnuUebernahme.Click += new System.EventHandler(this.mnuUebernahme_Click);
      // 
      // ucSohlhoeheOben
      // 
      this.ucSohlhoeheOben.ContextMenuStrip = this.cmnuUebernehmen;
      this.ucSohlhoeheOben.DataMember = "SohlhoeheOben";
      this.ucSohlhoeheOben.DisplayName = null;
      this.ucSohlhoeheOben.FillComboWithChild = false;
      this.ucSohlhoeheOben.GesamteBreite = false;
      this.ucSohlhoeheOben.IndexDataControl = 3;
      this.ucSohlhoeheOben.IstDateinameExport = false;
      this.ucSohlhoeheOben.IstDateinameImport = false;
      this.ucSohlhoeheOben.KeineEinheit = false;
      resources.ApplyResources(this.ucSohlhoeheOben, "ucSohlhoeheOben");
      this.ucSohlhoeheOben.Multiline = false;
      this.ucSohlhoeheOben.Name = "ucSohlhoeheOben";
      this.ucSohlhoeheOben.RefCombo_EntityInListCondition = null;
      this.ucSohlhoeheOben.ReferenzAlsCombobox = false;
      this.ucSohlhoeheOben.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucSohlhoeheUnten
      // 
      this.ucSohlhoeheUnten.ContextMenuStrip = this.cmnuUebernehmen;
      this.ucSohlhoeheUnten.DataClass = "RohrDO";
      this.ucSohlhoeheUnten.DataMember = "SohlhoeheUnten";
      this.ucSohlhoeheUnten.DisplayName = null;
      this.ucSohlhoeheUnten.FillComboWithChild = false;
      this.ucSohlhoeheUnten.GesamteBreite = false;
      this.ucSohlhoeheUnten.IndexDataControl = 3;
      this.ucSohlhoeheUnten.IstDateinameExport = false;
      this.ucSohlhoeheUnten.IstDateinameImport = false;
      this.ucSohlhoeheUnten.KeineEinheit = false;
      resources.ApplyResources(this.ucSohlhoeheUnten, "ucSohlhoeheUnten");
      this.ucSohlhoeheUnten.Multiline = false;
      this.ucSohlhoeheUnten.Name = "ucSohlhoeheUnten";
      this.ucSohlhoeheUnten.RefCombo_EntityInListCondition = null;
      this.ucSohlhoeheUnten.ReferenzAlsCombobox = false;
      this.ucSohlhoeheUnten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucPlanungsstatus
      // 
      this.ucPlanungsstatus.DataClass = "RohrDO";
      this.ucPlanungsstatus.DataMember = "Planungsstatus";
      this.ucPlanungsstatus.DisplayName = null;
      this.ucPlanungsstatus.FillComboWithChild = false;
      this.ucPlanungsstatus.GesamteBreite = false;
      this.ucPlanungsstatus.IndexDataControl = 3;
      this.ucPlanungsstatus.IstDateinameExport = false;
      this.ucPlanungsstatus.IstDateinameImport = false;
      this.ucPlanungsstatus.KeineEinheit = false;
      resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
      this.ucPlanungsstatus.Multiline = false;
      this.ucPlanungsstatus.Name = "ucPlanungsstatus";
      this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
      this.ucPlanungsstatus.ReferenzAlsCombobox = false;
      this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // btnKanteUebernahme
      // 
      resources.ApplyResources(this.btnKanteUebernahme, "btnKanteUebernahme");
      this.btnKanteUebernahme.Name = "btnKanteUebernahme";
      this.toolTip1.SetToolTip(this.btnKanteUebernahme, resources.GetString("btnKanteUebernahme.ToolTip"));
      this.btnKanteUebernahme.UseVisualStyleBackColor = true;
      this.btnKanteUebernahme.Click += new System.EventHandler(this.btnKanteUebernahme_Click);
      // 
      // ucRueckschlagklappe
      // 
      this.ucRueckschlagklappe.DataClass = "RohrDO";
      this.ucRueckschlagklappe.DataMember = "Rueckschlagklappe";
      this.ucRueckschlagklappe.DisplayName = null;
      this.ucRueckschlagklappe.FillComboWithChild = false;
      this.ucRueckschlagklappe.GesamteBreite = false;
      this.ucRueckschlagklappe.IndexDataControl = 3;
      this.ucRueckschlagklappe.IstDateinameExport = false;
      this.ucRueckschlagklappe.IstDateinameImport = false;
      this.ucRueckschlagklappe.KeineEinheit = false;
      resources.ApplyResources(this.ucRueckschlagklappe, "ucRueckschlagklappe");
      this.ucRueckschlagklappe.Multiline = false;
      this.ucRueckschlagklappe.Name = "ucRueckschlagklappe";
      this.ucRueckschlagklappe.RefCombo_EntityInListCondition = null;
      this.ucRueckschlagklappe.ReferenzAlsCombobox = false;
      this.ucRueckschlagklappe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      // 
      // ucSchachtObenUnten1
      // 
      resources.ApplyResources(this.ucSchachtObenUnten1, "ucSchachtObenUnten1");
      this.ucSchachtObenUnten1.Name = "ucSchachtObenUnten1";
      // 
      // ucZugeordneteGruppen1
      // 
      resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
      this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // UCRohr
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnKanteUebernahme);
      this.Controls.Add(this.ucSchachtObenUnten1);
      this.Controls.Add(this.ucZugeordneteGruppen1);
      this.Controls.Add(this.ucRueckschlagklappe);
      this.Controls.Add(this.ucSohlhoeheOben);
      this.Controls.Add(this.ucSohlhoeheUnten);
      this.Controls.Add(this.ucBerechneteLaenge);
      this.Controls.Add(this.ucPlanungsstatus);
      this.Controls.Add(this.ucAnzahl);
      this.Controls.Add(this.ucSystem);
      this.Controls.Add(this.ucKanalart);
      this.Controls.Add(this.ucGefaelle);
      this.Controls.Add(this.ucLaenge);
      this.Controls.Add(this.ucStrasse);
      this.Name = "UCRohr";
      this.cmnuUebernehmen.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
    private EvdaniaUserControl ucLaenge;
    private EvdaniaUserControl ucGefaelle;
    private EvdaniaUserControl ucKanalart;
    private EvdaniaUserControl ucStrasse;
    private EvdaniaUserControl ucAnzahl;
    private EvdaniaUserControl ucBerechneteLaenge;
    private EvdaniaUserControl ucSystem;
    private System.Windows.Forms.ContextMenuStrip cmnuUebernehmen;
    private System.Windows.Forms.ToolStripMenuItem mnuUebernahme;
    private UCSchachtObenUnten ucSchachtObenUnten1;
    private EvdaniaUserControl ucSohlhoeheOben;
    private EvdaniaUserControl ucSohlhoeheUnten;
    private EvdaniaUserControl ucPlanungsstatus;
    private System.Windows.Forms.Button btnKanteUebernahme;
    private System.Windows.Forms.ToolTip toolTip1;
    private EvdaniaUserControl ucRueckschlagklappe;
    private UcZugeordneteGruppen ucZugeordneteGruppen1;
    private System.Windows.Forms.Label label1;
  }
}
