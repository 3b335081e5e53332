namespace Evdania.Extran.Database
{
   /// <summary>
   /// Das Datenmodell, zu dem eine mit DBModel gekennzeichnete Klasse gehört.
   /// </summary>
   public enum Model
   {
      Standard
   }
}
