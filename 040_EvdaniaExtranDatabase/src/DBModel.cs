namespace Evdania.Extran.Database
{
   /// <summary>
   /// Namen der Tabellen und Kategorien des Datenmodells, die die Attribute und Prüfregeln mit nameof angeben.
   /// </summary>
   public enum DBModel
   {
      Zebev,
      ZebevParametersatz
   }
}
