/*
 * Database exception carrying an optional numeric code; ErrorNumber stays 0 when a constructor
 * without errornummer is used.
 */
using System;

namespace Evdania.Extran.Database {
   public class EvdaniaDatabaseException : Exception {
      public EvdaniaDatabaseException(string msg) : base(msg) {
      }
      public EvdaniaDatabaseException(string msg, Exception innerException) : base(msg, innerException) {
      }

      private int errorNumber;
      public int ErrorNumber {
         get {
            return errorNumber;
         }
      }

      public EvdaniaDatabaseException(string msg, int errornummer) : base(msg) {
         this.errorNumber = errornummer;
      }
      public EvdaniaDatabaseException(string msg, int errornummer, Exception innerException) : base(msg, innerException) {
         this.errorNumber = errornummer;
      }
   }
}
