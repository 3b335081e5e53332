using Evdania.IO;
using System;
using System.Data;

namespace Evdania.Gips
{
    /// <summary>
    /// Typed reads from DataRow. Each read returns false and logs the error instead of throwing; a
    /// missing column also ends up in the log.
    /// </summary>
    internal class RowAccessor
    {
        public static bool ReadObjectClass(DataRow row, string columnName, ref short objectClass)
        {
            bool result = false;
            try
            {
                // DBNull cannot be converted and is logged as a failure.
                objectClass = Convert.ToInt16(row[columnName]);
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }
            return result;
        }

        public static bool ReadFarbe(DataRow row, string columnIndexFarbe, string columnColor, out GipsColor gipsColor)
        {
            bool result = false;
            short? index = null;
            int? color = null;
            gipsColor = null;
            // A null colour index falls back to the colour column. A failed index read ends the
            // method with false and a null gipsColor.
            if (!ReadValue(row, columnIndexFarbe, ref index))
                return result;
            // When the index is present, the colour column is never read and color stays null.
            if (index == null && !ReadValue(row, columnColor, ref color))
                return result;

            gipsColor = new GipsColor(index, color);

            return true;
        }

        /// <summary>
        /// Übertragen des Namens aus einem Bauwerksobjekt
        /// </summary>
        /// <param name="row">Datenzeile mit Inhalt des Bauwerksobjektes</param>
        /// <param name="columnName">Spaltenname des Namens</param>
        /// <param name="name">Ableseergebnis oder -falls gescheitert- null</param>
        /// <returns>true für: Ableseerfolg;    false für: Fehler beim Lesen</returns>
        public static bool ReadName(DataRow row, string columnName, ref string name)
        {
            bool result = false;
            try
            {
                // Convert.ToString turns DBNull into an empty string, so a null name still counts
                // as success.
                name = Convert.ToString(row[columnName]);
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }
            return result;
        }

        /// <summary>
        /// Übertragen der Id aus einem Bauwerksobjekt
        /// </summary>
        /// <param name="row">Datenzeile mit Inhalt des Bauwerksobjektes</param>
        /// <param name="columnName">Spaltenname der Id</param>
        /// <param name="id">Ableseergebnis</param>
        /// <returns>true für: Ableseerfolg;    false für: Fehler beim Lesen</returns>
        public static bool ReadId(DataRow row, string columnName, ref int id)
        {
            bool result = false;
            try
            {
                id = Convert.ToInt32(row[columnName]);
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }
            return result;
        }

        /// <summary>
        /// Übertragen der X-/Y- Geokoordinaten des Bauwerksobjektes
        /// </summary>
        /// <param name="row">Datenzeile mit Inhalt des Bauwerksobjektes</param>
        /// <param name="xColumnName">Spaltenname des X-Wertes</param>
        /// <param name="yColumnName">Spaltenname des Y -Wertes</param>
        /// <param name="x">Ableseergebnis des X-Wertes</param>
        /// <param name="y">Ableseergebnis des Y-Wertes</param>
        /// <returns>true für: Ableseerfolg;    false für: Fehler beim Lesen</returns>
        public static bool ReadPointCoords(DataRow row, string xColumnName, string yColumnName, ref double x, ref double y)
        {
            bool result = false;
            try
            {
                // DBNull in either column gives false without logging, and x and y stay unchanged.
                if (row[xColumnName] is DBNull || row[yColumnName] is DBNull)
                {
                    return false;
                }

                x = Convert.ToDouble(row[xColumnName]);
                y = Convert.ToDouble(row[yColumnName]);
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }
            return result;
        }

        /// <summary>
        /// Aus einer Datenzeile den angegeben Wert herauslesen,
        /// falls nicht gelesen werden kann, wird false zurueckgeliefert
        /// </summary>
        /// <param name="row">Datenzeile mit Inhalt des Bauwerksobjektes</param>
        /// <param name="columnName">Spaltenname des Wertes</param>
        /// <param name="value">Ableseergebnis</param>
        /// <returns></returns>
        public static bool ReadValue(DataRow row, string columnName, ref double value)
        {
            bool result = false;
            try
            {
                // Null gives false without logging, and value stays unchanged.
                if (row.IsNull(columnName))
                {
                    return false;
                }

                value = Convert.ToDouble(row[columnName]);
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }
            return result;
        }

        public static bool ReadValue(DataRow row, string columnName, ref double? value)
        {
            bool result = false;
            try
            {
                // DBNull is a success with null; only a conversion error gives false.
                if (row[columnName] != DBNull.Value)
                {
                    value = Convert.ToDouble(row[columnName]);
                }
                else
                {
                    value = null;
                }
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }
            return result;
        }

        public static bool ReadValue(DataRow row, string columnName, ref int? value)
        {
            bool result = false;
            try
            {
                if (row[columnName] != DBNull.Value)
                {
                    value = Convert.ToInt32(row[columnName]);
                }
                else
                {
                    value = null;
                }
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }
            return result;
        }

        public static bool ReadValue(DataRow row, string columnName, ref short? value)
        {
            bool result = false;
            try
            {
                if (row[columnName] != DBNull.Value)
                {
                    value = Convert.ToInt16(row[columnName]);
                }
                else
                {
                    value = null;
                }
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }
            return result;
        }

        public static bool ReadValue(DataRow row, string columnName, ref short value)
        {
            bool result = false;
            try
            {
                value = Convert.ToInt16(row[columnName]);
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }

            return result;
        }

        public static bool ReadValue(DataRow row, string columnName, ref bool value)
        {
            bool result = false;
            try
            {
                object o = row[columnName];
                // DBNull gives false without logging, and value stays unchanged.
                if (o != DBNull.Value)
                {
                    value = Convert.ToBoolean(o);
                    result = true;
                }
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }

            return result;
        }

        /// <summary>
        /// Einen Wert in die Datenzeile schreiben. Die Spalte muss dazu vorhanden sein
        /// </summary>
        /// <param name="row">Datenzeile des Bauwerksobjektes</param>
        /// <param name="columnName">Spaltenname des Wertes</param>
        /// <param name="value">der zu schreibende Wert</param>
        /// <returns>true im Erfolgsfalle, ansonsten false</returns>
        public static bool WriteValue(DataRow row, string columnName, double value)
        {
            bool result = false;
            try
            {
                row[columnName] = value;
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }
            return result;
        }

        /// <summary>
        /// Wert aus der Datenzeile auslesen
        /// </summary>
        /// <param name="row">aktuelle Datenzeile des XP-Bauwerksobjektes</param>
        /// <param name="columnName">Spaltenname des Wertes</param>
        /// <param name="value">der auszulesende Wert</param>
        /// <returns>true im Erfolgsfalle, ansonsten false</returns>
        public static bool ReadValue(DataRow row, string columnName, ref string value)
        {
            bool result = false;
            try
            {
                object o = row[columnName];
                if (o is string)
                {
                    value = o as string;
                }
                else
                {
                    // DBNull becomes its ToString(), which is an empty string, and is counted as
                    // success.
                    value = o.ToString();
                }
                result = true;
            }
            catch (Exception error)
            {
                Logger.Log.Message(error);
            }
            return result;
        }
    }
}
