/*
 * Supplies the main editor form's interface members and menu handlers, most of which forward to
 * `starter` or `editorView`. It checks that a selection of edges (`KanteDO`) forms one continuous
 * line for a Längsschnitt. It also manages the group filter, basemap creation and the
 * Darstellungsprofil combo box. For profiles, `m_aktuellesDarstellungsprofil` is the shared state.
 * `UpdateDarstellungsprofile` fills the combo with stored profiles first and standard definitions
 * after them, then selects the current one. A user selection flows through `SetDarstellungsprofil`
 * and `ClearAktuellesDarstellungsprofil` into `ApplyCurrentDarstellungsProfil`. If applying a
 * stored profile fails, the first standard definition takes its place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using C1.Win.Command;

using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gis.Editor;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.IO.Logger;
using Evdania.VerteiltesRechnen.Client;

namespace Evdania.HE_Editor
{
  /// <summary>
  /// Summary description for FrmMain.
  /// </summary>
  public partial class FrmMain : FrmBasis, INetzansichtOwner, IEvdaniaSucheInNetzansicht, INetzansichtGruppe, INetzansichtULF, INetzansichtOwnerEditor, INetzansichtOwnerEditorEinstellungen,
      IFrmEditorMain_Ext, IFrmEditorMain, IAcad_GetCoords, IGoDia_GetCoords, IGetClickCoords, IDockPageContainer, HEManagerInterface.IFrmMain, IMainFormUpdateInfo, IEvdaniaShowObjDialog
  {
    #region Wiring to MenuStarter

    /// <summary>
    /// Selektion ermitteln zum Erstellen eines Längsschnittes ->Ergebnisse am UI Thread abrufen !!
    /// </summary>
    public Task<List<KanteDO>> GetSelectionForAdjacentEdges(List<string> selectedEdges)
    {
      // The flag is reset before any check, so it is still false when one of the exceptions below
      // is thrown.
      m_IsLaengsschnittSelection.Value = false;

      // Without a view, or when the layer manager is not an `EditorLayerManager`, the selection is
      // empty; an empty selection passes every check and is returned as an empty list.
      var selection = (Netzansicht?.LayerManager as EditorLayerManager)?.GetListeSelektiert<KanteDO>() ?? new List<KanteDO>();

      // Each edge must have a name that `editorView` can resolve to a link. This check runs before
      // deduplication, so one bad duplicate fails the whole selection.
      if (selection.Any
                  (edge =>
                            edge == null ||
                            String.IsNullOrEmpty(edge.Name) ||
                            editorView.GetNetzansichtLink(edge.Name) == null))
        throw new InvalidOperationException(evdania.Gui.Wpf.Properties.Resources.LaengsschnittPfadFehlerhaft);

      // Edges are deduplicated by name, ignoring case, keeping the first. For example "H1" and
      // "h1" become one entry, which the edge count comparison in `IsValidLaengsschnittSelection`
      // depends on.
      selection = selection.GroupBy(edge => edge.Name, StringComparer.OrdinalIgnoreCase)
              .Select(group => group.First()).ToList();

      // The count guard is needed because the validator takes `adjacentEdges.Keys.First()`, which
      // would throw on an empty selection.
      if (selection.Count > 0 && !IsValidLaengsschnittSelection(selection))
        throw new InvalidOperationException(evdania.Gui.Wpf.Properties.Resources.LaengsschnittPfadFehlerhaft);

      // All work happens synchronously on the calling thread; the task is already completed when
      // returned.
      return Task.FromResult(selection);
    }

    /// <summary>
    /// Accepts the edges only if they form one simple chain or one closed ring. It maps each node
    /// name to its edges, limits every node to two edges, and requires zero or two end nodes. A
    /// breadth-first walk must then reach every edge. For example, A-B plus B-C gives end nodes A
    /// and C and reaches both edges, so it is valid. A-B plus C-D gives four end nodes and fails.
    /// Two separate rings have no end nodes but the walk reaches only one ring, so they fail too.
    /// </summary>
    private static bool IsValidLaengsschnittSelection(IReadOnlyCollection<KanteDO> selectedEdges)
    {
      var adjacentEdges = new Dictionary<string, List<KanteDO>>(StringComparer.OrdinalIgnoreCase);

      foreach (var edge in selectedEdges)
      {
        // Node names come from the upper and lower manhole references. An edge missing either name
        // rejects the whole selection.
        var fromNodeName = edge.SchachtObenRef?.Name;
        var toNodeName = edge.SchachtUntenRef?.Name;

        if (String.IsNullOrEmpty(edge.Name) || String.IsNullOrEmpty(fromNodeName) || String.IsNullOrEmpty(toNodeName))
          return false;

        AddAdjacentEdge(adjacentEdges, fromNodeName, edge);
        AddAdjacentEdge(adjacentEdges, toNodeName, edge);
      }

      // A node with three or more edges is a branch, which a single line cannot contain.
      if (adjacentEdges.Values.Any(edges => edges.Count > 2))
        return false;

      // End nodes are those touched by exactly one edge: two for an open chain, none for a ring.
      var anchorCount = adjacentEdges.Count(pair => pair.Value.Count == 1);

      if (anchorCount != 0 && anchorCount != 2)
        return false;

      var visitedNodeNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      var visitedEdgeNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
      var queue = new Queue<string>();
      // Any node works as the start: a walk from a middle node of a chain still spreads in both
      // directions.
      var startNodeName = adjacentEdges.Keys.First();

      visitedNodeNames.Add(startNodeName);
      queue.Enqueue(startNodeName);

      while (queue.Count > 0)
      {
        var nodeName = queue.Dequeue();

        foreach (var edge in adjacentEdges[nodeName])
        {
          // A set is used because each edge is reached from both of its end nodes but must be
          // counted once.
          visitedEdgeNames.Add(edge.Name);
          // The neighbour is whichever end of the edge is not the current node, compared without
          // case like the dictionary keys.
          var nextNodeName = String.Equals(edge.SchachtObenRef.Name, nodeName, StringComparison.OrdinalIgnoreCase)
                                     ? edge.SchachtUntenRef.Name
                                     : edge.SchachtObenRef.Name;

          // `Add` returns false for nodes already seen, so each node is queued at most once and
          // rings do not loop forever.
          if (visitedNodeNames.Add(nextNodeName))
            queue.Enqueue(nextNodeName);
        }
      }

      // Comparing distinct visited names with the input count relies on edge names being unique,
      // which the caller's deduplication ensures.
      return visitedEdgeNames.Count == selectedEdges.Count;
    }

    /// <summary>
    /// Creates the node's list on its first use, then appends the edge. A self-loop edge is
    /// therefore added twice to the same node.
    /// </summary>
    private static void AddAdjacentEdge(IDictionary<string, List<KanteDO>> adjacentEdges, string nodeName, KanteDO edge)
    {
      if (!adjacentEdges.TryGetValue(nodeName, out var edges))
      {
        edges = new List<KanteDO>();
        adjacentEdges.Add(nodeName, edges);
      }

      edges.Add(edge);
    }


    #region Interface INetzansichtFrmOwner

    /// <summary>
    /// Always returns null; no element is picked here.
    /// </summary>
    public ElementDO PickElementDO()
    {
      return null;
    }
    #region Methoden

    #region MenuStarter bzw. Interface-Spezifische Methoden....
    public void GipsExtRequestHandler(Form f, BusinessEntity be, BindingSource bs, bool onOff)
    {
    }

    #endregion MenuStarter bzw. Interface-Spezifische Methoden....
    #endregion Methoden
    #endregion Interface INetzansichtFrmOwner

    #region Interface IAcadUcOwner
    /// <summary>
    /// Widens a bounding box by the manhole's coordinates, each axis only when it has a value. With
    /// minX = maxX = 5 and X = 8, maxX becomes 8 and minX stays 5. A null manhole leaves all four
    /// values unchanged.
    /// </summary>
    private void CheckSchacht(KnotenDO schacht, ref double minX, ref double maxX, ref double minY, ref double maxY)
    {
      if (schacht != null)
      {
        if (schacht.XKoordinate.HasValue)
        {
          maxX = Math.Max(maxX, schacht.XKoordinate.Value);
          minX = Math.Min(minX, schacht.XKoordinate.Value);
        }

        if (schacht.YKoordinate.HasValue)
        {
          maxY = Math.Max(maxY, schacht.YKoordinate.Value);
          minY = Math.Min(minY, schacht.YKoordinate.Value);
        }
      }
    }

    /// <summary>
    /// Kommandozeilen Steuerung von außen: ZoomToKanten.
    /// </summary>
    /// <param name="selectedEdges"></param>
    public void ZoomToKanten(List<string> selectedEdges)
    {
      // Zooming is done entirely by the view, using the given edge names.
      editorView.ZoomToKanten(selectedEdges);
    }
    #endregion Interface IAcadUcOwner

    #region Interface INetzansichtOwner

    /// <summary>
    /// Always reports the network view as active.
    /// </summary>
    public bool IsNetzansichtAktive()
    {
      return true;
    }

    /// <summary>
    /// Reports true even when the layer manager is not an `EditorLayerManager` and no update
    /// happened.
    /// </summary>
    public bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool redrawEntities)
    {
      (editorView.LayerManager as EditorLayerManager)?.UpdateEntities(listEntities, redrawEntities);

      return true;
    }

    /// <summary>
    /// Intentionally does nothing for this form.
    /// </summary>
    public void KonfigNeuzeichnen(object config, int? vers)
    {
    }
    #endregion Interface INetzansichtOwner

    #region obsolet !!!
    /// <summary>
    /// Ist nur noch Alibi-Implementation fürs Interface..
    /// </summary>
    [Obsolete("Nicht verwenden. Nur Alibi-Implementation fürs Interface..", true)]
    public void NewSchacht()
    {
    }

    /// <summary>
    /// Ist nur noch Alibi-Implementation fürs Interface..
    /// </summary>
    [Obsolete("Nicht verwenden. Nur Alibi-Implementation fürs Interface..", true)]
    public void NewHaltung()
    {
    }
    #endregion

    /// <summary>
    /// Like most menu handlers here, it only forwards the event to `starter`.
    /// </summary>
    private void mnuAssistentEinzeleinleiter_Click(object sender, EventArgs e)
    {
      starter.mnuAssistentEinzeleinleiter_Click(sender, e);
    }

    #region Resize Diagram
    /// <summary>
    /// Stores the diagram dock height in the editor settings after the form has loaded. It skips
    /// zero heights and auto-hidden docks, so a collapsed dock does not overwrite the remembered
    /// height. Errors are logged and not rethrown.
    /// </summary>
    private void dockTabDiagramm_SizeChanged(object sender, EventArgs e)
    {
      if (!m_isLoaded)
        return;

      try
      {
        if (editorEinstellungen?.FrmMain != null && !dockTabDiagramm.AutoHiding)
        {
          if (dockTabDiagramm.Size.Height > 0)
            editorEinstellungen.FrmMain.DiagramDockHeight = dockTabDiagramm.Size.Height;
        }
      }
      catch (Exception ex)
      {
        Log.Message(ex);
      }
    }
    #endregion Resize Diagram
    #endregion Wiring to MenuStarter

    #region Interface IDockPageContainer
    public C1CommandDock DockBottom => dockBottom;

    public C1DockingTab DockTabVorlage => dockTabVorlage;

    /// <summary>
    /// Reads the live height each time, not the stored `DiagramDockHeight`.
    /// </summary>
    public int SettingsDiagramDockHeight => dockTabDiagramm.Size.Height;

    public bool SettingsMultipleDockingDialogs => true;

    public bool SettingsShowMenueAktion => true;
    public object WindowIcon => this.Icon;

    /// <summary>
    /// Adding and removing windows are no-ops for this container.
    /// </summary>
    public void AddWindow(HEManagerInterface.IUcManager ucManager)
    {
    }

    public void RemoveWindow(HEManagerInterface.IUcManager ucManager)
    {
    }

    /// <summary>
    /// Taken from `ExtranSystem` on each access, so it follows whichever database is loaded.
    /// </summary>
    public string ActiveDatabase => ExtranSystem.ReportDatabaseName;

    public object GetForm()
    {
      return this;
    }
    #endregion

    #region Form-/Controlevents
    /// <summary>
    /// Keeps at most one job list window. A disposed reference is dropped, so closing the window
    /// lets the next click create a new one; otherwise the open one is brought forward.
    /// </summary>
    private void mnuExtrasJobListe_Click(object sender, EventArgs e)
    {
      if (frmjobliste != null && frmjobliste.IsDisposed)
        frmjobliste = null;

      if (frmjobliste == null)
      {
        frmjobliste = new FrmJobList();
        frmjobliste.Show();
      }
      else
        frmjobliste.Activate();
    }

    /// <summary>
    /// `starter` performs the group assistant; this form only routes the click.
    /// </summary>
    private void mnuAssistentGruppen_Click(object sender, EventArgs e)
    {
      starter.mnuAssistentGruppen_click(sender, e);
    }

    private void mnuFileExportGruppe_Click(object sender, EventArgs e)
    {
      starter.mnuFileExportGruppeIdbf_Click(sender, e);
    }

    private void mnuFileExportVariante_Click(object sender, EventArgs e)
    {
      starter.mnuFileExportVariante_Click(sender, e);
    }
    #region Bedienelement für Gruppenfilter

    /// <summary>
    /// Calls `SetGruppenfilter` with an empty name and the default non-inverse flag.
    /// </summary>
    private void RemoveGruppenfilter()
    {
      SetGruppenfilter(String.Empty);
    }

    /// <summary>
    /// The lookup result decides the branch. With no group found, the view filter is cleared and
    /// `AktuellerGruppenfilter` set to null. Otherwise the meta group is synced before the view
    /// filters, and the filter is stored. The text box is updated separately by
    /// `SetGruppenfilterText`.
    /// </summary>
    private void SetGruppenfilter(String gruppenname, bool invers = false)
    {
        using (new WaitCursorHelper())
        { 
            var gruppenToFilter = ExtranSystem.GetByName<GruppeDO>(gruppenname);
            if (gruppenToFilter == null)
            {
                editorView.FilterByGroup(String.Empty, invers);
                AktuellerGruppenfilter = null;
            }
            else
            {
                gruppenToFilter.SyncMetagruppe();
                editorView.FilterByGroup(gruppenToFilter.Name, invers);
                AktuellerGruppenfilter = new Gruppenfilter()
                {
                    Gruppe = gruppenToFilter,
                    Invers = invers,
                };
            }
        }
    }

    /// <summary>
    /// Shows the current filter group's name, prefixed with "~" when inverse, so group "Nord" shows
    /// as "~Nord". The matching tooltip text is appended to the base tooltip. Without a filter, the
    /// text is empty and the tooltip is the base text.
    /// </summary>
    private void SetGruppenfilterText()
    {
      var filterText = String.Empty;
      var toolTipText = Evdania.HE_Editor.Properties.Resources.Gruppenfilter;
      if (AktuellerGruppenfilter?.Gruppe != null)
      {
        filterText = AktuellerGruppenfilter.Gruppe.Name;

        if (AktuellerGruppenfilter.Invers)
        {
          filterText = filterText.Insert(0, "~");
          toolTipText += String.Format(Evdania.HE_Editor.Properties.Resources.TooltipGruppenfilterInvers, AktuellerGruppenfilter.Gruppe.Name);
        }
        else
        {
          toolTipText += String.Format(Evdania.HE_Editor.Properties.Resources.TooltipGruppenfilter, AktuellerGruppenfilter.Gruppe.Name);
        }
      }

      txtFiltertext.Text = filterText;
      txtFiltertext.ToolTipText = toolTipText;
    }

    #endregion
    
    #region Bedienelement für Darstellungsprofil
    private void cbDarstellungsprofil_DropDown(object sender, EventArgs e)
    {
        // Soll jedes Mal den Inhalt neu aufbauen, da sich der Inhalt aus diversen externen Einflüssen ändern kann
        UpdateDarstellungsprofile();
    }

    /// <summary>
    /// Funktion die, alle Darstellungsprofile zu holen und das aktuell gezeichnete Darstellungsprofil einzustellen.
    /// </summary>
    private void InitAktuellesDarstellungsprofil()
    {
      // If several profiles are marked active, the first one in list order wins.
      DarstellungsprofilDO aktuellesProfil = ExtranSystem.GetList<DarstellungsprofilDO>().FirstOrDefault(p => p.Aktiv);

      //Falls kein Profil gefunden wird, nimm StandardProfil
      if (aktuellesProfil != null)
        m_aktuellesDarstellungsprofil = new DarstellungsprofilDoWrapper(aktuellesProfil, editorView.LayerManager);
      else
      {
        // Falls back to the first standard layer definition; `First` throws if the layer manager
        // offers none.
        string standardProfil = editorView.LayerManager.AvailableStandardLayerDefinitionNames.First();
        m_aktuellesDarstellungsprofil = new StandardDarstellungssprofilWrapper(standardProfil, editorView.FesteEinstellungen, editorView.LayerManager);
      }

      ApplyCurrentDarstellungsProfil();
    }

    private void UpdateDarstellungsprofile()
    {
        if (ExtranSystem == null)
        {
            return;
        }

        // Sorting fixes the combo order and the indices computed below, using
        // `DarstellungsprofilDO`'s own comparison.
        var darstellungsprofile = ExtranSystem.GetList<DarstellungsprofilDO>();
        darstellungsprofile.Sort();

        // -1 means no entry matched yet. Stored profiles take indices 0 to n-1 and standard
        // definitions n onwards, n being the number of stored profiles.
        var selected = -1;

        _cbWrapperDarstellungsProfile.Clear();

        selected = FillDarstellungsprofile(darstellungsprofile, selected);
        selected = FillStandardDarstellungsprofile(selected, darstellungsprofile.Count);
        SetActiveDarstellungsprofil(selected, darstellungsprofile.Count);
    }

    private int FillDarstellungsprofile(List<DarstellungsprofilDO> darstellungsprofile, int selected)
    {
      for (var i = 0; i < darstellungsprofile.Count; i++)
      {
        var profil = darstellungsprofile[i];
        var dsProfilWrapper = new DarstellungsprofilDoWrapper(profil, editorView.LayerManager);
        var cbItem = new DarstellungsprofilComboboxItem () { Value = dsProfilWrapper };

        _cbWrapperDarstellungsProfile.Items.Add(cbItem);

        // A profile counts as selected if it is flagged active or equals the current wrapper; when
        // several match, the last one wins.
        if (profil.Aktiv || dsProfilWrapper.Equals(m_aktuellesDarstellungsprofil))
          selected = i;
      }
      return selected;
    }

    private int FillStandardDarstellungsprofile(int selected, int numDarstellungsprofile)
    {
      for (var i = 0; i < editorView.LayerManager.AvailableStandardLayerDefinitionNames.Count(); i++)
      {
        var dsProfilWrapper = new StandardDarstellungssprofilWrapper(editorView.LayerManager.AvailableStandardLayerDefinitionNames.ElementAt(i), editorView.FesteEinstellungen, editorView.LayerManager);

        var cbItem = new DarstellungsprofilComboboxItem() { IsStandard = true, Value = dsProfilWrapper};
        _cbWrapperDarstellungsProfile.Items.Add(cbItem);

        // Standard entries come after the n stored ones, so with 3 stored profiles, standard entry
        // 1 is index 4.
        if (dsProfilWrapper.Equals(m_aktuellesDarstellungsprofil))
          selected = numDarstellungsprofile + i;
      }
      return selected;
    }

    private void SetActiveDarstellungsprofil(int selected, int numDarstellungsprofile)
    {
      var cbWrapper = _cbWrapperDarstellungsProfile;
      // The handler is detached so setting the index here does not run `SetDarstellungsprofil`; it
      // is reattached at the end.
      cbWrapper.RemoveEventhandler(this.cbDarstellungsprofil_SelectedIndexChanged);

      if (selected >= 0)
      {
        if (cbWrapper.SelectedIndex != selected)
          cbWrapper.SelectedIndex = selected;
      }
      else
      {
        // With no match, the first standard entry at index n is shown; the current profile itself
        // is not changed.
        if (cbWrapper.SelectedIndex != numDarstellungsprofile)
          cbWrapper.SelectedIndex = numDarstellungsprofile;
      }

      cbWrapper.AddEventhandler(this.cbDarstellungsprofil_SelectedIndexChanged);
    }

    private void cbDarstellungsprofil_SelectedIndexChanged(object sender, EventArgs e)
    {
      // A null selection clears the current profile and rebuilds the list, which selects an entry
      // again with the handler detached.
      if (_cbWrapperDarstellungsProfile.SelectedItem == null)
      {
        ClearAktuellesDarstellungsprofil();
        UpdateDarstellungsprofile();
      }
      else
      {
        using (new WaitCursorHelper())
        { 
          SetDarstellungsprofil();
        }
      }
    }

    private void SetDarstellungsprofil()
    {
      try
      {
        // Nothing happens when the chosen wrapper equals the current one, so reselecting the same
        // entry does not reapply.
        DarstellungsprofilWrapper darstellungsprofilWrapper = _cbWrapperDarstellungsProfile.SelectedItem.Value;
        if (darstellungsprofilWrapper == null)
        {
          ClearAktuellesDarstellungsprofil();
        }
        else if (!darstellungsprofilWrapper.Equals(m_aktuellesDarstellungsprofil))
        {
          // Only wrappers around stored profiles have an `Aktiv` flag; standard wrappers yield
          // null and get no subscription.
          DarstellungsprofilDO neuesDarstellungsprofil = (darstellungsprofilWrapper as DarstellungsprofilDoWrapper)?.InternesDarstellungsprofil;
          // The new profile is flagged before it is subscribed, and the old one is unsubscribed
          // inside `ClearAktuellesDarstellungsprofil` before it is unflagged. So if `Aktiv` raises
          // `PropertyChanged`, neither change triggers an extra apply; the single apply happens
          // below.
          if (neuesDarstellungsprofil != null)
            neuesDarstellungsprofil.Aktiv = true;

          ClearAktuellesDarstellungsprofil();

          m_aktuellesDarstellungsprofil = darstellungsprofilWrapper;
          if (neuesDarstellungsprofil != null)
            neuesDarstellungsprofil.PropertyChanged += DarstellungsprofilOnPropertyChanged;

          ApplyCurrentDarstellungsProfil();
        }
      }
      catch (Exception ex)
      {
        // Failures while switching are logged, and the combo keeps the new selection.
        Log.Message(ex);
      }
    }

    private void ClearAktuellesDarstellungsprofil()
    {
      // Unsubscribes first, then clears the flag, so the old profile stops driving redraws;
      // standard wrappers only lose the reference.
      DarstellungsprofilDO onOffProfil = (m_aktuellesDarstellungsprofil as DarstellungsprofilDoWrapper)?.InternesDarstellungsprofil;
      if (onOffProfil != null)
      {
        onOffProfil.PropertyChanged -= DarstellungsprofilOnPropertyChanged;
        onOffProfil.Aktiv = false;
      }

      m_aktuellesDarstellungsprofil = null;
    }

    private void ApplyCurrentDarstellungsProfil()
    {
      // Without a layer manager nothing is drawn, but `m_aktuellesDarstellungsprofil` stays set.
      if (editorView?.LayerManager == null)
        return;

      using (new WaitCursorHelper())
      {
        ApplySelectedDarstellungsprofil();
      }
    }

    private void ApplySelectedDarstellungsprofil()
    {
      try
      {
        // If a stored profile fails to apply, it is reported, unflagged and replaced by the first
        // standard definition, which is then applied. A failing standard profile rethrows to the
        // caller.
        m_aktuellesDarstellungsprofil.Apply();
      }
      catch (Exception)
      {
        var internesProfil = m_aktuellesDarstellungsprofil as DarstellungsprofilDoWrapper;
        if (internesProfil != null)
        {
          MessageBox.Show(string.Format(Evdania.HE_Editor.Properties.Resources.FehlerLadenDarstellungsprofil, internesProfil.InternesDarstellungsprofil.Name));
          // The profile is still subscribed here, but `DarstellungsprofilOnPropertyChanged`
          // returns early because the flag is now false.
          internesProfil.InternesDarstellungsprofil.Aktiv = false;
          m_aktuellesDarstellungsprofil = new StandardDarstellungssprofilWrapper(editorView.LayerManager.AvailableStandardLayerDefinitionNames.First(), editorView.FesteEinstellungen, editorView.LayerManager);
          ApplyCurrentDarstellungsProfil();

          // Index n, the first standard entry, is selected only if the combo holds entries beyond
          // the stored profiles. The change handler is attached, so `SetDarstellungsprofil`
          // reapplies only if that entry's wrapper differs from the new current one.
          var numDarstellungsprofile = ExtranSystem.GetCount<DarstellungsprofilDO>();
          if (_cbWrapperDarstellungsProfile.Items.Count > numDarstellungsprofile) 
            _cbWrapperDarstellungsProfile.SelectedIndex = numDarstellungsprofile;
        }
        else
          throw;
      }
    }

    /// <summary>
    /// Any property change of the subscribed profile redraws the view, unless there is no current
    /// profile or the current stored profile is inactive.
    /// </summary>
    private void DarstellungsprofilOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
    {
      if (m_aktuellesDarstellungsprofil == null)
        return;

      if (m_aktuellesDarstellungsprofil is DarstellungsprofilDoWrapper &&
          !((DarstellungsprofilDoWrapper)m_aktuellesDarstellungsprofil).InternesDarstellungsprofil.Aktiv)
        return;

      ApplyCurrentDarstellungsProfil();
    }

    #endregion

    private void mnuAssistentKanalvolumen_Click(object sender, EventArgs e)
    {
      starter.mnuAssistentKanalvolumen_Click(sender, e);
    }

    private void InkludiereTestDialog()
    {
    }
    /// <summary>
    /// Only the ".idbm" extension is accepted, compared after `ToLowerInvariant`, so "Netz.IDBM"
    /// passes. Any other extension is shown in an error message.
    /// </summary>
    private void mnuFileNew_Click(object sender, EventArgs e)
    {
      saveFileDialog1.Title = Evdania.HE_Editor.Properties.Resources.DateiNeu;
      saveFileDialog1.FileName = "";

      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        var extension = Path.GetExtension(saveFileDialog1.FileName)?.ToLowerInvariant();

        if (extension == ".idbm")
          OpenDatabase(saveFileDialog1.FileName, true);
        else
          MessageBox.Show(this, string.Format(Evdania.HE_Editor.Properties.Resources.NichtErlaubteDateierweiterung, extension), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void mnuAssistentEinzugsgebiet_Click(object sender, EventArgs e)
    {
      starter.mnuAssistentEinzugsgebiet_Click(sender, e);
    }

    private void längsteFließzeitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      starter.mnuAssistentFliesszeit(sender, e);
    }

    private void fiktivesZentralbeckenToolStripMenuItem_Click(object sender, EventArgs e)
    {
      starter.mnuAssistentFiktivesZentralbecken(sender, e);
    }

    private void mnuHilfeDoku_Click(object sender, EventArgs e)
    {
      starter.mnuHilfeDokumentation();
    }

    private void mnuExtrasModellprüfung_Click(object sender, EventArgs e)
    {
      starter.mnuExtrasModellprüfung_Click();
    }


    /// <summary>
    /// The same `starter` calls are also reached through the `mnuEntwicklerWerkUlf` items below.
    /// </summary>
    private void konfigToolStripMenuItem_Click(object sender, EventArgs e)
    {
      starter.mnuLSKonfig_Click();
    }

    private void dialogToolStripMenuItem_Click(object sender, EventArgs e)
    {
      starter.mnuLSDefinition_Click();
    }

    private void zeichneToolStripMenuItem_Click(object sender, EventArgs e)
    {
      starter.mnuLSZeichne_Click();
    }
    private void mnuEntwicklerWerkUlfKonfig_Click(object sender, EventArgs e)
    {
      starter.mnuLSKonfig_Click();
    }

    private void mnuEntwicklerWerkUlfDefin_Click(object sender, EventArgs e)
    {
      starter.mnuLSDefinition_Click();
    }
    private void mnuFileImportTrockenwetter_Click(object sender, EventArgs e)
    {
      starter.mnuFileImportTrockenewetter_Click();
    }

    private void mnuFileImportMessdaten_Click(object sender, EventArgs e)
    {
      starter.mnuFileImportMessdaten_Click(sender, e);
    }

    /// <summary>
    /// The form's `Ignore0Koordinaten` setting is passed to the coordinate system selection.
    /// </summary>
    private void btnKBSAuswahl_Click(object sender, EventArgs e)
    {
      starter.statusBarKBSAuswahl_Click(Ignore0Koordinaten);
    }

    private void mnuNetzansichtDrucken_Click(object sender, EventArgs e)
    {
      editorView.PrintMap();
    }

    private void mnuFileImportShape_Click(object sender, EventArgs e)
    {
      starter.mnuFileImportShape_Click(sender, e);
    }

    private void mnuFileImportShapeDatenuebernahme_Click(object sender, EventArgs e)
    {
      starter.mnuFileImportShapeDatenuebernahme_Click(sender, e);
    }
    #region Basemap

    /// <summary>
    /// Adds a basemap whose provider type is parsed case-insensitively from the menu item's `Tag`.
    /// This requires an `ExtranSystem` of the data-object type with a coordinate system set, and no
    /// basemap of that type yet. Missing tags and unparsable tags return silently; the other two
    /// conditions show a message.
    /// </summary>
    private void layerHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
    {
      EvdaniaSystem system = ExtranSystem;

      if (!(system is Evdania.Extran.Data.DataObjects.ExtranSystem extranSystem))
        return;

      if (extranSystem.Koordinatenbezugssystem == null)
      {
        MessageBox.Show(Evdania.Gis.WFSClient.Properties.Resources.FehlerBasemapHinzuKBSFehlt);
        return;
      }

      var providerName = ((ToolStripMenuItem)sender).Tag as string;
      if (String.IsNullOrEmpty(providerName))
        return;

      if (!Enum.TryParse(providerName, true, out EEvdaniaBasemapType providerType))
        return;

      if (ExtranSystem.GetEnum<BasemapDO>().Any(basemap => basemap.ProviderType == providerType))
      {
        MessageBox.Show(Evdania.HE_Editor.Properties.Resources.FrmMainBasemapAlreadyInExtranSystem);
        return;
      }


      BasemapDO basemapDO = new BasemapDO
      {
        ProviderType = providerType,
        Tag = Guid.NewGuid().ToString()
      };
      // The delete delegate captures the concrete `extranSystem`, letting the basemap remove
      // itself later.
      basemapDO.DeleteSelf = () => extranSystem.Delete(basemapDO);

      ExtranSystem.AddNew(basemapDO);
    }

    /// <summary>
    /// Both WMS items pass their fixed basemap type to `CreateAddWMS`.
    /// </summary>
    private void webMapServiceWMSHinzufügenToolStripMenuItem_Click(object sender, EventArgs e)
    {
      CreateAddWMS(EEvdaniaBasemapType.WMSGeneric);
    }

    private void topPlusWebOpenToolStripMenuItem_Click(object sender, EventArgs e)
    {
      CreateAddWMS(EEvdaniaBasemapType.WMSTopPlus);
    }

    #endregion
    #endregion Form-/Controlevents
  }
}
