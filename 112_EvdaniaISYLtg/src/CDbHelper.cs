using System;
using System.Data;

namespace Evdania.ISYLtg
{
  /// <summary>
  /// Die Klasse beinhaltet Hilfsfunktionen für die Klassen der ISYLtg-Bibliothek.
  /// </summary>
  public class CDbHelper
  {
    /// <summary>
    /// Die Fuktion konvertiert 'NULL'-Werte aus einem Datensatz, sodass sie vom DB-System verstanden wrden.
    /// </summary>
    /// <param name="oValue"></param>
    /// <returns></returns>
    public static object GetValueForDb(object oValue)
    {
      // A null becomes DBNull, so the value can be passed to a database parameter as SQL NULL.
      if (oValue == null)
      {
        return Convert.DBNull;
      }
      return oValue;
    }

    /// <summary>
    /// Die Fuktion konvertiert 'NULL'-Werte aus einem Datensatz, sodass sie im Programm genutzt werden können.
    /// </summary>
    /// <param name="oValue"></param>
    /// <returns></returns>
    public static object GetValueFromDb(object oValue)
    {
      // Only DBNull maps back to null. A plain null argument would reach GetType, so callers pass
      // database values here, not null.
      if (oValue == Convert.DBNull)
      {
        return null;
      }
      if (oValue.GetType().UnderlyingSystemType == Type.GetType("Int32"))
      {
        return (int)oValue;
      }
      return oValue;
    }

    /// <summary>
    /// Konvertiert eine Datenreihe in ein DataRow-Liste
    /// </summary>
    /// <param name="row"></param>
    /// <returns></returns>
    public static DataRow[] Row2Rows(DataRow row)
    {
      // Wraps a single row for calls that expect an array of rows.
      return (new DataRow[] { row });
    }
  }
}
