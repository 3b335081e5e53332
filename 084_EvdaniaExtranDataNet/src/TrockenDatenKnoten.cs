using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
  /// <summary>
  /// Holds one node's dry-weather water level and inflow by name.
  /// </summary>
  public class TrockenDatenKnoten
  {
    public string bezeichnung;
    public double wasserstand;
    public double zufluss;
  }
}
