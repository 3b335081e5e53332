/*
 * Validates a formula element with the common control element rules, plus every entry of
 * TokenListe through FreieFormelTokenValidator, chosen by each token's runtime type.
 */
using FluentValidation;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Validatoren
{
    class BerechnetesElementFormelValidator : AbstractValidator<BerechnetesElementFormel>
    {
        #region Public methods
        public BerechnetesElementFormelValidator()
        {
            Include(new ControlelementValidator());

            RuleForEach(b => b.TokenListe)
                .SetInheritanceValidator(x =>
                {
                    x.Add(new FreieFormelTokenValidator());
                });
        }

        #endregion
    }
}
