/*
 * Checks an Element's name and group, and, when the group's control parameters mark a simulation,
 * also its fault settings and each of its colours; name and group failures carry the element
 * itself as custom state.
 */
using FluentValidation;

using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;

namespace evdania.Control.Core.Validatoren
{
  internal class ElementValidator : AbstractValidator<Element>
  {
    public ElementValidator()
    {
      _ = RuleFor(element => element.Name).NotEmpty().WithState(b => b);
      // A name made only of letters, digits or underscores passes; a name like "Tank 1" fails on
      // the space.
      _ = RuleFor(element => element.Name).Matches(@"^\w+$").WithMessage(e => string.Format(Resources.ErrorIllegaleZeichen, e.Name)).WithState(b => b);
      _ = RuleFor(element => element.Elementgruppe).NotNull().WithState(b => b);
      _ = RuleFor(element => element.Stoerung).SetValidator(new StoerungValidator()).When(element => element.Elementgruppe.Regelinterpreter.ControlParameter.IsSimulation);
      _ = RuleForEach(element => element.ElementfarbeListe).SetValidator(new ElementfarbeValidator()).When(element => element.Elementgruppe.Regelinterpreter.ControlParameter.IsSimulation);
    }
  }
}
