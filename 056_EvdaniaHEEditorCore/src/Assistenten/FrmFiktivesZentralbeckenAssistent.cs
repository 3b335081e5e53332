/*
 * Wizard dialog that rebuilds selected structures of an Extran model in one of two ways, chosen by
 * tab. On the pass-through tab, the edges of each ticked structure become a graph. For each inflow
 * shaft, a Bellman-Ford search with unit weights finds the nearest reachable throttle outflow
 * shaft and a fictive pump is created between them; only after all structures have their pumps are
 * the remaining edges and unneeded shafts deleted. Structures that lack an inflow, a throttle
 * outflow or a reachable target are reported and skipped in the deletion step. The main drainage
 * path tab is kept only when HE7intern() returns true; it analyses the ticked start structures and
 * lowers the path only when the analysis reports no problems.
 */
using C1.Win.TrueDBGrid;
using Evdania.Basestructures;
using Evdania.Basestructures.Algorithm;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core.Assistenten
{
  public class FrmFiktivesZentralbeckenAssistent : Form
  {
    private ExtranSystem _extranSystem;
    private INetzansichtEinfaerben _netzansichtEinfaerben = null;
    private DataTable _dt;
    /// <summary>
    /// Column 0 of _dt; the selection buttons read and write the tick through it.
    /// </summary>
    private DataColumn _dataColumn;
    private DataTable _dtStartbauwerke;

    private IContainer components = null;
    private Button btnHelp;
    private Button btnCancel;
    private TabControl tabControl;
    private TabPage tabPageDurchleitung;
    private TabPage tabPageHauptableitungsweg;
    private C1TrueDBGrid c1TrueDBGrid1;
    private Button btnSelectAll;
    private Button btnInvertSelection;
    private Button btnDiscardSelection;
    private Label label1;
    private Button btnExecuteDurchleitung;
    private Label lblHauptableitungswegInfo;
    private Label lblAbsenkung;
    private NumericUpDown numAbsenkung;
    private Label lblStartbauwerke;
    private C1TrueDBGrid gridStartbauwerke;
    private Button btnExecuteHauptableitungsweg;

    /// <summary>
    /// Read lazily from _dt on each enumeration, so every pass (the emptiness check and both loops
    /// in ModifyBauwerke) sees the ticks as they are at that moment; column 0 is the tick and
    /// column 4 the hidden BauwerkDO.
    /// </summary>
    private IEnumerable<BauwerkDO> SelectedBauwerke
    {
      get
      {
        foreach (var r in _dt.Rows)
        {
          if (((DataRow)r).Field<bool>(0))
          {
            yield return ((DataRow)r).Field<BauwerkDO>(4);
          }
        }
      }
    }

    /// <summary>
    /// Same pattern over the start structures table, which exists only after
    /// InitializeStartbauwerkeDataTable has run, that is only when the main drainage path tab is
    /// kept.
    /// </summary>
    private IEnumerable<BauwerkDO> SelectedStartbauwerke
    {
      get
      {
        foreach (var r in _dtStartbauwerke.Rows)
        {
          if (((DataRow)r).Field<bool>(0))
          {
            yield return ((DataRow)r).Field<BauwerkDO>(4);
          }
        }
      }
    }

    /// <summary>
    /// Scratch graph for the structure ModifyBauwerk is currently working on; these four lists and
    /// the node-to-shaft map are emptied by ClearBellmanFordData after each structure.
    /// </summary>
    private List<BellmanFordEdge> _allBellmanFordEdges = new();
    private List<BellmanFordNode> _allBellmanFordNodes = new();
    private List<BellmanFordNode> _bellmanFordZuflussNodes = new();
    private List<BellmanFordNode> _bellmanFordDrosselabflussNodes = new();
    /// <summary>
    /// Maps each search node back to the model shaft it was created from, so a search result can be
    /// turned into the two shafts a pump connects.
    /// </summary>
    private Dictionary<BellmanFordNode, KnotenDO> _bellmanFordNodeToModellKnoten = new Dictionary<BellmanFordNode, KnotenDO> { };
    /// <summary>
    /// Never cleared during a run, unlike the scratch graph: it collects the inflow shafts of all
    /// processed structures so the deletion step keeps every one of them.
    /// </summary>
    private List<KnotenDO> _zuflussKnoten = new();
    /// <summary>
    /// Pumps created in step one; DeleteBauwerkElemente skips any link whose edge is one of these.
    /// </summary>
    private List<PumpeDO> _erzeugtePumpen = new();
    /// <summary>
    /// Structures that missed at least one pump; they are listed to the user and skipped when
    /// elements are deleted. A structure is added once per inflow shaft without a target, so it can
    /// appear more than once.
    /// </summary>
    private List<BauwerkDO> _unbehandelteBauwerke = new();

    /// <summary>
    /// Only builds the controls; the Load handler reads _extranSystem, which only the two-argument
    /// constructor sets.
    /// </summary>
    public FrmFiktivesZentralbeckenAssistent()
    {
      InitializeComponent();
    }

    public FrmFiktivesZentralbeckenAssistent(ExtranSystem system, INetzansichtEinfaerben netzansicht) : this()
    {
      _extranSystem = system;
      _netzansichtEinfaerben = netzansicht;
    }

    /// <summary>
    /// An empty selection shows a message and returns before the try block, so the form stays open.
    /// Otherwise parameter sets are changed first, then the structures, and the finally block
    /// closes the form in every case, after the unhandled list or an error message has been shown.
    /// </summary>
    private void btnExecuteDurchleitung_Click(object sender, EventArgs e)
    {
      if (!SelectedBauwerke.Any())
      {
        MessageBox.Show(Resources.LeereAuswahlBauwerk);
        return;
      }

      try
      {
        btnExecuteDurchleitung.Enabled = false;
        Cursor = Cursors.WaitCursor;

        // Runs before any structure is touched, so the flags stay set even when every selected
        // structure ends up unhandled or a later step throws.
        ModifyEXTRANParametersaetze();
        ModifyBauwerke(SelectedBauwerke);

        // Example: if two of five ticked structures have no inflow edge, the message lists both
        // names, one per line, while the other three were rebuilt.
        if (_unbehandelteBauwerke.Any())
        {
          StringBuilder str = new StringBuilder();
          foreach (var bw in _unbehandelteBauwerke)
          {
            str.Append($"- {bw.Name} {Environment.NewLine}");
          }
          MessageBox.Show(String.Format(Resources.AssistentFiktZentralbeckenUnbehandelteBauwerke, str.ToString()));
        }
      }
      catch (FiktivesZentralbeckenAssistentException fEx)
      {
        // ModifyBauwerke wraps its failures into this type, so its resource text is shown; other
        // exceptions, such as from the parameter update, get the general error text.
        MessageBox.Show(fEx.Message);
      }
      catch (Exception)
      {
        MessageBox.Show(Resources.AssistentFiktivesZentralbeckenAllgmFehler);
      }
      finally
      {
        this.Close();
      }
    }

    /// <summary>
    /// Unlike the pass-through action, a failed analysis or a reported problem returns with the
    /// form still open so the selection can be changed. Only the change step closes the form, also
    /// after its error message, because the return inside the catch still runs finally.
    /// </summary>
    private void btnExecuteHauptableitungsweg_Click(object sender, EventArgs e)
    {
      if (!SelectedStartbauwerke.Any())
      {
        MessageBox.Show(Resources.LeereAuswahlBauwerk);
        return;
      }

      HauptableitungswegAnpassung hauptableitungswegAnpassung;
      HauptableitungswegAnpassung.HauptableitungswegAnalyseErgebnis analyse;
      try
      {
        // Analyse durchführen, bevor geändert wird.
        Cursor = Cursors.WaitCursor;
        hauptableitungswegAnpassung = new HauptableitungswegAnpassung(_extranSystem);
        // ToList fixes the ticked start structures once, so the analysis gets a stable list
        // instead of the lazy sequence.
        analyse = hauptableitungswegAnpassung.Analysiere(SelectedStartbauwerke.ToList());
      }
      catch (Exception)
      {
        MessageBox.Show(Resources.AssistentFiktivesZentralbeckenAllgmFehler);
        return;
      }
      finally
      {
        Cursor = Cursors.Default;
      }

      // Falls Fehler vorhanden sind, werden diese angezeigt und keine Änderung durchgeführt.
      if (analyse.Probleme.Any())
      {
        ZeigeHauptableitungswegProbleme(analyse);
        return;
      }

      try
      {
        btnExecuteHauptableitungsweg.Enabled = false;
        Cursor = Cursors.WaitCursor;

        // NumericUpDown holds a decimal; it is converted to double for the lowering call, while
        // the result message shows the decimal value itself.
        hauptableitungswegAnpassung.PfadAbsenken(analyse, (double)numAbsenkung.Value);

        MessageBox.Show(string.Format(Resources.AssistentFiktZentralbeckenHauptableitungswegErgebnis,
          analyse.AnzahlPfade, analyse.Rohre.Count, numAbsenkung.Value));
      }
      catch (Exception)
      {
        MessageBox.Show(Resources.AssistentFiktivesZentralbeckenAllgmFehler);
        return;
      } 
      finally
      {
        this.Close();
      }
    }

    /// <summary>
    /// Builds one line per problem from the matching resource pattern and shows all lines in a
    /// single warning box. Names come through null-conditional access and string.Format writes a
    /// null argument as empty text, so a problem without a structure or predecessor still yields a
    /// line. Problem types not handled in the switch add nothing.
    /// </summary>
    private void ZeigeHauptableitungswegProbleme(HauptableitungswegAnpassung.HauptableitungswegAnalyseErgebnis analyse)
    {
      StringBuilder str = new StringBuilder();
      foreach (var problem in analyse.Probleme)
      {
        string namenBauwerk = problem.Bauwerk?.Name;
        string namenVorgaengerbauwerk = problem.Vorgaengerbauwerk?.Name;
        switch (problem.Typ)
        {
          case HauptableitungswegAnpassung.EPfadProblemTyp.KeinDrosselabfluss:
            str.AppendLine(String.Format(Resources.AssistentFiktZentralbeckenProblemKeinDrosselabfluss, namenBauwerk, namenVorgaengerbauwerk));
            break;

          case HauptableitungswegAnpassung.EPfadProblemTyp.KeinZulauf:
            str.AppendLine(String.Format(Resources.AssistentFiktZentralbeckenProblemKeinZulauf, namenBauwerk, namenVorgaengerbauwerk));
            break;

          case HauptableitungswegAnpassung.EPfadProblemTyp.KeinPfad:
            str.AppendLine(String.Format(Resources.AssistentFiktZentralbeckenProblemKeinPfad, namenBauwerk, namenVorgaengerbauwerk));
            break;

          case HauptableitungswegAnpassung.EPfadProblemTyp.NichtUnterstuetzteElemente:
            // The offending edges are passed as a third argument, their names joined with commas.
            str.AppendLine(String.Format(Resources.AssistentFiktZentralbeckenProblemNichtUnterstuetzteElemente, namenBauwerk, namenVorgaengerbauwerk,
            string.Join(", ", problem.Kanten.Select(k => k.Name))));
            break;

          case HauptableitungswegAnpassung.EPfadProblemTyp.BauwerkNichtUmgebaut:
            str.AppendLine(String.Format(Resources.AssistentFiktZentralbeckenProblemBauwerkNichtUmgebaut, namenBauwerk));
            break;
        }
      }
      MessageBox.Show(String.Format(Resources.AssistentFiktZentralbeckenHauptableitungswegProbleme, str.ToString()), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.FiktivesZentralbeckenAssistent);
    }

    /// <summary>
    /// Caption indexes follow the fixed column order of _dt; column 4 holds the BauwerkDO object
    /// and is hidden, so only SelectedBauwerke uses it.
    /// </summary>
    private void FrmFiktivesZentralbeckenAssistent_Load(object sender, EventArgs e)
    {
      InitializeBauwerkeDataTable();

      c1TrueDBGrid1.DataSource = _dt;
      c1TrueDBGrid1.Splits[0].DisplayColumns[4].Visible = false;
      c1TrueDBGrid1.Columns[0].Caption = Resources.Auswahl;
      c1TrueDBGrid1.Columns[1].Caption = Resources.Bauwerk;
      c1TrueDBGrid1.Columns[2].Caption = Resources.Entlastungsbauwerk;
      c1TrueDBGrid1.Columns[3].Caption = Resources.Kommentar;

      tabPageDurchleitung.Text = Resources.AssistentFiktZentralbeckenTabDurchleitung;
      btnExecuteDurchleitung.Text = Resources.Ausfuehren;

      // When HE7intern returns false the tab is removed and its grid is never bound, so
      // _dtStartbauwerke stays null.
      if (HelperClassBase.HE7intern())
      {
        InitializeHauptableitungswegControls();
      }
      else
      {
        tabControl.TabPages.Remove(tabPageHauptableitungsweg);
      }
    }

    private void InitializeHauptableitungswegControls()
    {
      tabPageHauptableitungsweg.Text = Resources.AssistentFiktZentralbeckenHauptableitungsweg;
      lblHauptableitungswegInfo.Text = Resources.AssistentFiktZentralbeckenHauptableitungswegInfo;
      lblAbsenkung.Text = Resources.AssistentFiktZentralbeckenAbsenkung;
      lblStartbauwerke.Text = Resources.AssistentFiktZentralbeckenStartbauwerke;
      btnExecuteHauptableitungsweg.Text = Resources.Ausfuehren;

      InitializeStartbauwerkeDataTable();
      gridStartbauwerke.DataSource = _dtStartbauwerke;
      gridStartbauwerke.Splits[0].DisplayColumns[4].Visible = false;
      gridStartbauwerke.Columns[0].Caption = Resources.Auswahl;
      gridStartbauwerke.Columns[1].Caption = Resources.Bauwerk;
      gridStartbauwerke.Columns[2].Caption = Resources.Klaeranlage;
      gridStartbauwerke.Columns[3].Caption = Resources.Kommentar;
    }

    /// <summary>
    /// Rows whose structure is in the suggestion list start ticked; every other column is
    /// read-only, so in the grid only the tick can be edited.
    /// </summary>
    private void InitializeStartbauwerkeDataTable()
    {
      _dtStartbauwerke = new DataTable();
      DataColumn dcAuswahl = _dtStartbauwerke.Columns.Add("Auswahl", typeof(bool));
      dcAuswahl.ReadOnly = false;
      DataColumn dcBauwerkName = _dtStartbauwerke.Columns.Add("Bauwerk", typeof(string));
      dcBauwerkName.ReadOnly = true;
      DataColumn dcIsKlaeranlage = _dtStartbauwerke.Columns.Add("Klaeranlage", typeof(bool));
      dcIsKlaeranlage.ReadOnly = true;
      DataColumn dcKommentar = _dtStartbauwerke.Columns.Add("Kommentar", typeof(string));
      dcKommentar.ReadOnly = true;
      DataColumn dcBauwerk = _dtStartbauwerke.Columns.Add("BauwerkDO", typeof(BauwerkDO));
      dcBauwerk.ReadOnly = true;

      var vorschlagBauwerke = HauptableitungswegAnpassung.GetVorschlagStartbauwerke(_extranSystem);
      foreach (var bw in _extranSystem.GetEnum<BauwerkDO>())
      {
        var name = bw.Name;
        bool isKlaeranlage = bw.IsKlaerwerk;
        var kommentar = bw.Kommentar;

        _dtStartbauwerke.Rows.Add(new object[] { vorschlagBauwerke.Contains(bw), name, isKlaeranlage, kommentar, bw });
      }
    }

    private void InitializeBauwerkeDataTable()
    {
      _dt = new DataTable();
      // Column order is fixed: 0 selection, 1 name, 2 overflow flag, 3 comment, 4 the hidden
      // BauwerkDO. SelectedBauwerke reads indexes 0 and 4.
      // Named as the start structures' table names its columns: the grid's layout holds no columns here.
      _dataColumn = _dt.Columns.Add("Auswahl", typeof(bool));
      _dataColumn.ReadOnly = false;
      _ = _dt.Columns.Add("Bauwerk", typeof(string)).ReadOnly = true;
      _ = _dt.Columns.Add("Entlastungsbauwerk", typeof(bool)).ReadOnly = true;
      _ = _dt.Columns.Add("Kommentar", typeof(string)).ReadOnly = true;
      _ = _dt.Columns.Add("BauwerkDO", typeof(BauwerkDO)).ReadOnly = true;

      foreach (var bw in _extranSystem.GetEnum<BauwerkDO>())
      {
        var name = bw.Name;
        var entlastugnsbauwerk = bw.Entlastungsbauwerk;
        var kommentar = bw.Kommentar;

        // Every row starts unticked, unlike the start structures table, which pre-ticks the
        // suggested structures.
        _dt.Rows.Add(new object[] { false, name, entlastugnsbauwerk, kommentar, bw });
      }
    }

    /// <summary>
    /// The selection buttons act on _dt only, the pass-through grid; the start structures grid has
    /// no such buttons.
    /// </summary>
    private void btnSelectAll_Click(object sender, EventArgs e)
    {
      foreach (var r in _dt.Rows)
      {
        SetSelectionState((DataRow)r, true);
      }
    }

    private void btnInvertSelection_Click(object sender, EventArgs e)
    {
      foreach (var r in _dt.Rows)
      {
        ((DataRow)r).BeginEdit();
        ((DataRow)r).SetField<bool>(_dataColumn, !((DataRow)r).Field<bool>(_dataColumn));
        ((DataRow)r).EndEdit();
      }
    }

    private void btnDiscardSelection_Click(object sender, EventArgs e)
    {
      foreach (var r in _dt.Rows)
      {
        SetSelectionState((DataRow)r, false);
      }
    }

    /// <summary>
    /// BeginEdit and EndEdit wrap the single change so the row commits it as one edit.
    /// </summary>
    private void SetSelectionState(DataRow dr, bool selected)
    {
      dr.BeginEdit();
      dr.SetField<bool>(_dataColumn, selected);
      dr.EndEdit();
    }

    /// <summary>
    /// Applies to every parameter set in the model, not only to sets tied to the selected
    /// structures.
    /// </summary>
    private void ModifyEXTRANParametersaetze()
    {
      foreach (ExtranParametersatzDO parSatz in _extranSystem.GetEnum<ExtranParametersatzDO>())
      {
        parSatz.Wasserrueckfuehrung = true;
        parSatz.GueteSimulation = true;
      }
    }

    /// <summary>
    /// A Zulauf edge contributes the shaft at its lower end as an inflow node. The name check turns
    /// a shaft shared by several inflow edges into a single node, so it gets one search, one pump
    /// and one entry in _zuflussKnoten.
    /// </summary>
    private void InitializeZulaufNodes(List<BauwerkKanteDO> bauwerkKanten)
    {
      foreach (var bwk in bauwerkKanten)
      {
        if (bwk.Kategorie == EKategorieBauwerk.Zulauf && !_allBellmanFordNodes.Exists(bfNode => bfNode.Name == bwk.KanteRef.SchachtUnten))
        {
          BellmanFordNode bfNode = new(bwk.KanteRef.SchachtUntenRef.Name);
          _bellmanFordZuflussNodes.Add(bfNode);
          _allBellmanFordNodes.Add(bfNode);
          _bellmanFordNodeToModellKnoten.Add(bfNode, bwk.KanteRef.SchachtUntenRef);
          _zuflussKnoten.Add(bwk.KanteRef.SchachtUntenRef);
        }
      }
    }

    private bool IsZuflussKnoten(KnotenDO k)
    {
      return _zuflussKnoten.Contains(k);
    }

    /// <summary>
    /// Runs after the inflow pass, so a lower shaft already taken as an inflow node is not also
    /// added as a throttle outflow node and cannot be the target of a search.
    /// </summary>
    private void InitializeDrosselabflussNodes(List<BauwerkKanteDO> bauwerkKanten)
    {
      foreach (var bwk in bauwerkKanten)
      {
        if (bwk.Kategorie == EKategorieBauwerk.Drosselabfluss && !_allBellmanFordNodes.Exists(bfNode => bfNode.Name == bwk.KanteRef.SchachtUnten))
        {
          var knoten = bwk.KanteRef.SchachtUntenRef;
          BellmanFordNode bfNode = new(knoten.Name);
          _bellmanFordDrosselabflussNodes.Add(bfNode);
          _allBellmanFordNodes.Add(bfNode);
          _bellmanFordNodeToModellKnoten.Add(bfNode, bwk.KanteRef.SchachtUntenRef);
        }
      }
    }

    /// <summary>
    /// Adds an edge for every structure edge, inflow and throttle outflow edges included, and
    /// reuses nodes by shaft name. The inflow and throttle nodes made earlier are therefore the
    /// same objects the search walks through, which is why both earlier passes must run first.
    /// </summary>
    private void InitializeRestNodesAndEdges(List<BauwerkKanteDO> bauwerkKanten)
    {
      foreach (var bwk in bauwerkKanten)
      {
        KanteDO kante = bwk.KanteRef;
        BellmanFordNode bfNodeOben = null;
        if (_allBellmanFordNodes.Exists(bfNode => bfNode.Name == kante.SchachtOben))
        {
          bfNodeOben = _allBellmanFordNodes.First(bfNode => bfNode.Name == kante.SchachtOben);
        }
        else
        {
          bfNodeOben = new(kante.SchachtObenRef.Name);
          _allBellmanFordNodes.Add(bfNodeOben);
          _bellmanFordNodeToModellKnoten.Add(bfNodeOben, bwk.KanteRef.SchachtObenRef);
        }

        BellmanFordNode bfNodeUnten = null;
        if (_allBellmanFordNodes.Exists(bfNode => bfNode.Name == kante.SchachtUnten))
        {
          bfNodeUnten = _allBellmanFordNodes.First(bfNode => bfNode.Name == kante.SchachtUnten);
        }
        else
        {
          bfNodeUnten = new(kante.SchachtUntenRef.Name);
          _allBellmanFordNodes.Add(bfNodeUnten);
          _bellmanFordNodeToModellKnoten.Add(bfNodeUnten, bwk.KanteRef.SchachtUntenRef);
        }

        // The edge runs from the lower to the upper node, against the flow direction; the
        // search walks edges backwards, so from an inflow node it goes downstream toward the
        // throttle outflow nodes.
        BellmanFordEdge bellmanFordEdge = new(kante.Name, bfNodeUnten, bfNodeOben);
        _allBellmanFordEdges.Add(bellmanFordEdge);
      }
    }

    /// <summary>
    /// A fresh dictionary is built for each search. Since every edge costs 1, the nearest target is
    /// the one with the fewest edges in between: a throttle outflow two edges away wins over one
    /// five edges away.
    /// </summary>
    private Dictionary<BellmanFordEdge, double> CreateMockKantenWeights()
    {
      Dictionary<BellmanFordEdge, double> kantenWeights = new();
      // alle Ø Haltungsdurchmesser == 1 diese Wichtung entspricht allen Kantengewichtungne == 1
      foreach (var edge in _allBellmanFordEdges)
      {
        kantenWeights.Add(edge, 1);
      }
      return kantenWeights;
    }

    /// <summary>
    /// Runs one search per inflow node over the whole structure graph and maps that node to its
    /// nearest reachable throttle outflow node, or to null when none is reachable; ModifyBauwerk
    /// treats null as unhandled.
    /// </summary>
    private Dictionary<BellmanFordNode, BellmanFordNode> ProcessPerZuflussNode(List<BauwerkKanteDO> bauwerkKanten)
    {
      Dictionary<BellmanFordNode, BellmanFordNode> result = new();
      foreach (var bfNode in _bellmanFordZuflussNodes)
      {
        var kantenWeights = CreateMockKantenWeights();

        var bfSearchNode = BellmanFord.Process(bfNode, _allBellmanFordEdges, kantenWeights);
        var startNode = bfSearchNode.WhichNodeIsNearestReachable(_bellmanFordDrosselabflussNodes);

        result.Add(bfNode, startNode);
      }
      return result;
    }

    /// <summary>
    /// knotenOben receives the inflow shaft and knotenUnten the throttle outflow shaft the search
    /// found.
    /// </summary>
    private void CreatePumpe(string name, KnotenDO knotenOben, KnotenDO knotenUnten, BauwerkDO bauwerk)
    {
      var pumpeDO = _extranSystem.CreateEntity<PumpeDO>();
      pumpeDO.Name = name;
      pumpeDO.SchachtObenRef = knotenOben;
      pumpeDO.SchachtUntenRef = knotenUnten;
      // The pump is linked to the structure through a new BauwerkKanteDO with category Unbestimmt, so
      // it is neither an inflow nor a throttle outflow edge in later steps.
      pumpeDO.Typ = EPumpentyp.EntlastungFiktiv;
      // BauwerkKante
      var bwkPumpe = _extranSystem.CreateEntity<BauwerkKanteDO>();
      bwkPumpe.Kategorie = EKategorieBauwerk.Unbestimmt;
      bwkPumpe.BauwerkRef = bauwerk;
      bwkPumpe.KanteRef = pumpeDO;

      // Recording the pump lets DeleteBauwerkElemente leave it in place.
      _erzeugtePumpen.Add(pumpeDO);
    }

    /// <summary>
    /// Leaves _zuflussKnoten, _erzeugtePumpen and _unbehandelteBauwerke as they are, since the
    /// deletion step and the final message need them across all structures.
    /// </summary>
    private void ClearBellmanFordData()
    {
      _allBellmanFordEdges.Clear();
      _allBellmanFordNodes.Clear();
      _bellmanFordZuflussNodes.Clear();
      _bellmanFordDrosselabflussNodes.Clear();
      _bellmanFordNodeToModellKnoten.Clear();
    }

    /// <summary>
    /// Removes each link of the structure together with its edge, except inflow edges and the pumps
    /// created in step one. A shaft is removed only when no edge outside the structure touches it
    /// and it is not an inflow shaft of any processed structure.
    /// </summary>
    private void DeleteBauwerkElemente(List<BauwerkKanteDO> bauwerkKanten)
    {
      // True as soon as one edge referencing the shaft is not among the structure's edges.
      bool isBeteiligtAusserhalbBauwerk(KnotenDO schacht)
      {
        foreach (KanteDO k in schacht.ListRefs.OfType<KanteDO>())
        {
          if (bauwerkKanten.All(bk => bk.KanteRef != k))
          {
            return true;
          }
        }
        return false;
      }

      // Iterates a copy of the list while links are deleted from the model.
      foreach (BauwerkKanteDO bwk in bauwerkKanten.ToList())
      {
        if (!_erzeugtePumpen.Contains(bwk.KanteRef) && bwk.Kategorie != EKategorieBauwerk.Zulauf)
        {
          // For a throttle outflow edge only the upper shaft may go; the lower shaft is kept
          // because a pump ends there.
          if (bwk.Kategorie == EKategorieBauwerk.Drosselabfluss)
          {
            var kanteDO = bwk.KanteRef;
            var schachtObenRef = bwk.KanteRef.SchachtObenRef;
            _extranSystem.Delete(bwk);
            _extranSystem.Delete(kanteDO);

            if (schachtObenRef != null && !isBeteiligtAusserhalbBauwerk(schachtObenRef) && !IsZuflussKnoten(schachtObenRef))
            {
              _extranSystem.Delete(schachtObenRef);
            }
          }
          else
          {
            var kanteDO = bwk.KanteRef;
            var schachtUntenRef = bwk.KanteRef.SchachtUntenRef;
            var schachtObenRef = bwk.KanteRef.SchachtObenRef;
            _extranSystem.Delete(bwk);
            _extranSystem.Delete(kanteDO);

            if (schachtUntenRef != null && !isBeteiligtAusserhalbBauwerk(schachtUntenRef) && !IsZuflussKnoten(schachtUntenRef))
            {
              _extranSystem.Delete(schachtUntenRef);
            }
            if (schachtObenRef != null && !isBeteiligtAusserhalbBauwerk(schachtObenRef) && !IsZuflussKnoten(schachtObenRef))
            {
              _extranSystem.Delete(schachtObenRef);
            }
          }
        }
      }
    }

    /// <summary>
    /// Order matters: inflow nodes, then throttle nodes, then the remaining graph, then the
    /// searches. Without an inflow or a throttle node the structure is marked unhandled and gets no
    /// pump; the scratch graph is cleared on both early returns and at the end, so the next
    /// structure starts empty.
    /// </summary>
    private void ModifyBauwerk(BauwerkDO bauwerk)
    {
      List<BauwerkKanteDO> bauwerkKanten = bauwerk.GetBauwerkElementList<BauwerkKanteDO>();

      // ZuflussKnoten holen, falls vorhanden
      InitializeZulaufNodes(bauwerkKanten);
      if (!_bellmanFordZuflussNodes.Any())
      {
        _unbehandelteBauwerke.Add(bauwerk);
        ClearBellmanFordData();
        return;
      }

      // DrosselabfluessNode holen, falls vorhanden
      InitializeDrosselabflussNodes(bauwerkKanten);
      if (!_bellmanFordDrosselabflussNodes.Any())
      {
        _unbehandelteBauwerke.Add(bauwerk);
        ClearBellmanFordData();
        return;
      }

      // Restlichen Knoten und Kanten holen, falls nicht vorhanden anlegen
      InitializeRestNodesAndEdges(bauwerkKanten);

      // Pump numbers count only created pumps. With three inflow nodes of which one finds no
      // target, two pumps numbered 1 and 2 are made, and the structure also goes on the unhandled
      // list, so the deletion step leaves its elements alone.
      var resultPerZuflussNode = ProcessPerZuflussNode(bauwerkKanten);
      int i = 1; // 1-basierter Index für Name von Pumpen
      foreach (var kvp in resultPerZuflussNode)
      {
        if (kvp.Value == null)
        {
          _unbehandelteBauwerke.Add(bauwerk);
        }
        else
        {
          var pumpenName = String.Format(Resources.AssistentFiktivesZentralbeckenPumpenName, bauwerk.Name, i++);
          // When the formatted name exceeds 30 characters, the structure name loses as many
          // trailing characters as the excess: a 34-character result cuts four. If the excess is
          // longer than the structure name, Substring throws and ModifyBauwerke reports the
          // wizard's exception. i - 1 reuses the number already taken above.
          if (pumpenName.Length > 30)
          {
            int maxShortLen = pumpenName.Length - 30;
            string bauwerkNameShort = bauwerk.Name.Substring(0, bauwerk.Name.Length - maxShortLen);
            pumpenName = String.Format(Resources.AssistentFiktivesZentralbeckenPumpenName, bauwerkNameShort, i - 1);
          }
          CreatePumpe(pumpenName, _bellmanFordNodeToModellKnoten[kvp.Key], _bellmanFordNodeToModellKnoten[kvp.Value], bauwerk);
        }
      }
      ClearBellmanFordData();
    }

    /// <summary>
    /// Two full passes: every selected structure gets its pumps before any structure loses
    /// elements, so _zuflussKnoten and _erzeugtePumpen are complete when the deletion decides what
    /// to keep. Any exception in either pass is rethrown as FiktivesZentralbeckenAssistentException
    /// and stops the run at that structure.
    /// </summary>
    private void ModifyBauwerke(IEnumerable<BauwerkDO> bauwerke)
    {
      // 1. Schritt: Erstelle neue Pumpen
      foreach (var bw in bauwerke)
      {
        try
        {
          ModifyBauwerk(bw);
        }
        catch (Exception)
        {
          throw new FiktivesZentralbeckenAssistentException(Properties.Resources.AssistentFiktivesZentralbeckenException);
        }
      }

      // 2. Schritt: Lösche Bauwerkselemente
      foreach (var bw in bauwerke)
      {
        // Structures on the unhandled list keep all their elements, including those that received
        // only some of their pumps.
        if (!_unbehandelteBauwerke.Contains(bw))
        {
          try
          {
            // The element list is fetched again after step one; links to the new pumps are
            // recognised in DeleteBauwerkElemente by their pump edge and kept.
            List<BauwerkKanteDO> bauwerkKanten = bw.GetBauwerkElementList<BauwerkKanteDO>();
            DeleteBauwerkElemente(bauwerkKanten);
          }
          catch (Exception)
          {
            throw new FiktivesZentralbeckenAssistentException(Properties.Resources.AssistentFiktivesZentralbeckenException);
          }
        }
      }
    }

    /// <summary>
    /// Also reached by Escape, since btnCancel is the form's CancelButton.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the pass-through controls take their size and position from the resource
    /// file, while the main drainage path controls are placed with fixed coordinates. The lowering
    /// field accepts 0 to 10000 with two decimals and starts at 100.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmFiktivesZentralbeckenAssistent));
      btnHelp = new Button();
      btnCancel = new Button();
      tabControl = new TabControl();
      tabPageDurchleitung = new TabPage();
      tabPageHauptableitungsweg = new TabPage();
      c1TrueDBGrid1 = new C1TrueDBGrid();
      btnSelectAll = new Button();
      btnInvertSelection = new Button();
      btnDiscardSelection = new Button();
      label1 = new Label();
      btnExecuteDurchleitung = new Button();
      lblHauptableitungswegInfo = new Label();
      lblAbsenkung = new Label();
      numAbsenkung = new NumericUpDown();
      lblStartbauwerke = new Label();
      gridStartbauwerke = new C1TrueDBGrid();
      btnExecuteHauptableitungsweg = new Button();
      ((ISupportInitialize)c1TrueDBGrid1).BeginInit();
      ((ISupportInitialize)numAbsenkung).BeginInit();
      ((ISupportInitialize)gridStartbauwerke).BeginInit();
      tabControl.SuspendLayout();
      tabPageDurchleitung.SuspendLayout();
      tabPageHauptableitungsweg.SuspendLayout();
      SuspendLayout();
      // btnHelp
      resources.ApplyResources(btnHelp, "btnHelp");
      btnHelp.Name = "btnHelp";
      btnHelp.UseVisualStyleBackColor = true;
      btnHelp.Click += btnHelp_Click;
      // btnCancel
      resources.ApplyResources(btnCancel, "btnCancel");
      btnCancel.DialogResult = DialogResult.Cancel;
      btnCancel.Name = "btnCancel";
      btnCancel.UseVisualStyleBackColor = true;
      btnCancel.Click += btnCancel_Click;
      // tabControl
      tabControl.Controls.Add(tabPageDurchleitung);
      tabControl.Controls.Add(tabPageHauptableitungsweg);
      tabControl.Location = new Point(14, 14);
      tabControl.Size = new Size(933, 462);
      tabControl.Name = "tabControl";
      tabControl.SelectedIndex = 0;
      tabControl.TabIndex = 0;
      // tabPageDurchleitung
      tabPageDurchleitung.Controls.Add(label1);
      tabPageDurchleitung.Controls.Add(btnSelectAll);
      tabPageDurchleitung.Controls.Add(btnInvertSelection);
      tabPageDurchleitung.Controls.Add(btnDiscardSelection);
      tabPageDurchleitung.Controls.Add(c1TrueDBGrid1);
      tabPageDurchleitung.Controls.Add(btnExecuteDurchleitung);
      tabPageDurchleitung.Name = "tabPageDurchleitung";
      tabPageDurchleitung.UseVisualStyleBackColor = true;
      // tabPageHauptableitungsweg
      tabPageHauptableitungsweg.Controls.Add(lblHauptableitungswegInfo);
      tabPageHauptableitungsweg.Controls.Add(lblAbsenkung);
      tabPageHauptableitungsweg.Controls.Add(numAbsenkung);
      tabPageHauptableitungsweg.Controls.Add(lblStartbauwerke);
      tabPageHauptableitungsweg.Controls.Add(gridStartbauwerke);
      tabPageHauptableitungsweg.Controls.Add(btnExecuteHauptableitungsweg);
      tabPageHauptableitungsweg.Name = "tabPageHauptableitungsweg";
      tabPageHauptableitungsweg.UseVisualStyleBackColor = true;
      // c1TrueDBGrid1
      resources.ApplyResources(c1TrueDBGrid1, "c1TrueDBGrid1");
      c1TrueDBGrid1.AllowRowSizing = RowSizingEnum.None;
      c1TrueDBGrid1.Images.Add((Image)resources.GetObject("c1TrueDBGrid1.Images"));
      c1TrueDBGrid1.Name = "c1TrueDBGrid1";
      c1TrueDBGrid1.PreviewInfo.Location = new Point(0, 0);
      c1TrueDBGrid1.PreviewInfo.Size = new Size(0, 0);
      c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75D;
      c1TrueDBGrid1.PrintInfo.MeasurementDevice = PrintInfo.MeasurementDeviceEnum.Screen;
      c1TrueDBGrid1.PrintInfo.MeasurementPrinterName = null;
      c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
      // btnSelectAll
      resources.ApplyResources(btnSelectAll, "btnSelectAll");
      btnSelectAll.Name = "btnSelectAll";
      btnSelectAll.UseVisualStyleBackColor = true;
      btnSelectAll.Click += btnSelectAll_Click;
      // btnInvertSelection
      btnInvertSelection.DialogResult = DialogResult.Cancel;
      resources.ApplyResources(btnInvertSelection, "btnInvertSelection");
      btnInvertSelection.Name = "btnInvertSelection";
      btnInvertSelection.UseVisualStyleBackColor = true;
      btnInvertSelection.Click += btnInvertSelection_Click;
      // btnDiscardSelection
      resources.ApplyResources(btnDiscardSelection, "btnDiscardSelection");
      btnDiscardSelection.Name = "btnDiscardSelection";
      btnDiscardSelection.UseVisualStyleBackColor = true;
      btnDiscardSelection.Click += btnDiscardSelection_Click;
      // label1
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // btnExecuteDurchleitung
      btnExecuteDurchleitung.Location = new Point(824, 398);
      btnExecuteDurchleitung.Size = new Size(88, 27);
      btnExecuteDurchleitung.Name = "btnExecuteDurchleitung";
      btnExecuteDurchleitung.TabIndex = 5;
      btnExecuteDurchleitung.UseVisualStyleBackColor = true;
      btnExecuteDurchleitung.Click += btnExecuteDurchleitung_Click;
      // lblHauptableitungswegInfo
      lblHauptableitungswegInfo.Location = new Point(12, 15);
      lblHauptableitungswegInfo.Size = new Size(900, 48);
      lblHauptableitungswegInfo.Name = "lblHauptableitungswegInfo";
      // lblAbsenkung
      lblAbsenkung.AutoSize = true;
      lblAbsenkung.Location = new Point(12, 75);
      lblAbsenkung.Name = "lblAbsenkung";
      // numAbsenkung
      numAbsenkung.DecimalPlaces = 2;
      numAbsenkung.Location = new Point(220, 72);
      numAbsenkung.Size = new Size(90, 23);
      numAbsenkung.Name = "numAbsenkung";
      numAbsenkung.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
      numAbsenkung.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
      numAbsenkung.Value = new decimal(new int[] { 100, 0, 0, 0 });
      numAbsenkung.TabIndex = 1;
      // lblStartbauwerke
      lblStartbauwerke.AutoSize = true;
      lblStartbauwerke.Location = new Point(12, 105);
      lblStartbauwerke.Name = "lblStartbauwerke";
      // gridStartbauwerke
      gridStartbauwerke.AllowRowSizing = RowSizingEnum.None;
      gridStartbauwerke.Location = new Point(12, 125);
      gridStartbauwerke.Size = new Size(900, 265);
      gridStartbauwerke.Name = "gridStartbauwerke";
      gridStartbauwerke.TabIndex = 2;
      // btnExecuteHauptableitungsweg
      btnExecuteHauptableitungsweg.Location = new Point(824, 398);
      btnExecuteHauptableitungsweg.Size = new Size(88, 27);
      btnExecuteHauptableitungsweg.Name = "btnExecuteHauptableitungsweg";
      btnExecuteHauptableitungsweg.TabIndex = 3;
      btnExecuteHauptableitungsweg.UseVisualStyleBackColor = true;
      btnExecuteHauptableitungsweg.Click += btnExecuteHauptableitungsweg_Click;
      // FrmFiktivesZentralbeckenAssistent
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.None;
      CancelButton = btnCancel;
      Controls.Add(tabControl);
      Controls.Add(btnCancel);
      Controls.Add(btnHelp);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "FrmFiktivesZentralbeckenAssistent";
      Load += FrmFiktivesZentralbeckenAssistent_Load;
      ((ISupportInitialize)c1TrueDBGrid1).EndInit();
      ((ISupportInitialize)numAbsenkung).EndInit();
      ((ISupportInitialize)gridStartbauwerke).EndInit();
      tabControl.ResumeLayout(false);
      tabPageDurchleitung.ResumeLayout(false);
      tabPageHauptableitungsweg.ResumeLayout(false);
      tabPageHauptableitungsweg.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }

    /// <summary>
    /// Carries a resource message that btnExecuteDurchleitung_Click shows unchanged, which keeps
    /// failures inside the structure rebuild apart from the general error text.
    /// </summary>
    private class FiktivesZentralbeckenAssistentException : Exception
    {
      public FiktivesZentralbeckenAssistentException(string message) : base(message) { }
    }
  }
}
