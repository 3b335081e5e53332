/*
 * Settable holder of program name, version, computing time, database version, project name, id
 * counters and last change time.
 */
using System;
using Evdania.Basestructures;

namespace Evdania.Extran.Database {
   public class EvdaniaProgInfo : IEvdaniaProgInfo {
      public string Programm {
         get;
         set;
      }

      public string Version {
         get;
         set;
      }

      public string Version3 {
         get {
            if (string.IsNullOrEmpty(Version)) {
               return Version;
            }
            var v = new Version(Version);
            return v.ToString(3);
         }
      }

      public double Rechenzeit {
         get;
         set;
      }

      public int DBVersion {
         get; set;
      }

      public string Projekt {
         get;
         set;
      }

      public int NextId {
         get;
         set;
      }

      public int NextRunningId {
         get;
         set;
      }

      public DateTime LastModified {
         get;
         set;
      }
   }
}
