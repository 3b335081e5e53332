/*
 * Checks one click area of a bitmap view: its element name must not be empty, and its Element
 * reference must be set. The message for a missing element names the element and the bitmap title.
 */
using FluentValidation;

namespace evdania.Control.Core.Validatoren
{
    internal class CtlViewKlickbereichValidator : AbstractValidator<Model.CtlViewKlickbereich>
    {
        #region Constructors

        /// <summary>
        /// The two rules are evaluated independently, so one click area can report both failures at
        /// once.
        /// </summary>
        public CtlViewKlickbereichValidator()
        {
            // Elementname ist <> "".
            RuleFor(e => e.ElementName)
                .NotEmpty()
                .WithState(e => { return e; });

            // Element muss vorhanden sein.
            RuleFor(e => e.Element)
                .NotNull()
                .WithMessage(e => string.Format(Properties.Resources.CtlViewKlickbereichValidator_CtlViewKlickbereichValidator_Das_Element__0__in_der_Bitmap__1__gibt_es_nicht_, e.ElementName, e.Bitmap.Titel))
                .WithState(e => { return e; });
        }

        #endregion Constructors
    }
}
