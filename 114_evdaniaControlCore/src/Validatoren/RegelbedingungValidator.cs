/*
 * Requires a rule condition to have an element and a range; messages name the owning rule, and the
 * range message adds the condition's ToString text.
 */
using FluentValidation;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Validatoren
{
    class RegelbedingungValidator : AbstractValidator<Regelbedingung>
    {
        public RegelbedingungValidator()
        {
            this.RuleFor(b => b.Element).NotNull().WithMessage(b => string.Format(Properties.Resources.ErrorBedingungElement, b.Regel.Name)).WithState(b => b);

            this.RuleFor(b => b.Bereich).NotNull().WithMessage(b => string.Format(Properties.Resources.ErrorBedingungBereich, b.Regel.Name, b.ToString())).WithState(b => b);
        }
    }
}
