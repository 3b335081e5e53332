/*
 * Reads typed column values by name from a DbDataReader, turning errors into fallback values, and
 * probes tables with max() queries run through DirectDatabase.ReadSelect. Caught exceptions go to
 * a callback set through LogMessage; without one they are dropped.
 */
using System;
using System.Data.Common;

namespace Evdania.Extran.Database {
   public class DatabaseTools {
      public delegate void LogMessageDelegate(Exception ex);
      private static LogMessageDelegate _logMessage;
      // ----------------------------------------------------------
      public static LogMessageDelegate LogMessage {
         // Write-only; assigning null turns logging off again.
         set { _logMessage = value; }
      }
      // ----------------------------------------------------------
      private static void logMessage(Exception e) {
         if (_logMessage != null) {
            _logMessage(e);
         }
      }
      // ----------------------------------------------------------
      public static string GetString(DbDataReader reader, string name) {
         string result;
         try {
            int ordinal = reader.GetOrdinal(name);
            result = reader.GetString(ordinal);
         }
         catch (Exception e) {
            logMessage(e);
            // Any failure, such as an unknown column name or a value that can't be read as string,
            // gives an empty string.
            result = string.Empty;
         }
         return result;
      }
      // ----------------------------------------------------------
      public static int GetInteger(DbDataReader reader, string name) {
         int result;
         try {
            int ordinal = reader.GetOrdinal(name);
            // A NULL column gives 0 without logging; only real errors are logged.
            if (reader.IsDBNull(ordinal)) {
               result = 0;
            }
            else {
               result = reader.GetInt32(ordinal);
            }
         }
         catch (Exception e) {
            logMessage(e);
            result = 0;
         }
         return result;
      }
      // ----------------------------------------------------------
      public static double GetDouble(DbDataReader reader, string name) {
         double result;
         try {
            int ordinal = reader.GetOrdinal(name);
            result = reader.GetDouble(ordinal);
         }
         catch (Exception e) {
            logMessage(e);
            // -1 on any failure, so a stored -1 can't be told apart from an error.
            result = -1;
         }
         return result;
      }

      // ----------------------------------------------------------
      public static bool GetNextId(DirectDatabase database, string table, string field, ref int newId) {
         bool tabelleGefunden = false;
         // Table and field are inserted into the SQL text as given.
         string select = string.Format("select max({0}) as {1} from {2}", field, "maximum", table);
         try {
            int maxid = 0;
            DbDataReader reader = database.ReadSelect(select);
            while (reader.Read()) {
               maxid = DatabaseTools.GetInteger(reader, "maximum");
            }
            reader.Close();
            // An empty table has NULL as maximum, which GetInteger reads as 0, so the first id is
            // 1; a maximum of 41 gives 42. On an exception newId stays unchanged and false is
            // returned.
            newId = maxid + 1;
            tabelleGefunden = true;
         }
         catch (Exception e) {
            logMessage(e);
         }
         return tabelleGefunden;
      }
      // ----------------------------------------------------------
      public static bool CheckTable(DirectDatabase database, string table, string field) {
         bool tabelleGefunden = false;
         // Success only means the query ran; exceptions are ignored and not logged.
         string select = string.Format("select max({0}) from {1}", field, table);
         try {
            database.ReadSelect(select).Close();
            tabelleGefunden = true;
         }
         catch (Exception) {
         }
         return tabelleGefunden;
      }
   }
}
