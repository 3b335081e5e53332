/*
 * Static helpers that read one column of a DataRow into a ref variable using System.Convert. Each
 * method either writes the ref and returns true, or catches any exception, logs it and returns
 * false. Exceptions include an unknown column name, a DBNull in a non-nullable target, an
 * unconvertible string and an out-of-range number. A failure before the assignment leaves the ref
 * as the caller passed it. The nullable overloads turn DBNull into null and still return true.
 */
using System;
using Evdania.IO;
using System.Data;

namespace Evdania.Gips
{
    class RowReader
    {
        #region objektspezifische methoden

        /// <summary>
        /// Convert.ToInt16 throws for values outside -32768..32767 (for example 40000), for
        /// non-numeric strings and for DBNull, so all of these return false.
        /// </summary>
        public static bool ReadObjectClass(DataRow row, string columnName, ref Int16 objectClass)
        {
            bool rowValid = false;
            try
            {
                objectClass = Convert.ToInt16(row[columnName]);
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        /// <summary>
        /// Convert.ToString turns DBNull into an empty string, so an empty cell reads as "" and
        /// returns true.
        /// </summary>
        public static bool ReadName(DataRow row, string columnName, ref string name)
        {
            bool rowValid = false;
            try
            {
                name = Convert.ToString(row[columnName]);
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        /// <summary>
        /// Fractional values are rounded to the nearest even number on ties: 2.5 reads as 2 and 3.5
        /// as 4.
        /// </summary>
        public static bool ReadId(DataRow row, string columnName, ref Int32 id)
        {
            bool rowValid = false;
            try
            {
                id = Convert.ToInt32(row[columnName]);
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        #endregion

        #region koordinaten

        /// <summary>
        /// x is assigned before y is read, so if the y column fails, x already holds the new value
        /// while false is returned.
        /// </summary>
        public static bool ReadPointCoords(DataRow row, string xColumnName, string yColumnName, ref double x, ref double y)
        {
            bool rowValid = false;
            try
            {
                x = Convert.ToDouble(row[xColumnName]);
                y = Convert.ToDouble(row[yColumnName]);
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        #endregion

        #region readers

        /// <summary>
        /// A string cell is parsed with the current culture, so whether "1,5" is read as one and a
        /// half depends on the machine settings.
        /// </summary>
        public static bool ReadValue(DataRow row, string columnName, ref double value)
        {
            bool rowValid = false;
            try
            {
                value = Convert.ToDouble(row[columnName]);
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        public static bool ReadValue(DataRow row, string columnName, ref double? value)
        {
            bool rowValid = false;
            try
            {
                var valTemp = row[columnName];
                if (valTemp != DBNull.Value)
                {
                    value = Convert.ToDouble(row[columnName]);
                }
                else
                {
                    value = null;
                }
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        /// <summary>
        /// Same DBNull handling as the double overload; fractional values are rounded as in ReadId.
        /// </summary>
        public static bool ReadValue(DataRow row, string columnName, ref int? value)
        {
            bool rowValid = false;
            try
            {
                var valTemp = row[columnName];
                if (valTemp != DBNull.Value)
                {
                    value = Convert.ToInt32(row[columnName]);
                }
                else
                {
                    value = null;
                }
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        /// <summary>
        /// DBNull becomes null; a value outside the Int16 range throws in Convert, so the method
        /// returns false and value is not changed.
        /// </summary>
        public static bool ReadValue(DataRow row, string columnName, ref Int16? value)
        {
            bool rowValid = false;
            try
            {
                var valTemp = row[columnName];
                if (valTemp != DBNull.Value)
                {
                    value = Convert.ToInt16(row[columnName]);
                }
                else
                {
                    value = null;
                }
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        /// <summary>
        /// Same conversion and ranges as ReadObjectClass; DBNull gives false.
        /// </summary>
        public static bool ReadValue(DataRow row, string columnName, ref Int16 value)
        {
            bool rowValid = false;
            try
            {
                value = Convert.ToInt16(row[columnName]);
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        /// <summary>
        /// Numbers convert as non-zero equals true; strings must read "True" or "False" in any
        /// letter case, so a string "1" fails and returns false.
        /// </summary>
        public static bool ReadValue(DataRow row, string columnName, ref bool value)
        {
            bool rowValid = false;
            try
            {
                value = Convert.ToBoolean(row[columnName]);
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        /// <summary>
        /// Strings are taken as they are; any other type goes through ToString, so DBNull gives ""
        /// and numbers are formatted with the current culture.
        /// </summary>
        public static bool ReadValue(DataRow row, string columnName, ref string value)
        {
            bool rowValid = false;
            try
            {
                var v = row[columnName];
                if (v is string)
                {
                    value = v as string;
                }
                else
                {
                    value = v.ToString();
                }
                rowValid = true;
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            return rowValid;
        }

        #endregion

    }
}
