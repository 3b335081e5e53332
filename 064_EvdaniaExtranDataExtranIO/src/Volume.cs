/*
 * Computes how much water a sewer network, or one group of it, holds when filled up to a series of
 * water levels, from the lowest invert up to a stop level chosen by AbbruchKriterium. Berechnen
 * drives the run. It opens a simulation, optionally reads dry-weather levels from a result
 * database, and collects and filters the elements. It then derives the invert and stop levels,
 * builds the list of levels in 5 cm steps, and lets the simulation create a DTO for each element
 * that provides the volume geometry. VolumenBerechnen then sums gross, dry-weather and free
 * volumes per level. Each DTO set on a domain object belongs to the current simulation and is
 * cleared again by Berechnen or Close.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.IO;
using System;
using Evdania.IO.Logger;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;

namespace Evdania.Extran.Data.ExtranIO
{
  /// <summary>
  /// Berechnung des Kanalnetzauffüllvolumens.
  /// </summary>
  public class Volume
  {
    private EvdaniaSystem extranSystem;
    /// <summary>
    /// Pipes that pass the filter in Berechnen; only these enter the pipe volume sums.
    /// </summary>
    private List<RohrDO> rohrListe;
    /// <summary>
    /// Shafts, storage structures, outlets and weirs taken into the run, including end nodes
    /// outside the group that pipes refer to.
    /// </summary>
    private List<SchachtDO> schachtListe;
    private List<SpeicherbauwerkDO> speicherbauwerkListe;
    private List<AuslassDO> auslassListe;
    private List<WehrDO> wehrListe;
    /// <summary>
    /// Receives the value of Trockenwetterdatei at the end of each read attempt; after a failed
    /// read it is null, because the catch block clears Trockenwetterdatei first.
    /// </summary>
    private string aktuelleTrockenwetterdatei;
    /// <summary>
    /// Node name to dry-weather water level, read from the shaft, storage shaft, infiltration
    /// element and outlet tables; rows with a NULL level are left out.
    /// </summary>
    private Dictionary<string, double> twWasserstand;
    /// <summary>
    /// Pipe or regulator name to its dry-weather levels at both ends; when a name occurs in more
    /// than one table, the first row read wins.
    /// </summary>
    private Dictionary<string, RohrWasserstandTrocken> twWasserstandRohr;
    /// <summary>
    /// Holds the two dry-weather levels of one pipe, which are passed to the pipe DTO to get the
    /// volume already filled in dry weather.
    /// </summary>
    private class RohrWasserstandTrocken
    {
      public double WasserstandUntenTrocken { get; set; }
      public double WasserstandObenTrocken { get; set; }
    }
    /// <summary>
    /// Node name to the volume a shaft or storage element already holds at its dry-weather level;
    /// this is subtracted from the gross volume at every level.
    /// </summary>
    private Dictionary<string, double> twVolumenKnoten;
    /// <summary>
    /// Pipe name to its dry-weather volume, computed from the upper and lower dry-weather levels.
    /// </summary>
    private Dictionary<string, double> twVolumenKanten;
    /// <summary>
    /// Created in Open and released in Close; every DTO handed out by its Add methods belongs to
    /// it.
    /// </summary>
    private IExtranSimulation simulation;
    /// <summary>
    /// True only when a dry-weather file name is set and reading it did not throw; it switches the
    /// netto deduction and the extra table sections on.
    /// </summary>
    private bool mitTrockenwetter;
    /// <summary>
    /// Once set, Close clears the DTOs of every shaft, outlet, storage structure and pipe in the
    /// whole system, because the dry-weather read created DTOs beyond the run's lists.
    /// </summary>
    private bool trockenwetterEingelesen;

    /// <summary>
    /// Initialisiert die Instanz.
    /// </summary>
    /// <param name="system"></param>
    public Volume(EvdaniaSystem system)
    {
      extranSystem = system;

      // Defaults take every element kind into account and stop at the lowest weir crest, so a
      // network without weirs fails in Berechnen unless the criterion is changed.
      Mindestprofilhoehe = 0;
      MitSpeicherbauwerken = true;
      MitGerinne = true;
      MitDruckrohrleitung = true;
      MitSchaechten = true;
      AbbruchKriterium = EnumVolumeAbbruchKriterium.MinWehrschwelle;
    }

    #region Methoden
    /// <summary>
    /// Closes any earlier simulation first, so stale DTOs from a previous run are dropped before a
    /// new simulation is taken from the factory.
    /// </summary>
    private void Open()
    {
      Close();

      simulation = ExtranFabrik.GetFactory().Simulation;
    }
    /// <summary>
    /// Schließt die Schnittstelle. Der Zustand des Netzes wird nicht gespeichert.
    /// </summary>
    public void Close()
    {
      // Nothing to release if no simulation is open; the DTO clearing below runs only together
      // with closing the simulation.
      if (simulation != null)
      {
        simulation.Close();
        simulation = null;

        if (trockenwetterEingelesen)
        {
          foreach (var item in extranSystem.GetEnum<SchachtDO>())
            item.DTO = null;
          foreach (var item in extranSystem.GetEnum<AuslassDO>())
            item.DTO = null;
          foreach (var item in extranSystem.GetEnum<SpeicherbauwerkDO>())
            item.DTO = null;
          foreach (var item in extranSystem.GetEnum<RohrDO>())
          {
            item.DTO = null;
            if (item.SonderprofilbezeichnungRef != null)
              item.SonderprofilbezeichnungRef.DTO = null;
          }
        }
        else
        {
          // Without the dry-weather read only the lists built by the last Berechnen hold DTOs;
          // each list may still be null if Berechnen never ran.
          if (schachtListe != null)
          {
            foreach (var item in schachtListe)
              item.DTO = null;
          }
          if (auslassListe != null)
          {
            foreach (var schacht in auslassListe)
              schacht.DTO = null;
          }
          if (rohrListe != null)
          {
            foreach (var item in rohrListe)
            {
              item.DTO = null;
              if (item.SonderprofilbezeichnungRef != null)
                item.SonderprofilbezeichnungRef.DTO = null;
            }
          }
          if (speicherbauwerkListe != null)
          {
            foreach (var schacht in speicherbauwerkListe)
              schacht.DTO = null;
          }
        }
      }
    }

    /// <summary>
    /// Führt die Berechnung des Auffüllvolumens des Kanalnetzes bis zur eingestellten
    /// Berechnungshöhe durch.
    /// </summary>
    public void Berechnen()
    {
      // Open must come before TrockenwetterEinlesen, because the dry-weather read already adds
      // elements to the simulation to get their volumes.
      Open();
      TrockenwetterEinlesen();

      List<RohrDO> alleRohre;
      // End nodes pulled in from outside the group; they take part in the invert and stop levels
      // and get DTOs, but VolumenBerechnen does not count their shaft or storage volume.
      List<ElementDO> auxPoints = new List<ElementDO>();
      // With a group only its own model objects are used; without one every element of the system
      // is used and no auxiliary nodes exist.
      if (Gruppe != null)
      {
        alleRohre = new List<RohrDO>();
        schachtListe = new List<SchachtDO>();
        HashSet<string> bekannt = new HashSet<string>();
        speicherbauwerkListe = new List<SpeicherbauwerkDO>();
        wehrListe = new List<WehrDO>();
        auslassListe = new List<AuslassDO>();

        // The names of group nodes go into the set so that pipe end nodes already in the group are
        // not added a second time.
        foreach (ModellObjektDO item in Gruppe.GetModellObjektListe())
        {
          if (item is RohrDO)
          { alleRohre.Add(item as RohrDO); }
          else if (item is SchachtDO)
          {
            schachtListe.Add(item as SchachtDO);
            bekannt.Add(item.Name);
          }
          else if (item is SpeicherbauwerkDO)
          {
            speicherbauwerkListe.Add(item as SpeicherbauwerkDO);
            bekannt.Add(item.Name);
          }
          else if (item is WehrDO)
            wehrListe.Add(item as WehrDO);
          else if (item is AuslassDO)
          {
            auslassListe.Add(item as AuslassDO);
            bekannt.Add(item.Name);
          }
        }

        // Alle Endknoten der Haltungen suchen, die noch nicht in der 
        // Liste sind.
        foreach (RohrDO rohr in alleRohre)
        {
          // An end node named by a pipe but absent from the set is added to the list matching its
          // type, and recorded as an auxiliary point; the set stops a node shared by several pipes
          // from being added repeatedly.
          if (!string.IsNullOrEmpty(rohr.SchachtOben) && !bekannt.Contains(rohr.SchachtOben))
          {
            if (rohr.SchachtObenRef is SchachtDO)
              schachtListe.Add(rohr.SchachtObenRef as SchachtDO);
            if (rohr.SchachtObenRef is SpeicherbauwerkDO)
              speicherbauwerkListe.Add(rohr.SchachtObenRef as SpeicherbauwerkDO);
            if (rohr.SchachtObenRef is AuslassDO)
              auslassListe.Add(rohr.SchachtObenRef as AuslassDO);

            bekannt.Add(rohr.SchachtOben);
            auxPoints.Add(rohr.SchachtObenRef);
          }

          if (!string.IsNullOrEmpty(rohr.SchachtUnten) && !bekannt.Contains(rohr.SchachtUnten))
          {
            if (rohr.SchachtUntenRef is SchachtDO)
              schachtListe.Add(rohr.SchachtUntenRef as SchachtDO);
            if (rohr.SchachtUntenRef is SpeicherbauwerkDO)
              speicherbauwerkListe.Add(rohr.SchachtUntenRef as SpeicherbauwerkDO);
            if (rohr.SchachtUntenRef is AuslassDO)
              auslassListe.Add(rohr.SchachtUntenRef as AuslassDO);

            bekannt.Add(rohr.SchachtUnten);
            auxPoints.Add(rohr.SchachtUntenRef);
          }
        }
      }
      else
      {
        alleRohre = extranSystem.GetList<RohrDO>();
        schachtListe = extranSystem.GetList<SchachtDO>();
        speicherbauwerkListe = extranSystem.GetList<SpeicherbauwerkDO>();
        wehrListe = extranSystem.GetList<WehrDO>();
        auslassListe = extranSystem.GetList<AuslassDO>();
      }

      // Prüfen ob dem Kriterium maximaler oder minimaler Schachtdeckel entsprochen werden kann.
      if (AbbruchKriterium == EnumVolumeAbbruchKriterium.MaxSchachtdeckel ||
          AbbruchKriterium == EnumVolumeAbbruchKriterium.MinSchachtdeckel)
      {
        // The shaft-cover criteria need at least one shaft to take a cover level from; the
        // combined criterion only fails when neither shafts nor weirs exist.
        if (schachtListe.Count == 0)
          throw new InvalidDataException(Properties.Resources.DeckelHoeheKeineSchaechte);
      }

      // Prüfen ob dem Kriterium Wehrschwelle entsprochen werden kann
      if (AbbruchKriterium == EnumVolumeAbbruchKriterium.MinWehrschwelle && wehrListe.Count == 0)
        throw new InvalidDataException(Properties.Resources.VolumeKeineWehre);

      // Prüfen ob dem Kriterium Wehrschwelle oder minimaler Schachtdeckel 
      // (in Kombination) entsprochen werden kann
      if (AbbruchKriterium == EnumVolumeAbbruchKriterium.MinWehrschwelleSchachtdeckel &&
          schachtListe.Count == 0 && wehrListe.Count == 0)
        throw new InvalidDataException(Properties.Resources.VolumeKeineWehreKeineSchaechte);

      // Criteria whose stop level this calculation does not derive.
      if (AbbruchKriterium == EnumVolumeAbbruchKriterium.UmschaltenBeiNegativemZuwachs ||
          AbbruchKriterium == EnumVolumeAbbruchKriterium.InAngrenzenderHaltung ||
          AbbruchKriterium == EnumVolumeAbbruchKriterium.VoreingestelltesOberflaechenniveau)
        throw new NotSupportedException(AbbruchKriterium.ToString());

      // Pipes are filtered after the criteria checks. Filled, planned and fictitious pipes are
      // skipped, as are profiles lower than Mindestprofilhoehe. Open channels and pressure mains
      // are dropped when MitGerinne or MitDruckrohrleitung is off.
      rohrListe = new List<RohrDO>();
      foreach (RohrDO rohr in alleRohre)
      {
        bool addiere = rohr.Planungsstatus != EPlanungsstatus.Verfuellt &&
          rohr.Planungsstatus != EPlanungsstatus.Geplant &&
          rohr.Planungsstatus != EPlanungsstatus.Fiktiv;

        addiere =
          addiere && rohr.Geometrie1MM >= Mindestprofilhoehe;

        if (addiere && !MitGerinne && rohr.Profiltyp == EProfiltyp.Grabenprofil)
          addiere = false;

        if (addiere && !MitDruckrohrleitung && rohr.Profiltyp == EProfiltyp.Druckrohrleitung)
          addiere = false;

        if (addiere)
          rohrListe.Add(rohr);
      }

      // Sets SohleMin and WasserstandMax, which bound the list of levels built below.
      StatistikBerechnen();

      // WasserstandMax still at its sentinel means no element supplied a stop level, for example
      // when every shaft has a pressure-tight cover under a cover criterion.
      if (WasserstandMax == double.MaxValue)
        throw new InvalidDataException(AbbruchKriterium == EnumVolumeAbbruchKriterium.MinWehrschwelleSchachtdeckel
          ? Properties.Resources.VolumeKeineWehreKeineSchaechte
          : Properties.Resources.DeckelHoeheKeineSchaechte);

      // A new list is created on every run, so a caller holding the list from an earlier run does
      // not see the new levels.
      wasserstandListe = new BindingList<VolumeLevel>();
      double wasserstand = SohleMin;
      wasserstandListe.Add(new VolumeLevel(wasserstand));
      // Schrittweite 5 cm, Startwert auf volle 5 cm gerundet
      int rest;
      // Makes the first step land on a full 5 cm. For SohleMin 101.23 the centimetre part is 23
      // and 23 mod 5 gives 3, so 0.02 is added and 101.25 follows 101.23. When the rest is 0, the
      // invert itself is already on the grid.
      Math.DivRem((int)Math.Round((SohleMin - Math.Truncate(SohleMin)) * 100, 0), 5, out rest);
      if (rest != 0)
      {
        double differenz = (5 - rest);
        differenz = differenz / 100;
        wasserstand = Math.Round(wasserstand + differenz, 2);
        wasserstandListe.Add(new VolumeLevel(wasserstand));
      }

      double letzter = wasserstand;
      // Adds levels 5 cm apart strictly below WasserstandMax. With start 101.25 and WasserstandMax
      // 101.42 this gives 101.30, 101.35 and 101.40, and the check after the loop appends 101.42
      // as the last level.
      for (wasserstand += 0.05; wasserstand < WasserstandMax; wasserstand += 0.05)
      {
        wasserstandListe.Add(new VolumeLevel(wasserstand));
        letzter = wasserstand;
      }
      if (letzter != WasserstandMax)
      {
        wasserstandListe.Add(new VolumeLevel(WasserstandMax));
        letzter = WasserstandMax;
      }

      // Weir crests within the range of levels are inserted as extra levels, so the volume at each
      // crest can be read directly.
      foreach (var wehr in wehrListe)
      {
        var h = wehr.Schwellenhoehe;
        if (h > letzter || h < SohleMin)
          continue;
        // Finds the index of the first level above the crest; the crest is inserted there unless
        // the level just before it already equals the crest. Crests found at index 1 or below are
        // not inserted.
        int i = -1;
        foreach (VolumeLevel item in wasserstandListe)
        {
          ++i;
          if (item.Wasserstand > h)
            break;
        }
        if (i > 1 && wasserstandListe[i - 1].Wasserstand != h)
          wasserstandListe.Insert(i, new VolumeLevel(h));
      }

      // Creates simulation DTOs for every element still without one; a fatal validation error on
      // any element stops the run with an exception.
      if (!DatenUebertragen())
        throw new InvalidDataException(Properties.Resources.VolumeFehlerImNetz);

      // Computes each level independently. The Volume properties are overwritten each time, so
      // after the loop they hold the figures for the last level in the list.
      foreach (VolumeLevel item in wasserstandListe)
      {
        double nettoVolumen;
        item.Volumen = VolumenBerechnen(item.Wasserstand, out nettoVolumen, auxPoints);
        item.NettoVolumen = nettoVolumen;
      }

      // The volumes are stored in the level list, so the DTOs are released right away; the
      // simulation itself stays open until Close or the next Berechnen.
      schachtListe.ForEach(s => s.DTO = null);
      speicherbauwerkListe.ForEach(s => s.DTO = null);
      wehrListe.ForEach(s => s.DTO = null);
      auslassListe.ForEach(s => s.DTO = null);
      rohrListe.ForEach(s => s.DTO = null);
    }
    /// <summary>
    /// Derives the invert, ground, cover and weir minima and the stop level from the current lists.
    /// Each value starts at a sentinel so that Math.Min and Math.Max take the first real value, and
    /// any value no element touches keeps its sentinel.
    /// </summary>
    private void StatistikBerechnen()
    {
      SohleMin = double.MaxValue;
      GelaendeMin = double.MaxValue;
      WehrMin = double.MaxValue;
      DeckelMin = double.MaxValue;

      // The maximum-cover criterion searches upward from double.MinValue, and every other
      // criterion searches downward from double.MaxValue.
      if (AbbruchKriterium == EnumVolumeAbbruchKriterium.MaxSchachtdeckel)
        WasserstandMax = double.MinValue;
      else
        WasserstandMax = double.MaxValue;

      // For the manual criterion the stop level is Abbruchhoehe. No element loop below changes it,
      // because none of them tests for Manuell.
      if (AbbruchKriterium == EnumVolumeAbbruchKriterium.Manuell)
        WasserstandMax = Abbruchhoehe;

      foreach (SchachtDO schacht in schachtListe)
      {
        SohleMin = Math.Min(SohleMin, schacht.Sohlhoehe);
        GelaendeMin = Math.Min(GelaendeMin, schacht.Gelaendehoehe);
        DeckelMin = Math.Min(DeckelMin, schacht.Deckelhoehe);
        if (AbbruchKriterium == EnumVolumeAbbruchKriterium.MaxSchachtdeckel)
          WasserstandMax = Math.Max(WasserstandMax, schacht.Deckelhoehe);
        else
        {
          if (AbbruchKriterium == EnumVolumeAbbruchKriterium.MinSchachtdeckel
            || AbbruchKriterium == EnumVolumeAbbruchKriterium.MinWehrschwelleSchachtdeckel)
          {
            // Shafts with a pressure-tight cover cannot overflow, so their cover does not limit
            // the stop level.
            if (!schacht.DruckdichterDeckel)
            {
              WasserstandMax = Math.Min(WasserstandMax, schacht.Deckelhoehe);
            }
          }
        }
      }
      // Storage structures and outlets lower the invert minimum, but only shafts supply cover
      // levels.
      foreach (SpeicherbauwerkDO speicherbauwerk in speicherbauwerkListe)
      {
        SohleMin = Math.Min(SohleMin, speicherbauwerk.Sohlhoehe);
        GelaendeMin = Math.Min(GelaendeMin, speicherbauwerk.Gelaendehoehe);
      }
      foreach (AuslassDO schacht in auslassListe)
      {
        SohleMin = Math.Min(SohleMin, schacht.Sohlhoehe);
      }
      // For both weir criteria the lowest crest limits the stop level. In the combined criterion
      // it competes with the lowest open cover from the shaft loop, and the lower of the two wins.
      foreach (WehrDO wehr in wehrListe)
      {
        if (AbbruchKriterium == EnumVolumeAbbruchKriterium.MinWehrschwelle ||
          AbbruchKriterium == EnumVolumeAbbruchKriterium.MinWehrschwelleSchachtdeckel)
          WasserstandMax = Math.Min(WasserstandMax, wehr.Schwellenhoehe);
        WehrMin = Math.Min(WehrMin, wehr.Schwellenhoehe);
      }

      // The lowest ground level of the manholes and storage structures in the model.
      if (AbbruchKriterium == EnumVolumeAbbruchKriterium.GelaendehoeheAusStrukturdatensatz)
        WasserstandMax = GelaendeMin;

      // Rounding to centimetres puts the levels on the same grid as the 5 cm steps and the weir
      // crest insertion.
      SohleMin = Math.Round(SohleMin, 2);
      GelaendeMin = Math.Round(GelaendeMin, 2);
      WasserstandMax = Math.Round(WasserstandMax, 2);
      WehrMin = Math.Round(WehrMin, 2);
    }
    /// <summary>
    /// Volume of a prismatic shaft up to the given level, capped at the cover. For invert 100.00,
    /// cover 103.00, level 104.00 and area 1.0 m² the height is 3.00 m and the volume 3.0 m³. A
    /// level at or below the invert gives 0. The shaft's own Oberflaeche takes precedence over
    /// Schachtoberflaeche.
    /// </summary>
    private double SchachtVolumen(SchachtDO schacht, double wasserstand)
    {
      double delta = wasserstand;
      double volumen = 0;
      if (delta > schacht.Deckelhoehe)
        delta = schacht.Deckelhoehe;
      delta -= schacht.Sohlhoehe;
      if (delta > 0)
      {
        if (schacht.Oberflaeche.HasValue)
          volumen = delta * schacht.Oberflaeche.Value;
        else
          volumen = delta * Schachtoberflaeche;
      }

      return volumen;
    }
    /// <summary>
    /// Returns the gross volume at one level and gives the free volume, gross minus dry-weather
    /// volume, through nettoVolumen. All counters and sums are reset first, because they describe
    /// only this level.
    /// </summary>
    private double VolumenBerechnen(double wasserstand, out double nettoVolumen, List<ElementDO> auxElements)
    {
      AnzahlBilSchaechte = 0;
      AnzahlBilHaltungen = 0;
      AnzahlBilSpeicherbauwerke = 0;
      VolumenGesamt = 0;
      VolumenHaltungen = 0;
      VolumenSchaechte = 0;
      VolumenSpeicherbauwerke = 0;
      TwVolumenGesamt = 0;
      TwVolumenHaltungen = 0;
      TwVolumenSchaechte = 0;
      TwVolumenSpeicherbauwerke = 0;
      BruttoVolumenGesamt = 0;
      BruttoVolumenHaltungen = 0;
      BruttoVolumenSchaechte = 0;
      BruttoVolumenSpeicherbauwerke = 0;

      if (MitSchaechten)
      {
        foreach (SchachtDO item in schachtListe)
        {
          // Auxiliary end nodes from outside the group are skipped, so they add neither to the
          // count nor to the volumes.
          if (!auxElements.Contains(item))
          {
            ++AnzahlBilSchaechte;
            double volumen = SchachtVolumen(item, wasserstand);
            BruttoVolumenSchaechte += volumen;

            double twv;
            // The dry-weather volume is capped at the gross volume of this level. With gross 3.0
            // m³ and dry-weather 1.2 m³ the free volume is 1.8 m³. With dry-weather 4.0 m³ only
            // 3.0 m³ counts as occupied and the free volume is 0.
            if (mitTrockenwetter && twVolumenKnoten.TryGetValue(item.Name, out twv))
            {
              twv = Math.Min(twv, volumen);
              TwVolumenSchaechte += twv;
              volumen -= twv;
              volumen = Math.Max(0.0, volumen);
            }

            VolumenSchaechte += volumen;
          }
        }
      }

      // MitSchaechten and MitSpeicherbauwerken only switch off shafts and storage; pipes were
      // already filtered in Berechnen.
      foreach (RohrDO item in rohrListe)
      {
        ++AnzahlBilHaltungen;
        // The same level is passed for both pipe ends, so the pipe volume is taken for a
        // horizontal water surface.
        double volumen = ((item.DTO as IRohrDTO).GetVolume(wasserstand, wasserstand));
        BruttoVolumenHaltungen += volumen;

        double twv;
        if (mitTrockenwetter && twVolumenKanten.TryGetValue(item.Name, out twv))
        {
          twv = Math.Min(twv, volumen);
          TwVolumenHaltungen += twv;
          volumen -= twv;
          volumen = Math.Max(0.0, volumen);
        }

        VolumenHaltungen += volumen;
      }

      if (MitSpeicherbauwerken)
      {
        foreach (SpeicherbauwerkDO item in speicherbauwerkListe)
        {
          if (!auxElements.Contains(item))
          {
            ++AnzahlBilSpeicherbauwerke;
            // Storage DTOs take the fill height above the invert, not the absolute level; below
            // the invert the volume stays 0.
            double delta = wasserstand - item.Sohlhoehe;
            double volumen = 0;
            if (delta > 0)
              volumen = (item.DTO as ISpeicherbauwerkDTO).GetVolume(delta);
            BruttoVolumenSpeicherbauwerke += volumen;

            double twv;
            if (mitTrockenwetter && twVolumenKnoten.TryGetValue(item.Name, out twv))
            {
              twv = Math.Min(twv, volumen);
              TwVolumenSpeicherbauwerke += twv;
              volumen -= twv;
              volumen = Math.Max(0.0, volumen);
            }

            VolumenSpeicherbauwerke += volumen;
          }
        }
      }

      VolumenGesamt = VolumenHaltungen + VolumenSchaechte + VolumenSpeicherbauwerke;
      TwVolumenGesamt = TwVolumenHaltungen + TwVolumenSchaechte + TwVolumenSpeicherbauwerke;
      BruttoVolumenGesamt = BruttoVolumenHaltungen + BruttoVolumenSchaechte + BruttoVolumenSpeicherbauwerke;


      // The free volume excludes the dry-weather share; without a dry-weather file no deduction is
      // made, so it equals the gross volume.
      nettoVolumen = VolumenGesamt;

      return BruttoVolumenGesamt;
    }
    /// <summary>
    /// Nodes are added before pipes, and a pipe's special profile before the pipe itself. Elements
    /// that already have a DTO, for example from the dry-weather read, are reused. The first
    /// element with fatal validation errors ends the transfer with false, and elements already
    /// added keep their DTOs.
    /// </summary>
    private bool DatenUebertragen()
    {
      foreach (SchachtDO item in schachtListe)
      {
        if (item.ValidationEntity.HasFatalErrors)
          return false;
        if (item.DTO == null)
          item.DTO = simulation.Add(item);
      }
      foreach (AuslassDO item in auslassListe)
      {
        if (item.ValidationEntity.HasFatalErrors)
          return false;
        if (item.DTO == null)
          item.DTO = simulation.Add(item);
      }
      foreach (SpeicherbauwerkDO item in speicherbauwerkListe)
      {
        if (item.ValidationEntity.HasFatalErrors)
          return false;
        if (item.DTO == null)
        {
          // Only storage shafts and infiltration elements get a DTO here; any other storage type
          // keeps whatever DTO it already has.
          if (item is SpeicherschachtDO)
            item.DTO = simulation.Add(item as SpeicherschachtDO);
          else if (item is VersickerungselementDO)
            item.DTO = simulation.Add(item as VersickerungselementDO);
        }
      }
      foreach (RohrDO item in rohrListe)
      {
        if (item.ValidationEntity.HasFatalErrors)
          return false;
        if (item.DTO == null)
        {
          // A special profile shared by several pipes is added to the simulation only once.
          if (item.SonderprofilbezeichnungRef != null && item.SonderprofilbezeichnungRef.DTO == null)
            item.SonderprofilbezeichnungRef.DTO = simulation.Add(item.SonderprofilbezeichnungRef);

          item.DTO = simulation.Add(item);
        }
      }

      return true;
    }
    #endregion

    #region Eigenschaften
    /// <summary>
    /// Die zu bearbeitende Gruppe.
    /// </summary>
    public GruppeDO Gruppe { get; set; }
    /// <summary>
    /// Minimale Profilhöhe.
    /// </summary>
    public int Mindestprofilhoehe { get; set; }
    /// <summary>
    /// Mit/Ohne Betrachtung Speicherbauwerke.
    /// </summary>
    public bool MitSpeicherbauwerken { get; set; }
    /// <summary>
    /// Mit/Ohne Betrachtung Gerinne.
    /// </summary>
    public bool MitGerinne { get; set; }
    /// <summary>
    /// Mit/Ohne Betrachtung Druckrohrleitungen.
    /// </summary>
    public bool MitDruckrohrleitung { get; set; }
    /// <summary>
    /// Mit/Ohne Betrachtung Schächte.
    /// </summary>
    public bool MitSchaechten { get; set; }
    /// <summary>
    /// Die Oberfläche in [qm] bei rechteckigen Schächten die teilweise gefüllt werden.
    /// Es kann für jeden Schacht eine einene Oberfläche wie sie sich aus der Bemessung ergibt, in der Oberflaeche-Eigenschaft vorgegeben werden.
    /// </summary>
    public double Schachtoberflaeche { get; set; }
    /// <summary>
    /// Die maximale manuell im Set-Wert vorgegeben Abbruchhöhe für die Berechnung.
    /// Diese gilt bei AbbruchKriterium == EnumVolumeAbbruchKriterium.Manuell.
    /// </summary>
    public double Abbruchhoehe { get; set; }
    /// <summary>
    /// Chooses the level at which the list of levels stops. Berechnen rejects
    /// UmschaltenBeiNegativemZuwachs, InAngrenzenderHaltung and VoreingestelltesOberflaechenniveau
    /// with NotSupportedException.
    /// </summary>
    public EnumVolumeAbbruchKriterium AbbruchKriterium { get; set; }
    /// <summary>
    /// Trockenwetterdatei, aus der bereits volle Haltungen etc. ausgelesen werden können. 
    /// Wird der VolumenAssistent mit der Trockenwetterdatei aufgerufen, wird zusätzlich 
    /// zum theoretischen Kanalvolumen die noch bis zum Ende Wehrschwelle bzw. Schachtdeckel 
    /// zur Verfügung stehenden Freivolumina zu einander in Bezug gesetzt. 
    /// </summary>
    /// <remarks>Diese Daten dienen lediglich als Information für das Planungsbüro.</remarks>
    public string Trockenwetterdatei { get; set; }

    /// <summary>
    /// Numbers of pipes, shafts and storage structures counted in the last volume calculation;
    /// auxiliary end nodes are not included.
    /// </summary>
    private int AnzahlBilHaltungen { get; set; }
    private int AnzahlBilSchaechte { get; set; }
    private int AnzahlBilSpeicherbauwerke { get; set; }
    #endregion

      /// <summary>
    /// Liefert alle Informationen als Datentabelle.
    /// </summary>
    /// <returns>Die Datentabelle</returns>
    public DataTable GetStatistikTable()
    {
      // Builds label and value rows for display; both columns hold strings, and the empty rows
      // serve as separators.
      DataTable table = new DataTable();
      table.Columns.Add("1");
      table.Columns.Add("2");

      table.Rows.Add(new object[] { Resources.AnzahlHaltungen, AnzahlBilHaltungen.ToString() });
      table.Rows.Add(new object[] { Resources.AnzahlSchaechte, AnzahlBilSchaechte.ToString() });
      table.Rows.Add(new object[] { Resources.AnzahlSpeicherbauwerke, AnzahlBilSpeicherbauwerke.ToString() });
      table.Rows.Add(new object[] { string.Empty });
      // Minima still at double.MaxValue had no contributing element and are shown as a dash.
      if (SohleMin == double.MaxValue)
        table.Rows.Add(new object[] { Resources.SohlhoeheMin + " [" + Resources.mNN + "]", "-" });
      else
        table.Rows.Add(new object[] { Resources.SohlhoeheMin + " [" + Resources.mNN + "]", SohleMin.ToString("#0.00") });
      if (DeckelMin == double.MaxValue)
        table.Rows.Add(new object[] { Resources.DeckelHoeheMin + " [" + Resources.mNN + "]", "-" });
      else
        table.Rows.Add(new object[] { Resources.DeckelHoeheMin + " [" + Resources.mNN + "]", DeckelMin.ToString("#0.00") });
      if (GelaendeMin == double.MaxValue)
        table.Rows.Add(new object[] { Resources.GelaendeHoeheMin + " [" + Resources.mNN + "]", "-" });
      else
        table.Rows.Add(new object[] { Resources.GelaendeHoeheMin + " [" + Resources.mNN + "]", GelaendeMin.ToString("#0.00") });
      if (WehrMin == double.MaxValue)
        table.Rows.Add(new object[] { Resources.WehrschwelleMin + " [" + Resources.mNN + "]", "-" });
      else
        table.Rows.Add(new object[] { Resources.WehrschwelleMin + " [" + Resources.mNN + "]", WehrMin.ToString("#0.00") });
      if (WasserstandMax == double.MaxValue)
        table.Rows.Add(new object[] { Resources.WasserstandMax + " [" + Resources.mNN + "]", "-" });
      else
        table.Rows.Add(new object[] { Resources.WasserstandMax + " [" + Resources.mNN + "]", WasserstandMax.ToString("#0.00") });
      table.Rows.Add(new object[] { string.Empty });
      // The first volume block shows gross volumes of the last computed level, the one that ends
      // the level list.
      table.Rows.Add(new object[] { Resources.VolumenHaltungen + " [" + Resources.cbm + "]", BruttoVolumenHaltungen.ToString("#0.000") });
      table.Rows.Add(new object[] { Resources.VolumenSchaechte + " [" + Resources.cbm + "]", BruttoVolumenSchaechte.ToString("#0.000") });
      table.Rows.Add(new object[] { Resources.VolumenSpeicherbauwerke + " [" + Resources.cbm + "]", BruttoVolumenSpeicherbauwerke.ToString("#0.000") });
      table.Rows.Add(new object[] { Resources.VolumenGesamt + " [" + Resources.cbm + "]", BruttoVolumenGesamt.ToString("#0.000") });

      // With dry-weather data two further blocks follow: the volume already occupied in dry
      // weather and the free volume left above it.
      if (mitTrockenwetter)
      {
        table.Rows.Add(new object[] { string.Empty });
        table.Rows.Add(new object[] { Resources.KanalvolumenAssistentBelegtesVolumen });
        table.Rows.Add(new object[] { Resources.VolumenHaltungen + " [" + Resources.cbm + "]", TwVolumenHaltungen.ToString("#0.000") });
        table.Rows.Add(new object[] { Resources.VolumenSchaechte + " [" + Resources.cbm + "]", TwVolumenSchaechte.ToString("#0.000") });
        table.Rows.Add(new object[] { Resources.VolumenSpeicherbauwerke + " [" + Resources.cbm + "]", TwVolumenSpeicherbauwerke.ToString("#0.000") });
        table.Rows.Add(new object[] { Resources.VolumenGesamt + " [" + Resources.cbm + "]", TwVolumenGesamt.ToString("#0.000") });
        table.Rows.Add(new object[] { string.Empty });
        table.Rows.Add(new object[] { Resources.KanalvolumenAssistentFreiesVolumen });
        table.Rows.Add(new object[] { Resources.VolumenHaltungen + " [" + Resources.cbm + "]", VolumenHaltungen.ToString("#0.000") });
        table.Rows.Add(new object[] { Resources.VolumenSchaechte + " [" + Resources.cbm + "]", VolumenSchaechte.ToString("#0.000") });
        table.Rows.Add(new object[] { Resources.VolumenSpeicherbauwerke + " [" + Resources.cbm + "]", VolumenSpeicherbauwerke.ToString("#0.000") });
        table.Rows.Add(new object[] { Resources.VolumenGesamt + " [" + Resources.cbm + "]", VolumenGesamt.ToString("#0.000") });
      }


      return table;
    }

    /// <summary>
    /// Results of StatistikBerechnen, rounded to centimetres; a value left at double.MaxValue means
    /// no element supplied it.
    /// </summary>
    public double SohleMin { get; private set; }
    public double GelaendeMin { get; private set; }
    public double WasserstandMax { get; private set; }
    public double WehrMin { get; private set; }
    public double DeckelMin { get; private set; }
    /// <summary>
    /// Free volumes of the last computed level, after the dry-weather share has been deducted.
    /// </summary>
    public double VolumenHaltungen { get; private set; }
    public double VolumenSchaechte { get; private set; }
    public double VolumenSpeicherbauwerke { get; private set; }
    public double VolumenGesamt { get; private set; }
    /// <summary>
    /// Gross volumes of the last computed level, without any dry-weather deduction.
    /// </summary>
    public double BruttoVolumenHaltungen { get; private set; }
    public double BruttoVolumenSchaechte { get; private set; }
    public double BruttoVolumenSpeicherbauwerke { get; private set; }
    public double BruttoVolumenGesamt { get; private set; }
    /// <summary>
    /// Das Trockenwetter-Volumen in den Schächten (Aufgefüllter Schachtraum).
    /// </summary>
    public double TwVolumenSchaechte { get; private set; }
    /// <summary>
    /// Die Trockenwetter-Volumen in den Haltungen (Aufgefüllter Rohrraum).
    /// </summary>
    public double TwVolumenHaltungen { get; private set; }
    /// <summary>
    /// Das Trockenwetter-Volumen in den Speicherbauwerken.
    /// </summary>
    public double TwVolumenSpeicherbauwerke { get; private set; }
    /// <summary>
    /// Summe aus TwVolumenHaltungen, TwVolumenSchaechte und TwVolumenSpeicherbauwerke.
    /// </summary>
    public double TwVolumenGesamt { get; private set; }

    #region IDTO-Implementierung

    /// <summary>
    /// Filled by Berechnen with one entry per level, each holding the gross and free volume.
    /// </summary>
    private BindingList<VolumeLevel> wasserstandListe = new BindingList<VolumeLevel>();
    /// <summary>
    /// Liste der VolumenWasserstände.
    /// </summary>
    public BindingList<VolumeLevel> Liste
    {
      get { return wasserstandListe; }
    }
    #endregion

    /// <summary>
    /// Liest die Trockenwetterdatei ein und stellt die Daten für die Volumenberechnung
    /// unter Berücksichtigung der Trockenbelegung (Wasserstand bei Trockenwetter) bereit.
    /// </summary>
    private void TrockenwetterEinlesen()
    {
      // An empty file name skips the whole read and leaves mitTrockenwetter false.
      twWasserstand = null;

      try
      {
        if (!string.IsNullOrEmpty(Trockenwetterdatei))
        {
          DirectDatabase db = new DirectDatabase();

          db.Open(Trockenwetterdatei);

          if (!db.IsOpen)
            throw new InvalidOperationException(Properties.Resources.DatenbankKannNichtGeoffnetWerden);
          // The program info check rejects databases that were not written by the EXTRAN part.
          if (db.GetProgInfo("EXTRAN") == null)
            throw new InvalidDataException(Properties.Resources.DatenbankNichtExtran);

          // Dictionary.Add throws if the same node name appears twice, within one table or across
          // the four tables.
          twWasserstand = new Dictionary<string, double>();
          DbDataReader reader = db.Read("SELECT NAME, WASSERSTANDTROCKEN FROM SCHACHT");
          while (reader.Read())
          {
            string name = reader.GetString(0);
            if (!reader.IsDBNull(1))
            {
              double wasserstand = reader.GetDouble(1);
              twWasserstand.Add(name, wasserstand);
            }
          }
          reader.Close();
          reader = db.Read("SELECT NAME, WASSERSTANDTROCKEN FROM SPEICHERSCHACHT");
          while (reader.Read())
          {
            string name = reader.GetString(0);
            if (!reader.IsDBNull(1))
            {
              double wasserstand = reader.GetDouble(1);
              twWasserstand.Add(name, wasserstand);
            }
          }
          reader.Close();
          reader = db.Read("SELECT NAME, WASSERSTANDTROCKEN FROM VERSICKERUNGSELEMENT");
          while (reader.Read())
          {
            string name = reader.GetString(0);
            if (!reader.IsDBNull(1))
            {
              double wasserstand = reader.GetDouble(1);
              twWasserstand.Add(name, wasserstand);
            }
          }
          reader.Close();
          reader = db.Read("SELECT NAME, WASSERSTANDTROCKEN FROM AUSLASS");
          while (reader.Read())
          {
            string name = reader.GetString(0);
            if (!reader.IsDBNull(1))
            {
              double wasserstand = reader.GetDouble(1);
              twWasserstand.Add(name, wasserstand);
            }
          }
          reader.Close();

          // A failure while reading the pipe and regulator levels is logged and replaced by a
          // message asking for the result database to be recreated.
          twWasserstandRohr = new Dictionary<string, RohrWasserstandTrocken>();
          try
          {
            FillDictRohrwasserstaende(db);
          }
          catch (Exception e)
          {
            Logger.Log.Message(e.Message);
            throw new Exception(Properties.Resources.ErgebnisdatenbankNeuErstellen);
          }

          db.Close();

          // From here on DTOs are created outside the run's lists, which is why Close then clears
          // DTOs system-wide.
          trockenwetterEingelesen = true;

          // Only simulatable elements in the group, or all of them without a group, are handled.
          // Outlets are added regardless of the group, and a missing dry-weather level for any
          // other element aborts the read with EvdaniaIoException.
          twVolumenKnoten = new Dictionary<string, double>();
          twVolumenKanten = new Dictionary<string, double>();

          // Schächte
          foreach (SchachtDO item in extranSystem.GetEnum<SchachtDO>().Where(s => s.CanSimulate))
          {
            // The shaft volume at its dry-weather level uses the same prismatic rule as the level
            // volumes, so the deduction and the gross volume match.
            if (Gruppe == null || Gruppe.Contains(item))
            {
              if (!twWasserstand.TryGetValue(item.Name, out double wasserstand))
                throw new EvdaniaIoException(string.Format(Properties.Resources.VolumeTWSchachtFehlt, item.Name));
              twVolumenKnoten.Add(item.Name, SchachtVolumen(item, twWasserstand[item.Name]));

              item.DTO = simulation.Add(item);
            }
          }
          foreach (AuslassDO item in extranSystem.GetEnum<AuslassDO>().Where(a => a.CanSimulate))
            item.DTO = simulation.Add(item);
          // Storage elements must be added to the simulation first, because their dry-weather
          // volume comes from the DTO.
          foreach (SpeicherschachtDO item in extranSystem.GetEnum<SpeicherschachtDO>().Where(s => s.CanSimulate))
          {
            if (Gruppe == null || Gruppe.Contains(item))
            {
              item.DTO = simulation.Add(item);
              if (!twWasserstand.TryGetValue(item.Name, out double wasserstand))
                throw new EvdaniaIoException(string.Format(Properties.Resources.VolumeTWSpeicherschachtFehlt, item.Name));
              double delta = wasserstand - item.Sohlhoehe;
              double volumen = 0;
              if (delta > 0)
                volumen = (item.DTO as ISpeicherschachtDTO).GetVolume(delta);
              twVolumenKnoten.Add(item.Name, volumen);
            }
          }
          foreach (VersickerungselementDO item in extranSystem.GetEnum<VersickerungselementDO>().Where(v => v.CanSimulate))
          {
            if (Gruppe == null || Gruppe.Contains(item))
            {
              item.DTO = simulation.Add(item);
              if (!twWasserstand.TryGetValue(item.Name, out double wasserstand))
                throw new EvdaniaIoException(string.Format(Properties.Resources.VolumeTWVersickerungselementFehlt, item.Name));
              double delta = wasserstand - item.Sohlhoehe;
              double volumen = 0;
              if (delta > 0)
                volumen = (item.DTO as IVersickerungselementDTO).GetVolume(delta);
              twVolumenKnoten.Add(item.Name, volumen);
            }
          }
          // Rohr-Objekte anlegen
          foreach (var item in extranSystem.GetEnum<RohrDO>().Where(r => r.CanSimulate))
          {
            if (Gruppe == null || Gruppe.Contains(item))
            {
              // The special profile must exist in the simulation before the pipe that uses it is
              // added.
              if (item.SonderprofilbezeichnungRef != null &&
                  item.SonderprofilbezeichnungRef.DTO == null)
                item.SonderprofilbezeichnungRef.DTO = simulation.Add(item.SonderprofilbezeichnungRef);

              if (twWasserstandRohr.ContainsKey(item.Name) == false)
              {
                throw new EvdaniaIoException(string.Format(Properties.Resources.VolumeTWHaltungFehlt, item.Name));
              }

              item.DTO = simulation.Add(item);

              RohrWasserstandTrocken rohrWasserstandTrocken = twWasserstandRohr[item.Name];

              IRohrDTO itz = item.DTO as IRohrDTO;
              // Unlike the level volumes, the dry-weather volume uses the two different end levels
              // read from the result database.
              double twVolumen = itz.GetVolume(rohrWasserstandTrocken.WasserstandObenTrocken,
                rohrWasserstandTrocken.WasserstandUntenTrocken);

              // Haltungsname, Volumen
              twVolumenKanten.Add(item.Name, twVolumen);
            }
          }
        }
      }
      catch (Exception e)
      {
        // Any failure clears the file name and all dry-weather data, so a later run proceeds
        // without dry weather unless the file is set again, and the exception is passed on.
        Trockenwetterdatei = null;
        twWasserstand = null;
        twVolumenKnoten = null;
        twVolumenKanten = null;
        Logger.Log.Message(e);
        throw;
      }
      finally
      {
        // Runs on success and failure, so it holds null after a failed read.
        aktuelleTrockenwetterdatei = Trockenwetterdatei;
      }

      // Only reached without an exception, so the flag is true only when the read ran through.
      mitTrockenwetter = !string.IsNullOrEmpty(Trockenwetterdatei);
    }

    /// <summary>
    /// Reads the dry-weather levels at both ends of pipes, then of the two regulator tables. A name
    /// already present keeps its first values. A column that cannot be read as a double raises an
    /// exception, which the caller reports as a request to recreate the result database.
    /// </summary>
    private void FillDictRohrwasserstaende(DirectDatabase db)
    {
      // Haltungen
      DbDataReader reader = db.Read("SELECT NAME, WASSERSTANDOBENTROCKEN, WASSERSTANDUNTENTROCKEN " +
        "FROM ROHR");
      while (reader.Read())
      {
        string name = reader.GetString(0);

        if (twWasserstandRohr.ContainsKey(name) == false)
        {
          RohrWasserstandTrocken rohrWasserstandTrocken = new RohrWasserstandTrocken();
          rohrWasserstandTrocken.WasserstandObenTrocken = reader.GetDouble(1);
          rohrWasserstandTrocken.WasserstandUntenTrocken = reader.GetDouble(2);
          twWasserstandRohr.Add(name, rohrWasserstandTrocken);
        }
      }
      reader.Close();

      // Hdruckregler
      reader = db.Read("SELECT NAME, WASSERSTANDOBENTROCKEN, WASSERSTANDUNTENTROCKEN FROM HREGLER");
      while (reader.Read())
      {
        string name = reader.GetString(0);

        if (twWasserstandRohr.ContainsKey(name) == false)
        {
          RohrWasserstandTrocken rohrWasserstandTrocken = new RohrWasserstandTrocken();
          rohrWasserstandTrocken.WasserstandObenTrocken = reader.GetDouble(1);
          rohrWasserstandTrocken.WasserstandUntenTrocken = reader.GetDouble(2);
          twWasserstandRohr.Add(name, rohrWasserstandTrocken);
        }
      }
      reader.Close();

      // Qregler
      reader = db.Read("SELECT NAME, WASSERSTANDOBENTROCKEN, WASSERSTANDUNTENTROCKEN FROM QREGLER");
      while (reader.Read())
      {
        string name = reader.GetString(0);

        if (twWasserstandRohr.ContainsKey(name) == false)
        {
          RohrWasserstandTrocken rohrWasserstandTrocken = new RohrWasserstandTrocken();
          rohrWasserstandTrocken.WasserstandObenTrocken = reader.GetDouble(1);
          rohrWasserstandTrocken.WasserstandUntenTrocken = reader.GetDouble(2);
          twWasserstandRohr.Add(name, rohrWasserstandTrocken);
        }
      }
      reader.Close();
    }
  }
}
