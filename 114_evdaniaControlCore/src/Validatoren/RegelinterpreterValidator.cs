/*
 * Checks the interpreter's top-level settings and, when ValidateChildItems is set, each element
 * group, rule package and limit value through their own validators.
 */
using FluentValidation;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Validatoren
{
    class RegelinterpreterValidator : AbstractValidator<Regelinterpreter>
    {
        public RegelinterpreterValidator()
        {
            // Zero fails as well as negative widths.
            this.RuleFor(p => p.IntervallbreiteNiederschlag).GreaterThan(0).WithMessage(p => string.Format(Properties.Resources.RegelinterpreterValidator_RegelinterpreterValidator_Die_Intervallbreite_für_Niederschlag_muss_größer_0_sein_)).WithState(b => b);

            // Rules run in declared order, so PrepareValidation is called before the collection
            // rules; a false return fails with the default message.
            this.RuleFor(r => r).Must(x => x.PrepareValidation());

            this.RuleForEach(r => r.ElementgruppeListe).SetValidator(new ElementgruppeValidator()).When(r => r.ValidateChildItems);

            this.RuleForEach(r => r.RegelpaketListe).SetValidator(new RegelpaketValidator()).When(r => r.ValidateChildItems);

            this.RuleForEach(r => r.GrenzwertListe).SetValidator(new GrenzwertValidator()).When(r => r.ValidateChildItems);
        }
    }
}
