using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
  /// <summary>
  /// Holds the minimum and maximum of the output interval; both default to 0.
  /// </summary>
  public class ZustandSimulation
  {
    public Double ZeitschrittAusgabeintervallMin;
    public Double ZeitschrittAusgabeintervallMax;
  }
}
