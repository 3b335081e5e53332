/*
 * Validates control elements with the general element rules, plus a required external Simba
 * element when Simba data transfer is on, Simba model data is set and the parameters are in
 * simulation mode.
 */
using FluentValidation;
using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;

namespace evdania.Control.Core.Validatoren
{
    class ControlelementValidator : AbstractValidator<ControlElement>
    {
        #region Public methods
        public ControlelementValidator()
        {
            Include(new ElementValidator());

            RuleFor(e => e.ExternalSimbaElement).NotNull().When(e => e.SimbaDatentransfer != Element.ESimbaDatentransfer.Nein && !string.IsNullOrEmpty(e.Elementgruppe.Regelinterpreter.ControlParameter.SimbaModelldaten) && e.Elementgruppe.Regelinterpreter.ControlParameter.IsSimulation).WithState(e => e).WithMessage(e => string.Format(Resources.ErrorSimbaElement, e.Name, e.GetSimbaName()));

        }

        #endregion
    }
}
