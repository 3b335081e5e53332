using Evdania.Basestructures.Enums;
namespace Evdania.Business.Framework
{
    /// <summary>
    /// Eine Meldung der Prüfung: die verletzte Regel (Check, HashCodePart), Art, Text und das betroffene Objekt.
    /// </summary>
    public class ValidateResult
    {
        public CheckElement Check { get; set; }

        public ValidationType Typ { get; set; }

        public string Message { get; set; }

        public string ErrorNumber { get; set; }

        public int CommentID { get; set; }

        public string Category { get; set; }

        /// <summary>Name der geprüften Eigenschaft.</summary>
        public string PropertyName { get; set; }

        /// <summary>Anzeigename der Eigenschaft; ohne eigenen Wert der Name der Eigenschaft.</summary>
        public string Property
        {
            get => property ?? PropertyName;
            set => property = value;
        }

        private string property;

        /// <summary>Schlüssel der Regel; ein Objekt hat je Regel höchstens eine Meldung.</summary>
        public int HashCodePart { get; set; }

        /// <summary>Id des betroffenen Objekts, -1 ohne Objekt.</summary>
        public int Id { get; set; } = -1;

        /// <summary>Id des betroffenen Objekts (wie Id).</summary>
        public int ObjektId { get => Id; set => Id = value; }

        /// <summary>Das betroffene Objekt, null ohne Objekt.</summary>
        public BusinessEntity Source { get; set; }

        /// <summary>Zeitpunkt, zu dem die Meldung entstand.</summary>
        public System.DateTime Erzeugt { get; set; } = System.DateTime.Now;

        /// <summary>Zeile der eingelesenen Datei, auf die sich die Meldung bezieht; null ohne Datei.</summary>
        public long? Zeile { get; set; }

        public string Objektname { get; set; }

        public string Objekttyp { get; set; }

        /// <summary>Schreibt die Meldung in die Tabelle Meldungen der Ergebnisdatenbank.</summary>
        public void ExportToResultDB(Evdania.Extran.Database.DirectDatabase db)
        {
            new Validator.ValidatorMeldung
            {
                Typ = (int)Typ, ObjektId = Id, Objektname = Objektname, Objekttyp = Objekttyp,
                Eigenschaft = PropertyName, Kategorie = Category, Fehlernummer = ErrorNumber, Message = Message
            }.ExportToResultDB(db);
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Objektname) ? Message : Objektname + ": " + Message;
        }
    }
}
