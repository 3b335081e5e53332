using System;
using System.Linq;

namespace Evdania.Extran.Database {
    /// <summary>Basisklasse für DataBase-Attribute</summary>
   public class DBAttribute : Attribute {
      // ----------------------------------------------------------
      /// <summary>
      /// Attribut
      /// </summary>
      protected string m_Hinweis;
      /// <summary>
      /// Without an explicit length, a string column is taken as 20 characters long.
      /// </summary>
      protected int m_StringLaenge = 20;
      /// <summary>
      /// A primary key is created unless the two-argument constructor turns it off.
      /// </summary>
      protected bool m_CreatePrimaryKey = true;

      /// <summary>
      /// Konstruktoren
      /// </summary>
      public DBAttribute() {
      }
      // ----------------------------------------------------------
      /// <summary>
      /// Konstruktor
      /// </summary>
      /// <param name="hinweis">Attribut</param>
      public DBAttribute(string hinweis) {
         this.m_Hinweis = hinweis;
      }
      // ----------------------------------------------------------
      /// <summary>
      /// Konstruktor
      /// </summary>
      /// <param name="hinweis">Attribut</param>
      /// <param name="primaryKey">true => Primary key berücksichtigt. false=>nicht</param>
      public DBAttribute(string hinweis, bool primaryKey) {
         this.m_Hinweis = hinweis;
         this.m_CreatePrimaryKey = primaryKey;
      }
      // ----------------------------------------------------------
      /// <summary>
      /// Konstruktor
      /// </summary>
      /// <param name="stringlaenge">Stringlaenge</param>
      public DBAttribute(int stringlaenge) {
         // The length-only constructor always marks the attribute as a string column.
         this.m_Hinweis = "string";
         this.m_StringLaenge = stringlaenge;
      }
      /// <summary>
      /// Hinweis
      /// </summary>
      public string Hinweis {
         get {
            return this.m_Hinweis;
         }
      }
      // ----------------------------------------------------------
      /// <summary>
      /// Für STRING: Stringlänge
      /// </summary>
      public int StringLaenge {
         get {
            return this.m_StringLaenge;
         }
      }
      // ----------------------------------------------------------
      /// <summary>
      /// true, wenn PrimaryKey berücksichtigt werden soll.
      /// </summary>
      public bool CreatePrimaryKey {
         get {
            return this.m_CreatePrimaryKey;
         }
      }
   }

   /// <summary>Das einzige Attribut, das für die DataBase-Klasse notwendig für die</summary>
   public sealed class DBModelAttribute : DBAttribute {
      /// <summary>
      /// Konstruktor
      /// </summary>
      /// <param name="hinweis">Attribut</param>
      public DBModelAttribute(string hinweis) : base(hinweis) { }
      /// <summary>
      /// Konstruktor
      /// </summary>
      /// <param name="hinweis">Attribut</param>
      /// <param name="primaryKey">true => Primary key berücksichtigt. false=>nicht</param>
      public DBModelAttribute(string hinweis, bool primaryKey) : base(hinweis, primaryKey) { }
      /// <summary>
      /// Konstruktor
      /// </summary>
      /// <param name="stringlaenge">Stringlaenge</param>
      public DBModelAttribute(int stringlaenge) : base(stringlaenge) { }

      /// <summary>
      /// Liefert den Namen der Datenbanktabelle (falls denn eine Tabelle verknüpft ist) 
      /// </summary>
      /// <param name="klasse">Typ</param>
      /// <returns>Name der Datenbanktabelle (falls denn eine Tabelle verknüpft ist) </returns>
      static public string GetTableName(Type klasse) {
         // Only attributes declared on this exact type count; inherited ones are ignored.
         object[] attr = klasse.GetCustomAttributes(typeof(DBModelAttribute), false);
         if (attr.Count() > 0) {
            return ((DBModelAttribute)attr[0]).Hinweis;
         }
         // An empty string, not null, means no table is linked.
         return "";
      }
   }
}
