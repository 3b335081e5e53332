/*
 * Requires a package name and validates every rule group and package condition; rules inside a
 * group are checked only when that group's flag allows.
 */
using FluentValidation;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Validatoren
{
    class RegelpaketValidator : AbstractValidator<Regelpaket>
    {
        public RegelpaketValidator()
        {
            this.RuleForEach(r => r.RegelgruppeListe).SetValidator(new RegelgruppeValidator());

            this.RuleForEach(r => r.PaketbedingungListe).SetValidator(new PaketbedingungValidator());

            this.RuleFor(r => r.Name).NotEmpty().WithState(b => b);
        }
    }
}
