/*
 * Runs a configurable set of checks over the model objects held by an EvdaniaSystem and collects
 * each finding in a result list, which is exposed through a read-only property. A caller sets the
 * Mit* flags and thresholds, assigns DsTiefpunkte and DsHochpunkte (each with tables "Knoten" and
 * "Kante"), then calls Start. Start clears every result list and both DataSets, then runs each
 * enabled check in a fixed order. The node check walks each KnotenDO's references to count the
 * edges at both ends and to compare bottom heights between edges. It also writes nodes whose edges
 * all touch them at the same end into the two DataSets. The nested classes wrap model objects as
 * row-like result records whose properties mostly read through to the wrapped object, so they show
 * its current values rather than a snapshot.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Evdania.Gis.Algorithms;
using Evdania.Extran.Data.ExtranIO;
using System.Linq;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
  public class ModellPruefung
  {
    /// <summary>
    /// The model every check reads from. It is set once by the constructor and is also lent to an
    /// ExtranIOManager during the time-step check.
    /// </summary>
    private EvdaniaSystem system;
    /// <summary>
    /// Each result list is cleared at the top of Start and filled by exactly one check. The Liste*
    /// properties return these same instances, so a caller holding one sees it emptied and refilled
    /// on the next Start.
    /// </summary>
    private List<KnotenDO> lstEinzelknoten = new List<KnotenDO>();
    private List<AbsturzAufsprung> lstAbstuerze = new List<AbsturzAufsprung>();
    private List<AbsturzAufsprung> lstAufspruenge = new List<AbsturzAufsprung>();
    private List<ExtranZeitschritt> lstExtranZeitschritte = new List<ExtranZeitschritt>();
    private List<Regelverletzung> lstRegelverletzung = new List<Regelverletzung>();
    private List<HaltungslaengeAbweichung> lstHaltungslaenge = new List<HaltungslaengeAbweichung>();
    private List<NullKoordinate> lstNullKoordinate = new List<NullKoordinate>();
    private List<SammelGruppeUneindeutig> lstSammelgruppeEindeutig = new List<SammelGruppeUneindeutig>();
    /// <summary>
    /// Unlike the other lists, this one is replaced rather than filled: CheckDuplicates assigns the
    /// list returned by FindSurrounding, so a reference fetched before a run no longer matches the
    /// field afterwards.
    /// </summary>
    private List<(KnotenDO,KnotenDO)> lstDoppelteSchaechte = new List<(KnotenDO, KnotenDO)>();

    public ModellPruefung(EvdaniaSystem system)
    {
      this.system = system;
    }

    /// <summary>
    /// Must be assigned before Start, even when the node check is off, because Start clears its
    /// "Kante" and "Knoten" tables unconditionally. CheckKnoten adds "Name" rows to "Knoten" and
    /// "Name"/"Schacht" rows to "Kante" for nodes referenced only as SchachtUntenRef by two or more
    /// edges.
    /// </summary>
    public DataSet DsTiefpunkte
    {
      get; set;
    }

    /// <summary>
    /// Same table layout as DsTiefpunkte, filled for nodes referenced only as SchachtObenRef by two
    /// or more edges.
    /// </summary>
    public DataSet DsHochpunkte
    {
      get; set;
    }

    /// <summary>
    /// An arriving profile edge's SohlhoeheUntenOr0 must exceed a leaving edge's SohlhoeheObenOr0
    /// by strictly more than this value to be recorded in ListeAbstuerze. Example: 102.50 against
    /// 102.00 with a threshold of 0.30 gives 0.50 &gt; 0.30, so the pair is recorded.
    /// </summary>
    public double GrenzwertAbsturz
    {
      get; set;
    }

    /// <summary>
    /// The leaving edge's SohlhoeheObenOr0 must exceed the arriving edge's SohlhoeheUntenOr0 plus
    /// this value. This is only tested when the Absturz condition for the same pair failed.
    /// </summary>
    public double GrenzwertAufsprung
    {
      get; set;
    }

    /// <summary>
    /// Largest amount by which the configured step may exceed the rounded CourantTime. Example:
    /// configured 2.0, computed 1.2, limit 0.5 gives 0.8 &gt; 0.5, so the set is flagged. While the
    /// limit is zero or positive, a configured step below the computed one is not flagged.
    /// </summary>
    public double GrenzwertExtranZeitschritt
    {
      get; set;
    }
    /// <summary>
    /// Passed unchanged to the FindSurrounding constructor when the duplicate search runs.
    /// </summary>
    public double DuplicateDistance
    {
      get; set;
    }

    /// <summary>
    /// Each Mit* flag enables one check in Start. As auto-properties they start false, so Start
    /// only clears results until at least one flag is set.
    /// </summary>
    public bool MitDuplicateDistance
    {
      get; set;
    }

    public bool MitExtranZeitschritt
    {
      get; set;
    }

    public bool MitRegeln
    {
      get; set;
    }

    public bool MitKnotenUntersuchung
    {
      get; set;
    }

    public bool MitHaltungslaenge
    {
      get; set;
    }

    public bool Mit0Koordinaten
    {
      get; set;
    }

    public bool MitSammelGruppeEindeutig
    {
      get; set;
    }

    /// <summary>
    /// Looked up by name as a MetagruppeDO. An empty or whitespace value, or a name with no match,
    /// shows a message box and ends that check with no results.
    /// </summary>
    public string SammelGruppeEindeutig_SammelGruppenBezeichnung
    {
      get; set;
    }


    /// <summary>
    /// Tolerance for the absolute difference between RohrDO.Laenge and BerechneteLaenge; only a
    /// strictly larger difference is recorded.
    /// </summary>
    public double AbweichungHaltungslaenge
    {
      get; set;
    }

    /// <summary>
    /// Every result starts empty on each call, so findings from an earlier run never accumulate.
    /// Each check below runs synchronously. An exception thrown inside one check leaves Start, so
    /// the checks after it produce nothing for that run.
    /// </summary>
    public void Start()
    {
      lstEinzelknoten.Clear();
      lstAbstuerze.Clear();
      lstAufspruenge.Clear();
      lstExtranZeitschritte.Clear();
      lstRegelverletzung.Clear();
      lstHaltungslaenge.Clear();
      lstNullKoordinate.Clear();
      lstSammelgruppeEindeutig.Clear();
      lstDoppelteSchaechte.Clear();
      DsTiefpunkte.Tables["Kante"].Clear();
      DsTiefpunkte.Tables["Knoten"].Clear();

      DsHochpunkte.Tables["Kante"].Clear();
      DsHochpunkte.Tables["Knoten"].Clear();

      if (MitKnotenUntersuchung)
      {
        KnotenUntersuchen();
      }

      if (MitExtranZeitschritt)
      {
        CheckExtranZeitschritt();
      }

      if (MitRegeln)
      {
        CheckRegeln();
      }

      if (MitHaltungslaenge)
      {
        CheckHaltungslaenge();
      }

      if(Mit0Koordinaten)
      {
        Check0Koordinate();
      }

      if (MitSammelGruppeEindeutig)
      {
        CheckSammelGruppeEindeutig();
      }

      if (MitDuplicateDistance)
      {
        CheckDuplicates();
      }
    }

    /// <summary>
    /// Only nodes with both X and Y set are added to the search, so a node lacking either
    /// coordinate can never appear in a duplicate pair.
    /// </summary>
    private void CheckDuplicates()
    {
      List<KnotenDO> lstKnoten = system.GetList<KnotenDO>();
      FindSurrounding<KnotenDO> fs = new FindSurrounding<KnotenDO>(DuplicateDistance);
      foreach(KnotenDO knoten in lstKnoten)
      {
        if(knoten.XKoordinate.HasValue)
        {
          if(knoten.YKoordinate.HasValue)
          {
            fs.Add(knoten.XKoordinate.Value,knoten.YKoordinate.Value,knoten);
          }
        }
      }
      // The pairs come straight from fs.GetSurroundings; this replaces the list instance cleared
      // in Start.
      lstDoppelteSchaechte = fs.GetSurroundings();

    }


    /// <summary>
    /// Pipes without a BerechneteLaenge are skipped. Example: Laenge 50.0, BerechneteLaenge 50.4,
    /// tolerance 0.25 gives |50.4 - 50.0| = 0.4 &gt; 0.25, so the pipe is recorded, and its
    /// record's Abweichung later reads -0.4.
    /// </summary>
    private void CheckHaltungslaenge()
    {
      List<RohrDO> lstRohr = system.GetList<RohrDO>();
      foreach(RohrDO rohr in lstRohr)
      {
        if(rohr.BerechneteLaenge.HasValue)
        {
          if(Math.Abs(rohr.BerechneteLaenge.Value-rohr.Laenge)>AbweichungHaltungslaenge)
          {
            lstHaltungslaenge.Add(new HaltungslaengeAbweichung(rohr));
          }
        }
      }
    }

    /// <summary>
    /// A rule counts as violated only when Parse throws. Every exception type is caught, so one
    /// faulty rule does not stop the remaining rules, and the message is kept for display.
    /// </summary>
    private void CheckRegeln()
    {
      List<RegelDO> lstRegelnDOs = system.GetList<RegelDO>();
      foreach (RegelDO regelDO in lstRegelnDOs)
      {
        try
        {
          regelDO.Parse();
        }
        catch (Exception ex)
        {
          lstRegelverletzung.Add(new Regelverletzung(regelDO, ex.Message));
        }
      }
    }

    /// <summary>
    /// Each parameter set gets its own ExtranSimulationManager that only runs a data check. Its
    /// CourantTime, rounded to three decimals, is compared with the step that the set itself
    /// configures.
    /// </summary>
    private void CheckExtranZeitschritt()
    {
      List<ExtranParametersatzDO> lstExtPar = system.GetList<ExtranParametersatzDO>();
      
      ExtranIOManager parent = new ExtranIOManager();
      parent.ExtranSystem = this.system;

      foreach (ExtranParametersatzDO extPar in lstExtPar)
      {
        var extranThread = new ExtranSimulationManager();
        extranThread.KeyExtranSystem = parent.KeyExtranSystem;
        extranThread.DataCheckOnly(extPar, false, true);

        // CourantTime is read before Close is called on the same manager. Rounding here means the
        // stored value and the comparison both use three decimals.
        double zeitschrittAssistent = Math.Round(extranThread.CourantTime,3);

        extranThread.Close();

        double zeitschrittExtran;
        // With a variable step, the configured minimum is the value compared. MinimalerZeitschritt
        // must then hold a value, since Value on an empty nullable throws
        // InvalidOperationException.
        if (extPar.VariablerZeitschritt)
        {
          zeitschrittExtran = extPar.MinimalerZeitschritt.Value;
        }
        else
        {
          zeitschrittExtran = extPar.SimulationZeitschritt;
        }
        // The difference is signed, so only a configured step larger than the computed one can
        // exceed a non-negative threshold.
        if (zeitschrittExtran - zeitschrittAssistent > GrenzwertExtranZeitschritt)
        {
          lstExtranZeitschritte.Add(new ExtranZeitschritt(extPar, zeitschrittAssistent));
        }
      }
      parent.ExtranSystem = null;
    }

    /// <summary>
    /// Only objects whose exact runtime type is in ShouldThisObjectBeChekedOnNullCoordinates are
    /// examined. An object is recorded when X or Y is null or exactly 0. Example: X = 3500.2, Y = 0
    /// is recorded, while X = 3500.2, Y = 5800.1 is skipped.
    /// </summary>
    private void Check0Koordinate()
    {
      List<ModellObjektDO> lstModellObjektDOs = system.GetList<ModellObjektDO>();
      foreach(ModellObjektDO modellobjekt in lstModellObjektDOs)
      {
        NullKoordinate nc = new NullKoordinate(modellobjekt);
        if(nc != null && nc.ShouldThisObjectBeChekedOnNullCoordinates)
        {
          if(nc.X != null && nc.X != 0 && nc.Y != null && nc.Y != 0)
          {
            continue;
          }
          lstNullKoordinate.Add(new NullKoordinate(modellobjekt));
        }
      }
    }

    private void CheckSammelGruppeEindeutig()
    {
      // Both failure paths show a message box from this method, so running Start with this check
      // enabled needs a UI thread able to show one.
      if (string.IsNullOrWhiteSpace(SammelGruppeEindeutig_SammelGruppenBezeichnung))
      {
        MessageBox.Show(Resources.GruppenPruefungKeineGruppeAusgewaehlt_MsgBox);
        return;
      }
      MetagruppeDO sammelgruppe = system.GetByName<MetagruppeDO>(SammelGruppeEindeutig_SammelGruppenBezeichnung);
      if (sammelgruppe == null)
      {
        MessageBox.Show(Resources.GruppenPruefungKeinEindeutigerGruppenname_Msg);
        return;
      }

      // bisherGesehen holds every id met in any member group so far. bereitsErfasst ensures an id
      // is recorded once even if it turns up in a third or later group. Example: id 7 in groups A,
      // B and C is first seen in A, recorded in B, skipped in C, and ends with GruppenCsv "A, B,
      // C".
      HashSet<int> bisherGesehen = new HashSet<int>();
      HashSet<int> bereitsErfasst = new HashSet<int>();
      HashSet<SammelGruppeUneindeutig> zuUeberpruefendeElemente = new HashSet<SammelGruppeUneindeutig>();

      SammelGruppeUneindeutigHelper sgh = new SammelGruppeUneindeutigHelper();

      foreach (GruppeDO gruppe in sammelgruppe?.Gruppen)
      {
        foreach (ModellObjektDO element in gruppe.GetList<ModellObjektDO>())
        {
          // Every occurrence is registered, the first one included, so the CSV later lists all
          // groups. The helper stores names in a set, so a group name appears once per id.
          sgh.Add(element.Id, gruppe.Name);
          if (bisherGesehen.Contains(element.Id))
          {
            if (!bereitsErfasst.Contains(element.Id))
            {
              zuUeberpruefendeElemente.Add(new SammelGruppeUneindeutig(element));
              bereitsErfasst.Add(element.Id);
            }
          }
          else
          {
            bisherGesehen.Add(element.Id);
          }
        }
      }
      // The CSV is only filled after all groups are walked, because membership for an id is
      // complete only then.
      foreach (SammelGruppeUneindeutig tmp in zuUeberpruefendeElemente)
      {
        tmp.GruppenCsv = sgh.GetCSV(tmp.ID);
      }
      // The record class defines no Equals, so the HashSet compares by reference. bereitsErfasst
      // is what keeps a single record per id, and the order added follows the set's enumeration.
      lstSammelgruppeEindeutig.AddRange(zuUeberpruefendeElemente);
    }

    /// <summary>
    /// Each node is checked on its own; all findings go into the shared result lists and DataSets.
    /// </summary>
    private void KnotenUntersuchen()
    {
      foreach (KnotenDO knoten in system.GetEnum<KnotenDO>())
      {
        CheckKnoten(knoten);
      }
    }

    private void CheckKnoten(KnotenDO knoten)
    {
      // anzahlOben counts edges that reference this node as SchachtObenRef, and anzahlUnten those
      // that reference it as SchachtUntenRef. An edge with both ends at this node increases both
      // counters.
      int anzahlOben = 0;
      int anzahlUnten = 0;
      // Seeded with the opposite extremes so the first Math.Max or Math.Min simply takes the first
      // edge's value.
      double maxSohlKnoten = double.MinValue;
      double minScheitelKanal = double.MaxValue;
      double maxScheitelKanal = double.MinValue;
      foreach (BusinessEntity refObjekt in knoten.ListRefs)
      {
        // Only KanteDO references count toward the two counters; any other referencing object is
        // ignored.
        if (refObjekt is KanteDO)
        {
          KanteDO kante = refObjekt as KanteDO;
          if (kante.SchachtObenRef == knoten)
          {
            anzahlOben++;
            if (kante is KanteProfilDO)
            {
              KanteProfilDO kanteProfil = kante as KanteProfilDO;

              maxSohlKnoten = Math.Max(maxSohlKnoten, kanteProfil.SohlhoeheObenOr0);
              if (kante is RohrDO)
              {
                // For a RohrDO the crown value is its bottom height plus Geometrie1, while a
                // SchieberDO contributes MaximaleHubhoehe as it is.
                minScheitelKanal = Math.Min(minScheitelKanal, kanteProfil.SohlhoeheObenOr0 + kanteProfil.Geometrie1);
                maxScheitelKanal = Math.Max(maxScheitelKanal, kanteProfil.SohlhoeheObenOr0 + kanteProfil.Geometrie1);
              }
              if (kante is SchieberDO)
              {
                minScheitelKanal = Math.Min(minScheitelKanal, (kante as SchieberDO).MaximaleHubhoehe);
                maxScheitelKanal = Math.Max(maxScheitelKanal, (kante as SchieberDO).MaximaleHubhoehe);
              }
            }
          }
          // This is a separate if rather than an else, so an edge with both ends at this node is
          // handled at both ends.
          if (kante.SchachtUntenRef == knoten)
          {
            anzahlUnten++;
            if (kante is KanteProfilDO)
            {
              KanteProfilDO kanteprofil = kante as KanteProfilDO;

              maxSohlKnoten = Math.Max(maxSohlKnoten, kanteprofil.SohlhoeheUntenOr0);
              if (kante is RohrDO)
              {
                minScheitelKanal = Math.Min(minScheitelKanal, kanteprofil.SohlhoeheUntenOr0 + kanteprofil.Geometrie1);
                maxScheitelKanal = Math.Max(maxScheitelKanal, kanteprofil.SohlhoeheUntenOr0 + kanteprofil.Geometrie1);
              }
              if (kante is SchieberDO)
              {
                minScheitelKanal = Math.Min(minScheitelKanal, (kante as SchieberDO).MaximaleHubhoehe);
                maxScheitelKanal = Math.Max(maxScheitelKanal, (kante as SchieberDO).MaximaleHubhoehe);
              }

              // Each arriving profile edge is compared with every other profile edge leaving this
              // node. Example: two arriving and three leaving edges give up to six comparisons,
              // and each pair can land in at most one of the two lists.
              foreach (var anderesRef in knoten.ListRefs)
              {
                if (anderesRef is KanteProfilDO)
                {
                  KanteProfilDO andereKante = anderesRef as KanteProfilDO;
                  // This skips comparing an edge with itself, which matters when both of its ends
                  // reference this node.
                  if (andereKante != kanteprofil)
                  {
                    if (andereKante.SchachtObenRef == knoten)
                    {
                      if (kanteprofil.SohlhoeheUntenOr0 > andereKante.SohlhoeheObenOr0 + GrenzwertAbsturz)
                      {
                        // Absturz
                        lstAbstuerze.Add(new AbsturzAufsprung(knoten, kanteprofil, andereKante));
                      }
                      else if (kanteprofil.SohlhoeheUntenOr0 + GrenzwertAufsprung < andereKante.SohlhoeheObenOr0)
                      {
                        // Aufsprung
                        lstAufspruenge.Add(new AbsturzAufsprung(knoten, kanteprofil, andereKante));
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      // A node referenced by no edge at all is recorded as standing alone.
      if (anzahlUnten == 0 && anzahlOben == 0)
      {
        lstEinzelknoten.Add(knoten);
      }

      // Node with two or more edges at it as SchachtObenRef and none as SchachtUntenRef. One
      // "Knoten" row is written, then one "Kante" row per distinct edge name; the name set drops
      // an edge listed twice in ListRefs or two edges sharing a name.
      if (anzahlOben >= 2 && anzahlUnten == 0)
      {
        DataRow rowKnoten = DsHochpunkte.Tables["Knoten"].NewRow();
        rowKnoten["Name"] = knoten.Name;
        DsHochpunkte.Tables["Knoten"].Rows.Add(rowKnoten);

        var nameKantenliste = new HashSet<string>();
        foreach (BusinessEntity refObjekt in knoten.ListRefs)
        {
          if (refObjekt is KanteDO)
          {
            KanteDO kante = refObjekt as KanteDO;
            if (!nameKantenliste.Contains(kante.Name))
            {
              DataRow rowKante = DsHochpunkte.Tables["Kante"].NewRow();
              rowKante["Name"] = kante.Name;
              rowKante["Schacht"] = knoten.Name;
              DsHochpunkte.Tables["Kante"].Rows.Add(rowKante);

              nameKantenliste.Add(kante.Name);
            }
          }
        }
      }
      
      // Mirror of the block above for nodes reached only as SchachtUntenRef, written into
      // DsTiefpunkte.
      if (anzahlUnten >= 2 && anzahlOben == 0)
      {
        DataRow rowKnoten = DsTiefpunkte.Tables["Knoten"].NewRow();
        rowKnoten["Name"] = knoten.Name;
        DsTiefpunkte.Tables["Knoten"].Rows.Add(rowKnoten);

        var nameKantenliste = new HashSet<string>();
        foreach (BusinessEntity refObjekt in knoten.ListRefs)
        {
          if (refObjekt is KanteDO)
          {
            KanteDO kante = refObjekt as KanteDO;
            if (!nameKantenliste.Contains(kante.Name))
            {
              DataRow rowKante = DsTiefpunkte.Tables["Kante"].NewRow();
              rowKante["Name"] = kante.Name;
              rowKante["Schacht"] = knoten.Name;
              DsTiefpunkte.Tables["Kante"].Rows.Add(rowKante);

              nameKantenliste.Add(kante.Name);
            }
          }
        }
      }

    }

    /// <summary>
    /// Returns the live field, not a copy, so a caller's changes to it are seen by the next reader
    /// until Start clears it.
    /// </summary>
    public List<KnotenDO> ListeEinzelknoten
    {
      get
      {
        return lstEinzelknoten;
      }
    }

    public List<AbsturzAufsprung> ListeAbstuerze
    {
      get
      {
        return lstAbstuerze;
      }
    }
    public List<AbsturzAufsprung> ListeAufspruenge
    {
      get
      {
        return lstAufspruenge;
      }
    }

    public List<ExtranZeitschritt> ListeExtranZeitschritt
    {
      get
      {
        return lstExtranZeitschritte;
      }
    }

    public List<Regelverletzung> ListeRegelverletzungen
    {
      get
      {
        return lstRegelverletzung;
      }
    }

    public List<HaltungslaengeAbweichung> ListeHaltungslaengeAbweichung
    {
      get
      {
        return lstHaltungslaenge;
      }
    }

    public List<NullKoordinate> Liste0Koordinate
    {
      get
      {
        return lstNullKoordinate;
      }
    }

    public List<SammelGruppeUneindeutig> ListeElementeSammelgruppeEindeutig
    {
      get
      {
        return lstSammelgruppeEindeutig;
      }
    }

    public List<(KnotenDO, KnotenDO)> ListeDoppelteSchaechte
    {
      get
      {
        return lstDoppelteSchaechte;
      }
    }

    #region Hilfsklassen 

    /// <summary>
    /// One row per flagged parameter set. Every property except ZeitschrittAssistent reads the
    /// parameter set live, so later edits to the set show up here.
    /// </summary>
    public class ExtranZeitschritt
    {
      private ExtranParametersatzDO extpar;
      private double zeitschrittAssistent;
      public ExtranZeitschritt(ExtranParametersatzDO extpar, double zeitschrittAssistent)
      {
        this.extpar = extpar;
        this.zeitschrittAssistent = zeitschrittAssistent;
      }

      public string Name
      {
        get
        {
          return extpar.Name;
        }
      }

      public bool VariablerZeitschritt
      {
        get
        {
          return extpar.VariablerZeitschritt;
        }
      }
      public double Simulationszeitschritt
      {
        get
        {
          return extpar.SimulationZeitschritt;
        }
      }
      public double? MinimalerZeitschritt
      {
        get
        {
          return extpar.MinimalerZeitschritt;
        }
      }
      public double? CourantFaktor
      {
        get
        {
          return extpar.CourantFaktor;
        }
      }

      public double? Mindesthaltungslaenge
      {
        get
        {
          return extpar.Mindesthaltungslaenge;
        }
      }


      public double? ZeitschrittHaltungsverlaengerung
      {
        get
        {
          return extpar.ZeitschrittRohrverlaengerung;
        }
      }

      public double ZeitschrittAssistent
      {
        get
        {
          // CheckExtranZeitschritt already rounds this value to three decimals, so rounding again
          // leaves it unchanged for records created there.
          return Math.Round(zeitschrittAssistent,3);
        }
      }

      /// <summary>
      /// Recomputes the same signed difference that CheckExtranZeitschritt tested, picking the
      /// minimum or the fixed step the same way. Example: 2.0 - 1.234 gives 0.766.
      /// </summary>
      public double ZeitschrittAbweichung
      {
        get
        {
          double diff;
          if (extpar.VariablerZeitschritt)
          {
            diff = extpar.MinimalerZeitschritt.Value - zeitschrittAssistent;
          }
          else
          {
            diff = extpar.SimulationZeitschritt - zeitschrittAssistent;
          }

          return Math.Round(diff,3);
        }
      }
    }

    /// <summary>
    /// Maps each element id to the set of group names it was found in, so GetCSV can list them
    /// after the scan.
    /// </summary>
    public class SammelGruppeUneindeutigHelper
    {
      private Dictionary<int, HashSet<string>> m_IdUndGruppenDict;
      public SammelGruppeUneindeutigHelper()
      {
        this.m_IdUndGruppenDict = new Dictionary<int, HashSet<string>>();
      }
      /// <summary>
      /// Number of distinct group names registered for the id, or 0 for an id never added.
      /// </summary>
      public int Count(int id)
      {
        if (m_IdUndGruppenDict.ContainsKey(id))
        {
          return m_IdUndGruppenDict[id].Count;
        }
        else
        {
          return 0;
        }
      }
      public void Add(int id, string gruppe)
      {
        if (!m_IdUndGruppenDict.ContainsKey(id))
        {
          m_IdUndGruppenDict.Add(id, new HashSet<string>());
        }
        m_IdUndGruppenDict[id].Add(gruppe);
      }
      /// <summary>
      /// An unknown id yields an empty string. Names are sorted with the default string comparer
      /// before joining, so {"B", "A"} yields "A, B".
      /// </summary>
      public string GetCSV(int id)
      {
        if (!m_IdUndGruppenDict.ContainsKey(id))
        {
          return "";
        }
        List<string> liste = m_IdUndGruppenDict[id].ToList(); liste.Sort();
        return string.Join(", ", liste);
      }
    }
    /// <summary>
    /// Record for one element found in more than one member group. GruppenCsv starts empty and is
    /// filled in after the scan.
    /// </summary>
    public class SammelGruppeUneindeutig
    {
      private ModellObjektDO m_netzElement;
      private string m_GruppenCsv = "";
      private int anzahlInGruppen;
      public SammelGruppeUneindeutig(ModellObjektDO element)
      {
        this.m_netzElement = element;
      }

      public int ID
      {
        get
        {
          return m_netzElement.Id;
        }
      }
      public string Name
      {
        get
        {
          return m_netzElement.Name;
        }
      }

      public string Typ
      {
        get
        {
          return m_netzElement.Objektart;
        }
      }

      public string GruppenCsv
      {
        get { return m_GruppenCsv; }
        set { m_GruppenCsv = value; }
      }

      public int AnzahlInAktuellerGruppe
      {
        get { return anzahlInGruppen; }
        set { anzahlInGruppen = value; }
      }

      public ModellObjektDO Element
      {
        get { return m_netzElement; }
      }
    }

    /// <summary>
    /// Pairs a rule whose Parse threw with that exception's message. All other properties read from
    /// the rule itself.
    /// </summary>
    public class Regelverletzung
    {
      private RegelDO regel;
      private string message;

      public Regelverletzung(RegelDO regel, string msg)
      {
        this.regel = regel;
        this.message = msg;
      }

      public string Name
      {
        get
        {
          return regel.Name;
        }
      }

      public string Kommentar
      {
        get
        {
          return regel.Kommentar;
        }
      }

      public string Inhalt
      {
        get
        {
          return regel.Inhalt;
        }
      }

      public string Message
      {
        get
        {
          return message;
        }
      }

      public bool Aktiv
      {
        get
        {
          return regel.Aktiv;
        }
      }

    }

    /// <summary>
    /// Only created for pipes that have a BerechneteLaenge, which the Value access below depends
    /// on.
    /// </summary>
    public class HaltungslaengeAbweichung
    {
      private RohrDO rohr;

      public HaltungslaengeAbweichung(RohrDO rohr)
      {
        this.rohr = rohr;
      }

      public string Name
      {
        get
        {
          return rohr.Name;
        }
      }

      public double Laenge
      {
        get
        {
          return rohr.Laenge;
        }
      }

      public double BerechneteLaenge
      {
        get
        {
          return rohr.BerechneteLaenge.Value;
        }
      }

      public double Abweichung
      {
        get
        {
          // The sign is Laenge minus BerechneteLaenge, whereas the check compared the absolute
          // difference. Example: 50.0 - 50.4 gives -0.4.
          return Math.Round(Laenge - BerechneteLaenge,2);
        }
      }

      public RohrDO Haltung
      {
        get
        {
          return rohr;
        }
      }
    }

    /// <summary>
    /// One class serves both Absturz and Aufsprung records. The pair is the arriving edge
    /// (zufuehrend) and the leaving edge (abgehend) at the same node.
    /// </summary>
    public class AbsturzAufsprung
    {
      private KnotenDO knoten;
      private KanteProfilDO zufuehrend;
      private KanteProfilDO abgehend;
      public AbsturzAufsprung(KnotenDO knoten, KanteProfilDO zufuehrend, KanteProfilDO abgehend)
      {
        this.knoten = knoten;
        this.zufuehrend = zufuehrend;
        this.abgehend = abgehend;
      }

      public string Knoten
      {
        get
        {
          return knoten.Name;
        }
      }
      public double SohleKnoten
      {
        get
        {
          // This reads the node's own Sohlhoehe, while the record was chosen by comparing only the
          // two edges' heights.
          return knoten.Sohlhoehe;
        }
      }
      public string Zufuehrend
      {
        get
        {
          return zufuehrend.Name;
        }
      }
      public string Abgehend
      {
        get
        {
          return abgehend.Name;
        }
      }
      public double ZufuehrendSohle
      {
        get
        {
          return zufuehrend.SohlhoeheUntenOr0;
        }
      }
      public double AbgehendSohle
      {
        get
        {
          return abgehend.SohlhoeheObenOr0;
        }
      }

      /// <summary>
      /// Positive for records in ListeAbstuerze. Example: 101.80 - 101.20 gives 0.6, and
      /// DifferenzAufsprung for the same pair gives -0.6.
      /// </summary>
      public double DifferenzAbsturz
      {
        get
        {
          return Math.Round(ZufuehrendSohle - AbgehendSohle,3);
        }
      }
      public double DifferenzAufsprung
      {
        get
        {
          return Math.Round(AbgehendSohle - ZufuehrendSohle,3);
        }
      }

    }

    /// <summary>
    /// Wraps two nodes and exposes only their names.
    /// </summary>
    public class DoppelteSchaechte
    {
      private KnotenDO knoten1;
      private KnotenDO knoten2;
      public DoppelteSchaechte(KnotenDO k1, KnotenDO k2)
      {
        knoten1 = k1;
        knoten2 = k2;
      }

      public string Knoten1
      {
        get
        {
          return knoten1.Name;
        }
      }
      public string Knoten2
      {
        get
        {
          return knoten2.Name;
        }
      }
    }

    /// <summary>
    /// Resolves coordinates by comparing the exact runtime type against nine types. A subclass of
    /// any of them, or any other type, gets null for X and Y and false for the check flag.
    /// </summary>
    public class NullKoordinate
    {
      private ModellObjektDO netzElement;

      public NullKoordinate(ModellObjektDO element)
      {
        this.netzElement = element;
      }

      public string Name 
      { 
        get
        {
          return this.netzElement.Name;
        }
      }

      public Type NetzElementType
      {
        get
        {
          return this.netzElement?.GetType();
        }
      }

      /// <summary>
      /// Each branch reads the XKoordinate of the matched type; the Y getter below follows the same
      /// type order.
      /// </summary>
      public double? X
      {
        get
        {
          Type tmp = this.netzElement.GetType();
          if(tmp == typeof(SchachtDO))
          {
            SchachtDO schacht = this.netzElement as SchachtDO;
            return schacht.XKoordinate;
          }

          if(tmp == typeof(SpeicherschachtDO))
          {
            SpeicherschachtDO speicherschacht = this.netzElement as SpeicherschachtDO;
            return speicherschacht.XKoordinate;
          }

          if(tmp == typeof(VersickerungselementDO))
          {
            VersickerungselementDO versickerungselement = this.netzElement as VersickerungselementDO;
            return versickerungselement.XKoordinate;
          }

          if (tmp == typeof(AuslassDO))
          {
            AuslassDO auslass = this.netzElement as AuslassDO;
            return auslass.XKoordinate;
          }

          if(tmp == typeof(AussengebietDO))
          {
            AussengebietDO aussengebiet = this.netzElement as AussengebietDO;
            return aussengebiet.XKoordinate;
          }

          if (tmp == typeof(RegenschreiberDO))
          {
            RegenschreiberDO regenschreiber = this.netzElement as RegenschreiberDO;
            return regenschreiber.XKoordinate;
          }

          if (tmp == typeof(RegenwasserbehandlungDO))
          {
            RegenwasserbehandlungDO regenwasserbehandlung = this.netzElement as RegenwasserbehandlungDO;
            return regenwasserbehandlung.XKoordinate;
          }

          if (tmp == typeof(EinzeleinleiterDO))
          {
            EinzeleinleiterDO einzeleinleiter = this.netzElement as EinzeleinleiterDO;
            return einzeleinleiter.XKoordinate;
          }

          if (tmp == typeof(BauwerkDO))
          {
            BauwerkDO bauwerk = this.netzElement as BauwerkDO;
            return bauwerk.XKoordinate;
          }

          return null;
        }
      }

      public double? Y
      {
        get
        {
          Type tmp = this.netzElement.GetType();
          if (tmp == typeof(SchachtDO))
          {
            SchachtDO schacht = this.netzElement as SchachtDO;
            return schacht.YKoordinate;
          }

          if (tmp == typeof(SpeicherschachtDO))
          {
            SpeicherschachtDO speicherschacht = this.netzElement as SpeicherschachtDO;
            return speicherschacht.YKoordinate;
          }

          if (tmp == typeof(VersickerungselementDO))
          {
            VersickerungselementDO versickerungselement = this.netzElement as VersickerungselementDO;
            return versickerungselement.YKoordinate;
          }

          if (tmp == typeof(AuslassDO))
          {
            AuslassDO auslass = this.netzElement as AuslassDO;
            return auslass.YKoordinate;
          }

          if (tmp == typeof(AussengebietDO))
          {
            AussengebietDO aussengebiet = this.netzElement as AussengebietDO;
            return aussengebiet.YKoordinate;
          }

          if (tmp == typeof(RegenschreiberDO))
          {
            RegenschreiberDO regenschreiber = this.netzElement as RegenschreiberDO;
            return regenschreiber.YKoordinate;
          }

          if (tmp == typeof(RegenwasserbehandlungDO))
          {
            RegenwasserbehandlungDO regenwasserbehandlung = this.netzElement as RegenwasserbehandlungDO;
            return regenwasserbehandlung.YKoordinate;
          }

          if (tmp == typeof(EinzeleinleiterDO))
          {
            EinzeleinleiterDO einzeleinleiter = this.netzElement as EinzeleinleiterDO;
            return einzeleinleiter.YKoordinate;
          }

          if (tmp == typeof(BauwerkDO))
          {
            BauwerkDO bauwerk = this.netzElement as BauwerkDO;
            return bauwerk.YKoordinate;
          }

          return null;
        }
      }
      /// <summary>
      /// The same nine types as X and Y. Only objects returning true here are examined in
      /// Check0Koordinate, so the null fallback of X and Y never reaches that comparison.
      /// </summary>
      public bool ShouldThisObjectBeChekedOnNullCoordinates
      {
        get
        {
          Type tmp = this.netzElement.GetType();
          if (tmp == typeof(SchachtDO) || tmp == typeof(SpeicherschachtDO) ||
            tmp == typeof(VersickerungselementDO) || tmp == typeof(AuslassDO) ||
            tmp == typeof(AussengebietDO) || tmp == typeof(RegenschreiberDO) || 
            tmp == typeof(RegenwasserbehandlungDO) || tmp == typeof(EinzeleinleiterDO) ||
            tmp == typeof(BauwerkDO)
            )
          {
            return true;
          }
          return false;
        }
      }
    }
    #endregion
  }
}
