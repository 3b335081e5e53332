/*
 * Validates a Hilfselement by running the ElementValidator rules first, then requiring Minimum not
 * above Maximum, checking each BereichMap value, and rejecting a set Stoerung or any Simba data
 * transfer. Each failure carries the element itself as its state.
 */
using FluentValidation;
using static evdania.Control.Core.Model.Element;
using evdania.Control.Core.Properties;

namespace evdania.Control.Core.Validatoren
{
    internal class HilfselementValidator : AbstractValidator<Model.Hilfselement>
    {
        public HilfselementValidator()
        {
            Include(new ElementValidator());

            // Equal bounds pass, but Minimum 5 with Maximum 3 fails.
            RuleFor(e => e.Minimum)
                .Must((e, Min) =>
                {
                    return Min <= e.Maximum;
                })
                .WithMessage(e => string.Format(Resources.ErrorMinimumMaximum, e.Name, e.Minimum, e.Maximum))
                .WithState(b => b);

            // Only the map's values are validated, not its keys.
            RuleForEach(e => e.BereichMap.Values).SetValidator(new BereichValidator());

            RuleFor(e => e.Stoerung)
                .Null()
                .WithMessage(e => string.Format(Resources.ErrorHilfselementStoerung, e.Name))
                .WithState(b => b);

            // Any value other than Nein fails.
            RuleFor(e => e.SimbaDatentransfer)
                .Must((e, st) =>
                {
                    return st == ESimbaDatentransfer.Nein;
                })
                .WithMessage(e => string.Format(Resources.ErrorHilfselementStoerung, e.Name))
                .WithState(b => b);
        }
    }
}
