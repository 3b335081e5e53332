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

        public string Objektname { get; set; }

        public string Objekttyp { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Objektname) ? Message : Objektname + ": " + Message;
        }
    }
}
