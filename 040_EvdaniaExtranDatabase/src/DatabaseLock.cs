/*
 * Guards a database file against use by two processes through a side file named after it with
 * "...LCK" appended, which holds the owner's process id, machine, user, time and process name. Set
 * reads an existing lock file, keeps it when it belongs to this process, refuses when its owner is
 * on another machine or still running here, and otherwise replaces it with this process's entry.
 * Release and Dispose delete the file only when Set did not find a foreign lock, and GetMessage
 * describes the foreign owner after a refused Set.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Evdania.Extran.Database {
   public class DatabaseLock : IDisposable {
      private string databaseName;
      private string lockname;

      private string usingProcessName = string.Empty;
      private string usingMachineName = string.Empty;
      private string usingUserName = string.Empty;
      private int usingProcessId;

      private string myMachineName = string.Empty;
      private string myProcessName = string.Empty;
      private string myUserName = string.Empty;
      private int myProcessId;
      private bool locked;
      private string usingTimestamp;

      // ----------------------------------------------------------
      public DatabaseLock(string filename) {
         databaseName = filename;
         lockname = filename + "...LCK";
         myProcessId = Process.GetCurrentProcess().Id;
         myMachineName = Environment.MachineName;
         myProcessName = AppDomain.CurrentDomain.FriendlyName;
         // Outside a named AppDomain the main module's file name is used as process name instead.
         if (myProcessName.Equals("DefaultDomain", StringComparison.CurrentCultureIgnoreCase)) {
            myProcessName = Process.GetCurrentProcess().MainModule.ModuleName;
         }
         myUserName = Environment.UserName;
      }
      // ----------------------------------------------------------
      [DebuggerStepThrough]
      public bool Set() {
         locked = false;
         if (File.Exists(lockname)) {
            using (StreamReader sr = new StreamReader(lockname)) {
               string buffer = sr.ReadToEnd();
               // Fields are whitespace separated: process id, machine, user, date, time, then the
               // rest as process name, which may contain spaces; this matches the text written
               // below, where the invariant DateTime text splits into a date and a time token.
               Regex lockregex = new Regex(@"^(\d+)\s+(\S+)\s+(\S+)\s+(\S+)\s+(\S+)\s+(.+)$");
               var match = lockregex.Match(buffer);
               if (match.Success && match.Groups.Count > 6) {
                  usingMachineName = match.Groups[2].Value;
                  usingUserName = match.Groups[3].Value;
                  string datum = match.Groups[4].Value;
                  string zeit = match.Groups[5].Value;
                  usingTimestamp = datum + " " + zeit;
                  DateTime ts;
                  // The time is parsed invariantly and reformatted in the current culture for
                  // GetMessage; if parsing fails, the raw text is kept.
                  if (DateTime.TryParse(usingTimestamp, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out ts)) {
                     usingTimestamp = ts.ToString();
                  }

                 
                  usingProcessName = match.Groups[6].Value;
                  if (int.TryParse(match.Groups[1].Value, out usingProcessId)) {
                     // The lock already belongs to this process, so it is kept as is and the file
                     // is not rewritten.
                     if (usingProcessId == myProcessId && usingMachineName == myMachineName) {
                        return true;
                     }

                     // On the same machine the owner counts as alive when any running process has
                     // its id; on another machine this can't be checked, so the lock always holds.
                     if (usingMachineName == myMachineName) {
                        var list = Process.GetProcesses();
                        if (list.Any(p => p.Id == usingProcessId)) {
                           locked = true;
                           return false;
                        }
                     } else {
                        locked = true;
                        return false;
                     }
                  }
               }
            }
            // Reached when the file can't be parsed or its owner process no longer runs; the old
            // lock is removed and replaced by this process's entry.
            File.Delete(lockname);
         }
         using (StreamWriter sw = new StreamWriter(lockname)) {
            sw.Write(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4}", myProcessId, myMachineName, myUserName, DateTime.Now, myProcessName));
         }
         return true;
      }
      // ----------------------------------------------------------
      public void Release() {
         if (File.Exists(lockname) && !locked) {
            File.Delete(lockname);
         }
      }
      // ----------------------------------------------------------
      public string GetMessage() {
         if (locked) {
            return string.Format(Extran.Database.Properties.Resources.DatenbankBlockiert, databaseName, usingUserName, usingMachineName, usingProcessId, usingProcessName, usingTimestamp);
         }

         return string.Empty;
      }

      public void Dispose() {
         Release();
      }
   }
}
