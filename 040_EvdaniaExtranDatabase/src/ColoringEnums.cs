namespace Evdania.Extran.Database.Coloring
{
   /// <summary>
   /// Das Programm, zu dem eine gespeicherte Einfärbung gehört (Einfaerbung2DO.Program).
   /// </summary>
   public enum EExecutingProgram
   {
      HE = 0,
      Extran,
      Editor,
      HEEditor,
      EditorAcad,
      Gips,
      GIPS = Gips,
      FogPro,
      FOG_PRO = FogPro,
      Emme,
      HydVal,
      ResultFavorites,
      Schmutzfracht,
      SchmutzfrachtProfil,
      SchmutzfrachtVergleichJahr,
      SchmutzfrachtVergleichErgehnis
   }

   /// <summary>
   /// Kategorie einer Einfärbung: Bestandsdaten, Ergebnisse oder vordefinierte Einfärbung.
   /// </summary>
   public enum EKategorie
   {
      Bestand = 0,
      Ergebnis,
      Vordefiniert
   }

   /// <summary>
   /// Die Objekte, die eine Einfärbung färbt; Keine, wenn sie keiner Objektart gilt.
   /// </summary>
   public enum ESubKategorie
   {
      Keine = 0,
      Kante,
      Knoten,
      Flaeche,
      Gruppe
   }
}
