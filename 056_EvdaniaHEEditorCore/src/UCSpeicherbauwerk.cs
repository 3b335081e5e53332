/*
 * Edits a storage-structure record (SpeicherbauwerkDO) that the base container exposes as
 * CurrentEntity, spread over tab pages built in InitializeComponent. Init binds the child editors
 * to the shared BindingSource, stores the view owner and shows or removes buttons and pages by
 * EditorManager flags. OnDataSourcePositionChanged then refreshes those same children whenever the
 * bound record changes. On the volume page, typed text is parsed into the volume field, which the
 * set button hands to the volume table after checks. The location-page buttons forward to the
 * stored owner when it implements IGipsManager.
 */
namespace Evdania.HE_Editor.Core;

using System;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

/// <summary>
/// Edit-view for speicherbauwerk
/// </summary>
public class UCSpeicherbauwerk : EvdaniaControlContainer, ITabViewUserControl
{
    /// <summary>
    /// Set only by Init; the interpolation and DEM handlers test it with "is IGipsManager", so
    /// before Init, or with an owner lacking that interface, they return without doing anything.
    /// </summary>
    INetzansichtOwner netzansichtOwner;

    /// <summary>
    /// Last value parsed from txtVolume, or 0 when the text does not parse; btnSetVolume_Click
    /// passes it to the volume table.
    /// </summary>
    private double volume;

    //#####################################################################

    /// <summary>
    /// Initializes a new instance of the <see cref="UCSpeicherbauwerk"/> class.
    /// </summary>
    public UCSpeicherbauwerk()
    {
        InitializeComponent();
    }

    //#####################################################################
    /// <summary>
    /// Disables the set button of the coordinate control.
    /// </summary>
    public void DisableSetButton()
    {
        ucxyKoordinate1.DisableSetButton();
    }

    //#####################################################################
    /// <summary>
    /// Initializes the user control.
    /// </summary>
    /// <param name="system">Evdania system</param>
    /// <param name="binding">Binding source</param>
    /// <param name="netzansicht">Manager group for editors</param>
    public void Init(EvdaniaSystem system, BindingSource binding, INetzansichtOwner netzansicht)
    {
        // Charts and height labels of the volume table are prepared before any child editor is
        // bound.
        ucSpeicherVolumenTabelle1.InitCharts();
        InitHoehenLable();
        netzansichtOwner = netzansicht;

        // The "as" cast gives null when the current record is not a KnotenMitAussengebietDO, and
        // the list control then receives null.
        ucListeAngeschlAussengebiete1.Init(this.CurrentEntity as KnotenMitAussengebietDO, system, binding);

        ucZugeordneteGruppen1.Init(binding);

        ucBehandlung.Init(binding);

        uc2DKnotenKopplung.Init(binding);

        // This only ever makes the button visible; without the Acad flag it keeps whatever
        // visibility the designer resources gave it, unlike the two buttons below, which follow
        // the flag both ways.
        if(EditorManager.Manager.IsAcad)
            btnInterpolateGelaendehoehe.Visible = true;

        btnHaltungen.Visible = EditorManager.Manager.IsAcad;
        btnGHAusDEM.Visible = EditorManager.Manager.IsAcad;

        // Nothing here adds the page back, so once removed it stays removed even if Init runs
        // again.
        if(!EditorManager.Manager.IsFogPro)
            tabControl1.TabPages.Remove(tab2D);
    }

    //#####################################################################
    /// <summary>
    /// Initializes the height labels.
    /// </summary>
    public void InitHoehenLable()
    {
        ucSpeicherVolumenTabelle1.InitHoehenLable();
    }

    //#####################################################################
    /// <summary>
    /// Resets alle grids for recalculation.
    /// </summary>
    public void ResetGridValues()
    {
        ucSpeicherVolumenTabelle1.ResetGridValues();
    }

    /// <summary>
    /// Displays or hides the "Hydraulische Zustand" page
    /// </summary>
    public void ShowExtension(bool OnOff)
    {
        // The Contains check keeps the page from being added twice. Add appends, so after a hide
        // and show the page sits last rather than at its designer position.
        if(OnOff)
        {
            if(!tabControl1.TabPages.Contains(tabHydZustand))
                tabControl1.TabPages.Add(tabHydZustand);
            return;
        }
        tabControl1.TabPages.Remove(tabHydZustand);
    }

    /// <summary>
    /// initializitation depends on CurrentEntity of DataSource
    /// </summary>
    public void OnDataSourcePositionChanged()
    {
        InitHoehenLable();
        ucZugeordneteGruppen1.DataSourcePositionChanged();
        ucBehandlung.DataSourcePositionChanged();

        ucListeAngeschlAussengebiete1.EntityChanged(this.CurrentEntity as KnotenMitAussengebietDO);

        uc2DKnotenKopplung.DataSourcePositionChanged();

        // Wenn neues Netzobjekt, Editieren in der Register Lage
        if(CurrentEntity != null && CurrentEntity.StateModelDB == BaseEntity.ERecordState.Created)
        {
            // Double.MaxValue in Sohlhoehe marks a newly created record whose bottom height is
            // still unset; only then does the view jump to the location page so it can be entered
            // first.
            if((CurrentEntity as SpeicherbauwerkDO).Sohlhoehe == double.MaxValue)
                tabControl1.SelectedTab = tabLage;
        }
    }

    /// <summary>
    /// Validate enabled status of controls dependend on database constraints
    /// </summary>
    public void UpdateControlsEnabledState()
    {
        uc2DKnotenKopplung.UpdateEnabledState();
    }

    //#####################################################################

    /// <summary>
    /// Gets the tab control.
    /// </summary>
    public TabControl TabControl
    {
        get
        {
            return tabControl1;
        }
    }

    /// <summary>
    /// Sets the table visible.
    /// </summary>
    /// <value>The table visible.</value>
    public bool TableVisible
    {
        set
        {
            bool enabled;
            // The chained assignment copies value into enabled and the two controls; the next line
            // applies the same flag to the label and the button. This can enable the set button
            // even when the parsed volume is 0, until the text next changes.
            txtVolume.Enabled = lblKubikmeter.Enabled = enabled = value;
            lblVolume.Enabled = btnSetVolume.Enabled = enabled;
            ucSpeicherVolumenTabelle1.Visible = value;
        }
    }

    //#####################################################################

    /// <summary>
    /// Handles the TextChanged event of the txtVolume control.
    /// </summary>
    private void txtVolume_TextChanged(object sender, EventArgs e)
    {
        try
        {
            volume = Convert.ToDouble(txtVolume.Text);
            btnSetVolume.Enabled = volume > 0;
        }
        catch
        {
            btnSetVolume.Enabled = false;
            volume = 0;
        }
    }

    /// <summary>
    /// Sets the volume.
    /// </summary>
    private void btnSetVolume_Click(object sender, EventArgs e)
    {
        // A record of another type makes the cast yield null and the click is ignored.
        var speicherschachtDO = CurrentEntity as SpeicherbauwerkDO;

        if(speicherschachtDO == null)
            return;

        // Both nullable inputs must be present before the derived heights are compared below.
        if(!speicherschachtDO.Sohlhoehe0.HasValue || !speicherschachtDO.Gelaendehoehe0.HasValue)
        {
            MessageBox.Show(this, Evdania.HE_Editor.Core.Properties.Resources.BenoetigtSohlUndGelaendehoehe);
            return;
        }

        // Example: bottom 100, ground 98 gives bottom >= ground, so a message is shown and the
        // table is left unchanged.
        if(speicherschachtDO.Sohlhoehe >= speicherschachtDO.Gelaendehoehe)
        {
            MessageBox.Show(this, Evdania.HE_Editor.Core.Properties.Resources.BerNotMoeglich);
            return;
        }

        // The table changes only on OK. Clearing the text afterwards raises TextChanged, which
        // resets volume to 0 and disables the button.
        if(MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.SpeicherschachtVolumenSetzen, "",
                           MessageBoxButtons.OKCancel) == DialogResult.OK)
        {
            ucSpeicherVolumenTabelle1.SetVolume(volume);

            txtVolume.Text = "";
        }
    }

    /// <summary>
    /// Starts Gips interpolation
    /// </summary>
    private void btnInterpolateGelaendehoehe_Click(object sender, EventArgs e)
    {
        if(!(netzansichtOwner is IGipsManager gipsManager))
            return;

        // The control is sent back for the duration of the interpolation call and brought to the
        // front again once it returns.
        this.SendToBack();
        gipsManager.DoGelaendehoehenInterpolation(this.CurrentEntity as KnotenDO);
        this.BringToFront();
    }

    /// <summary>
    /// Starts Haltungssohlenanpassung als OGIPS Funktion
    /// </summary>
    private void btnHaltungen_Click(object sender, EventArgs e)
    {
        (CurrentEntity as KnotenDO)?.HaltungssohlenAnpassen();
    }

    /// <summary>
    /// Übernimmt die Gehlaendehöhe aus dem Höhenmodell in ogips
    /// </summary>
    private void btnGHAusDEM_Click(object sender, EventArgs e)
    {
        // The switcher lives for the whole block and is disposed on every exit path, the early
        // returns included.
        using (new ResourceSwitcherGips())
        {
            if(!(netzansichtOwner is IGipsManager gipsManager))
                return;

            if(!(CurrentEntity is KnotenDO knotenDO))
                return;
            // DEM lookup needs both coordinates; a record without them is skipped silently.
            if(!knotenDO.XKoordinate.HasValue || !knotenDO.YKoordinate.HasValue)
                return;

            // A null result means there were no DEM heights, which the user is told; otherwise the
            // ground height is written straight onto the record.
            var hEnDEM = gipsManager.GetDHAndDHFromDEM(knotenDO);
            if (hEnDEM.HasValue)
                knotenDO.Gelaendehoehe = hEnDEM.Value;
            else
                MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.FrmKnotenKeineDEMHoehendaten);
        }
    }

    //#####################################################################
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

    /// <summary>
    /// Gets my tab control.
    /// </summary>
    /// <value>My tab control.</value>
    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
    public System.Windows.Forms.TabControl MyTabControl { get { return this.tabControl1; } }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        Evdania.Gui.Forms.EvdaniaUserControl ucAnfangswasserstand;
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSpeicherbauwerk));
        this.tabControl1 = new System.Windows.Forms.TabControl();
        this.tabVolumen = new System.Windows.Forms.TabPage();
        this.ucSpeicherVolumenTabelle1 = new UCSpeicherVolumenTabelle();
        this.lblVolumen = new System.Windows.Forms.Label();
        this.lblVolume = new System.Windows.Forms.Label();
        this.lblKubikmeter = new System.Windows.Forms.Label();
        this.btnSetVolume = new System.Windows.Forms.Button();
        this.txtVolume = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.ucZugeordneteGruppen1 = new UcZugeordneteGruppen();
        this.evdaniaRefGridGruppen = new global::Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
        this.tabLage = new System.Windows.Forms.TabPage();
        this.ucKantenUnten = new UCAngeschlosseneKanten();
        this.ucKantenOben = new UCAngeschlosseneKanten();
        this.evdaniaRefGrid1 = new global::Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
        this.ucStrasse = new global::Evdania.Gui.Forms.EvdaniaUserControl();
        this.btnGHAusDEM = new System.Windows.Forms.Button();
        this.btnHaltungen = new System.Windows.Forms.Button();
        this.btnInterpolateGelaendehoehe = new System.Windows.Forms.Button();
        this.ucArt = new global::Evdania.Gui.Forms.EvdaniaUserControl();
        this.ucGelaendehoehe = new global::Evdania.Gui.Forms.EvdaniaUserControl();
        this.txtSohlhoehe = new global::Evdania.Gui.Forms.EvdaniaUserControl();
        this.ucxyKoordinate1 = new UCXYKoordinate();
        this.tabBautechnik = new System.Windows.Forms.TabPage();
        this.ucVerdunstungsfaktor = new global::Evdania.Gui.Forms.EvdaniaUserControl();
        this.ucUeberstauflaeche = new global::Evdania.Gui.Forms.EvdaniaUserControl();
        this.ucPlanungsstatus = new global::Evdania.Gui.Forms.EvdaniaUserControl();
        this.tabHydZustand = new System.Windows.Forms.TabPage();
        this.tabBehandlung = new System.Windows.Forms.TabPage();
        this.ucBehandlung = new UCBehandlung();
        this.tabAussengebiet = new System.Windows.Forms.TabPage();
        this.ucListeAngeschlAussengebiete1 = new UCListeAngeschlAussengebiete();
        this.ucGesamtflaeche = new global::Evdania.Gui.Forms.EvdaniaUserControl();
        this.tabZusatztext = new System.Windows.Forms.TabPage();
        this.tab2D = new System.Windows.Forms.TabPage();
        this.uc2DKnotenKopplung = new UC2DKnotenKopplung();
        this.ucZusatztext1 = new UCZusatztext();
        this.ucSchachtLangzeitExt1 = new UCSchachtLangzeitExt();
        ucAnfangswasserstand = new global::Evdania.Gui.Forms.EvdaniaUserControl();
        this.tabControl1.SuspendLayout();
        this.tabVolumen.SuspendLayout();
        this.ucZugeordneteGruppen1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridGruppen)).BeginInit();
        this.tabLage.SuspendLayout();
        this.ucKantenOben.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).BeginInit();
        this.tabBautechnik.SuspendLayout();
        this.tabHydZustand.SuspendLayout();
        this.tabBehandlung.SuspendLayout();
        this.tabAussengebiet.SuspendLayout();
        this.tabZusatztext.SuspendLayout();
        this.tab2D.SuspendLayout();
        this.SuspendLayout();
        // 
        // ucAnfangswasserstand
        // 
        ucAnfangswasserstand.ControlPosition = 105;
        ucAnfangswasserstand.DataMember = "Anfangswasserstand";
        resources.ApplyResources(ucAnfangswasserstand, "ucAnfangswasserstand");
        ucAnfangswasserstand.DisplayNameLabel = "Anfangswasserstand";
        ucAnfangswasserstand.FillComboWithChild = false;
        ucAnfangswasserstand.GesamteBreite = false;
        ucAnfangswasserstand.IndexDataControl = 1;
        ucAnfangswasserstand.IstDateinameExport = false;
        ucAnfangswasserstand.IstDateinameImport = false;
        ucAnfangswasserstand.IstVerzeichnis = false;
        ucAnfangswasserstand.Isy_DisplayMember = "WertBedeutung";
        ucAnfangswasserstand.Isy_Nullable = true;
        ucAnfangswasserstand.Isy_TypeName = null;
        ucAnfangswasserstand.Isy_ValueMember = null;
        ucAnfangswasserstand.KeineEinheit = false;
        ucAnfangswasserstand.Multiline = false;
        ucAnfangswasserstand.Name = "ucAnfangswasserstand";
        ucAnfangswasserstand.RefCombo_EntityInListCondition = null;
        ucAnfangswasserstand.ReferenzAlsCombobox = false;
        ucAnfangswasserstand.ReferenzAlsComboboxNullable = false;
        ucAnfangswasserstand.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
        ucAnfangswasserstand.StringAlsCombobox = false;
        ucAnfangswasserstand.UseCompatibleTextRendering = false;
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.tabVolumen);
        this.tabControl1.Controls.Add(this.tabLage);
        this.tabControl1.Controls.Add(this.tabBautechnik);
        this.tabControl1.Controls.Add(this.tabHydZustand);
        this.tabControl1.Controls.Add(this.tabBehandlung);
        this.tabControl1.Controls.Add(this.tabAussengebiet);
        this.tabControl1.Controls.Add(this.tabZusatztext);
        this.tabControl1.Controls.Add(this.tab2D);
        resources.ApplyResources(this.tabControl1, "tabControl1");
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        // 
        // tabVolumen
        // 
        this.tabVolumen.Controls.Add(this.ucSpeicherVolumenTabelle1);
        this.tabVolumen.Controls.Add(this.lblVolumen);
        this.tabVolumen.Controls.Add(this.lblVolume);
        this.tabVolumen.Controls.Add(this.lblKubikmeter);
        this.tabVolumen.Controls.Add(this.btnSetVolume);
        this.tabVolumen.Controls.Add(this.txtVolume);
        this.tabVolumen.Controls.Add(this.label1);
        this.tabVolumen.Controls.Add(this.ucZugeordneteGruppen1);
        this.tabVolumen.Controls.Add(ucAnfangswasserstand);
        resources.ApplyResources(this.tabVolumen, "tabVolumen");
        this.tabVolumen.Name = "tabVolumen";
        this.tabVolumen.UseVisualStyleBackColor = true;
        // 
        // ucSpeicherVolumenTabelle1
        // 
        resources.ApplyResources(this.ucSpeicherVolumenTabelle1, "ucSpeicherVolumenTabelle1");
        this.ucSpeicherVolumenTabelle1.Name = "ucSpeicherVolumenTabelle1";
        // 
        // lblVolumen
        // 
        resources.ApplyResources(this.lblVolumen, "lblVolumen");
        this.lblVolumen.Name = "lblVolumen";
        // 
        // lblVolume
        // 
        resources.ApplyResources(this.lblVolume, "lblVolume");
        this.lblVolume.Name = "lblVolume";
        // 
        // lblKubikmeter
        // 
        resources.ApplyResources(this.lblKubikmeter, "lblKubikmeter");
        this.lblKubikmeter.Name = "lblKubikmeter";
        // 
        // btnSetVolume
        // 
        resources.ApplyResources(this.btnSetVolume, "btnSetVolume");
        this.btnSetVolume.Name = "btnSetVolume";
        this.btnSetVolume.UseVisualStyleBackColor = true;
        this.btnSetVolume.Click += new System.EventHandler(this.btnSetVolume_Click);
        // 
        // txtVolume
        // 
        resources.ApplyResources(this.txtVolume, "txtVolume");
        this.txtVolume.Name = "txtVolume";
        this.txtVolume.TextChanged += new System.EventHandler(this.txtVolume_TextChanged);
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // ucZugeordneteGruppen1
        // 
        resources.ApplyResources(this.ucZugeordneteGruppen1, "ucZugeordneteGruppen1");
        this.ucZugeordneteGruppen1.Name = "ucZugeordneteGruppen1";
        // 
        // evdaniaRefGridGruppen
        // 
        resources.ApplyResources(this.evdaniaRefGridGruppen, "evdaniaRefGridGruppen");
        this.evdaniaRefGridGruppen.CellTips = global::C1.Win.TrueDBGrid.CellTipEnum.Anchored;
        this.evdaniaRefGridGruppen.GridsDataSource = null;
        this.evdaniaRefGridGruppen.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGridGruppen.Images"))));
        this.evdaniaRefGridGruppen.Name = "evdaniaRefGridGruppen";
        this.evdaniaRefGridGruppen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
        this.evdaniaRefGridGruppen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
        this.evdaniaRefGridGruppen.PreviewInfo.ZoomFactor = 75D;
        this.evdaniaRefGridGruppen.PrintInfo.MeasurementDevice = global::C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Library;
        this.evdaniaRefGridGruppen.PrintInfo.MeasurementPrinterName = null;
        this.evdaniaRefGridGruppen.PropBag = resources.GetString("evdaniaRefGridGruppen.PropBag");
        // 
        // tabLage
        // 
        this.tabLage.Controls.Add(this.ucKantenUnten);
        this.tabLage.Controls.Add(this.ucKantenOben);
        this.tabLage.Controls.Add(this.ucStrasse);
        this.tabLage.Controls.Add(this.btnGHAusDEM);
        this.tabLage.Controls.Add(this.btnHaltungen);
        this.tabLage.Controls.Add(this.btnInterpolateGelaendehoehe);
        this.tabLage.Controls.Add(this.ucArt);
        this.tabLage.Controls.Add(this.ucGelaendehoehe);
        this.tabLage.Controls.Add(this.txtSohlhoehe);
        this.tabLage.Controls.Add(this.ucxyKoordinate1);
        resources.ApplyResources(this.tabLage, "tabLage");
        this.tabLage.Name = "tabLage";
        this.tabLage.UseVisualStyleBackColor = true;
        // 
        // ucKantenUnten
        // 
        resources.ApplyResources(this.ucKantenUnten, "ucKantenUnten");
        this.ucKantenUnten.Name = "ucKantenUnten";
        this.ucKantenUnten.ObenUnten = UCAngeschlosseneKanten.eObenUnten.Unten;
        // 
        // ucKantenOben
        // 
        this.ucKantenOben.Controls.Add(this.evdaniaRefGrid1);
        resources.ApplyResources(this.ucKantenOben, "ucKantenOben");
        this.ucKantenOben.Name = "ucKantenOben";
        this.ucKantenOben.ObenUnten = UCAngeschlosseneKanten.eObenUnten.Oben;
        // 
        // evdaniaRefGrid1
        // 
        resources.ApplyResources(this.evdaniaRefGrid1, "evdaniaRefGrid1");
        this.evdaniaRefGrid1.CellTips = global::C1.Win.TrueDBGrid.CellTipEnum.Anchored;
        this.evdaniaRefGrid1.GridsDataSource = null;
        this.evdaniaRefGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGrid1.Images"))));
        this.evdaniaRefGrid1.Name = "evdaniaRefGrid1";
        this.evdaniaRefGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
        this.evdaniaRefGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
        this.evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75D;
        this.evdaniaRefGrid1.PrintInfo.MeasurementDevice = global::C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Library;
        this.evdaniaRefGrid1.PrintInfo.MeasurementPrinterName = null;
        this.evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
        // 
        // ucStrasse
        // 
        this.ucStrasse.ControlPosition = 93;
        this.ucStrasse.DataClass = "SchachtDO";
        this.ucStrasse.DataMember = "Strasse";
        resources.ApplyResources(this.ucStrasse, "ucStrasse");
        this.ucStrasse.DisplayNameLabel = "Straße";
        this.ucStrasse.FillComboWithChild = false;
        this.ucStrasse.GesamteBreite = false;
        this.ucStrasse.IndexDataControl = 1;
        this.ucStrasse.IstDateinameExport = false;
        this.ucStrasse.IstDateinameImport = false;
        this.ucStrasse.IstVerzeichnis = false;
        this.ucStrasse.Isy_DisplayMember = "WertBedeutung";
        this.ucStrasse.Isy_Nullable = true;
        this.ucStrasse.Isy_TypeName = null;
        this.ucStrasse.Isy_ValueMember = null;
        this.ucStrasse.KeineEinheit = false;
        this.ucStrasse.Multiline = false;
        this.ucStrasse.Name = "ucStrasse";
        this.ucStrasse.RefCombo_EntityInListCondition = null;
        this.ucStrasse.ReferenzAlsCombobox = true;
        this.ucStrasse.ReferenzAlsComboboxNullable = false;
        this.ucStrasse.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
        this.ucStrasse.StringAlsCombobox = false;
        this.ucStrasse.UseCompatibleTextRendering = false;
        // 
        // btnGHAusDEM
        // 
        resources.ApplyResources(this.btnGHAusDEM, "btnGHAusDEM");
        this.btnGHAusDEM.Name = "btnGHAusDEM";
        this.btnGHAusDEM.UseVisualStyleBackColor = true;
        this.btnGHAusDEM.Click += new System.EventHandler(this.btnGHAusDEM_Click);
        // 
        // btnHaltungen
        // 
        resources.ApplyResources(this.btnHaltungen, "btnHaltungen");
        this.btnHaltungen.Name = "btnHaltungen";
        this.btnHaltungen.UseVisualStyleBackColor = true;
        this.btnHaltungen.Click += new System.EventHandler(this.btnHaltungen_Click);
        // 
        // btnInterpolateGelaendehoehe
        // 
        this.btnInterpolateGelaendehoehe.Image = Evdania.HE_Editor.Core.Properties.Resources.schachthoeheninterpolation;
        resources.ApplyResources(this.btnInterpolateGelaendehoehe, "btnInterpolateGelaendehoehe");
        this.btnInterpolateGelaendehoehe.Name = "btnInterpolateGelaendehoehe";
        this.btnInterpolateGelaendehoehe.UseVisualStyleBackColor = true;
        this.btnInterpolateGelaendehoehe.Click += new System.EventHandler(this.btnInterpolateGelaendehoehe_Click);
        // 
        // ucArt
        // 
        this.ucArt.DataMember = "Art";
        resources.ApplyResources(this.ucArt, "ucArt");
        this.ucArt.DisplayNameLabel = "Art";
        this.ucArt.FillComboWithChild = false;
        this.ucArt.GesamteBreite = false;
        this.ucArt.IndexDataControl = 3;
        this.ucArt.IstDateinameExport = false;
        this.ucArt.IstDateinameImport = false;
        this.ucArt.IstVerzeichnis = false;
        this.ucArt.Isy_DisplayMember = "WertBedeutung";
        this.ucArt.Isy_Nullable = true;
        this.ucArt.Isy_TypeName = null;
        this.ucArt.Isy_ValueMember = null;
        this.ucArt.KeineEinheit = false;
        this.ucArt.Multiline = false;
        this.ucArt.Name = "ucArt";
        this.ucArt.RefCombo_EntityInListCondition = null;
        this.ucArt.ReferenzAlsCombobox = false;
        this.ucArt.ReferenzAlsComboboxNullable = false;
        this.ucArt.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
        this.ucArt.StringAlsCombobox = false;
        this.ucArt.UseCompatibleTextRendering = false;
        // 
        // ucGelaendehoehe
        // 
        this.ucGelaendehoehe.DataMember = "Gelaendehoehe0";
        resources.ApplyResources(this.ucGelaendehoehe, "ucGelaendehoehe");
        this.ucGelaendehoehe.DisplayNameLabel = "Gelaendehoehe0";
        this.ucGelaendehoehe.FillComboWithChild = false;
        this.ucGelaendehoehe.GesamteBreite = false;
        this.ucGelaendehoehe.IndexDataControl = 3;
        this.ucGelaendehoehe.IstDateinameExport = false;
        this.ucGelaendehoehe.IstDateinameImport = false;
        this.ucGelaendehoehe.IstVerzeichnis = false;
        this.ucGelaendehoehe.Isy_DisplayMember = "WertBedeutung";
        this.ucGelaendehoehe.Isy_Nullable = true;
        this.ucGelaendehoehe.Isy_TypeName = null;
        this.ucGelaendehoehe.Isy_ValueMember = null;
        this.ucGelaendehoehe.KeineEinheit = false;
        this.ucGelaendehoehe.Multiline = false;
        this.ucGelaendehoehe.Name = "ucGelaendehoehe";
        this.ucGelaendehoehe.RefCombo_EntityInListCondition = null;
        this.ucGelaendehoehe.ReferenzAlsCombobox = false;
        this.ucGelaendehoehe.ReferenzAlsComboboxNullable = false;
        this.ucGelaendehoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
        this.ucGelaendehoehe.StringAlsCombobox = false;
        this.ucGelaendehoehe.UseCompatibleTextRendering = false;
        // 
        // txtSohlhoehe
        // 
        this.txtSohlhoehe.DataMember = "Sohlhoehe0";
        resources.ApplyResources(this.txtSohlhoehe, "txtSohlhoehe");
        this.txtSohlhoehe.DisplayNameLabel = "Sohlhoehe0";
        this.txtSohlhoehe.FillComboWithChild = false;
        this.txtSohlhoehe.GesamteBreite = false;
        this.txtSohlhoehe.IndexDataControl = 3;
        this.txtSohlhoehe.IstDateinameExport = false;
        this.txtSohlhoehe.IstDateinameImport = false;
        this.txtSohlhoehe.IstVerzeichnis = false;
        this.txtSohlhoehe.Isy_DisplayMember = "WertBedeutung";
        this.txtSohlhoehe.Isy_Nullable = true;
        this.txtSohlhoehe.Isy_TypeName = null;
        this.txtSohlhoehe.Isy_ValueMember = null;
        this.txtSohlhoehe.KeineEinheit = false;
        this.txtSohlhoehe.Multiline = false;
        this.txtSohlhoehe.Name = "txtSohlhoehe";
        this.txtSohlhoehe.RefCombo_EntityInListCondition = null;
        this.txtSohlhoehe.ReferenzAlsCombobox = false;
        this.txtSohlhoehe.ReferenzAlsComboboxNullable = false;
        this.txtSohlhoehe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
        this.txtSohlhoehe.StringAlsCombobox = false;
        this.txtSohlhoehe.UseCompatibleTextRendering = false;
        // 
        // ucxyKoordinate1
        // 
        resources.ApplyResources(this.ucxyKoordinate1, "ucxyKoordinate1");
        this.ucxyKoordinate1.Name = "ucxyKoordinate1";
        // 
        // tabBautechnik
        // 
        this.tabBautechnik.Controls.Add(this.ucVerdunstungsfaktor);
        this.tabBautechnik.Controls.Add(this.ucUeberstauflaeche);
        this.tabBautechnik.Controls.Add(this.ucPlanungsstatus);
        resources.ApplyResources(this.tabBautechnik, "tabBautechnik");
        this.tabBautechnik.Name = "tabBautechnik";
        this.tabBautechnik.UseVisualStyleBackColor = true;
        // 
        // ucVerdunstungsfaktor
        // 
        this.ucVerdunstungsfaktor.ControlPosition = 100;
        this.ucVerdunstungsfaktor.DataMember = "Verdunstungsfaktor";
        resources.ApplyResources(this.ucVerdunstungsfaktor, "ucVerdunstungsfaktor");
        this.ucVerdunstungsfaktor.DisplayNameLabel = "Verdunstungsfaktor";
        this.ucVerdunstungsfaktor.FillComboWithChild = false;
        this.ucVerdunstungsfaktor.GesamteBreite = false;
        this.ucVerdunstungsfaktor.IndexDataControl = 1;
        this.ucVerdunstungsfaktor.IstDateinameExport = false;
        this.ucVerdunstungsfaktor.IstDateinameImport = false;
        this.ucVerdunstungsfaktor.IstVerzeichnis = false;
        this.ucVerdunstungsfaktor.Isy_DisplayMember = "WertBedeutung";
        this.ucVerdunstungsfaktor.Isy_Nullable = true;
        this.ucVerdunstungsfaktor.Isy_TypeName = null;
        this.ucVerdunstungsfaktor.Isy_ValueMember = null;
        this.ucVerdunstungsfaktor.KeineEinheit = false;
        this.ucVerdunstungsfaktor.Multiline = false;
        this.ucVerdunstungsfaktor.Name = "ucVerdunstungsfaktor";
        this.ucVerdunstungsfaktor.RefCombo_EntityInListCondition = null;
        this.ucVerdunstungsfaktor.ReferenzAlsCombobox = false;
        this.ucVerdunstungsfaktor.ReferenzAlsComboboxNullable = false;
        this.ucVerdunstungsfaktor.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
        this.ucVerdunstungsfaktor.StringAlsCombobox = false;
        this.ucVerdunstungsfaktor.UseCompatibleTextRendering = false;
        // 
        // ucUeberstauflaeche
        // 
        this.ucUeberstauflaeche.ControlPosition = 100;
        this.ucUeberstauflaeche.DataMember = "Ueberstauflaeche";
        resources.ApplyResources(this.ucUeberstauflaeche, "ucUeberstauflaeche");
        this.ucUeberstauflaeche.DisplayNameLabel = "Ueberstauflaeche";
        this.ucUeberstauflaeche.FillComboWithChild = false;
        this.ucUeberstauflaeche.GesamteBreite = false;
        this.ucUeberstauflaeche.IndexDataControl = 1;
        this.ucUeberstauflaeche.IstDateinameExport = false;
        this.ucUeberstauflaeche.IstDateinameImport = false;
        this.ucUeberstauflaeche.IstVerzeichnis = false;
        this.ucUeberstauflaeche.Isy_DisplayMember = "WertBedeutung";
        this.ucUeberstauflaeche.Isy_Nullable = true;
        this.ucUeberstauflaeche.Isy_TypeName = null;
        this.ucUeberstauflaeche.Isy_ValueMember = null;
        this.ucUeberstauflaeche.KeineEinheit = false;
        this.ucUeberstauflaeche.Multiline = false;
        this.ucUeberstauflaeche.Name = "ucUeberstauflaeche";
        this.ucUeberstauflaeche.RefCombo_EntityInListCondition = null;
        this.ucUeberstauflaeche.ReferenzAlsCombobox = false;
        this.ucUeberstauflaeche.ReferenzAlsComboboxNullable = false;
        this.ucUeberstauflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
        this.ucUeberstauflaeche.StringAlsCombobox = false;
        this.ucUeberstauflaeche.UseCompatibleTextRendering = false;
        // 
        // ucPlanungsstatus
        // 
        this.ucPlanungsstatus.ControlPosition = 100;
        this.ucPlanungsstatus.DataMember = "Planungsstatus";
        resources.ApplyResources(this.ucPlanungsstatus, "ucPlanungsstatus");
        this.ucPlanungsstatus.DisplayNameLabel = "Planungsstatus";
        this.ucPlanungsstatus.FillComboWithChild = false;
        this.ucPlanungsstatus.GesamteBreite = false;
        this.ucPlanungsstatus.IndexDataControl = 1;
        this.ucPlanungsstatus.IstDateinameExport = false;
        this.ucPlanungsstatus.IstDateinameImport = false;
        this.ucPlanungsstatus.IstVerzeichnis = false;
        this.ucPlanungsstatus.Isy_DisplayMember = "WertBedeutung";
        this.ucPlanungsstatus.Isy_Nullable = true;
        this.ucPlanungsstatus.Isy_TypeName = null;
        this.ucPlanungsstatus.Isy_ValueMember = null;
        this.ucPlanungsstatus.KeineEinheit = false;
        this.ucPlanungsstatus.Multiline = false;
        this.ucPlanungsstatus.Name = "ucPlanungsstatus";
        this.ucPlanungsstatus.RefCombo_EntityInListCondition = null;
        this.ucPlanungsstatus.ReferenzAlsCombobox = false;
        this.ucPlanungsstatus.ReferenzAlsComboboxNullable = false;
        this.ucPlanungsstatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
        this.ucPlanungsstatus.StringAlsCombobox = false;
        this.ucPlanungsstatus.UseCompatibleTextRendering = false;
        // 
        // tabHydZustand
        // 
        this.tabHydZustand.Controls.Add(this.ucSchachtLangzeitExt1);
        resources.ApplyResources(this.tabHydZustand, "tabHydZustand");
        this.tabHydZustand.Name = "tabHydZustand";
        this.tabHydZustand.UseVisualStyleBackColor = true;
        // 
        // tabBehandlung
        // 
        this.tabBehandlung.Controls.Add(this.ucBehandlung);
        resources.ApplyResources(this.tabBehandlung, "tabBehandlung");
        this.tabBehandlung.Name = "tabBehandlung";
        this.tabBehandlung.UseVisualStyleBackColor = true;
        // 
        // ucBehandlung
        // 
        resources.ApplyResources(this.ucBehandlung, "ucBehandlung");
        this.ucBehandlung.Name = "ucBehandlung";
        // 
        // tabAussengebiet
        // 
        this.tabAussengebiet.Controls.Add(this.ucListeAngeschlAussengebiete1);
        this.tabAussengebiet.Controls.Add(this.ucGesamtflaeche);
        resources.ApplyResources(this.tabAussengebiet, "tabAussengebiet");
        this.tabAussengebiet.Name = "tabAussengebiet";
        this.tabAussengebiet.UseVisualStyleBackColor = true;
        // 
        // ucListeAngeschlAussengebiete1
        // 
        resources.ApplyResources(this.ucListeAngeschlAussengebiete1, "ucListeAngeschlAussengebiete1");
        this.ucListeAngeschlAussengebiete1.Name = "ucListeAngeschlAussengebiete1";
        // 
        // ucGesamtflaeche
        // 
        this.ucGesamtflaeche.DataClass = "SpeicherschachtDO";
        this.ucGesamtflaeche.DataMember = "Gesamtflaeche";
        resources.ApplyResources(this.ucGesamtflaeche, "ucGesamtflaeche");
        this.ucGesamtflaeche.DisplayNameLabel = "Gesamtfläche";
        this.ucGesamtflaeche.FillComboWithChild = false;
        this.ucGesamtflaeche.GesamteBreite = false;
        this.ucGesamtflaeche.IndexDataControl = 3;
        this.ucGesamtflaeche.IstDateinameExport = false;
        this.ucGesamtflaeche.IstDateinameImport = false;
        this.ucGesamtflaeche.IstVerzeichnis = false;
        this.ucGesamtflaeche.Isy_DisplayMember = "WertBedeutung";
        this.ucGesamtflaeche.Isy_Nullable = true;
        this.ucGesamtflaeche.Isy_TypeName = null;
        this.ucGesamtflaeche.Isy_ValueMember = null;
        this.ucGesamtflaeche.KeineEinheit = false;
        this.ucGesamtflaeche.Multiline = false;
        this.ucGesamtflaeche.Name = "ucGesamtflaeche";
        this.ucGesamtflaeche.RefCombo_EntityInListCondition = null;
        this.ucGesamtflaeche.ReferenzAlsCombobox = false;
        this.ucGesamtflaeche.ReferenzAlsComboboxNullable = false;
        this.ucGesamtflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
        this.ucGesamtflaeche.StringAlsCombobox = false;
        this.ucGesamtflaeche.UseCompatibleTextRendering = false;
        // 
        // tabZusatztext
        // 
        this.tabZusatztext.Controls.Add(this.ucZusatztext1);
        resources.ApplyResources(this.tabZusatztext, "tabZusatztext");
        this.tabZusatztext.Name = "tabZusatztext";
        this.tabZusatztext.UseVisualStyleBackColor = true;
        // 
        // tab2D
        // 
        this.tab2D.Controls.Add(this.uc2DKnotenKopplung);
        resources.ApplyResources(this.tab2D, "tab2D");
        this.tab2D.Name = "tab2D";
        this.tab2D.UseVisualStyleBackColor = true;
        // 
        // uc2DKnotenKopplung
        // 
        resources.ApplyResources(this.uc2DKnotenKopplung, "uc2DKnotenKopplung");
        this.uc2DKnotenKopplung.Name = "uc2DKnotenKopplung";
        // 
        // ucZusatztext1
        // 
        resources.ApplyResources(this.ucZusatztext1, "ucZusatztext1");
        this.ucZusatztext1.Name = "ucZusatztext1";
        // 
        // ucSchachtLangzeitExt1
        // 
        resources.ApplyResources(this.ucSchachtLangzeitExt1, "ucSchachtLangzeitExt1");
        this.ucSchachtLangzeitExt1.Name = "ucSchachtLangzeitExt1";
        // 
        // $this
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.tabControl1);
        this.Name = "UCSpeicherbauwerk";
        this.tabControl1.ResumeLayout(false);
        this.tabVolumen.ResumeLayout(false);
        this.tabVolumen.PerformLayout();
        this.ucZugeordneteGruppen1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridGruppen)).EndInit();
        this.tabLage.ResumeLayout(false);
        this.ucKantenOben.ResumeLayout(false);
        this.ucKantenOben.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).EndInit();
        this.tabBautechnik.ResumeLayout(false);
        this.tabHydZustand.ResumeLayout(false);
        this.tabBehandlung.ResumeLayout(false);
        this.tabAussengebiet.ResumeLayout(false);
        this.tabZusatztext.ResumeLayout(false);
        this.tab2D.ResumeLayout(false);
        this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Holds the grids created with this container, so Dispose releases them together.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Returned by both TabControl and MyTabControl; Init and ShowExtension add and remove its
    /// pages at runtime.
    /// </summary>
    protected System.Windows.Forms.TabControl tabControl1;
    protected System.Windows.Forms.TabPage tabVolumen;
    private System.Windows.Forms.Label lblVolumen;
    private System.Windows.Forms.Label lblVolume;
    private System.Windows.Forms.Label lblKubikmeter;
    private System.Windows.Forms.Button btnSetVolume;
    private System.Windows.Forms.TextBox txtVolume;
    private System.Windows.Forms.Label label1;
    private UcZugeordneteGruppen ucZugeordneteGruppen1;
    private global::Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGridGruppen;
    protected System.Windows.Forms.TabPage tabLage;
    private global::Evdania.Gui.Forms.EvdaniaUserControl ucStrasse;
    private System.Windows.Forms.Button btnGHAusDEM;
    private System.Windows.Forms.Button btnHaltungen;
    private System.Windows.Forms.Button btnInterpolateGelaendehoehe;
    private UCXYKoordinate ucxyKoordinate1;
    private global::Evdania.Gui.Forms.EvdaniaUserControl ucArt;
    private global::Evdania.Gui.Forms.EvdaniaUserControl ucGelaendehoehe;
    private global::Evdania.Gui.Forms.EvdaniaUserControl txtSohlhoehe;
    protected System.Windows.Forms.TabPage tabBautechnik;
    private global::Evdania.Gui.Forms.EvdaniaUserControl ucVerdunstungsfaktor;
    private global::Evdania.Gui.Forms.EvdaniaUserControl ucUeberstauflaeche;
    private global::Evdania.Gui.Forms.EvdaniaUserControl ucPlanungsstatus;
    /// <summary>
    /// Kept as a field so ShowExtension can re-add the page after removing it.
    /// </summary>
    protected System.Windows.Forms.TabPage tabHydZustand;
    protected System.Windows.Forms.TabPage tabAussengebiet;
    private global::Evdania.Gui.Forms.EvdaniaUserControl ucGesamtflaeche;
    private UCAngeschlosseneKanten ucKantenOben;
    private global::Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGrid1;
    private UCAngeschlosseneKanten ucKantenUnten;
    protected System.Windows.Forms.TabPage tabZusatztext;
    /// <summary>
    /// Receives the volume from btnSetVolume_Click, and its visibility follows TableVisible.
    /// </summary>
    private UCSpeicherVolumenTabelle ucSpeicherVolumenTabelle1;
    private UCListeAngeschlAussengebiete ucListeAngeschlAussengebiete1;
    private System.Windows.Forms.TabPage tabBehandlung;
    private UCBehandlung ucBehandlung;
    /// <summary>
    /// Removed in Init unless the FogPro flag is set.
    /// </summary>
    private System.Windows.Forms.TabPage tab2D;
    private UC2DKnotenKopplung uc2DKnotenKopplung;
    private UCZusatztext ucZusatztext1;
    private UCSchachtLangzeitExt ucSchachtLangzeitExt1;
}
