namespace Evdania.Extran.Data.Net
{
  /// <summary>
  /// Holds a node's 2D values; every field defaults to 0.
  /// </summary>
  public class LaufendeDatenKnoten2D
  {
    public double wasserstand;
    public double zuflussBilanz;
    public double abflussBilanz;
    public double zufluss;
    public double abfluss;
  }
}
