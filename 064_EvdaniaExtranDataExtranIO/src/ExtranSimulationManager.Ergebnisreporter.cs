/*
 * Packs the simulation's network state into report objects and hands them to every registered
 * result reporter. StammdatenUebertragen sends static master data for edges and nodes. Along the
 * way it fills in and caches full-flow values on pipes and derived values on nodes.
 * ReportDatenUebertragen runs per report time: it calls WaitForReporter, reads current values for
 * edges, structures and nodes, rounds them to configured precisions and starts reportCaller on a
 * background task stored in reportCallerTask. Both methods return at once when ergebnisReporter is
 * empty.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using static Evdania.Business.Framework.Configuration;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Data.ExtranIO;

public partial class ExtranSimulationManager : ExtranManager {

  #region Methoden

  #region ReportHandling

  /// <summary>
  /// Datenübertragung der Stammdaten Kanten und Knoten
  /// </summary>
  private void StammdatenUebertragen() {
    // geht nur wenn Ergebnis-Reporter registriert sind
    if(!ergebnisReporter.Any()) return;

    // The whole list is built before any reporter receives it, so reporters see all edges in one
    // call.
    List<StammdatenElement> stammdatenElementListe = new List<StammdatenElement>();
    // Alle Elemente durchgehen
    foreach (KanteDO k in kantenListe) {
      StammdatenElement stammdaten = new StammdatenElement();
      // The element is added before its fields are set; it is the same object, so the later
      // assignments still reach the list.
      stammdatenElementListe.Add(stammdaten);
      stammdaten.bezeichnung = k.Name;
      stammdaten.schachtOben = k.SchachtOben;
      stammdaten.schachtUnten = k.SchachtUnten;
      // Only edges of type KanteSohleDO carry sole heights; for other edges sohleOben and
      // sohleUnten keep their defaults.
      if (k is KanteSohleDO) {
        stammdaten.sohleOben = (k as KanteSohleDO).SohlhoeheObenOr0;
        stammdaten.sohleUnten = (k as KanteSohleDO).SohlhoeheUntenOr0;
      }
      if (k is RohrDO rohr) {
        // Geometrie1 is multiplied by 1000, so a value of 0.3 is reported as 300.
        stammdaten.profilhoehe = rohr.Geometrie1 * 1000;
        stammdaten.haltungslaenge = rohr.Laenge;
        if (rohr.DTO != null) {
          IRohrDTO rohrdto = rohr.DTO as IRohrDTO;
          // OpenGeoSys-Kopplung: berechneten Wert Qvoll nicht ändern, nur Übertragung auf GUI mit Genauigkeit
          if(!rohr.DurchflussVollfuellung.HasValue) {
            // With no cached value, the DTO value is rounded and written back to the pipe, so
            // later calls take the else branch. For example, 0.123456 at precision 3 becomes 0.123
            // in both the report and the pipe.
            stammdaten.qVoll = Math.Round(rohrdto.DurchflussVollfuellung, Cfg.ExtranIO.GenauigkeitDurchfluss);
            rohr.DurchflussVollfuellung = stammdaten.qVoll;
          } else {
            // An existing value is only rounded for the report; the pipe keeps its stored value
            // unchanged.
            stammdaten.qVoll = Math.Round(rohr.DurchflussVollfuellung.Value, Cfg.ExtranIO.GenauigkeitDurchfluss);
          }

          if(!rohr.GeschwindigkeitVollfuellung.HasValue) {
            stammdaten.vVoll = Math.Round(rohrdto.GeschwindigkeitVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
            rohr.GeschwindigkeitVollfuellung = stammdaten.vVoll;
          } else {
            stammdaten.vVoll = Math.Round(rohr.GeschwindigkeitVollfuellung.Value, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
          }

          // Berechnung Querschnitt (F_Voll) und hydraulischer Radius (Ar_Voll)
          if(!rohr.Querschnitt.HasValue) {
            // Cross-section and hydraulic radius are set together, guarded only by Querschnitt,
            // and both use the velocity precision.
            rohr.Querschnitt = Math.Round(rohrdto.FlaecheVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
            rohr.HydraulischerRadius = Math.Round(rohrdto.HydraulischerRadius, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
          }
          // Marked modified for every pipe with a DTO, whether or not a value was written above.
          k.SetModified();
        }
      }
    }
    // Ergebnis-Reporter: StammdatenElement übertragen
    ergebnisReporter.ForEach(r => r.StammdatenElement(stammdatenElementListe));

    List<StammdatenKnoten> stammdateKnotenListe = new List<StammdatenKnoten>();
    // Alle Elemente durchgehen

    foreach (KnotenDO k in knotenListe) {
      StammdatenKnoten stammdaten = new StammdatenKnoten();
      stammdateKnotenListe.Add(stammdaten);
      stammdaten.bezeichnung = k.Name;
      stammdaten.sohlhoehe = k.Sohlhoehe;
      // Must run before Scheitelhoehe is read, or the report would carry the previous crest
      // height.
      k.BerechneScheitelhoehe();
      stammdaten.scheitelhoehe = k.Scheitelhoehe;
      stammdaten.gelaendehoehe = k.Gelaendehoehe;
      if (k.DTO != null) {
        // The overflow area is copied onto the node object only; it does not go into the report
        // element.
        if(k is SchachtDO) {
          (k as SchachtDO).Ueberstauflaeche = (k.DTO as IKnotenDTO).Ueberstauflaeche;
        }

        // Full-fill volume comes from the DTO for the depth between full-fill height and sole,
        // e.g. 105.0 - 100.0 = 5.0 passed to GetVolume.
        if (k is SpeicherbauwerkDO && k.DTO != null) {
          (k as SpeicherbauwerkDO).VolumenVollfuellung = ((ISpeicherbauwerkDTO)(k as SpeicherbauwerkDO).DTO).GetVolume((k as SpeicherbauwerkDO).HoeheVollfuellung - (k as SpeicherbauwerkDO).Sohlhoehe);
        }
      }
    }
    // Ergebnis-Reporter: StammdatenKnoten übertragen
    ergebnisReporter.ForEach(r => r.StammdatenKnoten(stammdateKnotenListe));
  }

  /// <summary>
  /// An environment variable overrides the configured flow precision: "4" gives 4, while unset,
  /// empty or non-integer text such as "abc" falls back to Cfg.ExtranIO.GenauigkeitDurchfluss.
  /// </summary>
  private static int GetGenauigkeitDurchfluss() {
    string env = Environment.GetEnvironmentVariable(GenauigkeitDurchflussEnvVar);
    if(!string.IsNullOrEmpty(env) && int.TryParse(env, out int result)) {
      return result;
    }

    return Cfg.ExtranIO.GenauigkeitDurchfluss;
  }

  /// <summary>
  /// Universelle Datenübertragung
  /// </summary>
  /// <param name="zeitpunkt">Uhrzeit</param>
  private void ReportDatenUebertragen(DateTime zeitpunkt, ReportState status, bool nurEreignisbilanzierung, double laengeZeitschrittMin, double laengeZeitschrittMax) {
    // geht nur wenn Ergebnis-Reporter registriert sind
    if(!ergebnisReporter.Any()) return;

    // Runs before any new lists are built; each call then fills fresh lists, so the background
    // task started last time never shares them with this call.
    WaitForReporter();

    // Capacity covers both running and event-only edges, which are added to this single list.
    List<LaufendeDatenKante> laufendeKantenListe = new List<LaufendeDatenKante>(kantenListeLaufend.Count + kantenListeEreignis.Count);

    #region Kanten

    // LaufendeDaten für alle Elemente durchgehen
    foreach (KanteDO k in kantenListeLaufend) {
      LaufendeDatenKante daten = new LaufendeDatenKante();
      laufendeKantenListe.Add(daten);
      IKanteDTO dto = k.DTO as IKanteDTO;
      daten.bezeichnung = k.Name;
      daten.id = k.Id;
      if(nurEreignisbilanzierung){
        daten.nurBilanz = true;
      }
      if (dto != null) {
        // Refreshes the DTO before its properties are read; without it the values below could
        // belong to an earlier step.
        dto.GetCurrentData();
        daten.durchfluss = Math.Round(dto.Durchfluss, GenauigkeitDurchfluss);
        daten.geschwindigkeit = Math.Round(dto.Geschwindigkeit, GenauigkeitGeschwindigkeit);

        daten.wasserstandOben = Math.Round(dto.WasserstandOben, GenauigkeitWasserstand);
        daten.wasserstandUnten = Math.Round(dto.WasserstandUnten, GenauigkeitWasserstand);
        daten.wasserstand = Math.Round(dto.Wasserstand, GenauigkeitWasserstand);
        // Utilisation and Froude number are rounded with the flow precision, not a separate one.
        daten.auslastung = Math.Round(dto.Auslastung, GenauigkeitDurchfluss);
        daten.froude = Math.Round(dto.Froude, GenauigkeitDurchfluss);
        daten.flowClass = dto.FlowClass;
        daten.rueckstauVerhaeltnis = dto.Rueckstauverhaeltnis;
        daten.status = dto.Status;
        // Balances start as null and are only set when event balancing is on and
        // CheckEreignistrennung agrees; the finish flag makes the check aware of the end of
        // simulation.
        daten.ereignisbilanz = null;
        daten.ereignisbilanzstoff = null;
        if(k.Ereignisbilanzierung && k.CheckEreignistrennung(gueteSimulation, stoffliste, status == ReportState.FinishSimulation)) {
          daten.ereignisbilanz = k.AktuelleBilanz;
          if(gueteSimulation) {
            daten.ereignisbilanzstoff = k.AktuelleBilanzStoff;
          }
        }
        if(gueteSimulation){
          // The counter matches each substance's position in stoffliste to its concentration
          // index; every concentration is rounded to 2 decimals.
          int s = 0;
          stoffliste.ForEach(p => { daten.stoffkonzentration.Add(Math.Round(dto.StoffkonzentrationGet(s), 2)); s++; });
        }
        // OpenGeoSys-Kopplung: Sonderbehandlung, kann später verallgemeinert werden
        if(openGeoSysKopplungAktiv && k is RohrDO) {
          // Groundwater inflow is reported only for pipes and only while the OpenGeoSys coupling
          // is active.
          daten.grundwasser = Math.Round((k as RohrDO).Grundwasserzufluss, GenauigkeitDurchfluss);
        }
        // Abweichung
        if(k.Abweichung != null) {
          // The deviation tracker gets the rounded flow set just above, so durchfluss has a value
          // here.
          k.Abweichung.AddWert(zeitpunkt, daten.durchfluss.Value);
        }
      }
    }
    // Sonderbehandlung Ereignisbilanzen - kann evtl. verallgemeinert werden
    if(kantenListeEreignis.Count > 0) {
      // Event-only edges get name, id, the nurBilanz flag and balances, but no hydraulic values
      // and no GetCurrentData call.
      foreach(KanteDO k in kantenListeEreignis) {
        LaufendeDatenKante daten = new LaufendeDatenKante();
        laufendeKantenListe.Add(daten);
        daten.nurBilanz = true;
        IKanteDTO dto = k.DTO as IKanteDTO;
        daten.bezeichnung = k.Name;
        daten.id = k.Id;
        if(dto != null) {
          daten.ereignisbilanz = null;
          daten.ereignisbilanzstoff = null;
          if(k.Ereignisbilanzierung && k.CheckEreignistrennung(gueteSimulation, stoffliste, status == ReportState.FinishSimulation)) {
            daten.ereignisbilanz = k.AktuelleBilanz;
            if(gueteSimulation) {
              daten.ereignisbilanzstoff = k.AktuelleBilanzStoff;
            }
          } 
        }
      }
    }

    #endregion

    #region Bauwerke

    // Event-only structures are added first, then running structures, so reporters see them in
    // that order.
    List<LaufendeDatenBauwerke> laufendeBauwerkeListe = new List<LaufendeDatenBauwerke>(bauwerkeListeLaufend.Count + bauwerkListeEreignis.Count);

    // LaufendeDaten für alle Elemente durchgehen ERGÄNZUNG DER BAUWERKE
    // Sonderbehandlung Ereignisbilanzen - kann vielleicht verallgemeinert werden
    if (bauwerkListeEreignis.Count > 0) {
      foreach (BauwerkDO b in bauwerkListeEreignis) {
        LaufendeDatenBauwerke daten = new LaufendeDatenBauwerke();
        laufendeBauwerkeListe.Add(daten);
        daten.nurBilanz = true;
        IBauwerkDTO dto = b.DTO as IBauwerkDTO;
        daten.bezeichnung = b.Name;
        daten.id = b.Id;
        if (dto != null) {
          // Every event category is reset to null first, so categories whose check fails still
          // appear as empty entries.
          foreach (EBauwerkEreignis wert in BauwerkDO.EreignisKategorie)
            daten.ereignisbilanz[wert] = null;
          if (b.Ereignisbilanzierung) {
            foreach (EBauwerkEreignis wert in BauwerkDO.EreignisKategorie) {
              if (b.CheckEreignistrennung(wert, status == ReportState.FinishSimulation))
                daten.ereignisbilanz[wert] = b.AktuelleBilanz[wert];
            }
          }
        }
      }
    }
    foreach (BauwerkDO b in bauwerkeListeLaufend) {
      LaufendeDatenBauwerke daten = new LaufendeDatenBauwerke();
      laufendeBauwerkeListe.Add(daten);
      IBauwerkDTO dto = b.DTO as IBauwerkDTO;
      daten.bezeichnung = b.Name;
      daten.id = b.Id;
      if (nurEreignisbilanzierung) {
        daten.nurBilanz = true;
      }
      // Running structures without a DTO or without event balancing leave their balance dictionary
      // untouched.
      if (dto != null && b.Ereignisbilanzierung) {
        foreach (EBauwerkEreignis wert in BauwerkDO.EreignisKategorie) {
          daten.ereignisbilanz[wert] = null;
          if (b.CheckEreignistrennung(wert, status == ReportState.FinishSimulation))
            daten.ereignisbilanz[wert] = b.AktuelleBilanz[wert];
        }
      }
    }

    #endregion

    #region Knoten

    List<LaufendeDatenKnoten> laufendeKnotenListe = new List<LaufendeDatenKnoten>(knotenListeLaufend.Count);

    // LaufendeDaten für alle Elemente durchgehen
    if (!nurEreignisbilanzierung) {
      foreach (KnotenDO k in knotenListeLaufend) {
        LaufendeDatenKnoten daten = new LaufendeDatenKnoten();
        laufendeKnotenListe.Add(daten);
        IKnotenDTO dto = k.DTO as IKnotenDTO;
        daten.bezeichnung = k.Name;
        daten.id = k.Id;
        if (dto != null) {
          dto.GetCurrentData();
          daten.wasserstand = Math.Round(dto.Wasserstand, GenauigkeitWasserstand);
          daten.ueberstauvolumen = Math.Round(dto.UeberstauVolumen, GenauigkeitDurchfluss);
          daten.volumen = Math.Round(dto.Volumen, GenauigkeitDurchfluss);
          // Inflow is the sum of surface, dry-weather and external inflow, e.g. 0.2 + 0.05 + 0.1 =
          // 0.35.
          daten.zufluss = Math.Round(dto.Oberflaechenzufluss + dto.TrockenwetterZufluss + dto.ExternerZufluss, GenauigkeitDurchfluss);
          daten.durchfluss = Math.Round(dto.Zufluss, GenauigkeitDurchfluss);
          daten.ueberfluss = Math.Round(dto.AktuellerAbfluss, GenauigkeitDurchfluss);
          daten.oberflaeche = Math.Round(dto.Oberflaeche, GenauigkeitDurchfluss);
          daten.onlineAnpassung = Math.Round(dto.OnlineAnpassungVolumen, GenauigkeitDurchfluss);

          if(gueteSimulation){
            int s = 0;
            stoffliste.ForEach(p => { daten.stoffkonzentration.Add(Math.Round(dto.StoffkonzentrationGet(s), 2)); s++; });
          }
          // 2D exchange nodes get a nested block. Its water level is shifted by the node sole,
          // e.g. 1.2 + 98.5 = 99.7; other nodes get null.
          if(dto.ExchangeNodeRiso) {
            daten.extran2D = new LaufendeDatenKnoten2D();
            daten.extran2D.zuflussBilanz = Math.Round(dto.ExchangeNodeRisoBilanzInExternal, GenauigkeitDurchfluss);
            daten.extran2D.abflussBilanz = Math.Round(dto.ExchangeNodeRisoBilanzOutExternal, GenauigkeitDurchfluss);
            daten.extran2D.wasserstand = Math.Round(dto.ExchangeNodeRisoWaterLevel + k.Sohlhoehe, GenauigkeitWasserstand);
            daten.extran2D.zufluss = Math.Round(dto.ExchangeNodeRisoInflow, GenauigkeitDurchfluss);
            // Outflow adds the vertical and horizontal exchange outflows before rounding.
            daten.extran2D.abfluss = Math.Round(dto.ExchangeNodeRisoOutflow + dto.ExchangeNodeRisoOutflowHorizontal, GenauigkeitDurchfluss);
          } else {
            daten.extran2D = null;
          }
          // Abweichung
          if(k.Abweichung != null) {
            k.Abweichung.AddWert(zeitpunkt, daten.wasserstand.Value);
          }
        }
      }
    }

    ZustandSimulation zustandSimulation = new ZustandSimulation() { ZeitschrittAusgabeintervallMin = laengeZeitschrittMin, ZeitschrittAusgabeintervallMax = laengeZeitschrittMax };
    // The lambda ignores its parameters and passes the captured time, lists and simulation state
    // to reportCaller.
    Action<DateTime, List<LaufendeDatenKante>, List<LaufendeDatenKnoten>, List<LaufendeDatenBauwerke>> reportAction = (zp, lftKante, lfdKnoten, lfdBauwerk) => reportCaller(zeitpunkt, laufendeKantenListe, laufendeKnotenListe, laufendeBauwerkeListe, zustandSimulation);
    // The report runs on the thread pool and the method returns without waiting; the task is kept
    // in reportCallerTask.
    reportCallerTask = Task.Run(() => reportAction(zeitpunkt, laufendeKantenListe, laufendeKnotenListe, laufendeBauwerkeListe));

    #endregion
  }

  #endregion

  #endregion
}
