/*
 * Allows only the add formula for a limit value and runs the limit-element validator over each
 * entry of its element list.
 */
using FluentValidation;

using evdania.Control.Core.Model;

namespace evdania.Control.Core.Validatoren
{
  internal class GrenzwertValidator : AbstractValidator<Grenzwert>
  {
    public GrenzwertValidator()
    {
      // Any other formula fails with this fixed German message, with the limit value attached as
      // state.
      _ = RuleFor(grenzwert => grenzwert.Formel).Must(f => f == Grenzwert.EFormel.Addieren).WithMessage(g => @"Grenzwert " + g.Name + @": Als Formel ist nur Addieren zulässig.").WithState(b => b);
      _ = RuleForEach(grenzwert => grenzwert.GrenzelementListe).SetValidator(new GrenzelementValidator());
    }
  }

  internal class GrenzelementValidator : AbstractValidator<Grenzelement>
  {
    public GrenzelementValidator()
    {
    }
  }
}
