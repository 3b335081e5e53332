/*
 * Converts rain gauge and rain series data objects into import/export adapters and copies adapter
 * values back into existing data objects. The Get methods return null for a null input and
 * otherwise copy station, comment and measurement fields into a new adapter; the Assign methods
 * overwrite the given object's fields from the adapter and dereference both arguments without a
 * null check.
 */
namespace Evdania.Extran.Data.Net
{
  using Evdania.ImportExport.Adapters;
  using Evdania.Extran.Data.DataObjects;

  /// <summary>
  /// Class: Creates schreiber and reihe objects from database objects
  /// </summary>
  internal static class ImportExportApdaterHelper
  {
    public static RegenschreiberAdapter GetRegenschreiberAdapter(RegenschreiberDO schreiber)
    {
      if (schreiber == null)
      {
        return null;
      }

      return new RegenschreiberAdapter
      {
        Name = schreiber.Name,
        Kommentar = schreiber.Kommentar,
        Station = schreiber.Station,
        XKoordinate = schreiber.XKoordinate,
        YKoordinate = schreiber.YKoordinate,
        ZKoordinate = schreiber.ZKoordinate,
      };
    }

    /// <summary>
    /// Series begin and end are not set on the new adapter, while
    /// AssignRegenreiheDoFromRegenreiheAdapter does carry them back.
    /// </summary>
    public static RegenreiheAdapter GetRegenreiheAdpater(RegenreiheDO reihe)
    {
      if (reihe == null)
      {
        return null;
      }

      return new RegenreiheAdapter
      {
        Intervallbreite = reihe.Intervallbreite,
        Kommentar = reihe.Kommentar,
        Niederschlag = reihe.Niederschlag,
        Station = reihe.Station,
      };
    }

    public static void AssignRegenreiheDoFromRegenreiheAdapter(RegenreiheAdapter reiheAdapter, RegenreiheDO reihe)
    {
      reihe.Intervallbreite = reiheAdapter.Intervallbreite;
      reihe.Kommentar = reiheAdapter.Kommentar;
      reihe.Niederschlag = reiheAdapter.Niederschlag;
      reihe.Station = reiheAdapter.Station;
      reihe.Regenbeginn = reiheAdapter.Regenbeginn;
      reihe.Regenende = reiheAdapter.Regenende;
    }

    /// <summary>
    /// Overwrites name, comment, station and the three coordinates of the existing gauge in place.
    /// </summary>
    public static void AssignRegenschreiberDoFromRegenschreiberApdapter(RegenschreiberAdapter schreiberAdapter, RegenschreiberDO schreiber)
    {
      schreiber.Name = schreiberAdapter.Name;
      schreiber.Kommentar = schreiberAdapter.Kommentar;
      schreiber.Station = schreiberAdapter.Station;
      schreiber.XKoordinate = schreiberAdapter.XKoordinate;
      schreiber.YKoordinate = schreiberAdapter.YKoordinate;
      schreiber.ZKoordinate = schreiberAdapter.ZKoordinate;
    }
  }
}
