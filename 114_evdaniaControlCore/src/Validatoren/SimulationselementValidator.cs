/*
 * Validates a Simulationselement with FluentValidation, combining the general Controlelement rules
 * with checks on value range, external element binding and ranges. Every failure carries the
 * element as its state, and the missing-normal-range rule is reported only as information.
 */
using FluentValidation;
using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;
using System.Linq;

namespace evdania.Control.Core.Validatoren
{
    class SimulationselementValidator : AbstractValidator<Simulationselement>
    {
        public SimulationselementValidator()
        {
            // The Controlelement rules apply to this element as well, so its failures appear in
            // the same result.
            Include(new ControlelementValidator());

            // Equal bounds pass, so Minimum 5 with Maximum 5 is valid, while Minimum 6 with
            // Maximum 5 fails.
            RuleFor(e => e.Minimum)
                .Must((e, Min) => Min <= e.Maximum)
                .WithMessage(e => string.Format(Resources.ErrorMinimumMaximum, e.Name, e.Minimum, e.Maximum))
                .WithState(b => b);

            RuleFor(e => e.ExternerName)
                .NotEmpty()
                .When(e => !string.IsNullOrEmpty(e.ExternerName))
                .WithMessage(e => string.Format(Resources.ErrorExternerNameEmpty, e.Name))
                .WithState(b => b);

            // The external element is only required in simulation mode with a model database.
            // Measurement elements need it only when they have no external file and are not of the
            // flow kind.
            RuleFor(e => e.ExternalElement)
                .NotNull()
                .When(e => !string.IsNullOrEmpty(e.ExternerName) && e.Elementgruppe.Regelinterpreter.ControlParameter.HasModelldatenbank && e.Elementgruppe.Regelinterpreter.ControlParameter.IsSimulation && (!(e is Messelement m) || !m.ExterneDateiVorhanden() && m.Art != Messelement.EMesselementArt.Durchfluss))
                .WithMessage(e => string.Format(Resources.ErrorExternesElementNichtGefunden, e.Name, e.ExternerName))
                .WithState(b => b);

            // Each range is validated with its own validator only when the element asks for its
            // child items to be validated.
            RuleForEach(e => e.BereichMap.Values)
                .SetValidator(new BereichValidator())
                .When(e => e.ValidateChildItems);

            // A manually controlled Steuerelement may have no normal range. Any other element
            // without one gets an informational message, not an error.
            RuleFor(e => e.BereichMap.Values.Where(b => b.Art == Bereich.BereichArt.Normal))
                .NotEmpty()
                .When(e => !(e is Steuerelement s && s.Standardregelung == Steuerelement.EStandardregelung.ManuelleSteuerung))
                .WithMessage(e => string.Format(Resources.WarningElementOhneBereich, e.Name))
                .WithState(b => b)
                .WithSeverity(FluentValidation.Severity.Info);
        }
    }
}
