/*
 * Validates a Bereich: its four bounds must not decrease, and a normal range on a simulation
 * element must lie within that element's Minimum and Maximum.
 */
using FluentValidation;
using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;

namespace evdania.Control.Core.Validatoren
{
    class BereichValidator : AbstractValidator<Bereich>
    {
        public BereichValidator()
        {
            // Order is checked pair by pair, each pair with its own message naming both bounds:
            // X1=1, X2=3, X3=2, X4=5 fails only the X2/X3 rule. A null Element gives an empty name
            // in these messages.
            RuleFor(b => b.X1).Must((b, x1) => x1 <= b.X2).WithState(b => b).WithMessage(b => string.Format(Resources.ErrorBereich, b.Element?.Name, b.Name, "X1", "X2"));
            RuleFor(b => b.X2).Must((b, x2) => x2 <= b.X3).WithState(b => b).WithMessage(b => string.Format(Resources.ErrorBereich, b.Element?.Name, b.Name, "X2", "X3"));
            RuleFor(b => b.X3).Must((b, x3) => x3 <= b.X4).WithState(b => b).WithMessage(b => string.Format(Resources.ErrorBereich, b.Element?.Name, b.Name, "X3", "X4"));
            // Only normal ranges on simulation elements are bounded, here by the element's
            // Minimum. Computed and helper elements are exempt. Element must be non-null, since
            // the condition reads IsA.
            RuleFor(b => b.X1).Must((b, x1) => (b.Element.IsA == Element.EIsA.Formelelement || b.Element.IsA == Element.EIsA.Standardformelelement || b.Element.IsA == Element.EIsA.Hilfselement || b.Art != Bereich.BereichArt.Normal) || x1 >= (b.Element as Simulationselement).Minimum).WithState(b => b).WithMessage(b => string.Format(Resources.ErrorBereichMinimum, b.Element.Name, b.Name));
            // Upper counterpart of the X1 rule above: X4 above the element's Maximum fails.
            RuleFor(b => b.X4).Must((b, x4) => (b.Element.IsA == Element.EIsA.Formelelement || b.Element.IsA == Element.EIsA.Standardformelelement || b.Element.IsA == Element.EIsA.Hilfselement || b.Art != Bereich.BereichArt.Normal) || x4 <= (b.Element as Simulationselement).Maximum).WithState(b => b).WithMessage(b => string.Format(Resources.ErrorBereichMaximum, b.Element.Name, b.Name));

        }
    }
}
