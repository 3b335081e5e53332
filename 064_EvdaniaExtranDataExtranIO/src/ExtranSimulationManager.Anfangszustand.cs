/*
 * Runs hydraulic checks on single objects, each in its own short-lived simulation. It also
 * collects dry-weather results when the running simulation reports the end of dry weather, and at
 * hot start loads initial states into the simulation objects. CheckRohr and
 * SpeicherschachtGetVolume each build a network of only the object under test, read one result and
 * close that simulation again. The event handlers instead work on the shared simulation and on the
 * kantenListe, knotenListe and stoffliste fields, where a substance's position in stoffliste is
 * the index used for every concentration. After hot start, prognosis measurements are applied as
 * online adjustments. Their per-measurement options fall back to OnlineAdjustmentOptions, which
 * must be set before then, for example by PreparePrognosisTransitionOptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Business.Framework;
using static Evdania.Business.Framework.Configuration;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.ExtranIO
{
  /// <summary>
  /// Verwaltet das Starten von Extran über Simulation.dll
  /// </summary>
  public partial class ExtranSimulationManager : ExtranManager
  {
    /// <summary>
    /// Prüft ein Rohr in PlausibilitätsCheck
    /// </summary>
    /// <param name="rohr">Rohr, das geprüft werden soll</param>
    public void CheckRohr(RohrDO rohr)
    {
      // The four results start empty, and the finally block writes them back on every exit. So an
      // early return or an exception clears flow, velocity and cross-section to null and sets the
      // hydraulic radius to 0.
      double? durchsatz = null;
      double? geschwindigkeit = null;
      double? querschnitt = null;
      double radius = 0;
      try
      {
        // An Error or Fatal entry aborts the check if its category is empty or equals "extran" in
        // any letter case. Entries of any other category do not stop it.
        foreach (KeyValuePair<int, ValidateResult> kvp in rohr.ErrorList)
          if (string.IsNullOrEmpty(kvp.Value.Category) || kvp.Value.Category.ToLower() == "extran")
            if (kvp.Value.Typ == ValidationType.Error || kvp.Value.Typ == ValidationType.Fatal)
              throw new System.InvalidOperationException(string.Format(Resources.DatensatzFehlerhaft, rohr.Name));
        // Without both shaft references no network can be built, so the results stay cleared.
        if (rohr.SchachtObenRef == null || rohr.SchachtUntenRef == null)
          return;
        if (rohr.Geometrie1 < 0.002)
          return; // Berechnen kleiner 2 mm lieferte unsinnige Ergebnisse -> nicht weiter berechnen
        // The as cast gives null for every other profile type, so the support-point check only
        // applies to open special profiles.
        OffenesSonderprofilDO sonderprofil = rohr.SonderprofilbezeichnungRef as OffenesSonderprofilDO;
        if (sonderprofil != null)
          if (!sonderprofil.CheckAnzahlStuetzstellen())
            return; // sonst Absturz

        // This assigns the shared simulation field to a fresh instance from the factory, used only
        // for this one pipe.
        simulation = ExtranFabrik.GetFactory().Simulation;
        Performancehinweise hinweise = new Performancehinweise();
        hinweise.TesteEindeutigkeit = false; // Eindeutigkeit wird in der Performancehinweisklasse getestet,
        // deshalb soll in der Simulation nicht noch mal getestet werden (wäre auch redundant)
        hinweise.AnzahlRohre = 1;
        // The counts describe the minimal network built below: one pipe between its two shafts.
        hinweise.AnzahlSchaechte = 2;
        simulation.PerformanceHinweise = hinweise;
        if (rohr.SonderprofilbezeichnungRef != null)
          simulation.Add(rohr.SonderprofilbezeichnungRef);
        // The profile and both shafts are added before the pipe. The pipe's DTO is kept on the
        // pipe so that Validate and the values below refer to this one-pipe network.
        this.AddSchacht(rohr.SchachtObenRef);
        this.AddSchacht(rohr.SchachtUntenRef);
        rohr.DTO = simulation.Add(rohr);
        rohr.DTO.Validate();
        // The rounding digits come from configuration, and cross-section and hydraulic radius
        // reuse the velocity precision. For example, with 3 digits a flow of 0.12345 becomes
        // 0.123.
        durchsatz = Math.Round(((IRohrDTO)rohr.DTO).DurchflussVollfuellung, Cfg.ExtranIO.GenauigkeitDurchfluss);
        geschwindigkeit = Math.Round(((IRohrDTO)rohr.DTO).GeschwindigkeitVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
        querschnitt = Math.Round(((IRohrDTO)rohr.DTO).FlaecheVollfuellung, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
        radius = Math.Round(((IRohrDTO)rohr.DTO).HydraulischerRadius, Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
        // The instance is released, the field is reset, and the DTO links on the pipe and both
        // shafts are cleared, so no data object keeps pointing into the disposed simulation.
        simulation.Close();
        simulation.Dispose();
        simulation = null;
        rohr.DTO = null;
        if (rohr.SchachtObenRef != null)
          rohr.SchachtObenRef.DTO = null;
        if (rohr.SchachtUntenRef != null)
          rohr.SchachtUntenRef.DTO = null;
      }
      finally
      {
        // This runs on every path, including the early returns and the exception, so values from
        // an earlier check are always replaced.
        rohr.DurchflussVollfuellung = durchsatz;
        rohr.GeschwindigkeitVollfuellung = geschwindigkeit;
        rohr.Querschnitt = querschnitt;
        rohr.HydraulischerRadius = radius;
      }
    }

    /// <summary>
    /// Computes the volume stored up to height hoehe, using a separate simulation that holds only a
    /// clone of a storage shaft or infiltration element; any other storage type gives 0. Height
    /// changes go to the clone, never to speicher. If the ground-level raise does not apply and a
    /// table exists, a full height below the last table key plus Sohlhoehe is raised to that sum.
    /// For example, Sohlhoehe 100 with a last key of 3.5 turns 102 into 103.5.
    /// </summary>
    public double SpeicherschachtGetVolume(SpeicherbauwerkDO speicher, double hoehe)
    {
      IExtranSimulation simulMan = ExtranFabrik.GetFactory().Simulation;
      SpeicherschachtDO schacht = speicher as SpeicherschachtDO;
      VersickerungselementDO versickerung = speicher as VersickerungselementDO;
      SpeicherbauwerkDO clone = null;
      if (schacht != null)
        clone = schacht.Clone<SpeicherschachtDO>();
      else if (versickerung != null)
        clone = versickerung.Clone<VersickerungselementDO>();
      else
        return 0;
      // Höhe außer bei Typ "Geländehöhe" UND "Deckelhöhe" anheben, wenn kleiner als Geländehöhe -> sonst entstehen Probleme in Extran
      if (!(schacht != null && schacht.Typ == ESpeicherschacht.Gelaendehoehe ||
        versickerung != null && versickerung.Typ == EVersickerungselement.Deckelhöhe) &&
        speicher.HoeheVollfuellung < speicher.Gelaendehoehe)
        clone.HoeheVollfuellung = speicher.Gelaendehoehe;
      else if (speicher.Tabelle != null && speicher.Tabelle.Count > 0 &&
        speicher.HoeheVollfuellung < speicher.Tabelle.Last().Key + speicher.Sohlhoehe)
        clone.HoeheVollfuellung = speicher.Tabelle.Last().Key + speicher.Sohlhoehe;
      // The cast picks the Add overload for the element's interface.
      if (schacht != null)
        clone.DTO = simulMan.Add((ISpeicherschacht)clone);
      else
        clone.DTO = simulMan.Add((IVersickerungselement)clone);
      // Unlike CheckRohr, this uses a local instance and never touches the shared simulation
      // field.
      clone.DTO.Validate();
      double vol = ((ISpeicherbauwerkDTO)clone.DTO).GetVolume(hoehe);
      simulMan.Close();
      simulMan.Dispose();
      clone.DTO = null;
      return vol;
    }

    /// <summary>
    /// Reads the current state of every edge and node DTO and stores rounded dry-weather values on
    /// the data objects. It then builds report rows, hands them to every reporter, and finally
    /// records the volume error and the number of dry-weather steps in bilanzDaten.
    /// </summary>
    private void BilanzTrockenwetter()
    {
      IBilanzDTO bilanz = simulation.Bilanz;

      /// Kanten
      List<TrockenDatenKante> listeKanten = new List<TrockenDatenKante>();
      List<KanteStoffTrockenwetter> listeKantenStoffTrockenwetter = new List<KanteStoffTrockenwetter>();
      foreach (KanteDO k in kantenListe)
      {
        // An edge without an IKanteDTO gets zero flow, and zero velocity if it is a pipe. Its
        // water levels stay unset in the row.
        IKanteDTO dtoKante = k.DTO as IKanteDTO;
        TrockenDatenKante dto = new TrockenDatenKante();
        dto.bezeichnung = k.Name;
        if (dtoKante != null)
        {
          // GetCurrentData comes before any property read, so the values below belong to the
          // current step.
          dtoKante.GetCurrentData();
          k.DurchflussTrocken = Math.Round(dtoKante.Durchfluss, GenauigkeitDurchfluss);
          if (k is RohrDO)
          {
            RohrDO rohr = k as RohrDO;
            rohr.GeschwindigkeitTrocken = Math.Round(dtoKante.Geschwindigkeit, GenauigkeitGeschwindigkeit);
            dto.geschwindigkeit = rohr.GeschwindigkeitTrocken;
            rohr.WasserstandObenTrocken = dto.wasserstandOben = Math.Round(dtoKante.WasserstandOben, GenauigkeitWasserstand);
            rohr.WasserstandUntenTrocken = dto.wasserstandUnten = Math.Round(dtoKante.WasserstandUnten, GenauigkeitWasserstand);
          }
        }
        else
        {
          k.DurchflussTrocken = 0;
          if (k is RohrDO)
          {
            (k as RohrDO).GeschwindigkeitTrocken = 0;
            dto.geschwindigkeit = 0;
          }
        }
        dto.durchfluss = k.DurchflussTrocken;
        listeKanten.Add(dto);
        // KanteStoffTrockenwetter
        int stoffIndex = 0;
        // The load rate uses the already rounded dry flow. For example, a concentration of 2.0
        // with a flow of 0.15 gives 0.3. An edge without a DTO still gets one row per substance,
        // with concentration 0.
        foreach (StoffgroesseDO s in stoffliste)
        {
          double konzentration = dtoKante != null ? dtoKante.StoffkonzentrationGet(stoffIndex) : 0;
          stoffIndex++;
          KanteStoffTrockenwetter ks = new KanteStoffTrockenwetter();
          ks.Kante = k.Name;
          ks.Stoff = s.Name;
          ks.Konzentration = konzentration;
          ks.Frachtrate = konzentration * k.DurchflussTrocken;
          listeKantenStoffTrockenwetter.Add(ks);
        }
      }
      // Edge rows go to every reporter. Substance rows reach only reporters that also implement
      // IErgebnisStoff; the null-conditional call skips all others.
      ergebnisReporter.ForEach(delegate (IErgebnis r)
      {
        r.TrockenwetterElement(listeKanten);
      });
      ergebnisReporter.ForEach(delegate (IErgebnis r)
      {
        (r as IErgebnisStoff)?.TrockenwetterStoffElement(listeKantenStoffTrockenwetter);
      });

      /// Knoten
      List<TrockenDatenKnoten> listeKnoten = new List<TrockenDatenKnoten>();
      foreach (KnotenDO k in knotenListe)
      {
        IKnotenDTO dtoKnoten = k.DTO as IKnotenDTO;
        if (dtoKnoten != null)
        {
          dtoKnoten.GetCurrentData();
        }
        TrockenDatenKnoten dto = new TrockenDatenKnoten();
        dto.bezeichnung = k.Name;
        // A node without a DTO gets water level 0. The row's zufluss is the node's constant
        // inflow, not a simulated value.
        k.WasserstandTrocken = dtoKnoten != null ?
          Math.Round(dtoKnoten.Wasserstand, GenauigkeitWasserstand) :
          0;
        dto.wasserstand = k.WasserstandTrocken.Value;
        dto.zufluss = Math.Round(k.KonstanterZufluss, GenauigkeitDurchfluss);

        if (k is SpeicherbauwerkDO)
        {
          SpeicherbauwerkDO speicher = k as SpeicherbauwerkDO;
          ISpeicherbauwerkDTO dtoSpeicher = speicher.DTO as ISpeicherbauwerkDTO;
          if (dtoSpeicher != null)
          {
            speicher.VolumenTrocken = dtoSpeicher.Volumen;
            // Loads are only recorded in a quality simulation. Each is concentration times dry
            // volume divided by 1000, for example 50 × 20 / 1000 = 1.0, appended in stoffliste
            // order to FrachtTrockenwetter, which is not cleared here.
            if (this.gueteSimulation)
            {
              int i = 0;
              stoffliste.ForEach(s =>
              {
                speicher.FrachtTrockenwetter.Add(dtoSpeicher.StoffkonzentrationGet(i) * speicher.VolumenTrocken / 1000);
                i++;
              });
            }
          }
        }
        listeKnoten.Add(dto);
      }
      ergebnisReporter.ForEach(delegate (IErgebnis r)
      {
        r.TrockenwetterKnoten(listeKnoten);
      });

      // The volume error is rounded with its own configured precision.
      this.bilanzDaten.volumenfehlerTrocken = Math.Round(bilanz.Volumenfehler, Cfg.ExtranIO.GenauigkeitVolumenfehler);
      this.bilanzDaten.trockenZeitschritte = bilanz.AnzahlTrockenwetterZeitschritte;
    }

    /// <summary>
    /// Results are collected first. A hot-start file is written at the event time only when an
    /// output file name is set, and after that comes the text report with the step count.
    /// </summary>
    private void simulation_FinishDryWeatherEvent(ITimeStepEventArgs args)
    {
      BilanzTrockenwetter();
      if (!string.IsNullOrEmpty(parameter.TrockenwetterAusgabedatei))
        WriteHotstart(args.Zeit, this.parameter.TrockenwetterAusgabedatei, true);

      IBilanzDTO bilanz = simulation.Bilanz;
      this.FireTextReportEvent("** Trockenwetter beendet: " + bilanz.AnzahlTrockenwetterZeitschritte.ToString(),
        ReportState.DryWeatherSimulation);
    }

    /// <summary>
    /// Stellt die HotStart-Datei bereit
    /// </summary>
    /// <param name="args"></param>
    private void simulation_HotStartEvent(ITimeStepEventArgs args)
    {
      // Edges without a DTO are skipped. Flow is only overwritten when Anfangsdurchfluss is set,
      // while water level, state, local rules and volume are always written.
      kantenListe.ForEach(k =>
      {
        if (k.DTO != null)
        {
          if (k.Anfangsdurchfluss != null)
            ((IKanteDTO)k.DTO).Durchfluss = k.Anfangsdurchfluss.Value;
          ((IKanteDTO)k.DTO).Wasserstand = k.Anfangswasserstand;
          if (k is PumpeDO)
          {
            ((IPumpeDTO)k.DTO).Stufe = (k as PumpeDO).Anfangsstufe;
            // With start stage -1 the numeric start state goes to Status. With any other stage,
            // StatusAN is true only when Anfangszustand is exactly 1.0.
            if ((k as PumpeDO).Anfangsstufe == -1)
              ((IPumpeDTO)k.DTO).Status = k.Anfangszustand;
            else
              ((IPumpeDTO)k.DTO).StatusAN = (k.Anfangszustand == 1.0 ? true : false);
          }
          else if (k is WehrDO || k is SchieberDO || k is GrundSeitenauslassDO || k is QReglerDO)
            ((IKanteDTO)k.DTO).Hotstart(k.Anfangszustand);
          else
            ((IKanteDTO)k.DTO).Status = k.Anfangszustand;
          ((IKanteDTO)k.DTO).UseLocalRules();
          ((IKanteDTO)k.DTO).Volumen = k.Anfangsvolumen;
          // AnfangswertStoffmenge is indexed by substance position, so it needs at least as many
          // entries as stoffliste has substances.
          if (this.gueteSimulation)
          {
            int i = 0;
            stoffliste.ForEach(s =>
            {
              ((IKanteDTO)k.DTO).StoffkonzentrationSet(i, k.AnfangswertStoffmenge[i]);
              i++;
            });
          }
        }
      });
      knotenListe.ForEach(k =>
      {
        if (k.DTO != null)
        {
          // Each node value is written only when its start value is set. HRT applies only to
          // storage shafts.
          if (k.Anfangswasserstand != null)
            k.DTO.Wasserstand = k.Anfangswasserstand.Value;
          if (k.Anfangsdurchfluss != null)
            ((IKnotenDTO)k.DTO).AktuellerDurchfluss = k.Anfangsdurchfluss.Value;
          if (k.Anfangsueberstauvolumen != null)
            ((IKnotenDTO)k.DTO).UeberstauVolumen = k.Anfangsueberstauvolumen.Value;
          if (k is SpeicherschachtDO)
          {
            if ((k as SpeicherschachtDO).AnfangsHRT != null)
              ((ISpeicherschachtDTO)k.DTO).HRT = (k as SpeicherschachtDO).AnfangsHRT.Value;
          }
          if (this.gueteSimulation)
          {
            int i = 0;
            stoffliste.ForEach(s =>
            {
              ((IKnotenDTO)k.DTO).StoffkonzentrationSet(i, k.AnfangswertStoffmenge[i]);
              i++;
            });
          }
        }
      });

      // Adjustments run after all initial states are loaded, so they act on the hot-start state
      // and are not overwritten by it.
      ApplyPrognosisTransition();
    }

    /// <summary>
    /// Without a transition nothing is set. Otherwise the global defaults take their gains and
    /// limits from the transition, with a fixed measurement age of 60 s, a minimum weight of 0.25
    /// and a duration of 0.
    /// </summary>
    private void PreparePrognosisTransitionOptions()
    {
      if (PrognosisTransition == null)
        return;

      OnlineAdjustmentOptions = new OnlineAdjustmentOptions
      {
        Enabled = true,
        MaximumAdjustmentDurationMinutes = 0,
        MaxMeasurementAgeSeconds = 60,
        MinimumMeasurementWeight = 0.25,
        FadeOutDurationSeconds = PrognosisTransition.Transition.DurationSeconds,
        WaterlevelAdjustmentGain = PrognosisTransition.Transition.WaterlevelAdjustmentGain,
        FlowAdjustmentGain = PrognosisTransition.Transition.FlowAdjustmentGain,
        FlowAdjustmentIntegralTimeSeconds = PrognosisTransition.Transition.FlowAdjustmentIntegralTimeSeconds,
        FlowAdjustmentDeadband = PrognosisTransition.Transition.FlowAdjustmentDeadband,
        MaximumFlowAdjustment = PrognosisTransition.Transition.MaximumFlowAdjustment,
        MaximumFlowAdjustmentRateChange = PrognosisTransition.Transition.MaximumFlowAdjustmentRateChange
      };
      OnlineAdjustmentOptions.Validate();
    }

    private void ApplyPrognosisTransition()
    {
      if (PrognosisTransition == null)
        return;

      // Only the exact, case-sensitive type "Waterlevel" goes to a node; every other type is
      // treated as a flow measurement on a pipe. A missing or unusable element is reported and
      // skipped, and the loop continues with the next measurement.
      foreach (PrognosisMeasurement measurement in PrognosisTransition.Measurements)
      {
        if (measurement.Type == "Waterlevel")
        {
          KnotenDO node = extranSystem.GetByName<KnotenDO>(measurement.ElementName);
          IKnotenDTO nodeDTO = (node == null || node.DTO == null) ? null : node.DTO as IKnotenDTO;
          if (node == null || !node.CanSimulate || !IsAvailableForOnlineAdjustment(node) || nodeDTO == null)
          {
            ReportSkippedPrognosisMeasurement(measurement, "node is unavailable");
            continue;
          }

          nodeDTO.OnlineAnpassung(measurement.Value, CreatePrognosisWaterlevelAdjustmentOptions(measurement));
          continue;
        }

        RohrDO conduit = extranSystem.GetByName<RohrDO>(measurement.ElementName);
        IRohrDTO conduitDTO = (conduit == null || conduit.DTO == null) ? null : conduit.DTO as IRohrDTO;
        // Q and H regulator objects never receive a flow adjustment.
        if (conduit == null || !conduit.CanSimulate || conduit is QReglerDO || conduit is HReglerDO ||
          !IsAvailableForOnlineAdjustment(conduit) || conduitDTO == null)
        {
          ReportSkippedPrognosisMeasurement(measurement, "conduit is unavailable or unsupported");
          continue;
        }

        conduitDTO.OnlineAnpassungDurchfluss(measurement.Value, CreatePrognosisFlowAdjustmentOptions(measurement));
      }
    }

    /// <summary>
    /// Only the water-level gain can come from the measurement; everything else is kept from the
    /// common base.
    /// </summary>
    private OnlineAdjustmentOptions CreatePrognosisWaterlevelAdjustmentOptions(PrognosisMeasurement measurement)
    {
      OnlineAdjustmentOptions options = CreatePrognosisAdjustmentOptions(measurement);
      options.WaterlevelAdjustmentGain = measurement.WaterlevelAdjustmentGain ??
        OnlineAdjustmentOptions.WaterlevelAdjustmentGain;
      options.Validate();
      return options;
    }

    /// <summary>
    /// Each flow setting takes the measurement's value if present, else the global default. The
    /// method name is parsed case-sensitively, and an unknown name makes Enum.Parse throw
    /// ArgumentException, which is not caught here.
    /// </summary>
    private OnlineAdjustmentOptions CreatePrognosisFlowAdjustmentOptions(PrognosisMeasurement measurement)
    {
      OnlineAdjustmentOptions options = CreatePrognosisAdjustmentOptions(measurement);
      options.FlowAdjustmentGain = measurement.FlowAdjustmentGain ?? OnlineAdjustmentOptions.FlowAdjustmentGain;
      options.FlowAdjustmentIntegralTimeSeconds = measurement.FlowAdjustmentIntegralTimeSeconds ??
        OnlineAdjustmentOptions.FlowAdjustmentIntegralTimeSeconds;
      options.FlowAdjustmentDeadband = measurement.FlowAdjustmentDeadband ??
        OnlineAdjustmentOptions.FlowAdjustmentDeadband;
      options.MaximumFlowAdjustment = measurement.MaximumFlowAdjustment ??
        OnlineAdjustmentOptions.MaximumFlowAdjustment;
      options.MaximumFlowAdjustmentRateChange = measurement.MaximumFlowAdjustmentRateChange ??
        OnlineAdjustmentOptions.MaximumFlowAdjustmentRateChange;
      options.FlowAdjustmentMethod = string.IsNullOrWhiteSpace(measurement.FlowAdjustmentMethod) ?
        OnlineAdjustmentOptions.FlowAdjustmentMethod :
        (FlowAdjustmentMethod)Enum.Parse(typeof(FlowAdjustmentMethod), measurement.FlowAdjustmentMethod, false);
      options.FlowConstraintTimeConstantSeconds = measurement.FlowConstraintTimeConstantSeconds ??
        OnlineAdjustmentOptions.FlowConstraintTimeConstantSeconds;
      options.FlowConstraintStrength = measurement.FlowConstraintStrength ??
        OnlineAdjustmentOptions.FlowConstraintStrength;
      options.Validate();
      return options;
    }

    /// <summary>
    /// Age, weight and fade-out come from the measurement, falling back to the global defaults. All
    /// gains and limits are copied from OnlineAdjustmentOptions, so that field must be set and the
    /// specific creators only override their own fields.
    /// </summary>
    private OnlineAdjustmentOptions CreatePrognosisAdjustmentOptions(PrognosisMeasurement measurement)
    {
      OnlineAdjustmentOptions options = new OnlineAdjustmentOptions
      {
        Enabled = true,
        MaximumAdjustmentDurationMinutes = 0,
        MaxMeasurementAgeSeconds = measurement.MaxMeasurementAgeSeconds ?? OnlineAdjustmentOptions.MaxMeasurementAgeSeconds,
        MinimumMeasurementWeight = measurement.MinimumMeasurementWeight ?? OnlineAdjustmentOptions.MinimumMeasurementWeight,
        FadeOutDurationSeconds = measurement.FadeOutDurationSeconds ?? OnlineAdjustmentOptions.FadeOutDurationSeconds
      };

      options.WaterlevelAdjustmentGain = OnlineAdjustmentOptions.WaterlevelAdjustmentGain;
      options.FlowAdjustmentGain = OnlineAdjustmentOptions.FlowAdjustmentGain;
      options.FlowAdjustmentIntegralTimeSeconds = OnlineAdjustmentOptions.FlowAdjustmentIntegralTimeSeconds;
      options.FlowAdjustmentDeadband = OnlineAdjustmentOptions.FlowAdjustmentDeadband;
      options.MaximumFlowAdjustment = OnlineAdjustmentOptions.MaximumFlowAdjustment;
      options.MaximumFlowAdjustmentRateChange = OnlineAdjustmentOptions.MaximumFlowAdjustmentRateChange;
      options.FlowAdjustmentMethod = OnlineAdjustmentOptions.FlowAdjustmentMethod;
      options.FlowConstraintTimeConstantSeconds = OnlineAdjustmentOptions.FlowConstraintTimeConstantSeconds;
      options.FlowConstraintStrength = OnlineAdjustmentOptions.FlowConstraintStrength;

      return options;
    }

    /// <summary>
    /// The same message goes to the log and to the text report under InitSimulation.
    /// </summary>
    private void ReportSkippedPrognosisMeasurement(PrognosisMeasurement measurement, string reason)
    {
      string message = "Prognosis transition skipped " + measurement.Type + " measurement '" +
        measurement.ElementName + "': " + reason + ".";
      Evdania.IO.Logger.Log.Message(message);
      this.FireTextReportEvent(message, ReportState.InitSimulation);
    }
  }
}
