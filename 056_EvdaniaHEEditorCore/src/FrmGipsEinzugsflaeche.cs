/*
 * A WinForms dialog for editing GipsEinzugsflaecheDO entities, which changes its controls
 * depending on the host flags EditorManager.Manager.IsAcad and IsFogPro. The constructor and Init
 * settle which layer and geometry controls are visible, enabled or filtered. Entity property
 * changes, form load and record navigation all end in EnableHaltung and EnableBefestigungsgrad,
 * which derive enabled states from the current entity. The button handlers assign a pipe or
 * rain-water-treatment reference, either through CustomActions or through HelperClassDialog, take
 * over geometry, or create a layer together with a "_CONN" companion layer. All of them work on
 * currentEntity, and the polyline handler also stores a previous-link handle in
 * handleFlaecheVorigeZuordnung.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using evdania.Gui.Wpf;
using Evdania.IO.Logger;
using Evdania.Gui.Forms;
using Evdania.Gis.Interfaces;

using NetTopologySuite.Geometries;

namespace Evdania.HE_Editor.Core
{
  /// <summary>
  /// Formularklasse GIPS-Einzugsflächen bearbeiten
  /// </summary>
  public class FrmGipsEinzugsflaeche : ObjectGipsEinzugsflaecheDO
  {
    #region Klassenspezifische Felder
    /// <summary>
    /// Handle zu einem Object mit dem die Fläche früher verknüpft war.
    /// </summary>
    private long? handleFlaecheVorigeZuordnung;
    #endregion

    
    /// <summary>
    /// C'tor
    /// </summary>
    public FrmGipsEinzugsflaeche()
    {
      // InitializeComponent must run before the lines below, because they read and change the
      // controls it creates.
      InitializeComponent();

      // Outside the Acad host, layer selection and layer creation are switched off. Clearing Tag
      // removes the "DoSetEnable" marker that InitializeComponent put on these buttons.
      if (!DesignMode && !EditorManager.Manager.IsAcad)
      {
        ucLayer.Enabled = false;
        //Hier muss der Wert, der zu dem Host Button erzeugt wird, direkt gesetzt werden.
        //Ansonsten tritt beim Ausführen im Host Modus ein Fehler auf.
        ucLayer.ReferenzAlsCombobox = false;
        btnAddLayer.Enabled = false;
        btnAddLayer.Tag = null;

        // In a host that is neither Acad nor FogPro, the polyline button is disabled too. FogPro
        // keeps it, because its click handler computes Groesse from the geometry.
        if (!EditorManager.Manager.IsFogPro)
        {
          btnTakePolyline.Enabled = false;
          btnTakePolyline.Tag = null;
        }
      }

      // A FogPro host that is not Acad runs both blocks. The layer controls are then hidden, and
      // ucBefestigungsgrad is shown in the place where ucLayer was.
      if(!DesignMode && EditorManager.Manager.IsFogPro)
      {
        ucLayer.Visible = false;
        btnAddLayer.Visible = false;
        ucBefestigungsgrad.Visible = true;
        ucBefestigungsgrad.Location = ucLayer.Location;
      }
    }

    protected override void Init()
    {
      base.Init();

      // The layer combo lists only GipsLayerDO entries for this object type whose name does not
      // end in "CONN". For example "Dach" is offered and "Dach_CONN" is not.
      if(EditorManager.Manager.IsAcad)
        this.ucLayer.RefCombo_EntityInListCondition = (IBusinessEntity entity) => { 
          return (entity as GipsLayerDO) is GipsLayerDO layer 
                          && layer.Objekttyp == Gips7Classes.GipsEinzugsflaecheDO
                          && (entity as GipsLayerDO)?.Name.EndsWith("CONN") == false;
          };
    }


    /// <summary>
    /// Dialog - Hilfe zu diesem Objekt anzeigen
    /// </summary>
    public override void ShowHelp()
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.GipsEinzugsflaechenDefinieren);
    }

    /// <summary>
    /// Ereignis Objekteigenschaft ist geändert worden
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      base.OnEntityPropertyChanged(sender, e);

      // Setting or clearing the rain-water treatment decides whether Haltung may be edited, so the
      // enabled states are recomputed.
      if (e.PropertyName == nameof(GipsEinzugsflaecheDO.Regenwasserbehandlung) ||
        e.PropertyName == nameof(GipsEinzugsflaecheDO.RegenwasserbehandlungRef))
      {
        this.EnableHaltung();
      }
      else if (e.PropertyName == nameof(GipsEinzugsflaecheDO.Haltung) ||
        e.PropertyName == nameof(GipsEinzugsflaecheDO.HaltungRef))
      {
        // Bug 6551: Binding zur Anzeige des Haltungstyps wird nicht aktualisiert!
        if (!this.ucHaltung.Enabled)
        {
          // Switching a disabled control on and straight off again leaves it disabled, but it
          // passes through an Enabled change.
          this.ucHaltung.Enabled = true;
          this.ucHaltung.Enabled = false;
        }
      }
      else if (e.PropertyName == nameof(GipsEinzugsflaecheDO.IsEinzugsflaeche)) {
        // Befestigungsgrad is editable only while IsEinzugsflaeche is true.
        this.EnableBefestigungsgrad();
      }
    }

    /// <summary>
    /// Laden des Formulars
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void FrmObjektdialog_Load(object sender, System.EventArgs e)
    {
      base.FrmObjektdialog_Load(sender, e);

      // In a modal dialog outside FogPro, both reference-picking buttons are disabled.
      // EnableHaltung repeats this condition for btnTakeKante, so a later call does not switch it
      // back on.
      if (base.Modal && !EditorManager.Manager.IsFogPro)
      {
        btnTakeKante.Enabled = btnTakeRWB.Enabled = false;
      }

      if (EditorManager.Manager.IsFogPro)
        this.toolTip1.SetToolTip(this.btnTakePolyline, Evdania.HE_Editor.Core.Properties.Resources.GeomFlaecheUebernehmen);

      // This runs after the base load, so that it sees the bound current entity.
      this.EnableHaltung();
      this.EnableBefestigungsgrad();
    }

    /// <summary>
    /// Event: Datenquelle-Position hat sich geändert.
    /// </summary>
    /// <param name="bSetLastPosition">Property wird auf Datenverwaltungsseite gesetzt.</param>
    protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
    {
      base.OnDataSourcePositionChanged(ref bSetLastPosition);

      // Moving to another record can bring different reference values, so the enabled states are
      // computed again.
      this.EnableHaltung();
      this.EnableBefestigungsgrad();
    }

    #region Ereignisbehandlung

    /// <summary>
    /// Ereignis Klick auf Schaltfläche 'Kante übernehmen'
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    private async void btnTakeKante_Click(object sender, System.EventArgs e)
    {
      try
      {
        GipsEinzugsflaecheDO einzugsflaeche = this.GetCurrentEntity() as GipsEinzugsflaecheDO;
        if (einzugsflaeche == null)
        {
          return;
        }

        // An area type must be chosen before a pipe can be assigned.
        if (!einzugsflaeche.CheckFlaechentyp())
        {
          MessageBox.Show(Properties.Resources.BitteFlaechentypWaehlen);
          return;
        }

        // When CustomActions is set, the pick is handed off: its callback stores the chosen RohrDO
        // in HaltungRef. The CheckHaltung prompt below is then skipped.
        if (CustomActions != null)
        {
          CustomActions.StartAssignment<RohrDO>(rohr => einzugsflaeche.HaltungRef = rohr);
          return;
        }

        // The previous value is kept. If CheckHaltung fails and the user does not confirm with OK,
        // the new assignment is undone, for example Cancel restores the old Haltung.
        string haltungAlt = einzugsflaeche.Haltung;
        string errorMessage = "";
        await HelperClassDialog.SetHaltungRef(einzugsflaeche, nameof(einzugsflaeche.Haltung), new WinFormWrapper(this));
        if (!einzugsflaeche.CheckHaltung(einzugsflaeche.Haltung, ref errorMessage) && MessageBox.Show( errorMessage, "GIPS", MessageBoxButtons.OKCancel)!=DialogResult.OK)
        {//Haltungszuweisung soll abgebrochen werden, die Änderung wird verworfen
          einzugsflaeche.Haltung = haltungAlt;
        }
      }
      catch (Exception ex)
      {
        // This is an async void handler, so exceptions are caught and logged here instead of
        // reaching a caller.
        Log.Message(ex);
      }
    }

    /// <summary>
    /// Ereignis Klick auf Schaltfläche 'RegenwasserbehandlungRef übernehmen'
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    private async void btnTakeRWB_Click(object sender, System.EventArgs e)
    {
      try
      {
        BusinessEntity currentEntity = GetCurrentEntity();
        if (currentEntity == null)
        {
          return;
        }

        if (CustomActions != null)
        {
          // This direct cast throws for any other entity type, and the catch below logs that.
          var einzugsflaeche = (GipsEinzugsflaecheDO)currentEntity;
          CustomActions.StartAssignment<RegenwasserbehandlungDO>(rwb => einzugsflaeche.RegenwasserbehandlungRef = rwb);
          return;
        }

        // Without CustomActions, the helper lets the user choose a RegenwasserbehandlungDO and
        // writes it into the Regenwasserbehandlung property.
        await HelperClassDialog.SetElementRef<RegenwasserbehandlungDO, ElementDO>(currentEntity, nameof(GipsEinzugsflaecheDO.Regenwasserbehandlung), this);
      }
      catch (Exception ex)
      {
        Log.Message(ex);
      }
    }

    /// <summary>
    /// Ereignis Klick auf Schaltfläche 'Polyline übernehmen'
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Eventargs</param>
    private void btnTakePolyline_Click(object sender, System.EventArgs e)
    {
      GipsEinzugsflaecheDO einzugsflaeche = this.GetCurrentEntity() as GipsEinzugsflaecheDO;
      if (einzugsflaeche == null)
      {
        return;
      }

      // FogPro takes Groesse from the geometry area divided by 10000. For example an area of 25000
      // gives 2.5.
      if(EditorManager.Manager.IsFogPro)
        einzugsflaeche.Groesse = einzugsflaeche.Geometry.Area / 10000.0;

      if (EditorManager.Manager.IsAcad)
      {
        if (!einzugsflaeche.CheckFlaechentyp())
        {
          MessageBox.Show(Properties.Resources.BitteFlaechentypWaehlen);
          return;
        }

        FlaecheTakePolyline<GipsEinzugsflaecheDO> takePolyline = new FlaecheTakePolyline<GipsEinzugsflaecheDO>(this);
        // Go returns the handle of an object the area was linked to before. It is stored only when
        // not null, so an earlier stored handle is not overwritten with null.
        long? flaecheVorigeZuordnung = takePolyline.Go(einzugsflaeche);

        if (flaecheVorigeZuordnung != null)
          this.handleFlaecheVorigeZuordnung = flaecheVorigeZuordnung;

        Validate();
      }

    }

    /// <summary>
    /// Zeile(Datensatz) hinzugefügt.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void btnNeu_Click(object sender, EventArgs e) {
      // The base creates the new record first, and only then can it be typed as EF.
      base.btnNeu_Click(sender, e);
      (GetCurrentEntity() as GipsEinzugsflaecheDO)?.SetTyp(EGipsEinzugsflaechenTyp.EF);
    }

    /// <summary>
    /// Ereignis Neue Kategorie
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">EventArgs</param>
    private void btnAddLayer_Click(object sender, System.EventArgs e)
    {
      // The layer is registered before its dialog opens. If the dialog is cancelled or the name
      // stays empty, it is deleted again.
      GipsLayerDO layer = new GipsLayerDO
      {
        Objekttyp = Gips7Classes.GipsEinzugsflaecheDO
      };
      ExtranSystem.AddNew(layer);
      if (layer.ShowModalDialog() && !String.IsNullOrEmpty(layer.Name))
      {
        // The same filter as in Init, set again with the new layer added.
        ucLayer.RefCombo_EntityInListCondition = (IBusinessEntity entity) => {
                                                                return (entity as GipsLayerDO) is GipsLayerDO layer
                                                                        && layer.Objekttyp == Gips7Classes.GipsEinzugsflaecheDO
                                                                        && (entity as GipsLayerDO)?.Name.EndsWith("CONN") == false;
                                                                                                                               };
        //Gipslayer am Gipsobjekt setzen
        currentEntity.Layer = layer.Name;
        //Gipslayer am Expressway anlegen und setzen
        GipsLayerDO layerGps = new GipsLayerDO();
        layerGps.Objekttyp = Gips7Classes.GipsEinzugsflaecheDO;
        // A companion layer is created with the same colour, for example "Dach" gives "Dach_CONN".
        // The "CONN" filter keeps it out of the combo.
        layerGps.Name = layer.Name + "_CONN";
        layerGps.ColorIndex = layer.ColorIndex;
        ExtranSystem.AddNew(layerGps);
      }
      else
      {
        ExtranSystem.Delete(layer);
      }
    }
    #endregion

    #region Aktions-Methoden

    /// <summary>
    /// Setz das Sichtbarkeit des Controls Haltung und btnTakeKante.
    /// </summary>
    /// <remarks>
    /// Das Control Regenwasserbehandlung wurde fest im Designer als weiteres Control ergänzt,
    /// da es automatisch erzeugt als ReferenzControl keinen Inhalt hat sobald die Elementliste sortiert ist.
    /// </remarks>
    private void EnableHaltung()
    {
      // Haltung is editable only while no RegenwasserbehandlungRef is set. For an entity of
      // another type, or none, the states are left as they are.
      if (this.currentEntity is GipsEinzugsflaecheDO einzugsflaeche)
      {
        this.ucHaltung.Enabled = (einzugsflaeche.RegenwasserbehandlungRef == null);
        // btnTakeKante also stays off in modal dialogs outside FogPro, which matches
        // FrmObjektdialog_Load.
        this.btnTakeKante.Enabled = this.ucHaltung.Enabled && !(this.Modal && !EditorManager.Manager.IsFogPro);
      }
    }

    private void EnableBefestigungsgrad() {
      // Outside FogPro, ucBefestigungsgrad is left unchanged.
      if(EditorManager.Manager.IsFogPro && this.currentEntity is GipsEinzugsflaecheDO einzugsflaeche) {
        this.ucBefestigungsgrad.Enabled =einzugsflaeche.IsEinzugsflaeche;
      }
    }
    #endregion

    #region Windows Form Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only a call from Dispose passes true; a call from the finalizer passes false and leaves
      // the managed components alone.
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }

      base.Dispose( disposing );
    }

    /// <summary>
    /// The designer sets ReferenzAlsCombobox to true on ucLayer. Outside Acad, the constructor sets
    /// it back to false after this call.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGipsEinzugsflaeche));
      this.ucNameKommentar1 = new UCNameKommentar();
      this.tabAllgemein = new System.Windows.Forms.TabPage();
      this.ucBefestigungsgrad = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucRegenwasserbehandlung = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.btnTakeRWB = new System.Windows.Forms.Button();
      this.btnAddLayer = new System.Windows.Forms.Button();
      this.btnTakePolyline = new System.Windows.Forms.Button();
      this.btnTakeKante = new System.Windows.Forms.Button();
      this.ucIsHaltungsflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucisEinzugsflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucIsTwEinzugsflaeche = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucGroesse = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucHaltung = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucLayer = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabZusatztext = new System.Windows.Forms.TabPage();
      this.ucAlkisId = new Evdania.Gui.Forms.EvdaniaUserControl();
      this.ucZusatztext = new Evdania.HE_Editor.Core.UCZusatztext();
      ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
      this.tabAllgemein.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabZusatztext.SuspendLayout();
      this.SuspendLayout();
      // 
      // bindingNavigator1
      // 
      resources.ApplyResources(this.bindingNavigator1, "bindingNavigator1");
      // 
      // ucNameKommentar1
      // 
      resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
      this.ucNameKommentar1.Name = "ucNameKommentar1";
      // 
      // tabAllgemein
      // 
      this.tabAllgemein.Controls.Add(this.ucBefestigungsgrad);
      this.tabAllgemein.Controls.Add(this.ucRegenwasserbehandlung);
      this.tabAllgemein.Controls.Add(this.btnTakeRWB);
      this.tabAllgemein.Controls.Add(this.btnAddLayer);
      this.tabAllgemein.Controls.Add(this.btnTakePolyline);
      this.tabAllgemein.Controls.Add(this.btnTakeKante);
      this.tabAllgemein.Controls.Add(this.ucIsHaltungsflaeche);
      this.tabAllgemein.Controls.Add(this.ucisEinzugsflaeche);
      this.tabAllgemein.Controls.Add(this.ucIsTwEinzugsflaeche);
      this.tabAllgemein.Controls.Add(this.ucGroesse);
      this.tabAllgemein.Controls.Add(this.ucHaltung);
      this.tabAllgemein.Controls.Add(this.ucLayer);
      resources.ApplyResources(this.tabAllgemein, "tabAllgemein");
      this.tabAllgemein.Name = "tabAllgemein";
      this.tabAllgemein.UseVisualStyleBackColor = true;
      // 
      // ucBefestigungsgrad
      // 
      this.ucBefestigungsgrad.ControlPosition = 96;
      this.ucBefestigungsgrad.DataClass = "GipsEinzugsflaecheDO";
      this.ucBefestigungsgrad.DataMember = "Befestigungsgrad";
      resources.ApplyResources(this.ucBefestigungsgrad, "ucBefestigungsgrad");
      this.ucBefestigungsgrad.DisplayNameLabel = "Befestigungsgrad";
      this.ucBefestigungsgrad.FillComboWithChild = false;
      this.ucBefestigungsgrad.GesamteBreite = false;
      this.ucBefestigungsgrad.IndexDataControl = 1;
      this.ucBefestigungsgrad.IstDateinameExport = false;
      this.ucBefestigungsgrad.IstDateinameImport = false;
      this.ucBefestigungsgrad.IstVerzeichnis = false;
      this.ucBefestigungsgrad.Isy_DisplayMember = "WertBedeutung";
      this.ucBefestigungsgrad.Isy_Nullable = true;
      this.ucBefestigungsgrad.Isy_TypeName = null;
      this.ucBefestigungsgrad.Isy_ValueMember = null;
      this.ucBefestigungsgrad.KeineEinheit = false;
      this.ucBefestigungsgrad.Multiline = false;
      this.ucBefestigungsgrad.Name = "ucBefestigungsgrad";
      this.ucBefestigungsgrad.RefCombo_EntityInListCondition = null;
      this.ucBefestigungsgrad.ReferenzAlsCombobox = false;
      this.ucBefestigungsgrad.ReferenzAlsComboboxNullable = false;
      this.ucBefestigungsgrad.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucBefestigungsgrad.StringAlsCombobox = false;
      this.ucBefestigungsgrad.UseCompatibleTextRendering = false;
      // 
      // ucRegenwasserbehandlung
      // 
      this.ucRegenwasserbehandlung.ControlPosition = 96;
      this.ucRegenwasserbehandlung.DataMember = "Regenwasserbehandlung";
      resources.ApplyResources(this.ucRegenwasserbehandlung, "ucRegenwasserbehandlung");
      this.ucRegenwasserbehandlung.DisplayNameLabel = "Regenwasserbeh.";
      this.ucRegenwasserbehandlung.FillComboWithChild = false;
      this.ucRegenwasserbehandlung.GesamteBreite = false;
      this.ucRegenwasserbehandlung.IndexDataControl = 1;
      this.ucRegenwasserbehandlung.IstDateinameExport = false;
      this.ucRegenwasserbehandlung.IstDateinameImport = false;
      this.ucRegenwasserbehandlung.IstVerzeichnis = false;
      this.ucRegenwasserbehandlung.Isy_DisplayMember = "WertBedeutung";
      this.ucRegenwasserbehandlung.Isy_Nullable = true;
      this.ucRegenwasserbehandlung.Isy_TypeName = null;
      this.ucRegenwasserbehandlung.Isy_ValueMember = null;
      this.ucRegenwasserbehandlung.KeineEinheit = false;
      this.ucRegenwasserbehandlung.Multiline = false;
      this.ucRegenwasserbehandlung.Name = "ucRegenwasserbehandlung";
      this.ucRegenwasserbehandlung.RefCombo_EntityInListCondition = null;
      this.ucRegenwasserbehandlung.ReferenzAlsCombobox = false;
      this.ucRegenwasserbehandlung.ReferenzAlsComboboxNullable = false;
      this.ucRegenwasserbehandlung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucRegenwasserbehandlung.StringAlsCombobox = false;
      this.ucRegenwasserbehandlung.UseCompatibleTextRendering = false;
      // 
      // btnTakeRWB
      // 
      resources.ApplyResources(this.btnTakeRWB, "btnTakeRWB");
      this.btnTakeRWB.Name = "btnTakeRWB";
      this.btnTakeRWB.Tag = "DoSetEnable";
      this.toolTip1.SetToolTip(this.btnTakeRWB, resources.GetString("btnTakeRWB.ToolTip"));
      this.btnTakeRWB.UseVisualStyleBackColor = true;
      this.btnTakeRWB.Click += new System.EventHandler(this.btnTakeRWB_Click);
      // 
      // btnAddLayer
      // 
      resources.ApplyResources(this.btnAddLayer, "btnAddLayer");
      this.btnAddLayer.Name = "btnAddLayer";
      this.btnAddLayer.Tag = "DoSetEnable";
      this.toolTip1.SetToolTip(this.btnAddLayer, resources.GetString("btnAddLayer.ToolTip"));
      this.btnAddLayer.UseVisualStyleBackColor = true;
      this.btnAddLayer.Click += new System.EventHandler(this.btnAddLayer_Click);
      // 
      // btnTakePolyline
      // 
      resources.ApplyResources(this.btnTakePolyline, "btnTakePolyline");
      this.btnTakePolyline.Name = "btnTakePolyline";
      this.btnTakePolyline.Tag = "DoSetEnable";
      this.toolTip1.SetToolTip(this.btnTakePolyline, resources.GetString("btnTakePolyline.ToolTip"));
      this.btnTakePolyline.UseVisualStyleBackColor = true;
      this.btnTakePolyline.Click += new System.EventHandler(this.btnTakePolyline_Click);
      // 
      // btnTakeKante
      // 
      resources.ApplyResources(this.btnTakeKante, "btnTakeKante");
      this.btnTakeKante.Name = "btnTakeKante";
      this.btnTakeKante.Tag = "DoSetEnable";
      this.toolTip1.SetToolTip(this.btnTakeKante, resources.GetString("btnTakeKante.ToolTip"));
      this.btnTakeKante.UseVisualStyleBackColor = true;
      this.btnTakeKante.Click += new System.EventHandler(this.btnTakeKante_Click);
      // 
      // ucIsHaltungsflaeche
      // 
      this.ucIsHaltungsflaeche.ControlPosition = 96;
      this.ucIsHaltungsflaeche.DataClass = "GipsEinzugsflaecheDO";
      this.ucIsHaltungsflaeche.DataMember = "IsHaltungsflaeche";
      resources.ApplyResources(this.ucIsHaltungsflaeche, "ucIsHaltungsflaeche");
      this.ucIsHaltungsflaeche.DisplayNameLabel = "Haltungsfläche";
      this.ucIsHaltungsflaeche.FillComboWithChild = false;
      this.ucIsHaltungsflaeche.GesamteBreite = false;
      this.ucIsHaltungsflaeche.IndexDataControl = 1;
      this.ucIsHaltungsflaeche.IstDateinameExport = false;
      this.ucIsHaltungsflaeche.IstDateinameImport = false;
      this.ucIsHaltungsflaeche.IstVerzeichnis = false;
      this.ucIsHaltungsflaeche.Isy_DisplayMember = "WertBedeutung";
      this.ucIsHaltungsflaeche.Isy_Nullable = true;
      this.ucIsHaltungsflaeche.Isy_TypeName = null;
      this.ucIsHaltungsflaeche.Isy_ValueMember = null;
      this.ucIsHaltungsflaeche.KeineEinheit = false;
      this.ucIsHaltungsflaeche.Multiline = false;
      this.ucIsHaltungsflaeche.Name = "ucIsHaltungsflaeche";
      this.ucIsHaltungsflaeche.RefCombo_EntityInListCondition = null;
      this.ucIsHaltungsflaeche.ReferenzAlsCombobox = false;
      this.ucIsHaltungsflaeche.ReferenzAlsComboboxNullable = false;
      this.ucIsHaltungsflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucIsHaltungsflaeche.StringAlsCombobox = false;
      this.ucIsHaltungsflaeche.UseCompatibleTextRendering = false;
      // 
      // ucisEinzugsflaeche
      // 
      this.ucisEinzugsflaeche.ControlPosition = 96;
      this.ucisEinzugsflaeche.DataClass = "GipsEinzugsflaecheDO";
      this.ucisEinzugsflaeche.DataMember = "IsEinzugsflaeche";
      resources.ApplyResources(this.ucisEinzugsflaeche, "ucisEinzugsflaeche");
      this.ucisEinzugsflaeche.DisplayNameLabel = "Einzugsfläche";
      this.ucisEinzugsflaeche.FillComboWithChild = false;
      this.ucisEinzugsflaeche.GesamteBreite = false;
      this.ucisEinzugsflaeche.IndexDataControl = 1;
      this.ucisEinzugsflaeche.IstDateinameExport = false;
      this.ucisEinzugsflaeche.IstDateinameImport = false;
      this.ucisEinzugsflaeche.IstVerzeichnis = false;
      this.ucisEinzugsflaeche.Isy_DisplayMember = "WertBedeutung";
      this.ucisEinzugsflaeche.Isy_Nullable = true;
      this.ucisEinzugsflaeche.Isy_TypeName = null;
      this.ucisEinzugsflaeche.Isy_ValueMember = null;
      this.ucisEinzugsflaeche.KeineEinheit = false;
      this.ucisEinzugsflaeche.Multiline = false;
      this.ucisEinzugsflaeche.Name = "ucisEinzugsflaeche";
      this.ucisEinzugsflaeche.RefCombo_EntityInListCondition = null;
      this.ucisEinzugsflaeche.ReferenzAlsCombobox = false;
      this.ucisEinzugsflaeche.ReferenzAlsComboboxNullable = false;
      this.ucisEinzugsflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucisEinzugsflaeche.StringAlsCombobox = false;
      this.ucisEinzugsflaeche.UseCompatibleTextRendering = false;
      // 
      // ucIsTwEinzugsflaeche
      // 
      this.ucIsTwEinzugsflaeche.ControlPosition = 96;
      this.ucIsTwEinzugsflaeche.DataClass = "GipsEinzugsflaecheDO";
      this.ucIsTwEinzugsflaeche.DataMember = "IsTwEinzugsflaeche";
      resources.ApplyResources(this.ucIsTwEinzugsflaeche, "ucIsTwEinzugsflaeche");
      this.ucIsTwEinzugsflaeche.DisplayNameLabel = "TW Einzugsfläche";
      this.ucIsTwEinzugsflaeche.FillComboWithChild = false;
      this.ucIsTwEinzugsflaeche.GesamteBreite = false;
      this.ucIsTwEinzugsflaeche.IndexDataControl = 1;
      this.ucIsTwEinzugsflaeche.IstDateinameExport = false;
      this.ucIsTwEinzugsflaeche.IstDateinameImport = false;
      this.ucIsTwEinzugsflaeche.IstVerzeichnis = false;
      this.ucIsTwEinzugsflaeche.Isy_DisplayMember = "WertBedeutung";
      this.ucIsTwEinzugsflaeche.Isy_Nullable = true;
      this.ucIsTwEinzugsflaeche.Isy_TypeName = null;
      this.ucIsTwEinzugsflaeche.Isy_ValueMember = null;
      this.ucIsTwEinzugsflaeche.KeineEinheit = false;
      this.ucIsTwEinzugsflaeche.Multiline = false;
      this.ucIsTwEinzugsflaeche.Name = "ucIsTwEinzugsflaeche";
      this.ucIsTwEinzugsflaeche.RefCombo_EntityInListCondition = null;
      this.ucIsTwEinzugsflaeche.ReferenzAlsCombobox = false;
      this.ucIsTwEinzugsflaeche.ReferenzAlsComboboxNullable = false;
      this.ucIsTwEinzugsflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucIsTwEinzugsflaeche.StringAlsCombobox = false;
      this.ucIsTwEinzugsflaeche.UseCompatibleTextRendering = false;
      // 
      // ucGroesse
      // 
      this.ucGroesse.ControlPosition = 96;
      this.ucGroesse.DataClass = "GipsEinzugsflaecheDO";
      this.ucGroesse.DataMember = "Groesse";
      resources.ApplyResources(this.ucGroesse, "ucGroesse");
      this.ucGroesse.DisplayNameLabel = "Fläche";
      this.ucGroesse.FillComboWithChild = false;
      this.ucGroesse.GesamteBreite = false;
      this.ucGroesse.IndexDataControl = 1;
      this.ucGroesse.IstDateinameExport = false;
      this.ucGroesse.IstDateinameImport = false;
      this.ucGroesse.IstVerzeichnis = false;
      this.ucGroesse.Isy_DisplayMember = "WertBedeutung";
      this.ucGroesse.Isy_Nullable = true;
      this.ucGroesse.Isy_TypeName = null;
      this.ucGroesse.Isy_ValueMember = null;
      this.ucGroesse.KeineEinheit = false;
      this.ucGroesse.Multiline = false;
      this.ucGroesse.Name = "ucGroesse";
      this.ucGroesse.RefCombo_EntityInListCondition = null;
      this.ucGroesse.ReferenzAlsCombobox = false;
      this.ucGroesse.ReferenzAlsComboboxNullable = false;
      this.ucGroesse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucGroesse.StringAlsCombobox = false;
      this.ucGroesse.UseCompatibleTextRendering = false;
      // 
      // ucHaltung
      // 
      this.ucHaltung.ControlPosition = 96;
      this.ucHaltung.DataClass = "GipsEinzugsflaecheDO";
      this.ucHaltung.DataMember = "Haltung";
      resources.ApplyResources(this.ucHaltung, "ucHaltung");
      this.ucHaltung.DisplayNameLabel = "Haltung";
      this.ucHaltung.FillComboWithChild = false;
      this.ucHaltung.GesamteBreite = false;
      this.ucHaltung.IndexDataControl = 1;
      this.ucHaltung.IstDateinameExport = false;
      this.ucHaltung.IstDateinameImport = false;
      this.ucHaltung.IstVerzeichnis = false;
      this.ucHaltung.Isy_DisplayMember = "WertBedeutung";
      this.ucHaltung.Isy_Nullable = true;
      this.ucHaltung.Isy_TypeName = null;
      this.ucHaltung.Isy_ValueMember = null;
      this.ucHaltung.KeineEinheit = false;
      this.ucHaltung.Multiline = false;
      this.ucHaltung.Name = "ucHaltung";
      this.ucHaltung.RefCombo_EntityInListCondition = null;
      this.ucHaltung.ReferenzAlsCombobox = false;
      this.ucHaltung.ReferenzAlsComboboxNullable = false;
      this.ucHaltung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucHaltung.StringAlsCombobox = false;
      this.ucHaltung.UseCompatibleTextRendering = false;
      // 
      // ucLayer
      // 
      this.ucLayer.ControlPosition = 96;
      this.ucLayer.DataClass = "GipsEinzugsflaecheDO";
      this.ucLayer.DataMember = "Layer";
      resources.ApplyResources(this.ucLayer, "ucLayer");
      this.ucLayer.DisplayNameLabel = "Layer";
      this.ucLayer.FillComboWithChild = false;
      this.ucLayer.GesamteBreite = false;
      this.ucLayer.IndexDataControl = 1;
      this.ucLayer.IstDateinameExport = false;
      this.ucLayer.IstDateinameImport = false;
      this.ucLayer.IstVerzeichnis = false;
      this.ucLayer.Isy_DisplayMember = "WertBedeutung";
      this.ucLayer.Isy_Nullable = true;
      this.ucLayer.Isy_TypeName = null;
      this.ucLayer.Isy_ValueMember = null;
      this.ucLayer.KeineEinheit = false;
      this.ucLayer.Multiline = false;
      this.ucLayer.Name = "ucLayer";
      this.ucLayer.RefCombo_EntityInListCondition = null;
      this.ucLayer.ReferenzAlsCombobox = true;
      this.ucLayer.ReferenzAlsComboboxNullable = false;
      this.ucLayer.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucLayer.StringAlsCombobox = false;
      this.ucLayer.UseCompatibleTextRendering = false;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabAllgemein);
      this.tabControl1.Controls.Add(this.tabZusatztext);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // tabZusatztext
      // 
      this.tabZusatztext.Controls.Add(this.ucAlkisId);
      this.tabZusatztext.Controls.Add(this.ucZusatztext);
      resources.ApplyResources(this.tabZusatztext, "tabZusatztext");
      this.tabZusatztext.Name = "tabZusatztext";
      this.tabZusatztext.UseVisualStyleBackColor = true;
      // 
      // ucAlkisId
      // 
      this.ucAlkisId.DataClass = "GipsEinzugsflaecheDO";
      this.ucAlkisId.DataMember = "AlkisId";
      resources.ApplyResources(this.ucAlkisId, "ucAlkisId");
      this.ucAlkisId.DisplayNameLabel = "";
      this.ucAlkisId.FillComboWithChild = false;
      this.ucAlkisId.GesamteBreite = false;
      this.ucAlkisId.IndexDataControl = 2;
      this.ucAlkisId.IstDateinameExport = false;
      this.ucAlkisId.IstDateinameImport = false;
      this.ucAlkisId.IstVerzeichnis = false;
      this.ucAlkisId.Isy_DisplayMember = "WertBedeutung";
      this.ucAlkisId.Isy_Nullable = true;
      this.ucAlkisId.Isy_TypeName = null;
      this.ucAlkisId.Isy_ValueMember = null;
      this.ucAlkisId.KeineEinheit = true;
      this.ucAlkisId.Multiline = false;
      this.ucAlkisId.Name = "ucAlkisId";
      this.ucAlkisId.RefCombo_EntityInListCondition = null;
      this.ucAlkisId.ReferenzAlsCombobox = false;
      this.ucAlkisId.ReferenzAlsComboboxNullable = false;
      this.ucAlkisId.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
      this.ucAlkisId.StringAlsCombobox = false;
      this.ucAlkisId.UseCompatibleTextRendering = false;
      // 
      // ucZusatztext
      // 
      resources.ApplyResources(this.ucZusatztext, "ucZusatztext");
      this.ucZusatztext.Name = "ucZusatztext";
      // 
      // FrmGipsEinzugsflaeche
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.ucNameKommentar1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FrmGipsEinzugsflaeche";
      this.Controls.SetChildIndex(this.bindingNavigator1, 0);
      this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
      this.Controls.SetChildIndex(this.tabControl1, 0);
      ((System.ComponentModel.ISupportInitialize)(this.bindingNavigator1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
      this.tabAllgemein.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.tabZusatztext.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #region DesignerFelder
    private Evdania.HE_Editor.Core.UCNameKommentar ucNameKommentar1;
    private System.Windows.Forms.TabPage tabAllgemein;
    private Evdania.Gui.Forms.EvdaniaUserControl ucHaltung;
    private Evdania.Gui.Forms.EvdaniaUserControl ucLayer;
    private System.Windows.Forms.TabControl tabControl1;
    private Evdania.Gui.Forms.EvdaniaUserControl ucGroesse;
    private Evdania.Gui.Forms.EvdaniaUserControl ucIsHaltungsflaeche;
    private Evdania.Gui.Forms.EvdaniaUserControl ucisEinzugsflaeche;
    private Evdania.Gui.Forms.EvdaniaUserControl ucIsTwEinzugsflaeche;
    private System.Windows.Forms.Button btnTakeKante;
    private System.Windows.Forms.Button btnTakePolyline;
    private System.Windows.Forms.Button btnAddLayer;
    private Evdania.Gui.Forms.EvdaniaUserControl ucRegenwasserbehandlung;
    private System.Windows.Forms.Button btnTakeRWB;
    private System.Windows.Forms.TabPage tabZusatztext;
    private Evdania.HE_Editor.Core.UCZusatztext ucZusatztext;
    private System.ComponentModel.IContainer components;
    private Evdania.Gui.Forms.EvdaniaUserControl ucAlkisId;
    /// <summary>
    /// In FogPro, the constructor shows this control and moves it to ucLayer's position.
    /// </summary>
    private EvdaniaUserControl ucBefestigungsgrad;
    #endregion
  }
}
