/*
 * Holds the accumulated results of one structure over a run. It keeps volumes and durations per
 * flow path, nullable start and end times, volume extremes, loads per substance and event
 * statistics per category. MaxDatenStoffBauwerk exposes a second set of names as properties over
 * the same fields, so writing under either name changes the one stored value. BauwerkStoffFracht
 * derives from it without adding anything.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.Net
{
  public class MaxDatenBauwerk
  {
    public Int32 id;
    public String bauwerk;

    public Double volumenZulauf;
    public Double volumenDrosselabfluss;
    public Double volumenBeckenueberlauf;
    public Double volumenKlaerueberlauf;

    public Double dauerZulauf;
    public Double dauerDrosselabfluss;
    public Double dauerBeckenueberlauf;
    public Double dauerKlaerueberlauf;

    /// <summary>
    /// null means no time was stored for that path; the durations above are plain doubles and read
    /// 0 when never set.
    /// </summary>
    public DateTime? startZulauf;
    public DateTime? startDrosselabfluss;
    public DateTime? startBeckenueberlauf;
    public DateTime? startKlaerueberlauf;

    public DateTime? endeZulauf;
    public DateTime? endeDrosselabfluss;
    public DateTime? endeBeckenueberlauf;
    public DateTime? endeKlaerueberlauf;

    public double anfangsvolumen;
    public double restvolumen;
    public double ueberstauvolumen;
    public double maxVolumen;
    public DateTime? zeitpunktMaxVolumen;

    public double maxDrosselabfluss;

    public bool isFiktivesZentralbecken;
    public double fiktivesZentralbeckenEntlastungsvolumen;

    /// <summary>
    /// Starts empty rather than null, so loads can be added directly.
    /// </summary>
    public List<MaxDatenStoffBauwerk> stoffFracht = new List<MaxDatenStoffBauwerk>();

    /// <summary>
    /// Starts empty. Unlike the indexer in LaufendeDatenBauwerke, reading a missing category here
    /// throws KeyNotFoundException.
    /// </summary>
    public Dictionary<EBauwerkEreignis, EreignisBilanzHaeufigkeitBauwerk> ereignisbilanz =
      new Dictionary<EBauwerkEreignis, EreignisBilanzHaeufigkeitBauwerk>();
  }

  public class MaxDatenStoffBauwerk
  {
    public String stoff;
    public Double anfangsfracht;
    public Double restfracht;
    public Double ueberstaufracht;

    public Double frachtZulauf;
    public Double frachtDrosselabfluss;
    public Double frachtBeckenueberlauf;
    public Double frachtKlaerueberlauf;

    public double frachtFiktivesZentralbeckenEntlastung;

    // Die Felder unter den Namen, mit denen 064 die Frachten eines Bauwerks sammelt
    public int id;
    /// <summary>
    /// These two fields have no alias among the fields above and are stored on their own.
    /// </summary>
    public Double frachtAbgabe;
    public Double frachtUeberschuessigerZulauf;

    /// <summary>
    /// Aliases that share storage: name is stoff, frachtUeberlauf is frachtBeckenueberlauf, and
    /// frachtKlaeruebefluss is frachtKlaerueberlauf.
    /// </summary>
    public String name { get { return stoff; } set { stoff = value; } }
    public Double frachtUeberlauf { get { return frachtBeckenueberlauf; } set { frachtBeckenueberlauf = value; } }
    public Double frachtKlaeruebefluss { get { return frachtKlaerueberlauf; } set { frachtKlaerueberlauf = value; } }
  }

  /// <summary>
  /// Die Frachten eines Stoffs an einem Bauwerk unter dem Namen, den 064 verwendet.
  /// </summary>
  public class BauwerkStoffFracht : MaxDatenStoffBauwerk
  {
  }
}
