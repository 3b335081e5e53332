/*
 * Checks that a formula token references an element exactly when its type is ELEMENT, reporting
 * the token text and the owning calculated element on failure.
 */
using FluentValidation;

using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;

namespace evdania.Control.Core.Validatoren
{
  internal class FreieFormelTokenValidator : AbstractValidator<FreieFormelToken>
  {
    public FreieFormelTokenValidator()
    {
      _ = RuleFor(t => t.Typ).Must((token, typ) => ((typ != FreieFormelToken.EToken.ELEMENT) && (token.Element == null)) || ((token.Element != null) && (typ == FreieFormelToken.EToken.ELEMENT))).WithMessage(f => string.Format(Resources.ErrorFormelelement, f.BerechnetesElement.Name, f.Text))
        .WithState(f => f.BerechnetesElement);
    }
  }
}
