/*
 * Validates each element of a group with the validator registered for its runtime type, but only
 * when the group's ValidateChildItems flag is set.
 */
using FluentValidation;

using evdania.Control.Core.Model;

namespace evdania.Control.Core.Validatoren
{
  internal class ElementgruppeValidator : AbstractValidator<Elementgruppe>
  {
    public ElementgruppeValidator()
    {
      // Elements whose runtime type matches none of the registered validators are not checked by
      // this rule.
      _ = RuleForEach(eg => eg.ElementListe).SetInheritanceValidator(x =>
        {
          _ = x.Add(new SteuerelementValidator());
          _ = x.Add(new MesselementValidator());
          _ = x.Add(new BerechnetesElementFormelValidator());
          _ = x.Add(new BerechnetesElementStandardValidator());
          _ = x.Add(new HilfselementValidator());
          _ = x.Add(new ZusatzelementValidator());
          _ = x.Add(new CtlViewBitmapValidator());
        }).When(e => e.ValidateChildItems);
    }
  }
}
