/*
 * Collects validation failures for an object and exposes them through IDataErrorInfo. Error holds
 * every message, one per line, and the indexer returns the messages for one property. Subclasses
 * override Validate and pass a FluentValidation result to ValidateInternal, which replaces the
 * previous errors.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text;
using FluentValidation.Results;
using evdania.Control.Core.Validatoren;
using ValidationContext = System.ComponentModel.DataAnnotations.ValidationContext;

namespace evdania.Control.Core.Model
{
    /// <summary>
    /// Alternative aus vielleicht nicht so gutem QA FluentValidation
    /// </summary>
    public class CanValidate : IValidate, IDataErrorInfo
    {
        public string Error => _error;
        protected string _error = string.Empty;
        protected Dictionary<string, string> _propertyError = new Dictionary<string, string>();
        [Browsable(false)]
        public bool ValidateChildItems { get; set; } = true;
        private StringBuilder sbError = new StringBuilder();

        /// <summary>
        /// An unknown property name gives an empty string, which IDataErrorInfo consumers read as
        /// no error.
        /// </summary>
        public string this[string columnName] =>
            _propertyError.ContainsKey(columnName) ? _propertyError[columnName] : string.Empty;

        public virtual void Validate()
        {
        }

        public virtual void ClearErrors()
        {
            sbError.Clear();
            _error = string.Empty;
            _propertyError.Clear();
        }

        public void AddError(ValidationFailure fehler)
        {
            // Every message goes into Error, but only failures with a property name also reach the
            // per-property map. Repeated failures for one property are appended there, each ending
            // in a newline.
            sbError.AppendLine(fehler.ErrorMessage);
            _error = sbError.ToString();
            if (string.IsNullOrEmpty(fehler.PropertyName))
            {
                return;
            }
            if (_propertyError.ContainsKey(fehler.PropertyName))
            {
                _propertyError[fehler.PropertyName] += $"{fehler.ErrorMessage}\n";
            }
            else
            {
                _propertyError[fehler.PropertyName] = $"{fehler.ErrorMessage}\n";
            }
        }

        protected void ValidateInternal(FluentValidation.Results.ValidationResult result)
        {
            // Clearing first makes each run replace the old errors rather than add to them; a
            // valid result leaves everything empty.
            ClearErrors();
            if (result.IsValid)
            {
                return;
            }
            foreach (var error in result.Errors)
            {
                AddError(error);
            }
        }
    }
}
