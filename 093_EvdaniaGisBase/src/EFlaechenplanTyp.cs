namespace Evdania.Gis.Base
{
  /// <summary>
  /// Chooses how area plans are drawn: as rectangles or as pie charts.
  /// </summary>
  public enum EFlaechenplanTyp
  {
    Rechtecke,
    Tortendiagramme,
    // Names 097 and 103 use
    Rechteck = Rechtecke, Rectangle = Rechtecke,
    Tortendiagramm = Tortendiagramme, Kreis = Tortendiagramme
  }
}
