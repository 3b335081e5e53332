using FluentValidation;
using evdania.Control.Core.Model;
using evdania.Control.Core.Properties;

namespace evdania.Control.Core.Validatoren
  {
    /// <summary>
    /// Validator für eine Paketbedingung
    /// </summary>
    internal class PaketbedingungValidator : AbstractValidator<Paketbedingung>
      {
        /// <summary>
        /// Erstellt eine neue Instanz der <see cref="PaketbedingungValidator"/> Klasse.
        /// </summary>
        public PaketbedingungValidator()
          {
            // Every package condition must refer to an element; the message names the owning rule
            // package.
            RuleFor(p => p.Element)
                .NotNull()
                .WithMessage(p => string.Format(Resources.ErrorPaketbedingungElement, p.Regelpaket.Name))
                .WithState(b => b);

            // Von may exceed Bis only for conditions that are no range (failure, manual); equal bounds pass, e.g. Von 5 and
            // Bis 5.
            RuleFor(p => p.Von).Must((p, von) => von <= p.Bis || p.PaketbedingungArt != Paketbedingung.EPaketbedingungArt.Bereich)
                               .WithMessage(p => string.Format(Resources.ErrorPaketbedingungRange, p.Regelpaket.Name))
                               .WithState(b => b);
          }
      }
  }
