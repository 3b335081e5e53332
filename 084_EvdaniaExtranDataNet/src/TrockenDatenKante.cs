using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
  /// <summary>
  /// Holds one edge's dry-weather values by name; all numbers default to 0.
  /// </summary>
  public class TrockenDatenKante
  {
    public string bezeichnung;
    public double durchfluss;
    public double geschwindigkeit;
    public double wasserstandOben;
    public double wasserstandUnten;
  }
}
