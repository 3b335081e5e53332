/*
 * Checks an influence: it must name an element, and its strength must lie between -1 and 1
 * inclusive.
 */
using System;
using FluentValidation;

namespace evdania.Control.Core.Validatoren
{
    internal class EinflussValidator : AbstractValidator<Model.Einfluss>
    {
        #region Constructors

        /// <summary>
        /// The strength test uses Math.Abs, so -1.0 and 0.8 pass while 1.2 or -1.5 fail, and the
        /// message shows the rejected value.
        /// </summary>
        public EinflussValidator()
        {
            // Einflusselement prüfen.
            RuleFor(e => e.ElementName)
                .NotEmpty()
                .WithMessage(s => { return Properties.Resources.ErrorEinflussKeinElement; })
                .WithState(e => { return e; });

            // Einflussstärke darf nicht überschritten werden.
            RuleFor(e => e.Staerke)
                .Must(s => { return Math.Abs(s) <= 1.0; })
                .WithMessage(s => { return string.Format(Properties.Resources.ErrorEinflussStaerke, s.Staerke); })
                .WithState(e => { return e; });
        }

        #endregion Constructors
    }
}
