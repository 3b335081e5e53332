using Evdania.Basestructures.Enums;
using Evdania.Business.Framework.Properties;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Abstrakte Klasse von Prüfungen
    /// </summary>
    public abstract class CheckElement
    {
        /// <summary>
        /// Die Prüfungen einer Regel als Feld, wie sie der Konstruktor von ValidationRule annimmt.
        /// </summary>
        public static CheckElement[] New(params CheckElement[] checks) => checks;

        /// <summary>
        /// Haupttyp dieses Fehlers
        /// </summary>
        protected ValidationType typ = ValidationType.Error;
        /// <summary>
        /// Checks the given value for the entity and returns the result of this rule.
        /// </summary>
        public abstract ValidateResult Validate<T>(IValidateObject entity, T wert);

        #region create result

        /// <summary>
        /// Erzeugt das Ergebnis dieser Regel mit Typ, Fehlernummer, Kommentar-Id und Kategorie.
        /// </summary>
        /// <returns>Ergebnis der Regel.</returns>
        public ValidateResult CreateResult()
        {
            // Each call creates a new result that carries this rule's current settings; later
            // changes to the rule do not reach it.
            return new ValidateResult { Check = this, Typ = Typ, ErrorNumber = ErrorNumber, CommentID = CommentID, Category = Category };
        }
        #endregion

        #region Properties
        public ValidationType Typ { get => typ; set => typ = value; }

        /// <summary>
        /// Sub- Code, der die Regel codiert.
        /// </summary>
        public int HashCodePart { get; set; }

        /// <summary>
        /// Name des geprüften Properties.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Kategorie der Regel.
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// Fehlernummer der Regel.
        /// </summary>
        public string ErrorNumber { get; set; }

        /// <summary>
        /// Id des Kommentars zur Regel.
        /// </summary>
        public int CommentID { get; set; }

       #endregion
    }

    /// <summary>
    /// Abstrakte Klasse von Zahlenprüfungen
    /// </summary>
    public abstract class CheckNumber : CheckElement
    {
        /// <summary>
        /// False by default, so range checks exclude their boundaries unless switched on.
        /// </summary>
        protected bool includeBoundaries = false;

        #region Properties
        public bool IncludeBoundaries
        {
            get { return includeBoundaries; }
            set { includeBoundaries = value; }
        }
        #endregion
    }
}
