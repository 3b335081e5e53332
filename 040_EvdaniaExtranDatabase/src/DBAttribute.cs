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
      /// Konstruktor: der Typ steht für seinen C#-Namen (double, int?, List&lt;int&gt; …), eine Klasse für ihren Namen.
      /// </summary>
      /// <param name="typ">Typ</param>
      public DBAttribute(Type typ) {
         this.m_Hinweis = TypName(typ);
      }

      /// <summary>
      /// C#-Name eines Typs, wie ihn die Attribute als Hinweis angeben
      /// </summary>
      protected static string TypName(Type typ) {
         Type inner = Nullable.GetUnderlyingType(typ);
         if (inner != null) {
            return TypName(inner) + "?";
         }
         if (typ.IsArray) {
            return TypName(typ.GetElementType()) + "[]";
         }
         if (typ.IsGenericType) {
            string name = typ.Name.Substring(0, typ.Name.IndexOf('`'));
            return name + "<" + string.Join(", ", typ.GetGenericArguments().Select(TypName)) + ">";
         }
         switch (Type.GetTypeCode(typ)) {
            case TypeCode.Double: return "double";
            case TypeCode.Int32: return "int";
            case TypeCode.Int64: return "long";
            case TypeCode.Int16: return "short";
            case TypeCode.Byte: return "byte";
            case TypeCode.Boolean: return "bool";
            case TypeCode.String: return "string";
            case TypeCode.Char: return "char";
            default: return typ.Name;
         }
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
      /// Konstruktor
      /// </summary>
      /// <param name="typ">Typ der Eigenschaft oder Klasse</param>
      public DBModelAttribute(Type typ) : base(typ) { }
      /// <summary>
      /// Konstruktor für den Namen eines Objekts eines anderen Modelltyps: eine Textspalte der Länge.
      /// </summary>
      /// <param name="modelTyp">Modelltyp (Tabelle) des genannten Objekts</param>
      /// <param name="stringlaenge">Stringlaenge</param>
      public DBModelAttribute(string modelTyp, int stringlaenge) : base(stringlaenge) {
         ModelTyp = modelTyp;
      }

      /// <summary>Modelltyp (Tabelle) eines Objekts, das die Spalte mit Namen nennt</summary>
      public string ModelTyp { get; }
      /// <summary>
      /// Konstruktor
      /// </summary>
      /// <param name="hinweis">Attribut</param>
      /// <param name="stringlaenge">Stringlaenge</param>
      /// <param name="primaryKey">true => Primary key berücksichtigt. false=>nicht</param>
      /// <param name="inStamm">true => gehört zu den Stammdaten</param>
      public DBModelAttribute(string hinweis, int stringlaenge, bool primaryKey, bool inStamm) : base(hinweis, primaryKey) {
         this.m_StringLaenge = stringlaenge;
         InStamm = inStamm;
      }
      /// <summary>
      /// Konstruktor mit dem Datenmodell, zu dem die Klasse gehört
      /// </summary>
      public DBModelAttribute(string hinweis, bool primaryKey, Model model) : base(hinweis, primaryKey) {
         Model = model;
      }

      /// <summary>Datenmodell der Klasse</summary>
      public Model Model { get; }
      /// <summary>
      /// Konstruktor mit den Angaben zur Modellzugehörigkeit
      /// </summary>
      public DBModelAttribute(string hinweis, bool primaryKey = true, bool inStamm = false, bool hasDerivedAttributes = false,
         bool isPartOfModel = false, bool editable = false, bool modelRelevant = false) : base(hinweis, primaryKey) {
         InStamm = inStamm;
         HasDerivedAttributes = hasDerivedAttributes;
         IsPartOfModel = isPartOfModel;
         Editable = editable;
         ModelRelevant = modelRelevant;
      }

      /// <summary>true, wenn die Klasse zu den Stammdaten gehört</summary>
      public bool InStamm { get; }
      /// <summary>true, wenn abgeleitete Klassen eigene Attribute tragen</summary>
      public bool HasDerivedAttributes { get; }
      /// <summary>true, wenn die Klasse Teil des Modells ist</summary>
      public bool IsPartOfModel { get; }
      /// <summary>true, wenn die Klasse bearbeitbar ist</summary>
      public bool Editable { get; }
      /// <summary>true, wenn die Klasse für das Modell maßgeblich ist</summary>
      public bool ModelRelevant { get; }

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
