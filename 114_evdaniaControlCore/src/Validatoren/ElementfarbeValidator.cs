/*
 * Validates one element colour: each RGB channel must lie in 0 to 255, and overflow or underflow
 * colours need a threshold within the owning control element's range, with every failure carrying
 * the owning element as state.
 */
using FluentValidation;

using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;

namespace evdania.Control.Core.Validatoren
{
  internal class ElementfarbeValidator : AbstractValidator<Elementfarbe>
  {
    public ElementfarbeValidator()
    {
      _ = RuleFor(f => f.Red).InclusiveBetween(0, 255).WithMessage(f => string.Format(Resources.ErrorFarbe, f.Element.Name, Resources.Rot)).WithState(f => f.Element);
      _ = RuleFor(f => f.Green).InclusiveBetween(0, 255).WithMessage(f => string.Format(Resources.ErrorFarbe, f.Element.Name, Resources.Gruen)).WithState(f => f.Element);
      _ = RuleFor(f => f.Blue).InclusiveBetween(0, 255).WithMessage(f => string.Format(Resources.ErrorFarbe, f.Element.Name, Resources.Blau)).WithState(f => f.Element);
      // If the owning element is not a ControlElement, both lifted comparisons against null yield
      // false, so the rule fails; with a range of 0 to 100, a threshold of 100 passes and 101
      // fails.
      _ = RuleFor(f => f.Grenzwert).Must((f, g) => g <= (f.Element as ControlElement)?.Maximum && g >= (f.Element as ControlElement)?.Minimum).When(f => f.Art == Elementfarbe.EFarbArt.Overflow || f.Art == Elementfarbe.EFarbArt.Underflow).WithMessage(f => string.Format(Resources.ErrorFarbeGrenzwert, f.Element.Name, f.Grenzwert, (f.Element as ControlElement)?.Minimum, (f.Element as ControlElement)?.Maximum)).WithState(f => f.Element);
    }
  }
}
