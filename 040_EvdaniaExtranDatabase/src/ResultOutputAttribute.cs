using System;

namespace Evdania.Extran.Database
{
   /// <summary>
   /// Marks the classes and properties that are written to the result database, as
   /// DBModelAttribute does for the model database.
   /// </summary>
   public sealed class ResultOutputAttribute : DBAttribute {
      public ResultOutputAttribute() { }

      public ResultOutputAttribute(string hinweis, bool auto = false, bool hasDerivedAttributes = false) : base(hinweis) {
         Auto = auto;
         HasDerivedAttributes = hasDerivedAttributes;
      }

      public ResultOutputAttribute(string hinweis, bool primaryKey) : base(hinweis, primaryKey) { }

      /// <summary>Name eines Objekts eines anderen Modelltyps: eine Textspalte der Länge.</summary>
      public ResultOutputAttribute(string modelTyp, int stringlaenge) : base(stringlaenge) {
         ModelTyp = modelTyp;
      }

      public ResultOutputAttribute(int stringlaenge) : base(stringlaenge) { }

      public ResultOutputAttribute(Type typ) : base(typ) { }

      public ResultOutputAttribute(Type typ, bool primaryKey) : this(TypName(typ), primaryKey) { }

      /// <summary>Modelltyp (Tabelle) eines Objekts, das die Spalte mit Namen nennt</summary>
      public string ModelTyp { get; }

      /// <summary>Typ der Spalte (wie der Hinweis)</summary>
      public string PropertyType { get => m_Hinweis; set => m_Hinweis = value; }

      /// <summary>Stringlänge der Spalte</summary>
      public int Length { get => m_StringLaenge; set => m_StringLaenge = value; }

      /// <summary>Reihenfolge in der Ergebnisausgabe, -1 ohne Vorgabe</summary>
      public int ResultOrder { get; set; } = -1;

      /// <summary>true, wenn die Spalte im Ergebnis durchsucht werden kann</summary>
      public bool FlagBrowsable { get; set; }

      /// <summary>true, wenn die Tabelle ohne eigene Angaben ausgegeben wird</summary>
      public bool Auto { get; }

      /// <summary>true, wenn abgeleitete Klassen eigene Attribute tragen</summary>
      public bool HasDerivedAttributes { get; }
   }
}
