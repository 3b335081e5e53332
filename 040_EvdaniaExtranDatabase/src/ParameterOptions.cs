namespace Evdania.Extran.Database
{
   /// <summary>
   /// Optionen eines Parameters, als Zahl in Datenbank- und Metadaten-Attributen angegeben.
   /// LaufverhalterInvisible steht bei den Dateipfaden des Parametersatzes, deren Länge auf 256 Zeichen geprüft wird.
   /// </summary>
   public enum ParameterOptions
   {
      LaufverhalterInvisible = 256
   }
}
