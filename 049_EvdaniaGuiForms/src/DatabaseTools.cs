/*
 * Reads typed column values from a DbDataReader by column name and runs small max() queries
 * against a DirectDatabase. Each reader helper looks up the ordinal, reads the value and, on any
 * exception, logs it and returns a fallback instead: an empty string, 0 or -1. Callers therefore
 * get a value even when a column is missing or unreadable. GetNextId turns the largest key into
 * the next one. CheckTable only reports whether its query could run at all.
 */
using System;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.IO.Logger;

namespace Evdania.Gui.Forms
{
    public class DatabaseTools
    {
        public static string GetString(DbDataReader reader, string name)
        {
            string result;
            try
            {
                // GetOrdinal throws for an unknown column name, and that case ends in the catch
                // below just like a failing typed read.
                int ordinal = reader.GetOrdinal(name);
                result = reader.GetString(ordinal);
            }
            catch (Exception e)
            {
                Log.Message(e);
                result = string.Empty;
            }
            return result;
        }

        public static int GetInteger(DbDataReader reader, string name)
        {
            int result;
            try
            {
                int ordinal = reader.GetOrdinal(name);
                result = reader.GetInt32(ordinal);
            }
            catch (Exception e)
            {
                Log.Message(e);
                result = 0;
            }
            return result;
        }

        public static double GetDouble(DbDataReader reader, string name)
        {
            double result;
            try
            {
                int ordinal = reader.GetOrdinal(name);
                result = reader.GetDouble(ordinal);
            }
            catch (Exception e)
            {
                Log.Message(e);
                // -1 marks a failed read here, unlike the 0 returned by GetInteger.
                result = -1;
            }
            return result;
        }

        public static bool GetNextId(DirectDatabase database, string table, string field, ref int newId)
        {
            bool result = false;
            // The maximum is aliased as "maximum" so GetInteger can read it by name. For example,
            // IDs 1 to 7 give 7, so newId becomes 8. If that read fails, GetInteger yields 0 and
            // newId becomes 1.
            string query = string.Format("select max({0}) as {1} from {2}", field, "maximum", table);
            try
            {
                int maximum = 0;
                DbDataReader reader = database.ReadSelect(query);
                while (reader.Read())
                {
                    maximum = GetInteger(reader, "maximum");
                }
                reader.Close();
                // newId is written only after the query has run, and false is returned otherwise.
                newId = maximum + 1;
                result = true;
            }
            catch (Exception e)
            {
                Log.Message(e);
            }
            return result;
        }

        public static bool CheckTable(DirectDatabase database, string table, string field)
        {
            bool result = false;
            // Used as an existence probe: success means the table and column could be queried. The
            // rows are drained and discarded.
            string query = string.Format("select max({0}) from {1}", field, table);
            try
            {
                DbDataReader reader = database.ReadSelect(query);
                while (reader.Read())
                {
                }
                reader.Close();
                result = true;
            }
            catch (Exception)
            {

            }
            return result;
        }
    }
}
