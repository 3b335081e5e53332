/*
 * Defines an edit dialog for RisikoklasseDO by extending its object dialog with a name/comment
 * control and five user controls. Each of the five binds through DataClass "RisikoklasseDO" and
 * one DataMember: Auswirkung, Ort, UeberstauHaeufigkeit, RisikoklasseTyp or UeberflutHaeufigkeit.
 * The constructor builds the layout, ShowHelp opens a fixed help topic, and Dispose frees the
 * designer container.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
  /// <summary>
  /// Summary description for FrmRisikoklasse.
  /// </summary>
  public class FrmRisikoklasse : ObjectRisikoklasseDO
  {
    private IContainer components;
    private UCNameKommentar ucNameKommentar1;
    private EvdaniaUserControl ucAuswirkung;
    private EvdaniaUserControl evdaniaUserControl2;
    private EvdaniaUserControl evdaniaUserControl3;
    private EvdaniaUserControl evdaniaUserControl4;
    private EvdaniaUserControl evdaniaUserControl5;

    /// <summary>
    /// Konstruktor zum Anlegen einer neuen Risikoklasse.
    /// </summary>
    public FrmRisikoklasse() : base()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    public override void ShowHelp()
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.RisikoklasseDefinieren);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      // base.Dispose runs whether or not the container exists, so the inherited form cleanup still
      // happens.
      base.Dispose(disposing);
    }

    /// <summary>
    /// The inherited bindingSource1, errorProvider1 and warningProvider stay in BeginInit until
    /// every child control is configured, then EndInit runs before layout resumes.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmRisikoklasse));
      this.ucNameKommentar1 = new UCNameKommentar();
      this.ucAuswirkung = new EvdaniaUserControl();
      this.evdaniaUserControl2 = new EvdaniaUserControl();
      this.evdaniaUserControl3 = new EvdaniaUserControl();
      this.evdaniaUserControl4 = new EvdaniaUserControl();
      this.evdaniaUserControl5 = new EvdaniaUserControl();
      ((ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((ISupportInitialize)(this.warningProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // ucNameKommentar1
      // 
      resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
      this.ucNameKommentar1.Name = "ucNameKommentar1";
      // 
      // ucAuswirkung
      // 
      this.ucAuswirkung.ControlPosition = 175;
      this.ucAuswirkung.DataClass = "RisikoklasseDO";
      this.ucAuswirkung.DataMember = "Auswirkung";
      resources.ApplyResources(this.ucAuswirkung, "ucAuswirkung");
      this.ucAuswirkung.DisplayNameLabel = "Auswirkung";
      this.ucAuswirkung.FillComboWithChild = false;
      this.ucAuswirkung.GesamteBreite = false;
      this.ucAuswirkung.IndexDataControl = 1;
      this.ucAuswirkung.IstDateinameExport = false;
      this.ucAuswirkung.IstDateinameImport = false;
      this.ucAuswirkung.Isy_DisplayMember = "WertBedeutung";
      this.ucAuswirkung.Isy_Nullable = true;
      this.ucAuswirkung.Isy_TypeName = null;
      this.ucAuswirkung.Isy_ValueMember = null;
      this.ucAuswirkung.KeineEinheit = false;
      this.ucAuswirkung.Multiline = false;
      this.ucAuswirkung.Name = "ucAuswirkung";
      this.ucAuswirkung.RefCombo_EntityInListCondition = null;
      this.ucAuswirkung.ReferenzAlsCombobox = false;
      this.ucAuswirkung.ReferenzAlsComboboxNullable = false;
      this.ucAuswirkung.ScrollbarsBeiTextfeld = ScrollBars.None;
      this.ucAuswirkung.StringAlsCombobox = false;
      this.ucAuswirkung.UseCompatibleTextRendering = false;
      // 
      // evdaniaUserControl2
      // 
      this.evdaniaUserControl2.ControlPosition = 175;
      this.evdaniaUserControl2.DataClass = "RisikoklasseDO";
      this.evdaniaUserControl2.DataMember = "Ort";
      resources.ApplyResources(this.evdaniaUserControl2, "evdaniaUserControl2");
      this.evdaniaUserControl2.DisplayNameLabel = "Ort";
      this.evdaniaUserControl2.FillComboWithChild = false;
      this.evdaniaUserControl2.GesamteBreite = false;
      this.evdaniaUserControl2.IndexDataControl = 1;
      this.evdaniaUserControl2.IstDateinameExport = false;
      this.evdaniaUserControl2.IstDateinameImport = false;
      this.evdaniaUserControl2.Isy_DisplayMember = "WertBedeutung";
      this.evdaniaUserControl2.Isy_Nullable = true;
      this.evdaniaUserControl2.Isy_TypeName = null;
      this.evdaniaUserControl2.Isy_ValueMember = null;
      this.evdaniaUserControl2.KeineEinheit = false;
      this.evdaniaUserControl2.Multiline = false;
      this.evdaniaUserControl2.Name = "evdaniaUserControl2";
      this.evdaniaUserControl2.RefCombo_EntityInListCondition = null;
      this.evdaniaUserControl2.ReferenzAlsCombobox = false;
      this.evdaniaUserControl2.ReferenzAlsComboboxNullable = false;
      this.evdaniaUserControl2.ScrollbarsBeiTextfeld = ScrollBars.None;
      this.evdaniaUserControl2.StringAlsCombobox = false;
      this.evdaniaUserControl2.UseCompatibleTextRendering = false;
      // 
      // evdaniaUserControl3
      // 
      this.evdaniaUserControl3.DataClass = "RisikoklasseDO";
      this.evdaniaUserControl3.DataMember = "UeberstauHaeufigkeit";
      resources.ApplyResources(this.evdaniaUserControl3, "evdaniaUserControl3");
      this.evdaniaUserControl3.DisplayNameLabel = "Überstauhäufigkeit ";
      this.evdaniaUserControl3.FillComboWithChild = false;
      this.evdaniaUserControl3.GesamteBreite = false;
      this.evdaniaUserControl3.IndexDataControl = 5;
      this.evdaniaUserControl3.IstDateinameExport = false;
      this.evdaniaUserControl3.IstDateinameImport = false;
      this.evdaniaUserControl3.Isy_DisplayMember = "WertBedeutung";
      this.evdaniaUserControl3.Isy_Nullable = true;
      this.evdaniaUserControl3.Isy_TypeName = null;
      this.evdaniaUserControl3.Isy_ValueMember = null;
      this.evdaniaUserControl3.KeineEinheit = false;
      this.evdaniaUserControl3.Multiline = false;
      this.evdaniaUserControl3.Name = "evdaniaUserControl3";
      this.evdaniaUserControl3.RefCombo_EntityInListCondition = null;
      this.evdaniaUserControl3.ReferenzAlsCombobox = false;
      this.evdaniaUserControl3.ReferenzAlsComboboxNullable = false;
      this.evdaniaUserControl3.ScrollbarsBeiTextfeld = ScrollBars.None;
      this.evdaniaUserControl3.StringAlsCombobox = false;
      this.evdaniaUserControl3.UseCompatibleTextRendering = false;
      // 
      // evdaniaUserControl4
      // 
      this.evdaniaUserControl4.ControlPosition = 174;
      this.evdaniaUserControl4.DataClass = "RisikoklasseDO";
      this.evdaniaUserControl4.DataMember = "RisikoklasseTyp";
      resources.ApplyResources(this.evdaniaUserControl4, "evdaniaUserControl4");
      this.evdaniaUserControl4.DisplayNameLabel = "Typ";
      this.evdaniaUserControl4.FillComboWithChild = false;
      this.evdaniaUserControl4.GesamteBreite = false;
      this.evdaniaUserControl4.IndexDataControl = 1;
      this.evdaniaUserControl4.IstDateinameExport = false;
      this.evdaniaUserControl4.IstDateinameImport = false;
      this.evdaniaUserControl4.Isy_DisplayMember = "WertBedeutung";
      this.evdaniaUserControl4.Isy_Nullable = true;
      this.evdaniaUserControl4.Isy_TypeName = null;
      this.evdaniaUserControl4.Isy_ValueMember = null;
      this.evdaniaUserControl4.KeineEinheit = false;
      this.evdaniaUserControl4.Multiline = false;
      this.evdaniaUserControl4.Name = "evdaniaUserControl4";
      this.evdaniaUserControl4.RefCombo_EntityInListCondition = null;
      this.evdaniaUserControl4.ReferenzAlsCombobox = false;
      this.evdaniaUserControl4.ReferenzAlsComboboxNullable = false;
      this.evdaniaUserControl4.ScrollbarsBeiTextfeld = ScrollBars.None;
      this.evdaniaUserControl4.StringAlsCombobox = false;
      this.evdaniaUserControl4.UseCompatibleTextRendering = false;
      // 
      // evdaniaUserControl5
      // 
      this.evdaniaUserControl5.DataClass = "RisikoklasseDO";
      this.evdaniaUserControl5.DataMember = "UeberflutHaeufigkeit";
      resources.ApplyResources(this.evdaniaUserControl5, "evdaniaUserControl5");
      this.evdaniaUserControl5.DisplayNameLabel = "Überflutungshäufigkeit";
      this.evdaniaUserControl5.FillComboWithChild = false;
      this.evdaniaUserControl5.GesamteBreite = false;
      this.evdaniaUserControl5.IndexDataControl = 5;
      this.evdaniaUserControl5.IstDateinameExport = false;
      this.evdaniaUserControl5.IstDateinameImport = false;
      this.evdaniaUserControl5.Isy_DisplayMember = "WertBedeutung";
      this.evdaniaUserControl5.Isy_Nullable = true;
      this.evdaniaUserControl5.Isy_TypeName = null;
      this.evdaniaUserControl5.Isy_ValueMember = null;
      this.evdaniaUserControl5.KeineEinheit = false;
      this.evdaniaUserControl5.Multiline = false;
      this.evdaniaUserControl5.Name = "evdaniaUserControl5";
      this.evdaniaUserControl5.RefCombo_EntityInListCondition = null;
      this.evdaniaUserControl5.ReferenzAlsCombobox = false;
      this.evdaniaUserControl5.ReferenzAlsComboboxNullable = false;
      this.evdaniaUserControl5.ScrollbarsBeiTextfeld = ScrollBars.None;
      this.evdaniaUserControl5.StringAlsCombobox = false;
      this.evdaniaUserControl5.UseCompatibleTextRendering = false;
      // 
      // FrmRisikoklasse
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add(this.evdaniaUserControl5);
      this.Controls.Add(this.evdaniaUserControl4);
      this.Controls.Add(this.evdaniaUserControl3);
      this.Controls.Add(this.evdaniaUserControl2);
      this.Controls.Add(this.ucAuswirkung);
      this.Controls.Add(this.ucNameKommentar1);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.Name = "FrmRisikoklasse";
      this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
      this.Controls.SetChildIndex(this.ucAuswirkung, 0);
      this.Controls.SetChildIndex(this.evdaniaUserControl2, 0);
      this.Controls.SetChildIndex(this.evdaniaUserControl3, 0);
      this.Controls.SetChildIndex(this.evdaniaUserControl4, 0);
      this.Controls.SetChildIndex(this.evdaniaUserControl5, 0);
      ((ISupportInitialize)(this.bindingSource1)).EndInit();
      ((ISupportInitialize)(this.errorProvider1)).EndInit();
      ((ISupportInitialize)(this.warningProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
