using System;
using System.Runtime.CompilerServices;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Eine Regel eines Geschäftsobjekts: die Prüfungen (CheckElement) für einen Wert und die Funktion, die ihn
    /// dem Objekt entnimmt. IsValid trägt das Ergebnis in die Fehlerliste des Objekts und in den Validator seines
    /// Systems ein oder nimmt eine frühere Meldung der Regel wieder heraus.
    /// </summary>
    public class ValidationRule<T> where T : BaseEntity
    {
        private readonly Func<T, ValidateResult> validate;
        private readonly CheckElement[] checks;

        public ValidationRule(Func<T, ValidateResult> validate, params CheckElement[] checks)
            : this(validate, checks, 0, null)
        {
        }

        public ValidationRule(Func<T, ValidateResult> validate, CheckElement[] checks, int hashCode, string property = null)
            : this(checks, validate, hashCode, property)
        {
        }

        // Die Datenobjekte geben einzelne Prüfungen auch vor Schlüssel und Eigenschaftsname an.
        public ValidationRule(Func<T, ValidateResult> validate, CheckElement check, int hashCode, string property = null)
            : this(new[] { check }, validate, hashCode, property)
        {
        }

        public ValidationRule(Func<T, ValidateResult> validate, CheckElement check1, CheckElement check2, int hashCode,
            string property)
            : this(new[] { check1, check2 }, validate, hashCode, property)
        {
        }

        public ValidationRule(Func<T, ValidateResult> validate, CheckElement check1, CheckElement check2,
            CheckElement check3, int hashCode, string property)
            : this(new[] { check1, check2, check3 }, validate, hashCode, property)
        {
        }

        public ValidationRule(Func<T, ValidateResult> validate, CheckElement check1, CheckElement check2,
            CheckElement check3, CheckElement check4, int hashCode, string property)
            : this(new[] { check1, check2, check3, check4 }, validate, hashCode, property)
        {
        }

        private ValidationRule(CheckElement[] checks, Func<T, ValidateResult> validate, int hashCode, string propertyName)
        {
            this.validate = validate;
            this.checks = checks ?? new CheckElement[0];
            HashCodePart = hashCode != 0 ? hashCode : RuntimeHelpers.GetHashCode(this);
            PropertyName = propertyName;
            foreach (CheckElement check in this.checks)
            {
                check.HashCodePart = HashCodePart;
                if (propertyName != null)
                {
                    check.PropertyName = propertyName;
                }
            }
        }

        /// <summary>Schlüssel der Regel in den Fehlerlisten.</summary>
        public int HashCodePart { get; }

        /// <summary>Derselbe Schlüssel unter dem Namen, den 064 verwendet.</summary>
        public int HashCodeRule => HashCodePart;

        public string PropertyName { get; }

        /// <summary>Prüft eine Referenz des Objekts (den referenzierten Wert) wie Validate.</summary>
        public ValidateResult ValidateReference<U>(IValidateObject entity, U wert)
        {
            return Validate(entity, wert);
        }

        /// <summary>
        /// Prüft den Wert mit den Prüfungen der Regel der Reihe nach; das Ergebnis der ersten, die fehlschlägt,
        /// null wenn alle bestehen.
        /// </summary>
        public ValidateResult Validate<U>(IValidateObject entity, U wert)
        {
            foreach (CheckElement check in checks)
            {
                ValidateResult result = check.Validate(entity, wert);
                if (result != null)
                {
                    result.HashCodePart = HashCodePart;
                    result.PropertyName = result.PropertyName ?? check.PropertyName ?? PropertyName;
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Wendet die Regel auf das Objekt an; false, wenn sie eine Meldung liefert.
        /// </summary>
        public bool IsValid(T entity)
        {
            ValidateResult result = validate(entity);
            Validator validator = (entity as BusinessEntity)?.EvdaniaSystem?.Validator;
            if (result == null)
            {
                if (validator != null)
                {
                    validator.Clear(entity, HashCodePart);
                }
                else
                {
                    entity.InternalRemoveError(HashCodePart);
                }
                return true;
            }
            result.HashCodePart = HashCodePart;
            if (validator != null)
            {
                validator.Add(entity, result);
            }
            else
            {
                entity.InternalAddError(result);
            }
            return false;
        }
    }
}
