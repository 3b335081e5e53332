/*
 * Event data carrying a success flag and an integer exit code, both writable.
 */
using System;

namespace Evdania.ProgramManagement
{
   public class LizenzManagerExitEventArgs : EventArgs
   {
      #region Properties

      public bool Ok { get; set; }

      public int ExitCode { get; set; }

      #endregion Properties
   }
}
