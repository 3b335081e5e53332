/*
 * Requires a group name, and runs the rule validator over each contained rule only when
 * ValidateChildItems is set.
 */
using FluentValidation;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Validatoren
{
    class RegelgruppeValidator : AbstractValidator<Regelgruppe>
    {
        public RegelgruppeValidator()
        {
            this.RuleForEach(r => r.RegelListe).SetValidator(new RegelValidator()).When(e => e.ValidateChildItems);

            this.RuleFor(r => r.Name).NotEmpty().WithState(b => b);
        }
    }
}
