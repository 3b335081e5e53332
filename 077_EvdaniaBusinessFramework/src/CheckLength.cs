using System;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Checks that the string form of a value is no longer than Laenge.
    /// </summary>
    public class CheckLength: CheckElement
    {
        /// <summary>
        /// Gibt die maximale Länge des zu prüfenden Strings an.
        /// Zum Beispiel: Ist die Länge länger als 255 Zeichen, könnten
        /// Datenbankfehler auftreten.
        /// </summary>
        public Int32 Laenge { get; set; }

        public override ValidateResult? Validate<T>(IValidateObject entity, T wert)
        {
            // A null value becomes an empty string, so it always passes.
            string val = Convert.ToString(wert)!;

            // A length exactly equal to Laenge is allowed.
            if (val.Length > this.Laenge)
            {
                var result = this.CreateResult();
                result.Message = string.Format(Validation.LaengenFehler, this.PropertyName, val.Length, this.Laenge);
                return result;
            }
            return null;
        }
    }
}
