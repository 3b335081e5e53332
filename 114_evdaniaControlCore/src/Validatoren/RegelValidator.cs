/*
 * Validates a rule by running the condition and assignment validators on each list entry, and
 * requires a name and both lists filled.
 */
using FluentValidation;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Validatoren
{
    class RegelValidator : AbstractValidator<Regel>
    {
        public RegelValidator()
        {
            this.RuleForEach(r => r.RegelbedingungListe).SetValidator(new RegelbedingungValidator());

            this.RuleForEach(r => r.ZuweisungListe).SetValidator(new RegelZuweisungValidator());

            this.RuleFor(r => r.Name).NotEmpty().WithState(b => b);

            // NotEmpty fails for a null or empty list, so a rule without conditions is reported by
            // name.
            this.RuleFor(r => r.RegelbedingungListe).NotEmpty().WithState(r => r).WithMessage(r => string.Format(Properties.Resources.ErrorRegelOhneBedingung, r.Name));

            this.RuleFor(r => r.ZuweisungListe).NotEmpty().WithState(r => r).WithMessage(r => string.Format(Properties.Resources.ErrorRegelOhneZuweisung, r.Name));
        }
    }
}
