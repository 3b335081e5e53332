/*
 * Runs the simulation held by HystemSimulationManager step by step and serves each collected
 * node's surface inflow as an inflow wave. Open changes the parameter set, starts and initializes
 * the simulation, and builds the node list. LeseNaechstenZeitschritt then advances the simulation
 * and all collected nodes together. LeseNaechstenWert reads the current value of a node by its
 * index in that list. Close ends the simulation and can export a copy of the parameter set to the
 * report database. Open must run before stepping or reading, since the simulation and node list
 * are created only there.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Evdania.Extran.Data.ExtranIO
{
  public class ImportWelleDirekt : ImportWelleBasis
  {
    #region Fields

    /// <summary>
    /// Parameter set passed in by the caller; Open overwrites several of its fields, so the
    /// caller's object is changed.
    /// </summary>
    private HystemParametersatzDO hyspar;
    /// <summary>
    /// Created in Open and set back to null by Close; exposed through HystemSimulation.
    /// </summary>
    private HystemSimulationManager simulation;

    #endregion


    #region Constructors

    /// <summary>
    /// The base gets an empty string as its first argument; hyspar is only stored here and all
    /// setup waits for Open.
    /// </summary>
    public ImportWelleDirekt(HystemParametersatzDO hyspar, EvdaniaSystem system)
      : base("", system)
    {
      this.hyspar = hyspar;
    }

    #endregion


    #region Methods

    public HystemSimulationManager HystemSimulation => simulation;

    public override void Open(bool firstStep, int nrWelle, bool mitGuete = true)
    {
      // Stored so that LeseNaechstenWert and each node's step use this wave index into
      // OberflaechenZuflussWelle.
      nummerWelle = nrWelle;

      //Zeitpunkt für die Systemzustandsdatei löschen
      hyspar.IntervallSystemzustand = null;

      //Datei mit dem Systemzustand am Ende der Simulation wird nicht mehr zurückgeschrieben
      hyspar.FinalHotStart = null;

      //Pfad für zu benutzende Systemzustandsdatei
      hyspar.SystemzustandsdateiStart = null;

      HystemProgramManager.PrepareHyspar(extranSystem, hyspar);

      simulation = new HystemSimulationManager();
      simulation.SuppressCSVOutput = false;
      simulation.CreateReportDb = true;

      simulation.KeyExtranSystem = extranSystem.KeySystem;

      // If a first Extran parameter set exists, its start time overrides the one in hyspar;
      // otherwise hyspar keeps its own.
      var param = extranSystem.GetFirst<ExtranParametersatzDO>();
      if (param != null)
      {
        hyspar.SimulationAnfang = param.SimulationAnfang;
      }

      simulation.Open(hyspar);

      // A failed initialization aborts Open with an exception.
      if (!simulation.InitSimulation())
      {
        throw new EvdaniaIoException("FEHLER");
      }

      // The wave bounds are read after the possible override, so welleAnfang matches the Extran
      // start time.
      welleAnfang = hyspar.SimulationAnfang;
      welleEnde = hyspar.SimulationEnde;

      knotenliste = extranSystem.GetList<KnotenDO>(s => s.Oberflaechenanschluss && s.CanSimulate);

      // Upper and lower shafts of each treatment structure's edge are added if they can be
      // simulated. The HashSet and the Union below keep each node once, so a shaft that is both
      // surface-connected and on such an edge appears only once. Union keeps the first list's
      // order and appends the new nodes, and that order fixes the indices used by
      // LeseNaechstenWert.
      HashSet<KnotenDO> list = new HashSet<KnotenDO>();
      foreach (RegenwasserbehandlungDO r in extranSystem.GetList<RegenwasserbehandlungDO>())
      {
        if (r.HaltungRef != null)
        {
          if (r.HaltungRef.SchachtObenRef.CanSimulate)
          {
            list.Add(r.HaltungRef.SchachtObenRef);
          }
          if (r.HaltungRef.SchachtUntenRef.CanSimulate)
          {
            list.Add(r.HaltungRef.SchachtUntenRef);
          }
        }
      }

      knotenliste = new List<KnotenDO>(knotenliste.Union(list));
      stoffliste = extranSystem.GetList<StoffgroesseDO>();

      // With firstStep the simulation advances once right away, so the first values are ready to
      // read.
      if (firstStep)
      {
        LeseNaechstenZeitschritt(DateTime.MinValue);
      }
    }

    public override double LeseNaechstenWert(int index)
    {
      // A missing value reads as 0.
      return knotenliste[index].OberflaechenZuflussWelle[nummerWelle].GetValueOrDefault();
    }

    public override int GetTimeStep()
    {
      return hyspar.Zeitschrittlaenge;
    }

    public override double LeseNaechstenStoffWert(int index, string stoff)
    {
      return base.LeseNaechstenStoffWert(index, stoff);
    }

    public override DateTime LeseNaechstenZeitschritt(DateTime simzeitpunkt)
    {
      // After the end is reached, further calls return the last time without stepping again.
      if (m_Ende)
      {
        return aktuellerZeitpunkt;
      }

      // When StepSimulation reports no further step, the end flag is set, but the nodes are still
      // advanced once below.
      if (!simulation.StepSimulation())
        m_Ende = true;

      // Nodes advance in parallel, so WelleNaechsterZeitschritt runs concurrently on different
      // nodes.
      Parallel.ForEach(knotenliste, k => {
        if (k.CanSimulate)
        {
          k.WelleNaechsterZeitschritt(nummerWelle);
        }
      });

      if (!m_Ende)
      {
        vorherigerZeitpunkt = aktuellerZeitpunkt;
        aktuellerZeitpunkt = simulation.AktuellerZeitpunkt;
        // If the simulation runs past the planned end, WelleEnde is moved out to the current time.
        if (WelleEnde < aktuellerZeitpunkt)
        {
          WelleEnde = aktuellerZeitpunkt;
        }
      }

      return aktuellerZeitpunkt;
    }

    public override void Close()
    {
      Close(true);
    }

    public override void Close(bool copyHyspar)
    {
      // The null check and the reset make a second Close skip the simulation shutdown.
      if (simulation != null)
      {
        simulation.FinishSimulation();
        simulation.Close();
        simulation = null;
      }
      // The parameter set is copied through HysParParametersatzDO and converted back, keeping its
      // original name, and then exported. Nothing is written unless the report database is open
      // and copyHyspar is true.
      if (ExtranSystem.ReportDatabase.IsOpen & copyHyspar)
      {
        var newhysparDO = hyspar.Copy<HysParParametersatzDO>().Convert<HystemParametersatzDO>();
        newhysparDO.Name = hyspar.Name;
        newhysparDO.ExportToResultDB(ExtranSystem.ReportDatabase);
      }
    }
    #endregion
  }
}
