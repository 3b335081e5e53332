/*
 * Requires an assignment to have an element and a range, naming the owning rule in each message
 * through its Regel back reference.
 */
using FluentValidation;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Validatoren
{
    class RegelZuweisungValidator : AbstractValidator<RegelZuweisung>
    {
        public RegelZuweisungValidator()
        {
            this.RuleFor(b => b.Element).NotNull().WithMessage(b => string.Format(Properties.Resources.ErrorZuweisungElement, b.Regel.Name)).WithState(b => b);

            // The range message also names the element.
            this.RuleFor(b => b.Bereich).NotNull().WithMessage(b => string.Format(Properties.Resources.ErrorZuweisungBereich, b.Regel.Name, b.ElementName)).WithState(b => b);
        }
    }
}
