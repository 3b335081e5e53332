/*
 * Static helpers that read typed values from named DataRow columns into ref or out parameters and
 * report success as a bool. Conversion errors and missing columns are caught and logged through
 * Logger.Log.Message instead of thrown. The helpers differ in how they treat a database null: some
 * return false, some store null or an empty string and still succeed, and some let the conversion
 * fail and log it.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO;

namespace Evdania.Gips;

internal class RowAccessor
{

  public static bool ReadObjectClass(DataRow row, string columnName, ref short objectClass)
  {
    var result = false;

    try
    {
      // A DBNull value cannot be converted and ends in the logged false branch, as does a number
      // outside the short range such as 40000.
      objectClass = Convert.ToInt16(row[columnName]);
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  /// <summary>
  /// The index column is read first, and the RGB column is read only when the index is null, so an
  /// index takes precedence over an RGB value. Two nulls still give true with a GipsColor built
  /// from both nulls; the method returns false only when a read throws.
  /// </summary>
  public static bool ReadFarbe(DataRow row, string columnIndexFarbe, string columnColor, out GipsColor? gipsColor)
  {
    var result = false;
    short? colorIndex = null;
    int? colorRgb = null;
    gipsColor = null;

    if (!ReadValue(row, columnIndexFarbe, ref colorIndex))
      return result;

    if (colorIndex == null && !ReadValue(row, columnColor, ref colorRgb))
      return result;

    gipsColor = new GipsColor(colorIndex, colorRgb);
    return true;
  }

  public static bool ReadName(DataRow row, string columnName, ref string name)
  {
    var result = false;

    try
    {
      // Convert.ToString turns DBNull into an empty string, so a null name still returns true.
      name = Convert.ToString(row[columnName]);
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  public static bool ReadId(DataRow row, string columnName, ref int id)
  {
    var result = false;

    try
    {
      id = Convert.ToInt32(row[columnName]);
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  public static bool ReadPointCoords(DataRow row, string xColumnName, string yColumnName, ref double x, ref double y)
  {
    var result = false;

    try
    {
      // If either coordinate is null, the method returns false without logging. Because x is
      // assigned before y is converted, a failing y can leave x already changed.
      if (row[xColumnName] is DBNull || row[yColumnName] is DBNull)
        return false;

      x = Convert.ToDouble(row[xColumnName]);
      y = Convert.ToDouble(row[yColumnName]);
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  public static bool ReadValue(DataRow row, string columnName, ref double value)
  {
    var result = false;

    try
    {
      // A null returns false and leaves value unchanged, unlike the nullable overloads, which
      // store null and return true.
      if (row.IsNull(columnName))
        return false;

      value = Convert.ToDouble(row[columnName]);
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  public static bool ReadValue(DataRow row, string columnName, ref double? value)
  {
    var result = false;
    try
    {
      if (row[columnName] != DBNull.Value)
        value = Convert.ToDouble(row[columnName]);
      else
        value = null;
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  public static bool ReadValue(DataRow row, string columnName, ref int? value)
  {
    var result = false;
    try
    {
      if (row[columnName] != DBNull.Value)
        value = Convert.ToInt32(row[columnName]);
      else
        value = null;
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  public static bool ReadValue(DataRow row, string columnName, ref short? value)
  {
    var result = false;
    try
    {
      if (row[columnName] != DBNull.Value)
        value = Convert.ToInt16(row[columnName]);
      else
        value = null;
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  public static bool ReadValue(DataRow row, string columnName, ref short value)
  {
    var result = false;

    try
    {
      // There is no null check here, so DBNull ends in the logged false branch.
      value = Convert.ToInt16(row[columnName]);
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  public static bool ReadValue(DataRow row, string columnName, ref Boolean value)
  {
    var result = false;

    try
    {
      var wert = row[columnName];
      
      // A null returns false without logging, and value keeps its old content.
      if (wert != DBNull.Value)
      {
        value = Convert.ToBoolean(wert);
        result = true;
      }
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  public static bool WriteValue(DataRow row, string columnName, double value)
  {
    var result = false;

    try
    {
      // Failures such as an unknown column or a value the column type rejects are logged and
      // return false.
      row[columnName] = value;
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }

  public static bool ReadValue(DataRow row, string columnName, ref string value)
  {
    var result = false;

    try
    {
      var wert = row[columnName];

      if (wert is string valueString)
      {
        value = valueString;
      }
      else
      {
        // Non-string values go through ToString, so DBNull becomes an empty string and the call
        // succeeds.
        value = wert.ToString();
      }
      result = true;
    }
    catch (Exception exc)
    {
      Logger.Log.Message(exc);
    }

    return result;
  }
}
