/*
 * Validates a standard computed element on top of the common control element rules.
 */
using FluentValidation;
using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;

namespace evdania.Control.Core.Validatoren
{
    class BerechnetesElementStandardValidator : AbstractValidator<BerechnetesElementStandard>
    {
        #region Public methods
        public BerechnetesElementStandardValidator()
        {
            Include(new ControlelementValidator());

            // The step count must be positive only when NeedListe is set; WithState attaches the
            // element itself to each failure.
            RuleFor(b => b.SchritteInDieVergangenheit).GreaterThan(0).When(b => b.NeedListe).WithState(b => b).WithMessage(b => string.Format(Resources.ErrorAnzahlSchritte, b.Element, b.FormelArt.ToString()));
            RuleFor(b => b.Element).NotNull().WithState(b => b).WithMessage(b => string.Format(Resources.ErrorKeinElementFuerStandard, b.Name));

        }

        #endregion
    }
}
