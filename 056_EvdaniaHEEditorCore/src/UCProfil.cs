/*
 * Edits a cross-section profile as a two-column table and as an interactive chart in one WinForms
 * user control. SetProfil wraps the profile's table in a binding list (m_liste), which the grid,
 * the chart visualization and the aspect-ratio text box all share. Each edit writes back to that
 * list. PaintProfil then rebuilds the visualization and raises ListChanged, and SetDisplayWerte
 * derives height and width from the table maxima. Open profiles (OffenesSonderprofilDO) store Y as
 * key and X as value and are drawn point for point; other profiles store height as key and width
 * as value and are drawn as a mirrored outline, so chart positions must be mapped back to table
 * rows. Chart tools receive this control as MainControl and edit through its public vertex
 * methods, while the clipboard part exchanges tab-separated text whose header depends on the
 * profile type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Controls.CrossSectionChart;
using Evdania.Gui.Controls.CrossSectionChart.Controls;
using Evdania.Gui.Controls.CrossSectionChart.Tools;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.CrossSectionChart;
using Evdania.HE_Editor.Core.CrossSectionChart.CrossSection;
using Evdania.IO.Logger;
using Evdania.IO;

namespace Evdania.HE_Editor.Core
{
  /// <summary>
  /// Implements IChartEditor; InitDiagramm hands this instance to the tools manager and the pan
  /// tool as MainControl.
  /// </summary>
  public class UCProfil : UserControl, IChartEditor
  {
    #region Felder

    /// <summary>
    /// Liefert das aktuell angezeigte Profil.
    /// </summary>
    private SonderprofilDO Profil { get; set; }

    /// <summary>
    /// Liefert die Darstellung des Profils.
    /// </summary>
    private VisualizableCrossSection ProfilVisualization { get; set; }
    
    /// <summary>
    /// Backing field for IsGerinne, set from outside; it drives grid header texts and the hiding
    /// done on Load, independently of whether the current profile is an OffenesSonderprofilDO.
    /// </summary>
    private bool m_bIsGerinne;

    /// <summary>
    /// Backing field for IsGips; the setter also toggles the Gips button panel.
    /// </summary>
    private bool m_bIsGips;

    /// <summary>
    /// Binding list over the current profile's table; null until SetProfil receives a profile, and
    /// SetDisplayWerte, CheckAndKorrekt and the vertex methods use it without a null check, so they
    /// require a profile to be set first.
    /// </summary>
    private EvdaniaProfilBindingList m_liste;
    
    /// <summary>
    /// Decimal places handed to the binding list; InsertVertex also derives its duplicate-height
    /// tolerance from it: 10^-4 = 0.0001.
    /// </summary>
    private const int DECSTELLEN = 4;

    /// <summary>
    /// Image path from the last accepted background dialog, offered again only when the chart
    /// already has an image rectangle.
    /// </summary>
    private string m_lastImagePath;
    
    /// <summary>
    /// Mit Hilfe der Komponente ClipboardNotification lässt sich der ClipboardUpdate-Event behandeln.
    /// </summary>
    private readonly ClipboardNotification m_clipboardNotification;

    private const int WM_CLIPBOARDUPDATE = 0x031D;

    /// <summary>
    /// True only while PasteFromClipboard empties the list, so dataGridView1_DataError stays silent
    /// for errors the grid raises as rows disappear.
    /// </summary>
    private bool m_ClearList;
    
    #endregion

    #region INotifyChangedEvent
    /// <summary>
    /// Raised at the end of every PaintProfil, so subscribers hear about table edits, chart edits,
    /// pastes and changes of Geschlossen alike.
    /// </summary>
    public event EventHandler ListChanged;

    /// <summary>
    /// Veranlasst, dass der Event <see cref="ListChanged"/> behandelt wird, wenn der Profil geändert wird.
    /// </summary>
    private void OnListChanged()
    {
      // Without subscribers the event is simply skipped.
      if (ListChanged != null)
      {
        ListChanged(this, new EventArgs());
      }
    }
    #endregion

    #region Konstruktor

    /// <summary>
    /// Only wires controls and the clipboard watcher; a profile is attached later through
    /// SetProfil.
    /// </summary>
    public UCProfil()
    {
      InitializeComponent();
      // Stays disabled until SetProfil receives a non-null profile.
      chkStandardisiert.Enabled = false;
      // Disposed in Dispose; its ClipboardUpdate event keeps the paste button's enabled state in
      // step with the clipboard content.
      this.m_clipboardNotification = new ClipboardNotification();
      this.m_clipboardNotification.ClipboardUpdate += this.ClipboardNotificationOnClipboardUpdate;
      // Row deletion by the grid itself is off so that every delete goes through
      // DeleteSelecedRows, which removes via m_liste, re-checks and revalidates.
      this.dataGridView1.AllowUserToDeleteRows = false;
    }
    #endregion
    
    #region Gui-Handler

    /// <summary>
    /// Laden des Profilesditors
    /// </summary>
    private void UCProfil_Load(object sender, EventArgs e)
    {
      // Tools are wired on Load rather than in the constructor, after the designer has created the
      // chart and the toolbar buttons.
      InitDiagramm();

      // Hides the aspect-ratio, standardisation, height and width controls for channels;
      // EnableControls repeats the same hiding later based on the profile's actual type.
      if (IsGerinne)
      {
        lblSeitenverhaeltnis.Visible = txtSeitenverhaeltnis.Visible = panelVerhaeltnis.Visible = chkStandardisiert.Visible =
          ctlProfilhohe.Visible = ctlProfilbreite.Visible = false;
      }
      // The closed/open property panel makes sense only for non-channel profiles.
      evdaniaPropertyPanelGeschlossen.Visible = !IsGerinne;
      panGipsButtons.Visible = IsGips;
    }

    /// <summary>
    /// Initialisieren des Diagramms.
    /// </summary>
    private void InitDiagramm()
    {
      // Builds the chart's tool set: the middle mouse button always pans, each toolbar check
      // button selects one tool, and the chart starts in zoom-in mode.
      var toolsManager = new He7CrossingSectionToolsManager(crossSectionChart);
      toolsManager.MainControl = this;

      var panTool = new PanGraphicControlTool();
      panTool.MainControl = this;

      toolsManager.AddDefaultTool(panTool, MouseButtons.Middle);

      toolsManager.AssociateToolAndButton(panTool, this.btnPan);
      toolsManager.AssociateToolAndButton(new RectangleGraphicControlTool(FogChartToolCode.ZoomIn), this.btnZoomIn);
      toolsManager.AssociateToolAndButton(new RectangleGraphicControlTool(FogChartToolCode.ZoomOut), this.btnZoomOut);

      toolsManager.AssociateToolAndButton(new He7AddPointToCrossSectionTool(), this.btnAddPoint);
      toolsManager.AssociateToolAndButton(new He7DeletePointFromCrossSectionTool(), this.btnDeletePoint);
      toolsManager.AssociateToolAndButton(new He7MovePointInCrossSectionTool(), this.btnMoveOrInsertPoint);
      toolsManager.Mode = FogChartToolCode.ZoomIn;

      this.crossSectionChart.ToolsManager = toolsManager;
      // The chart must not rezoom on its own; PaintProfil decides per call whether to zoom to the
      // full extent.
      this.crossSectionChart.AutoZoomToNewData = false;

      // No profile is set yet at this point, so this disables the editing controls.
      this.EnableControls();
    }

    /// <summary>
    /// Liefert oder setzt einen Wert, ob es sich um 
    /// ein Gerinne handelt.
    /// </summary>
    [Category("EVDANIA")]
    [Description("Ist das anzuzeigende Profil ein Gerinne.")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool IsGerinne
    {
      get { return m_bIsGerinne; }
      set { m_bIsGerinne = value; }
    }

    /// <summary>
    /// Liefert oder setzt einen Wert, ob die Editoransicht im Gips-Modus ist.
    /// </summary>
    public bool IsGips
    {
      // Showing the Gips panel hides the edit and apply buttons, so only the polyline selection
      // button stays visible in it.
      get { return m_bIsGips; }
      set
      {
        this.panGipsButtons.Visible = value;
        this.cmdGipsApplyChanges.Visible = false;
        this.cmdGipsEdit.Visible = false;
        m_bIsGips = value;
      }
    }

    /// <summary>
    /// Diese Methode setzt das Profil, dass angezeigt und bearbeitet wird.
    /// </summary>
    /// <param name="profil">Profil das dabei angezeigt und bearbeitet wird.</param>
    public void SetProfil(SonderprofilDO profil)
    {
      // Replaces the shown profile; a null profile clears the table and the chart and disables
      // editing.
      Profil = profil;

      if (Profil != null)
      {
        this.chkStandardisiert.Enabled = true;

        // A missing table is created empty so that the binding list and the visualization have
        // something to enumerate.
        if (Profil.Tabelle == null)
        {
          Profil.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
        }

        // A height of zero or less is replaced with 1 before any list is built.
        if (Profil.Profilhoehe <= 0)
        {
          Profil.Profilhoehe = 1;
        }

        if (m_liste != null)
        {
          // The previous list gets its WriteBack before the field is overwritten with a list for
          // the new profile.
          m_liste.WriteBack();
        }

        this.Profil.PropertyChanged += this.m_Profil_PropertyChanged;

        // Open profiles get the channel-specific list; every other profile gets the general list.
        if (Profil is OffenesSonderprofilDO)
        {
          m_liste = new EvdaniaGerinneBindingList(Profil);
        }
        else
        {
          m_liste = new EvdaniaProfilBindingList(Profil);
        }

        evdaniaPropertyPanelGeschlossen.Visible = !(Profil is OffenesSonderprofilDO);

        m_liste.SetDecimalStellen(DECSTELLEN);
        this.dataGridView1.DataSource = m_liste;
                
        // Header setup needs both generated columns; with fewer it is skipped.
        if (this.dataGridView1.Columns.Count > 1)
        {
          // For channels, column 0 (key, Y) is shown second, so X appears first on screen while
          // the data keeps key, value order.
          if (this.IsGerinne)
          {
            this.dataGridView1.Columns[0].HeaderText = "Y [m]";
            this.dataGridView1.Columns[1].HeaderText = "X [m]";
            dataGridView1.Columns[0].DisplayIndex = 1;
          }
          else
          {
            this.dataGridView1.Columns[0].HeaderText = Properties.Resources.ProfilTabelleHoehe;
            this.dataGridView1.Columns[1].HeaderText = Properties.Resources.ProfiltabelleBreite;
          }
                    
          // Both columns get the same fixed width of 60 pixels.
          this.dataGridView1.Columns[0].Width = this.dataGridView1.Columns[1].Width = 60;
        }   
        
        this.EnableControls();
        // A new profile is drawn with a zoom to its full extent.
        this.PaintProfil(true);

        
        // Derives Profilhoehe, Profilbreite and the aspect ratio from the loaded table.
        this.SetDisplayWerte();
        // The handler is detached while the box is synchronised, so loading a profile never
        // triggers the standardisation prompt.
        chkStandardisiert.CheckedChanged -= chkStandardisiert_CheckedChanged;
        chkStandardisiert.Checked = Profil.Normiert;
        chkStandardisiert.CheckedChanged += chkStandardisiert_CheckedChanged;


        // Old bindings are removed first, because binding the Text property a second time would
        // throw.
        this.txtSeitenverhaeltnis.DataBindings.Clear();
        this.txtSeitenverhaeltnis.DataBindings.Add("Text", m_liste.Result, "Seitenverhaeltnis");
      }
      else
      {
        // With no profile: controls disabled, coordinates cleared; since m_liste is nulled before
        // Clear, Clear only empties the chart and leaves the former list untouched.
        this.EnableControls();

        this.m_liste = null;
        this.Clear();
      }     
    }

    /// <summary>
    /// Updated die Einheiten des CrossSectionChart.
    /// </summary>
    private void UpdateUnits()
    {
      // Open profiles show plain X/Y axes; others show width (B) and height (H) axes.
      if (this.Profil is OffenesSonderprofilDO)
      {
        this.crossSectionChart.AxisXUnit = "X [m]";
        this.crossSectionChart.AxisYUnit = "Y [m]";
      }
      else
      {
        this.crossSectionChart.AxisXUnit = "B [m]";
        this.crossSectionChart.AxisYUnit = "H [m]";
      }     
    }

    /// <summary>
    /// Updated die Darstellung des Profils.
    /// </summary>
    private void UpdateProfileVisualization()
    {
      // A fresh visualization object is built on every call; the closed variant reads from both
      // the profile and m_liste.
      VisualizableCrossSection visual;
      if (this.Profil is OffenesSonderprofilDO)
      {
        visual = new VisualizableOpenChannel((OffenesSonderprofilDO)this.Profil);
      }
      else
      {
        visual = new VisualizableSpecialCrossSection(this.Profil, this.m_liste);
      }

      this.ProfilVisualization = visual;
      this.crossSectionChart.ObjectToVisualize = new FogVisualizableSpecialObject(this.ProfilVisualization);
    }

    /// <summary>
    /// Aktualisiert die Checkbox für normierte Profile.
    /// </summary>
    private void UpdateStandardisiertCheckBox()
    {
      // Synchronises the box with Normiert with the handler detached, so no conversion or prompt
      // is triggered.
      if(this.Profil == null)
      {
        return;
      }

      chkStandardisiert.CheckedChanged -= chkStandardisiert_CheckedChanged;
      chkStandardisiert.Checked = Profil.Normiert;
      chkStandardisiert.CheckedChanged += chkStandardisiert_CheckedChanged;
    }

    /// <summary>
    /// Handler, wenn der Status der Checkbox geändert wird.
    /// </summary>
    private void chkStandardisiert_CheckedChanged(object sender, EventArgs e)
    {
      if (this.Profil == null)
      {
        return;
      }

      //handler temporär deaktivieren, um bei Änderungen darin eine Rekursion zu verhindern
      chkStandardisiert.CheckedChanged -= chkStandardisiert_CheckedChanged;

      // Conversion happens only when switching on for a profile that is not yet normalized and has
      // rows; unchecking, or checking an empty table, only copies the flag and converts nothing
      // back.
      if (chkStandardisiert.Checked && !this.Profil.Normiert && m_liste.Count > 0)
      {
        this.ChangeToStandardiesiert();
      }
      else
      {
        Profil.Normiert = chkStandardisiert.Checked;
      }

      //handler wieder aktivieren
      chkStandardisiert.CheckedChanged += chkStandardisiert_CheckedChanged;
    }

    /// <summary>
    /// Ändert das Profil in ein standardisiertes Profil.
    /// </summary>
    private void ChangeToStandardiesiert()
    {
      // Validation runs first; a profile with errors is never converted and the box is reset.
      Profil.Validate();
      if (Profil.HasErrors)
      {
        MessageBox.Show(this, Properties.Resources.FehlerImProfil, string.Empty);
        // The caller has detached this box's handler, so resetting Checked here does not re-enter
        // the handler.
        this.chkStandardisiert.Checked = false;
        return;
      }

      // Answering No leaves the table untouched and resets the box.
      if (MessageBox.Show(this, Properties.Resources.FrageProfilStandadisieren, string.Empty, MessageBoxButtons.YesNo) == DialogResult.No)
      {
        this.chkStandardisiert.Checked = false;
        return;
      }

      // The table is converted first, then the flag is set, then height, width and drawing are
      // refreshed from the converted rows.
      this.m_liste.UmrechnungInStandardisiert();
      Profil.Normiert = true;

      this.SetDisplayWerte();
      this.PaintProfil(true);
      // The grid is refreshed explicitly to show the converted values.
      this.dataGridView1.Refresh();
    }

    /// <summary>
    /// Löscht das aktuelle Profil und updatet die Zeichnung.
    /// </summary>
    public void Clear()
    {
      // Empties the list (when one exists) and removes the drawn object; the chart is then zoomed
      // to its now-empty extent.
      if (this.m_liste != null)
      {
        this.m_liste.ClearList();
      }
                
      this.crossSectionChart.ObjectToVisualize = null;
      this.crossSectionChart.ZoomAll();
    }

    /// <summary>
    /// Handler, wenn sich Eigenschaften des Profiles ändern.
    /// </summary>
    protected void m_Profil_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only a change of Geschlossen repaints, without zooming; Normiert and Profilhoehe fall
      // through to the control-state update like any other property.
      switch (e.PropertyName)
      {
        case "Normiert":          
          break;
        case "Geschlossen":
          this.PaintProfil(false);
          break;
        case "Profilhoehe":
          break;
      }

      // Every property change re-evaluates control visibility, so toggling Normiert immediately
      // shows or hides the height and width fields.
      this.EnableControls();
    }

    /// <summary>
    /// Setzt die Benutzbarkeit der Controls.
    /// </summary>
    private void EnableControls()
    {
      // All editing controls are enabled exactly when a profile is set.
      panelCrossSectionEditor.Enabled = dataGridView1.Enabled = cmdDel.Enabled = cmdInsert.Enabled = cmdAttach.Enabled = panGipsButtons.Enabled = this.Profil != null;
      if (Profil != null)
      {
        if (Profil is OffenesSonderprofilDO)
        {
          lblSeitenverhaeltnis.Visible = txtSeitenverhaeltnis.Visible = panelVerhaeltnis.Visible = chkStandardisiert.Visible =
            ctlProfilhohe.Visible = ctlProfilbreite.Visible = false;
        }
        else
        {
          lblSeitenverhaeltnis.Visible = txtSeitenverhaeltnis.Visible = panelVerhaeltnis.Visible =
            chkStandardisiert.Visible = true;
          lblSeitenverhaeltnis.Text = Properties.Resources.ProfilSeitenverhaeltnis;
          // Normalized profiles hide absolute height and width; otherwise both are shown.
          if (Profil.Normiert)
          {
            ctlProfilbreite.Visible = false;
            ctlProfilhohe.Visible = false;
          }
          else
          {
            ctlProfilbreite.Visible = true;
            ctlProfilhohe.Visible = true;
          }
        }
      }
      else
      {
        // Without a profile the cursor coordinate display is emptied.
        this.txtKoordinaten.Text = string.Empty;
      }

      // Clipboard buttons are refreshed on every state change, not only on clipboard events.
      this.UpdateClipboardButtonsEnabledState();
    }

    /// <summary>
    /// Refresh des Profils im Chart.
    /// </summary>
    private void PaintProfil(bool updateExtent)
    {
      // Units and visualization are rebuilt on every paint; updateExtent true zooms to everything,
      // false keeps the current view and only redraws.
      this.UpdateUnits();
      this.UpdateProfileVisualization();

      if (updateExtent)
      {
        this.crossSectionChart.ZoomAll();
      }
      else
      {
        this.crossSectionChart.RefreshContent();
      }

      // Listeners are notified only after the chart shows the new state.
      this.OnListChanged();
    }

    /// <summary>
    /// Sofortiges Validieren des gesamten Profils.
    /// </summary>
    private void ValidateNow()
    {
      // The parent form must be FrmGerinne for open profiles and FrmProfil for others; a null
      // parent skips validation through the null-conditional call, while any other form type would
      // make the cast throw.
      if (Profil is OffenesSonderprofilDO)
      {
        FrmGerinne frm = (FrmGerinne)ParentForm;
        frm?.ValidateCurrentEntity();
      }
      else if (Profil != null)
      {

        FrmProfil frm = (FrmProfil)ParentForm;
        frm?.ValidateCurrentEntity();
      }
    }

    /// <summary>
    /// Prüft, ob eingegebener Wert <= 100 ist
    /// und ob der eingegebene Wert größer 0 ist
    /// </summary>
    /// <param name="iIndex">Aktueller Index in der Tabelle</param>
    private void CheckAndKorrekt(int iIndex)
    {
      // An empty list returns at once, without touching height or width.
      if (m_liste.Count == 0)
      {
        return;
      }

      bool bWert = false;

      EvdaniaKeyValuePair<double, double> currentWerte = m_liste[iIndex];
      // Each coordinate is clamped into [0, 100]; for example key -2, value 140 become 0 and 100,
      // with a single message shown afterwards.
      if (currentWerte.Value < 0)
      {
        currentWerte.Value = 0;
        bWert = true;
      }
      if (currentWerte.Key < 0)
      {
        currentWerte.Key = 0;
        bWert = true;
      }
      if (currentWerte.Value > 100)
      {
        currentWerte.Value = 100;
        bWert = true;
      }
      if (currentWerte.Key > 100)
      {
        currentWerte.Key = 100;
        bWert = true;
      }

      // Height and width are recalculated whether or not anything was clamped.
      this.SetDisplayWerte();

      if (bWert)
      {
        MessageBox.Show(this, Properties.Resources.FehlerMaxWertProfil, string.Empty);
      }
    }

    /// <summary>
    /// Aktualisieren der angezeigten Daten.
    /// </summary>
    private void SetDisplayWerte()
    {
      // Starting from double.MinValue lets the maxima come from the data; an empty list leaves
      // MinValue and then yields 0 for both.
      double maxX = double.MinValue;
      double maxY = double.MinValue;

      foreach (EvdaniaKeyValuePair<double, double> value in this.m_liste)
      {
        // Height is the largest key, width the largest value: rows (0, 0.4), (1, 0.6), (0.5, 1.0)
        // give Profilhoehe 1 and Profilbreite 1.0.
        maxX = Math.Max(maxX, value.Key);
        maxY = Math.Max(maxY, value.Value);
      }

      // Height and width are assigned only when they differ from the computed maximum.
      if (Profil.Profilhoehe != maxX)
      {
        Profil.Profilhoehe = maxX.Equals(Double.MinValue) ? 0 : maxX;
      }

      if (Profil.Profilbreite != maxY)
      {
        Profil.Profilbreite = maxY.Equals(Double.MinValue) ? 0 : maxY;
      }
      
      // The aspect ratio shown in the bound text box follows the new height and width.
      this.m_liste.RecalcSeitenverhaeltnis();
    }

    /// <summary>
    /// Inhalt des DataGridView hat sich verändert.
    /// </summary>
    private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      // Every failure in this chain is logged, and the edit stays in the grid.
      try
      {
        // In normalized profiles the height column (0) may not exceed 1; the cast expects the cell
        // to hold a double.
        if(this.Profil.Normiert)
        {
          if(e.ColumnIndex == 0 && ((double)this.dataGridView1[e.ColumnIndex, e.RowIndex].Value) > 1)
          {
            this.dataGridView1[e.ColumnIndex, e.RowIndex].Value = 1;
            MessageBox.Show(this, Properties.Resources.HoeheNormProfilGroesser1, string.Empty);
          }
        }
        // Only the edited row is clamped.
        CheckAndKorrekt(e.RowIndex);

        // The table is written back before repainting and before the Tabelle reassignment below,
        // so both see the edited values.
        m_liste.WriteBack();

        PaintProfil(true);
        Profil.Tabelle = Profil.Tabelle; // Löst den Modify-Event aus, damit die Notify im Validate funktioniert!

        // Validation runs after the reassignment above has raised the change notification.
        ValidateNow();

        // Focus returns to the grid so editing can continue.
        if (this.ActiveControl != this.dataGridView1)
        {
          this.dataGridView1.Focus();
        }
      }
      catch (Exception exception)
      {
        Evdania.IO.Logger.Log.Message(exception);
      }
    }

    /// <summary>
    /// Handler Löschen Punkt
    /// </summary>
    private void cmdDel_Click(object sender, EventArgs e)
    {
      this.DeleteSelecedRows();
    }

    /// <summary>
    /// Hanlder DataGridView Delete-Taste
    /// </summary>
    private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
    {
      // Only the Delete key is handled; failures are logged.
      if (e.KeyCode == Keys.Delete)
      {
        try
        {
          this.DeleteSelecedRows();
        }
        catch (Exception exception)
        {
          Log.Message(exception);
        }
      }
    }

    /// <summary>
    /// löscht die selektierte Zeile im DataGridView
    /// </summary>
    private void DeleteSelecedRows()
    {
      // Cells are promoted to whole rows, so a single selected cell deletes its row.
      SelectRowsOfSelectedCells();
      // eine oder mehrere Zeilen aus der Liste löschen
      if (this.dataGridView1.SelectedRows.Count > 0)
      {
        // Indices are turned into items first and removal is done by item, so removing one row
        // cannot shift the indices of rows still to be removed.
        List<int> toDelete = new List<int>();
        for (int i = 0; i < this.dataGridView1.SelectedRows.Count; i++)
        {
          toDelete.Add(this.dataGridView1.SelectedRows[i].Index);
        }

        List<EvdaniaKeyValuePair<double, double>> liste = new List<EvdaniaKeyValuePair<double, double>>();
        foreach (int iIndex in toDelete)
        {
          // Selected indices beyond the list are skipped.
          if (iIndex < m_liste.Count)
          {
            liste.Add(m_liste[iIndex]);
          }
        }
        foreach (EvdaniaKeyValuePair<double, double> wert in liste)
        {
          m_liste.RemoveItem(wert);
        }
      }

      // Profil ereut prüfen
      CheckAndKorrekt(0);
      ValidateNow();

      if (this.ActiveControl != this.cmdDel)
      {
        this.cmdDel.Focus();
      }

      // Repaints without changing the zoom.
      PaintProfil(false);
    }

    /// <summary>
    /// Elemente einfügen
    /// </summary>
    private void cmdInsert_Click(object sender, EventArgs e)
    {
      try
      {
        // Inserts above the selected row, or appends (0, 0) when nothing is selected.
        this.SelectRowsOfSelectedCells();

        double dPlusW = 0;
        double dPlusH = 0;

        double dMaxW = 0;
        double dMaxH = 0;

        int iIndex = -1;

        if (this.dataGridView1.SelectedRows.Count > 0)
        {
          // With several rows selected, the second entry of SelectedRows is used, which follows
          // the grid's selection order rather than screen order.
          if (this.dataGridView1.SelectedRows.Count == 1)
          {
            iIndex = this.dataGridView1.SelectedRows[0].Index;
          }
          else
          {
            iIndex = this.dataGridView1.SelectedRows[1].Index;
          }

          // The new point is the midpoint of the selected row and the row above: smaller
          // coordinate plus half the difference. Rows 1 (0.4, 0.3) and 2 (0.8, 0.5) give (0.6,
          // 0.4), inserted at index 2; for row 0, (0, 0) is inserted at the top.
          if (iIndex > 0)
          {
            dPlusW = Math.Abs((m_liste[iIndex - 1].Key - m_liste[iIndex].Key) / 2);
            dPlusH = Math.Abs((m_liste[iIndex - 1].Value - m_liste[iIndex].Value) / 2);
          }

          if (iIndex > 0)
          {
            if (m_liste[iIndex].Key < m_liste[iIndex - 1].Key)
            {
              dMaxW = m_liste[iIndex].Key;
            }
            else
            {
              dMaxW = m_liste[iIndex - 1].Key;
            }

            if (m_liste[iIndex].Value < m_liste[iIndex - 1].Value)
            {
              dMaxH = m_liste[iIndex].Value;
            }
            else
            {
              dMaxH = m_liste[iIndex - 1].Value;
            }
          }

          EvdaniaKeyValuePair<double, double> newItem = new EvdaniaKeyValuePair<double, double>(dMaxW + dPlusW, dMaxH + dPlusH);
          m_liste.InsertItemAt(iIndex, newItem);

          // The old selection is cleared so that only the inserted row stays selected.
          for (int i = 0; i < this.dataGridView1.SelectedRows.Count; i++)
          {
            this.dataGridView1.Rows[this.dataGridView1.SelectedRows[i].Index].Selected = false;
          }
          this.dataGridView1.Rows[iIndex].Selected = true;
        }
        else
        {
          AttachValueToGrid();
        }

        ValidateNow();

        if (this.ActiveControl != this.cmdInsert)
        {
          this.cmdInsert.Focus();
        }

        PaintProfil(false);
      }
      catch (ArgumentOutOfRangeException)
      {
        // An ArgumentOutOfRangeException while inserting is reported with its own message; all
        // other exceptions are only logged.
        MessageBox.Show(this, Properties.Resources.EinfuegenAmEndeNichtMoeglich, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch (Exception exception)
      {
        Log.Message(exception);
      }
    }

    /// <summary>
    /// Elemente anhängen
    /// </summary>
    private void cmdAttach_Click(object sender, EventArgs e)
    {
      try
      {
        // Appends (0, 0), then validates, focuses the button and repaints without zooming.
        AttachValueToGrid();

        ValidateNow();

        if (this.ActiveControl != this.cmdAttach)
        {
          this.cmdAttach.Focus();
        }

        PaintProfil(false);
      }
      catch (Exception exception)
      {
        Log.Message(exception);
      }
    }

    /// <summary>
    /// Anhängen eines Wertpaares ins Grid
    /// </summary>
    private void AttachValueToGrid()
    {
      // New rows always start at (0, 0) at the end of the list.
      EvdaniaKeyValuePair<double, double> newItem = new EvdaniaKeyValuePair<double, double>(0, 0);
      m_liste.AddNew(newItem);
    }

    /// <summary>
    /// Selektieren der Row, in der sich die selektierte Zelle befindet.
    /// </summary>
    private void SelectRowsOfSelectedCells()
    {
      // Adds the rows of all selected cells to the selection without deselecting anything.
      if (this.dataGridView1.SelectedCells.Count > 0)
      {
        for (int i = 0; i < this.dataGridView1.SelectedCells.Count; i++)
        {
          this.dataGridView1.Rows[this.dataGridView1.SelectedCells[i].RowIndex].Selected = true;
        }
      }
    }

    /// <summary>
    /// Falscheingaben im DataGridView verarbeiten
    /// </summary>

    private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      // Errors raised while the paste clears the list are ignored.
      if (m_ClearList)
      {
        return;
      }

      if (e.Context == (DataGridViewDataErrorContexts.Parsing | DataGridViewDataErrorContexts.Commit))
      {
        MessageBox.Show(this, Properties.Resources.ProfilWertUngueltig, string.Empty);
      }
      else
      {
        MessageBox.Show(this, Properties.Resources.ProfilWertUngueltig, string.Empty);
      }
    }

    #endregion

    #region Gips

    /// <summary>
    /// Button Gips Profil auswählen gedrückt.
    /// </summary>
    private void cmdGipsSelectPline_Click(object sender, EventArgs e)
    {
      // Without a profile the button does nothing.
      if (this.Profil == null) return;

      // When the helper reports success, the check box is resynchronised with Normiert without
      // prompting, the list is refreshed from the profile, written back, its aspect ratio
      // recalculated and written back again, then drawn with a full zoom and height and width
      // rederived.
      if (HelperClassDialog.SetPolyLineId(this.Profil))
      {
        this.UpdateStandardisiertCheckBox();
        m_liste.RefreshBindingList();
        m_liste.WriteBack();
        m_liste.RecalcSeitenverhaeltnis();
        m_liste.WriteBack();
        this.PaintProfil(true);
        this.SetDisplayWerte();
      }

    }

    /// <summary>
    /// Button Gips Profil bearbeiten gedrückt.
    /// </summary>
    private void cmdGipsEdit_Click(object sender, EventArgs e)
    {
      MessageBox.Show("Noch nicht implementiert.");
    }

    /// <summary>
    /// Button Gips Profil Änderungen übernehmen gedrückt.
    /// </summary>
    private void cmdGipsApplyChanges_Click(object sender, EventArgs e)
    {
       MessageBox.Show("Noch nicht implementiert.");
    }

    /// <summary>
    /// Der Button btnDeletePoint hat einen neuen Check-Status.
    /// </summary>
    private void btnDeletePoint_CheckedChanged(object sender, EventArgs e)
    {
      // The selection rectangle is available only while the delete tool's button is checked.
      this.crossSectionChart.AllowDrawSelectionRectangle = btnDeletePoint.Checked;
    }

    /// <summary>
    /// Löscht mehrere Punkte im Profil.
    /// </summary>
    /// <param name="verticeIndices">Eine Liste mit den Punktindizes.</param>
    public void RemoveVertices(List<int> verticeIndices)
    {
      // Indices are table rows; the list is sorted in place and removed from the highest down, so
      // [3, 1, 5] removes 5, then 3, then 1 without shifting pending indices.
      verticeIndices.Sort();
      for (int i = verticeIndices.Count - 1; i >= 0; i--)
      {
        int index = verticeIndices[i];
        m_liste.RemoveItemAt(index);
      }
      
      this.PaintProfil(false);
      this.SetDisplayWerte();
    }

    /// <summary>
    /// Nimmt einen neuen Punkt im Profil auf.
    /// </summary>
    public void AddVertex(IPoint2D vertex)
    {
      // Open profiles take the chart point unchanged: Y as key, X as value, appended at the end.
      if (this.Profil is OffenesSonderprofilDO)
      {
        m_liste.AddNew(new EvdaniaKeyValuePair<double, double>(vertex.Y, vertex.X));
      }
      else
      {
        // The first point of a closed profile is always placed at height 0.
        if (m_liste.Count == 0)
        {
          vertex.Y = 0;
        }

        // The visual X is converted into a table width before the range check.
        double convertedX = ((VisualizableSpecialCrossSection)this.ProfilVisualization).GetTableCoordinatesFromVisualCoordinates(vertex.X);
        // Points outside the allowed range are rejected with a warning and nothing is added.
        if ((vertex.Y < 0) || vertex.Y > 100 || convertedX > 100)
        {
          ShowNegativeHeightMessage();
          return;
        }

        m_liste.AddNew(new EvdaniaKeyValuePair<double, double>(vertex.Y, convertedX));
      }
      
      this.PaintProfil(false);
      this.SetDisplayWerte();
    }

    /// <summary>
    /// Nimmt einen neuen Punkt im Profil auf.
    /// </summary>
    public void InsertVertex(int position, IPoint2D vertex)
    {
      // For open profiles the chart position equals the table index.
      if (this.Profil is OffenesSonderprofilDO)
      {
        m_liste.InsertItemAt(position, new EvdaniaKeyValuePair<double, double>(vertex.Y, vertex.X)); 
      }
      else
      {
        double convertedX = ((VisualizableSpecialCrossSection)this.ProfilVisualization).GetTableCoordinatesFromVisualCoordinates(vertex.X);
        if ((vertex.Y < 0) || vertex.Y > 100 || convertedX > 100)
        {
          ShowNegativeHeightMessage();
          return;
        }
        
        // Einzufügende Position in gedrehtem Raum ermitteln
        int count = this.Profil.Tabelle.Count;
        if (((VisualizableSpecialCrossSection)this.ProfilVisualization).VisualRepresentationCountIgnoringClosePoint % 2 != 0)
        {
          count--;
        }

        if (position <= count)
        {
          position = this.Profil.Tabelle.Count - position;
        }
        else
        {
          position -= count;
        }

        // Prüfen, ob Ypos noch nicht vorhanden ist. Die Breite ist dabei egal
        foreach (EvdaniaKeyValuePair<double, double> item in this.Profil.Tabelle)
        {
          if (Math.Abs(item.Key - vertex.Y) < Math.Pow(10, -DECSTELLEN))
          {
            return;
          }
        }

        m_liste.InsertItemAt(position, new EvdaniaKeyValuePair<double, double>(vertex.Y, convertedX));
      }
      
      // Repaints without zooming; height and width are not recalculated here, unlike in AddVertex
      // and MoveVertex.
      this.PaintProfil(false);
    }

    /// <summary>
    /// Gibt die Koordinaten an einer bestimmten Position zurück.
    /// </summary>
    public IPoint2D GetCoordinatesAtPosition(int position)
    {
      // Returns a point in visual chart coordinates, not a table row.
      return this.ProfilVisualization.VisualRepresentation[position];
    }

    /// <summary>
    /// Punkt im Profil verschieben.
    /// </summary>
    public void MoveVertex(IPoint2D fromPoint, IPoint2D toPoint, int position)
    {
      // The drag delta is added to the stored coordinates, so only the difference between the two
      // points matters.
      double moveX = toPoint.X - fromPoint.X;
      double moveY = toPoint.Y - fromPoint.Y;
      if (this.Profil is OffenesSonderprofilDO)
      {
        EvdaniaKeyValuePair<double, double> currentWerte = m_liste[position];
        double newX = currentWerte.Value + moveX; // X
        double newY = currentWerte.Key + moveY; // Y
        m_liste[position] = new EvdaniaKeyValuePair<double, double>(newY, newX);
        m_liste.WriteBack();
      }
      else
      {
        // Positions below the list count belong to the half that the code calls rightSide; there
        // the X delta is negated, then doubled, because the table stores a width that both
        // mirrored halves share. A 0.1 sideways drag changes the width by 0.2.
        bool rightSide = (position < m_liste.Count);
        if (rightSide)
        {
          moveX = -moveX;
        }
        moveX *= 2;

        // die angegebene position ist der "gedrehten" Raum ins vorhandene Tabelle zu mmappen
        if (rightSide)
        {
          // In that half the table is stored reversed: with 4 rows, position 0 maps to row 3 and
          // position 3 to row 0.
          position = this.Profil.Tabelle.Count - position - 1; // Wert ist gedreht in der Tabelle abgelegt
        }
        else
        {
          // In the other half, the table count is subtracted and one is added for an odd visual
          // count: 4 rows, 7 visual points, position 5 maps to row 2.
          position -= this.Profil.Tabelle.Count;
          if (((VisualizableSpecialCrossSection)this.ProfilVisualization).VisualRepresentationCountIgnoringClosePoint % 2 != 0)
          {
            position++;
          }
        }

        EvdaniaKeyValuePair<double, double> currentWerte = m_liste[position];
        double newX = currentWerte.Value + moveX; // Breite
        double newY = currentWerte.Key + moveY;  // Höhe

        // A move that leaves the allowed range is rejected with a warning and nothing changes.
        if (newY < 0 || newY > 100 || newX > 100)
        {
          ShowNegativeHeightMessage();
          return;
        }

        m_liste[position] = new EvdaniaKeyValuePair<double, double>(newY, newX);     
        m_liste.WriteBack();
      }
      
      this.PaintProfil(false);
      this.SetDisplayWerte();
    }

    /// <summary>
    /// Veranlasst beim Verschieben eines Punktes im Profil ein Zeichnen der anderen Punkte.
    /// </summary>
    public void MoveVisualization(int position, IPoint2D toVertex)
    {
      // Drag preview only: the visual points change, the table does not; MoveVertex applies the
      // real change when the drag ends.
      this.ProfilVisualization.VisualRepresentation[position] = toVertex;

      if (this.ProfilVisualization is VisualizableSpecialCrossSection) // nicht beim offenen Profil
      {
        int vertexCount = ((VisualizableSpecialCrossSection)this.ProfilVisualization).VisualRepresentationCountIgnoringClosePoint;

        // Eckpunkt an anderer Profilhälfte verschieben
        int otherIndex = vertexCount - 1 - position;
        // The mirror point vertexCount - 1 - position gets the negated X; with 6 points, position
        // 1 mirrors to 4. With 5 points, position 2 is its own mirror and is skipped.
        if (otherIndex >= 0 && otherIndex < vertexCount && otherIndex != position)
        {
          this.ProfilVisualization.VisualRepresentation[otherIndex] = new Point2D(-toVertex.X, toVertex.Y);
        }

        // Close aktualisieren
        if (Profil.Geschlossen)
        {
          // In a closed outline the last visual point closes the shape and follows position 0, or
          // the mirrored last non-closing point.
          if (position == 0)
          {
            this.ProfilVisualization.VisualRepresentation[this.ProfilVisualization.VisualRepresentation.Count - 1] = toVertex;
          }

          if (position == this.ProfilVisualization.VisualRepresentation.Count - 2)
          {
            this.ProfilVisualization.VisualRepresentation[this.ProfilVisualization.VisualRepresentation.Count - 1] = new Point2D(-toVertex.X, toVertex.Y);
          }
        }
      }
      
      this.crossSectionChart.RefreshContent();
    }

    /// <summary>
    /// Zeigt an der aktuellen Cursorposition die Koordinaten an.
    /// </summary>
    /// <param name="point">Die Position des Cursors in Visual-Koordinaten</param>
    public void WriteCoordinates(IPoint2D point)
    {
      // Without a visualization the display is emptied and no conversion is tried.
      if (this.ProfilVisualization == null)
      {
        this.txtKoordinaten.Text = string.Empty;
        return;
      }
      // Both coordinates are shown with three decimals.
      string format = "{0} - {1}: {2:#0.000} / {3}: {4:#0.000}";
      if (this.Profil is OffenesSonderprofilDO)
      {
        this.txtKoordinaten.Text = string.Format(
          format,
          Properties.Resources.ProfilMausPosition,
          "X [m]",
          point.X,
          "Y [m]",
          point.Y);
      }
      else
      {
        // For closed profiles the cursor X is shown as table width; height is taken as is.
        double tableX = ((VisualizableSpecialCrossSection)this.ProfilVisualization).GetTableCoordinatesFromVisualCoordinates(point.X);
        double tableY = point.Y;
        this.txtKoordinaten.Text = string.Format(
          format,
          Properties.Resources.ProfilMausPosition,
          Properties.Resources.ProfiltabelleBreite,
          tableX,
          Properties.Resources.ProfilTabelleHoehe,
          tableY);
      }
    }

    /// <summary>
    /// Zeigt eine Nachricht, dass der maximale Wert überschritten wird.
    /// </summary>
    private void ShowNegativeHeightMessage()
    {
      // Shared by AddVertex, InsertVertex and MoveVertex for every out-of-range point, negative or
      // too large.
      MessageBox.Show(this, Properties.Resources.FehlerMaxWertProfil, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// Zoomt das Profile heran.
    /// </summary>
    private void btnZoomAll_Click(object sender, EventArgs e)
    {
      this.crossSectionChart.ZoomAll();
    }

    /// <summary>
    /// Lädt ein Hintergrundbild.
    /// </summary>
    private void btnLoadBackgroundImage_Click(object sender, EventArgs e)
    {
      try
      {
        using (CrossSectionImageDialog dialog = new CrossSectionImageDialog())
        {
          // The dialog is prefilled only when the chart already has an image rectangle; otherwise
          // it opens empty.
          dialog.Icon = (Parent as Form)?.Icon;
          IExtent2D extent = this.crossSectionChart.CrossingSectionImageRectangle;
          if (extent != null)
          {
            dialog.X = extent.MinX;
            dialog.Y = extent.MinY;
            dialog.SizeX = extent.SizeX;
            dialog.SizeY = extent.SizeY;
            dialog.CrossingSectionImage = this.crossSectionChart.CrossingSectionImage;
            dialog.ImagePath = this.m_lastImagePath;
          }

          if (dialog.ShowDialog(this) == DialogResult.OK)
          {
            this.crossSectionChart.CrossingSectionImage = dialog.CrossingSectionImage;
            this.m_lastImagePath = dialog.ImagePath;
            // On OK the chart's extent object is overwritten with the dialog's values, followed by
            // a full zoom.
            if (extent != null)
            {
              extent.MinX = dialog.X;
              extent.MinY = dialog.Y;
              extent.SizeX = dialog.SizeX;
              extent.SizeY = dialog.SizeY;
            }
            this.crossSectionChart.ZoomAll();
          }
        }
      }
      catch (Exception exception)
      {
        // Any failure is shown with its full exception text.
        MessageBox.Show(this, exception.ToString(), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    #endregion

    #region Clipboard

    /// <summary>
    /// Klick auf den Button zum Kopieren der Daten in die Zwischenablage.
    /// </summary>
    private void btnCopyToClipboard_Click(object sender, EventArgs e)
    {
      this.CopyToClipboard();
    }

    /// <summary>
    /// Klick auf den Button zum Einfügen von Daten aus der Zwischenablage.
    /// </summary>
    private void btnPasteFromClipboard_Click(object sender, EventArgs e)
    {
      this.PasteFromClipboard();
    }

    /// <summary>
    /// Kopiert den Inhalt der Tabelle in die Zwischanblage
    /// </summary>
    private void CopyToClipboard()
    {
      // Writes the header, then one tab-separated line per row in the current culture.
      StringBuilder sb = new StringBuilder();
      sb.AppendLine(this.GetHeader());
      bool gerinne = this.Profil is OffenesSonderprofilDO;
      foreach (EvdaniaKeyValuePair<double, double> kvp in m_liste)
      {
        string field1 = kvp.Key.ToString(CultureInfo.CurrentCulture); // Key immer in erster Spalte
        string field2 = kvp.Value.ToString(CultureInfo.CurrentCulture);
        // Channel rows are written value first so the columns match the X\tY header: key 1.5,
        // value 3 gives "3\t1.5" in a culture with a decimal point.
        sb.AppendLine(gerinne ? (field2 + "\t" + field1) : (field1 + "\t" + field2));
      }
      Clipboard.SetText(sb.ToString());
    }

    /// <summary>
    /// Kopfzeile abhängig von Profiltyp ('normal' oder Gerinne)
    /// </summary>
    private string GetHeader()
    {
      // The header decides whether pasted text is accepted, so it must match exactly what
      // CopyToClipboard writes.
      return (this.Profil is OffenesSonderprofilDO) ? "X\tY" : Properties.Resources.SonderProfilHeaderHoehe + "\t" + Properties.Resources.SonderProfilHeaderBreite;
    }

    /// <summary>
    /// Fügt in die Tabelle Inhalte aus der Zwischenablage ein.
    /// </summary>
    private void PasteFromClipboard()
    {
      // Empty clipboard text yields a null first line and ends up at the format message.
      StringReader reader = new StringReader(Clipboard.GetText(TextDataFormat.Text));
      string firstLine = reader.ReadLine();
      string expectedHeader = GetHeader();
      if (firstLine != expectedHeader)
      {
        MessageBox.Show(this, Properties.Resources.FormatZwischenablageNichtPassend);
        return;
      }

      bool gerinne = this.Profil is OffenesSonderprofilDO;
      List<EvdaniaKeyValuePair<double, double>> pairs = new List<EvdaniaKeyValuePair<double, double>>();
      string line;
      // Every line is parsed before the table is touched, so a bad line aborts the paste and
      // leaves the old rows intact.
      while ((line = reader.ReadLine()) != null)
      {
        string[] parts = line.Split('\t');
        if (parts.Length != 2)
        {
          MessageBox.Show(this, Properties.Resources.FormatZwischenablageNichtPassend);
          return;
        }
        // Numbers are parsed with the current culture, matching CopyToClipboard. Text that is not
        // a number is rejected with the same message as a line with the wrong number of fields.
        double x;
        double y;
        if (!double.TryParse(parts[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out x) ||
            !double.TryParse(parts[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out y))
        {
          MessageBox.Show(this, Properties.Resources.FormatZwischenablageNichtPassend);
          return;
        }
        // Channel lines carry X first and are swapped back into key Y, value X.
        pairs.Add(gerinne ? new EvdaniaKeyValuePair<double, double>(y, x) : new EvdaniaKeyValuePair<double, double>(x, y));
      }

      // A pending cell edit is dropped before the rows beneath it are removed.
      this.dataGridView1.CancelEdit();
      m_ClearList = true;
      m_liste.ClearList();
      m_ClearList = false;
      foreach (EvdaniaKeyValuePair<double, double> kvp in pairs)
      {
        m_liste.AddNew(kvp);
      }

      // The pasted profile is drawn with a full zoom.
      this.PaintProfil(true);
    }

    /// <summary>
    /// Aktualisiert die Enabled-Eigenschaft der Clipboard-Buttons.
    /// </summary>
    private void UpdateClipboardButtonsEnabledState()
    {
      // Copy needs at least one row; paste needs a list and text that starts with the expected
      // header. This is a looser test than PasteFromClipboard's exact first-line comparison.
      this.btnCopyToClipboard.Enabled = this.m_liste != null && this.m_liste.Count > 0;
      string clipboardText = Clipboard.GetText(TextDataFormat.Text);
      this.btnPasteFromClipboard.Enabled = this.m_liste != null && clipboardText.StartsWith(GetHeader());
    }

    /// <summary>
    /// Wird aufgerufen, wenn sich die Zwischenablage verändert.
    /// </summary>
    private void ClipboardNotificationOnClipboardUpdate(object sender, EventArgs eventArgs)
    {
      // Runs on every clipboard change, including changes made outside the application.
      this.UpdateClipboardButtonsEnabledState();
    }
    #endregion

    #region Designer

    /// <summary>
    /// Container for components such as the tooltip, disposed together with the control.
    /// </summary>
    private IContainer components;
    private EvdaniaUserControl ctlProfilbreite;
    private EvdaniaUserControl ctlProfilhohe;
    private Panel panelVerhaeltnis;
    private Label lblSeitenverhaeltnis;
    private TextBox txtSeitenverhaeltnis;
    private CheckBox chkStandardisiert;
    private ToolTip toolTip1;
    private EvdaniaCheckBox evdaniaCheckBox1;
    private EvdaniaLabel_Name evdaniaLabel_Name1;
    private EvdaniaPropertyPanel evdaniaPropertyPanelGeschlossen;
    private TextBox txtKoordinaten;
    private Button btnCopyToClipboard;
    private Button btnPasteFromClipboard;
    private Panel panGipsButtons;
    private Button cmdGipsEdit;
    private Button cmdGipsApplyChanges;
    private Button cmdGipsSelectPline;
    private Button cmdInsert;
    private Button cmdAttach;
    private Button cmdDel;
    private DataGridView dataGridView1;
    private ToolStrip miniToolStrip;
    private ToolStripCheckButton btnPan;
    private ToolStripCheckButton btnAddPoint;
    private ToolStripCheckButton btnDeletePoint;
    private ToolStripCheckButton btnMoveOrInsertPoint;
    private ToolStripCheckButton btnZoomIn;
    private ToolStripCheckButton btnZoomOut;
    private ToolStripButton btnZoomAll;
    private ToolStripButton btnLoadBackgroundImage;
    private Panel panelCrossSectionEditor;
    private ToolStrip toolStrip1;
    private AdvancedCrossSectionChart crossSectionChart;

    /// <summary>
    /// Gibt die verwendeten Ressourcen frei.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The clipboard watcher is disposed on every Dispose call, whether or not disposing is true.
      this.m_clipboardNotification.Dispose();
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Initialisiert die Controls.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(UCProfil));
      DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle columnHeadersStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle defaultStyle = new DataGridViewCellStyle();
      DataGridViewCellStyle rowHeadersStyle = new DataGridViewCellStyle();
      this.panelVerhaeltnis = new Panel();
      this.lblSeitenverhaeltnis = new Label();
      this.txtSeitenverhaeltnis = new TextBox();
      this.chkStandardisiert = new CheckBox();
      this.toolTip1 = new ToolTip(this.components);
      this.btnCopyToClipboard = new Button();
      this.btnPasteFromClipboard = new Button();
      this.txtKoordinaten = new TextBox();
      this.panGipsButtons = new Panel();
      this.cmdGipsEdit = new Button();
      this.cmdGipsApplyChanges = new Button();
      this.cmdGipsSelectPline = new Button();
      this.cmdInsert = new Button();
      this.cmdAttach = new Button();
      this.cmdDel = new Button();
      this.dataGridView1 = new DataGridView();
      this.miniToolStrip = new ToolStrip();
      this.btnPan = new ToolStripCheckButton();
      this.btnAddPoint = new ToolStripCheckButton();
      this.btnDeletePoint = new ToolStripCheckButton();
      this.btnMoveOrInsertPoint = new ToolStripCheckButton();
      this.btnZoomIn = new ToolStripCheckButton();
      this.btnZoomOut = new ToolStripCheckButton();
      this.btnZoomAll = new ToolStripButton();
      this.btnLoadBackgroundImage = new ToolStripButton();
      this.panelCrossSectionEditor = new Panel();
      this.toolStrip1 = new ToolStrip();
      this.crossSectionChart = new AdvancedCrossSectionChart();
      this.evdaniaPropertyPanelGeschlossen = new EvdaniaPropertyPanel(this.components);
      this.evdaniaLabel_Name1 = new EvdaniaLabel_Name(this.components);
      this.evdaniaCheckBox1 = new EvdaniaCheckBox();
      this.ctlProfilbreite = new EvdaniaUserControl();
      this.ctlProfilhohe = new EvdaniaUserControl();
      this.panelVerhaeltnis.SuspendLayout();
      this.panGipsButtons.SuspendLayout();
      ((ISupportInitialize)this.dataGridView1).BeginInit();
      this.panelCrossSectionEditor.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      this.evdaniaPropertyPanelGeschlossen.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelVerhaeltnis
      // 
      this.panelVerhaeltnis.Controls.Add(this.lblSeitenverhaeltnis);
      this.panelVerhaeltnis.Controls.Add(this.txtSeitenverhaeltnis);
      resources.ApplyResources(this.panelVerhaeltnis, "panelVerhaeltnis");
      this.panelVerhaeltnis.Name = "panelVerhaeltnis";
      // 
      // lblSeitenverhaeltnis
      // 
      resources.ApplyResources(this.lblSeitenverhaeltnis, "lblSeitenverhaeltnis");
      this.lblSeitenverhaeltnis.Name = "lblSeitenverhaeltnis";
      // 
      // txtSeitenverhaeltnis
      // 
      resources.ApplyResources(this.txtSeitenverhaeltnis, "txtSeitenverhaeltnis");
      this.txtSeitenverhaeltnis.Name = "txtSeitenverhaeltnis";
      this.txtSeitenverhaeltnis.ReadOnly = true;
      // 
      // chkStandardisiert
      // 
      resources.ApplyResources(this.chkStandardisiert, "chkStandardisiert");
      this.chkStandardisiert.Name = "chkStandardisiert";
      this.chkStandardisiert.UseVisualStyleBackColor = true;
      this.chkStandardisiert.CheckedChanged += new EventHandler(this.chkStandardisiert_CheckedChanged);
      // 
      // btnCopyToClipboard
      // 
      resources.ApplyResources(this.btnCopyToClipboard, "btnCopyToClipboard");
      this.btnCopyToClipboard.Image = Properties.Resources.Copy;
      this.btnCopyToClipboard.Name = "btnCopyToClipboard";
      this.toolTip1.SetToolTip(this.btnCopyToClipboard, resources.GetString("btnCopyToClipboard.ToolTip"));
      this.btnCopyToClipboard.UseVisualStyleBackColor = true;
      this.btnCopyToClipboard.Click += new EventHandler(this.btnCopyToClipboard_Click);
      // 
      // btnPasteFromClipboard
      // 
      resources.ApplyResources(this.btnPasteFromClipboard, "btnPasteFromClipboard");
      this.btnPasteFromClipboard.Image = Properties.Resources.Clipboard;
      this.btnPasteFromClipboard.Name = "btnPasteFromClipboard";
      this.toolTip1.SetToolTip(this.btnPasteFromClipboard, resources.GetString("btnPasteFromClipboard.ToolTip"));
      this.btnPasteFromClipboard.UseVisualStyleBackColor = true;
      this.btnPasteFromClipboard.Click += new EventHandler(this.btnPasteFromClipboard_Click);
      // 
      // txtKoordinaten
      // 
      resources.ApplyResources(this.txtKoordinaten, "txtKoordinaten");
      this.txtKoordinaten.Name = "txtKoordinaten";
      this.txtKoordinaten.ReadOnly = true;
      // 
      // panGipsButtons
      // 
      resources.ApplyResources(this.panGipsButtons, "panGipsButtons");
      this.panGipsButtons.Controls.Add(this.cmdGipsEdit);
      this.panGipsButtons.Controls.Add(this.cmdGipsApplyChanges);
      this.panGipsButtons.Controls.Add(this.cmdGipsSelectPline);
      this.panGipsButtons.Name = "panGipsButtons";
      // 
      // cmdGipsEdit
      // 
      resources.ApplyResources(this.cmdGipsEdit, "cmdGipsEdit");
      this.cmdGipsEdit.Name = "cmdGipsEdit";
      this.cmdGipsEdit.UseVisualStyleBackColor = true;
      this.cmdGipsEdit.Click += new EventHandler(this.cmdGipsEdit_Click);
      // 
      // cmdGipsApplyChanges
      // 
      resources.ApplyResources(this.cmdGipsApplyChanges, "cmdGipsApplyChanges");
      this.cmdGipsApplyChanges.Name = "cmdGipsApplyChanges";
      this.cmdGipsApplyChanges.UseVisualStyleBackColor = true;
      this.cmdGipsApplyChanges.Click += new EventHandler(this.cmdGipsApplyChanges_Click);
      // 
      // cmdGipsSelectPline
      // 
      resources.ApplyResources(this.cmdGipsSelectPline, "cmdGipsSelectPline");
      this.cmdGipsSelectPline.Name = "cmdGipsSelectPline";
      this.cmdGipsSelectPline.UseVisualStyleBackColor = true;
      this.cmdGipsSelectPline.Click += new EventHandler(this.cmdGipsSelectPline_Click);
      // 
      // cmdInsert
      // 
      resources.ApplyResources(this.cmdInsert, "cmdInsert");
      this.cmdInsert.Name = "cmdInsert";
      this.cmdInsert.UseVisualStyleBackColor = true;
      this.cmdInsert.Click += new EventHandler(this.cmdInsert_Click);
      // 
      // cmdAttach
      // 
      resources.ApplyResources(this.cmdAttach, "cmdAttach");
      this.cmdAttach.Name = "cmdAttach";
      this.cmdAttach.UseVisualStyleBackColor = true;
      this.cmdAttach.Click += new EventHandler(this.cmdAttach_Click);
      // 
      // cmdDel
      // 
      resources.ApplyResources(this.cmdDel, "cmdDel");
      this.cmdDel.Name = "cmdDel";
      this.cmdDel.UseVisualStyleBackColor = true;
      this.cmdDel.Click += new EventHandler(this.cmdDel_Click);
      // 
      // dataGridView1
      // 
      alternatingStyle.NullValue = null;
      this.dataGridView1.AlternatingRowsDefaultCellStyle = alternatingStyle;
      resources.ApplyResources(this.dataGridView1, "dataGridView1");
      columnHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      columnHeadersStyle.BackColor = SystemColors.Control;
      columnHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      columnHeadersStyle.ForeColor = SystemColors.WindowText;
      columnHeadersStyle.SelectionBackColor = SystemColors.Highlight;
      columnHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
      columnHeadersStyle.WrapMode = DataGridViewTriState.True;
      this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
      this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      defaultStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      defaultStyle.BackColor = SystemColors.Window;
      defaultStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      defaultStyle.ForeColor = SystemColors.ControlText;
      defaultStyle.SelectionBackColor = SystemColors.Highlight;
      defaultStyle.SelectionForeColor = SystemColors.HighlightText;
      defaultStyle.WrapMode = DataGridViewTriState.False;
      this.dataGridView1.DefaultCellStyle = defaultStyle;
      this.dataGridView1.Name = "dataGridView1";
      rowHeadersStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
      rowHeadersStyle.BackColor = SystemColors.Control;
      rowHeadersStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      rowHeadersStyle.ForeColor = SystemColors.WindowText;
      rowHeadersStyle.SelectionBackColor = SystemColors.Highlight;
      rowHeadersStyle.SelectionForeColor = SystemColors.HighlightText;
      rowHeadersStyle.WrapMode = DataGridViewTriState.True;
      this.dataGridView1.RowHeadersDefaultCellStyle = rowHeadersStyle;
      this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
      this.dataGridView1.DataError += new DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
      this.dataGridView1.KeyDown += new KeyEventHandler(this.dataGridView1_KeyDown);
      // 
      // miniToolStrip
      // 
      this.miniToolStrip.AccessibleRole = AccessibleRole.ButtonDropDown;
      resources.ApplyResources(this.miniToolStrip, "miniToolStrip");
      this.miniToolStrip.CanOverflow = false;
      this.miniToolStrip.GripStyle = ToolStripGripStyle.Hidden;
      this.miniToolStrip.Name = "miniToolStrip";
      // 
      // btnPan
      // 
      this.btnPan.CheckOnClick = true;
      this.btnPan.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnPan, "btnPan");
      this.btnPan.Name = "btnPan";
      // 
      // btnAddPoint
      // 
      this.btnAddPoint.CheckOnClick = true;
      this.btnAddPoint.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnAddPoint, "btnAddPoint");
      this.btnAddPoint.Name = "btnAddPoint";
      // 
      // btnDeletePoint
      // 
      this.btnDeletePoint.CheckOnClick = true;
      this.btnDeletePoint.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnDeletePoint, "btnDeletePoint");
      this.btnDeletePoint.Name = "btnDeletePoint";
      this.btnDeletePoint.CheckedChanged += new EventHandler(this.btnDeletePoint_CheckedChanged);
      // 
      // btnMoveOrInsertPoint
      // 
      this.btnMoveOrInsertPoint.CheckOnClick = true;
      this.btnMoveOrInsertPoint.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnMoveOrInsertPoint, "btnMoveOrInsertPoint");
      this.btnMoveOrInsertPoint.Name = "btnMoveOrInsertPoint";
      // 
      // btnZoomIn
      // 
      this.btnZoomIn.CheckOnClick = true;
      this.btnZoomIn.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnZoomIn, "btnZoomIn");
      this.btnZoomIn.Name = "btnZoomIn";
      // 
      // btnZoomOut
      // 
      this.btnZoomOut.CheckOnClick = true;
      this.btnZoomOut.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnZoomOut, "btnZoomOut");
      this.btnZoomOut.Name = "btnZoomOut";
      // 
      // btnZoomAll
      // 
      this.btnZoomAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnZoomAll, "btnZoomAll");
      this.btnZoomAll.Name = "btnZoomAll";
      this.btnZoomAll.Click += new EventHandler(this.btnZoomAll_Click);
      // 
      // btnLoadBackgroundImage
      // 
      this.btnLoadBackgroundImage.DisplayStyle = ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnLoadBackgroundImage, "btnLoadBackgroundImage");
      this.btnLoadBackgroundImage.Name = "btnLoadBackgroundImage";
      this.btnLoadBackgroundImage.Click += new EventHandler(this.btnLoadBackgroundImage_Click);
      // 
      // panelCrossSectionEditor
      // 
      resources.ApplyResources(this.panelCrossSectionEditor, "panelCrossSectionEditor");
      this.panelCrossSectionEditor.Controls.Add(this.toolStrip1);
      this.panelCrossSectionEditor.Controls.Add(this.crossSectionChart);
      this.panelCrossSectionEditor.Name = "panelCrossSectionEditor";
      // 
      // toolStrip1
      // 
      resources.ApplyResources(this.toolStrip1, "toolStrip1");
      this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
      this.toolStrip1.Items.AddRange(new ToolStripItem[] {
        this.btnPan,
        this.btnAddPoint,
        this.btnDeletePoint,
        this.btnMoveOrInsertPoint,
        this.btnZoomIn,
        this.btnZoomOut,
        this.btnZoomAll,
        this.btnLoadBackgroundImage});
      this.toolStrip1.Name = "toolStrip1";
      // 
      // crossSectionChart
      // 
      this.crossSectionChart.AllowDrawSelectionRectangle = false;
      resources.ApplyResources(this.crossSectionChart, "crossSectionChart");
      this.crossSectionChart.AxisXUnit = "";
      this.crossSectionChart.AxisYUnit = "";
      this.crossSectionChart.BackColor = Color.White;
      this.crossSectionChart.CrossingSectionImage = null;
      this.crossSectionChart.Name = "crossSectionChart";
      // 
      // evdaniaPropertyPanelGeschlossen
      // 
      this.evdaniaPropertyPanelGeschlossen.Controls.Add(this.evdaniaLabel_Name1);
      this.evdaniaPropertyPanelGeschlossen.Controls.Add(this.evdaniaCheckBox1);
      this.evdaniaPropertyPanelGeschlossen.Controls.Add(this.chkStandardisiert);
      this.evdaniaPropertyPanelGeschlossen.DataMember = "Geschlossen";
      resources.ApplyResources(this.evdaniaPropertyPanelGeschlossen, "evdaniaPropertyPanelGeschlossen");
      this.evdaniaPropertyPanelGeschlossen.FillComboWithChild = false;
      this.evdaniaPropertyPanelGeschlossen.IstDateinameExport = false;
      this.evdaniaPropertyPanelGeschlossen.IstDateinameImport = false;
      this.evdaniaPropertyPanelGeschlossen.Isy_DisplayMember = "WertBedeutung";
      this.evdaniaPropertyPanelGeschlossen.Isy_Nullable = true;
      this.evdaniaPropertyPanelGeschlossen.Isy_TypeName = null;
      this.evdaniaPropertyPanelGeschlossen.Isy_ValueMember = null;
      this.evdaniaPropertyPanelGeschlossen.Name = "evdaniaPropertyPanelGeschlossen";
      this.evdaniaPropertyPanelGeschlossen.RefCombo_EntityInListCondition = null;
      this.evdaniaPropertyPanelGeschlossen.ReferenzAlsCombobox = false;
      this.evdaniaPropertyPanelGeschlossen.StringAlsCombobox = false;
      this.evdaniaPropertyPanelGeschlossen.UseCompatibleTextRendering = false;
      // 
      // evdaniaLabel_Name1
      // 
      resources.ApplyResources(this.evdaniaLabel_Name1, "evdaniaLabel_Name1");
      this.evdaniaLabel_Name1.DataMember = null;
      this.evdaniaLabel_Name1.Name = "evdaniaLabel_Name1";
      this.evdaniaLabel_Name1.NameEvdaniaComponent = null;
      // 
      // evdaniaCheckBox1
      // 
      resources.ApplyResources(this.evdaniaCheckBox1, "evdaniaCheckBox1");
      this.evdaniaCheckBox1.Name = "evdaniaCheckBox1";
      this.evdaniaCheckBox1.NameEvdaniaComponent = null;
      this.evdaniaCheckBox1.UseVisualStyleBackColor = true;
      // 
      // ctlProfilbreite
      // 
      this.ctlProfilbreite.ControlPosition = 87;
      this.ctlProfilbreite.DataMember = "Profilbreite";
      resources.ApplyResources(this.ctlProfilbreite, "ctlProfilbreite");
      this.ctlProfilbreite.DisplayNameLabel = "Profilbreite";
      this.ctlProfilbreite.FillComboWithChild = false;
      this.ctlProfilbreite.GesamteBreite = false;
      this.ctlProfilbreite.IndexDataControl = 1;
      this.ctlProfilbreite.IstDateinameExport = false;
      this.ctlProfilbreite.IstDateinameImport = false;
      this.ctlProfilbreite.IstVerzeichnis = false;
      this.ctlProfilbreite.Isy_DisplayMember = "WertBedeutung";
      this.ctlProfilbreite.Isy_Nullable = true;
      this.ctlProfilbreite.Isy_TypeName = null;
      this.ctlProfilbreite.Isy_ValueMember = null;
      this.ctlProfilbreite.KeineEinheit = false;
      this.ctlProfilbreite.Multiline = false;
      this.ctlProfilbreite.Name = "ctlProfilbreite";
      this.ctlProfilbreite.RefCombo_EntityInListCondition = null;
      this.ctlProfilbreite.ReferenzAlsCombobox = false;
      this.ctlProfilbreite.ReferenzAlsComboboxNullable = false;
      this.ctlProfilbreite.ScrollbarsBeiTextfeld = ScrollBars.None;
      this.ctlProfilbreite.StringAlsCombobox = false;
      this.ctlProfilbreite.UseCompatibleTextRendering = false;
      // 
      // ctlProfilhohe
      // 
      this.ctlProfilhohe.ControlPosition = 100;
      this.ctlProfilhohe.DataMember = "Profilhoehe";
      resources.ApplyResources(this.ctlProfilhohe, "ctlProfilhohe");
      this.ctlProfilhohe.DisplayNameLabel = "Profilhoehe";
      this.ctlProfilhohe.FillComboWithChild = false;
      this.ctlProfilhohe.GesamteBreite = false;
      this.ctlProfilhohe.IndexDataControl = 1;
      this.ctlProfilhohe.IstDateinameExport = false;
      this.ctlProfilhohe.IstDateinameImport = false;
      this.ctlProfilhohe.IstVerzeichnis = false;
      this.ctlProfilhohe.Isy_DisplayMember = "WertBedeutung";
      this.ctlProfilhohe.Isy_Nullable = true;
      this.ctlProfilhohe.Isy_TypeName = null;
      this.ctlProfilhohe.Isy_ValueMember = null;
      this.ctlProfilhohe.KeineEinheit = false;
      this.ctlProfilhohe.Multiline = false;
      this.ctlProfilhohe.Name = "ctlProfilhohe";
      this.ctlProfilhohe.RefCombo_EntityInListCondition = null;
      this.ctlProfilhohe.ReferenzAlsCombobox = false;
      this.ctlProfilhohe.ReferenzAlsComboboxNullable = false;
      this.ctlProfilhohe.ScrollbarsBeiTextfeld = ScrollBars.None;
      this.ctlProfilhohe.StringAlsCombobox = false;
      this.ctlProfilhohe.UseCompatibleTextRendering = false;
      // 
      // UCProfil
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add(this.evdaniaPropertyPanelGeschlossen);
      this.Controls.Add(this.btnPasteFromClipboard);
      this.Controls.Add(this.btnCopyToClipboard);
      this.Controls.Add(this.panelCrossSectionEditor);
      this.Controls.Add(this.panGipsButtons);
      this.Controls.Add(this.cmdAttach);
      this.Controls.Add(this.panelVerhaeltnis);
      this.Controls.Add(this.txtKoordinaten);
      this.Controls.Add(this.ctlProfilbreite);
      this.Controls.Add(this.ctlProfilhohe);
      this.Controls.Add(this.cmdInsert);
      this.Controls.Add(this.cmdDel);
      this.Controls.Add(this.dataGridView1);
      this.Name = "UCProfil";
      this.Load += new EventHandler(this.UCProfil_Load);
      this.panelVerhaeltnis.ResumeLayout(false);
      this.panelVerhaeltnis.PerformLayout();
      this.panGipsButtons.ResumeLayout(false);
      ((ISupportInitialize)this.dataGridView1).EndInit();
      this.panelCrossSectionEditor.ResumeLayout(false);
      this.panelCrossSectionEditor.PerformLayout();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.evdaniaPropertyPanelGeschlossen.ResumeLayout(false);
      this.evdaniaPropertyPanelGeschlossen.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
