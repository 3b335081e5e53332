/*
 * Validates the text form of a value against a regular expression. When it does not match, the
 * result reports the property name, the value and the pattern.
 */
using System;
using System.Text.RegularExpressions;

namespace Evdania.Business.Framework
{
    public class CheckPattern : CheckElement
    {
        private Regex? r;
        private string? pattern;

        public string? Pattern
        {
            get { return pattern; }
            set
            {
                pattern = value;
                r = new Regex(this.pattern!);
            }
        }

        public override ValidateResult? Validate<T>(IValidateObject entity, T wert)
        {
            string val = Convert.ToString(wert)!;

            // IsMatch finds the pattern anywhere in the text unless the pattern is anchored with ^
            // and $.
            if (!Regex.IsMatch(val, pattern!))
            {
                var result = this.CreateResult();
                result.Message = string.Format(Validation.PatternFehler, this.PropertyName, val, pattern);
                return result;
            }

            return null;
        }
    }
}
