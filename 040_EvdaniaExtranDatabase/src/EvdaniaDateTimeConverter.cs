using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;

namespace Evdania.Extran.Database {
   public static class EvdaniaDateTimeConverter {
      /// <summary>
      /// Zum Schreiben von <c>System.DateTime</c> in SQLite-Datenbank.
      /// </summary>
      public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss.fffffff";

      /// <summary>
      /// Konvertiert ein DateTime (<c>System.DateTime</c> oder <c>null</c>) zum
      /// für die Datenbank korrekten Objekt.<br/>
      /// * In SQLite-Datenbank: ToString mit Format EvdaniaDateTimeConverter.DateTimeFormat<br/>
      /// * Sonst: es bleibt unverändert.
      /// </summary>
      /// <param name="command">Zu verwendendes DbCommand</param>
      /// <param name="dateTime"><c>System.DateTime</c> to convert</param>
      public static object ToDbObject(this DbCommand command, DateTime? dateTime) {
         // SQLite gets the date as fixed-format invariant text, so it sorts and compares as a
         // string; other providers receive the DateTime? unchanged, null included.
         if (command is SQLiteCommand) {
            if (dateTime == null) {
               return DBNull.Value;
            }
            return dateTime.Value.ToString(DateTimeFormat, DateTimeFormatInfo.InvariantInfo);
         }
         return dateTime;
      }


      /// <summary>
      /// Konvertiert etwas Beliebiges in ein <c>System.DateTime</c>
      /// </summary>
      public static DateTime ToDateTime(object dbObject) {
         switch (dbObject) {
            case DateTime dateTime:
               return dateTime;
            // Strings are parsed with the current culture; text that does not parse falls through
            // to the default.
            case string s when DateTime.TryParse(s, out DateTime dt):
               return dt;
         }

         // Any value that cannot be converted, DBNull included, becomes DateTime.MinValue instead
         // of throwing.
         return DateTime.MinValue;
      }

      /// <summary>
      /// Konvertiert etwas Beliebiges in ein <c>System.DateTime?</c>
      /// </summary>
      public static DateTime? ToNullableDateTime(object dbObject) {
         switch (dbObject) {
            case DateTime dateTime:
               return dateTime;
            case string s when DateTime.TryParse(s, out DateTime dt):
               return dt;
         }

         return null;
      }

      /// <summary>
      /// Konvertiert eine DateTimeSpalte in ein Evdania-DateTime
      /// </summary>
      public static DateTime GetDateTimeEvdania(this DbDataReader reader, int ordinal) {
         return ToDateTime(reader[ordinal]);
      }
   }
}
