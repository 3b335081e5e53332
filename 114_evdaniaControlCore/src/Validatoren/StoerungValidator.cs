/*
 * Rejects a Stoerung whose duration, corrected duration or start time step is negative; zero is
 * allowed, and failures use the default error severity.
 */
namespace evdania.Control.Core.Validatoren;

using FluentValidation;
using evdania.Control.Core.Model;

#pragma warning disable CS1591
internal class StoerungValidator : AbstractValidator<Stoerung>
{
    public StoerungValidator()
    {
        RuleFor(stoerung => stoerung.Dauer)
            .GreaterThanOrEqualTo(0)
            .WithState(b => b);
        RuleFor(stoerung => stoerung.DauerKorrekt)
            .GreaterThanOrEqualTo(0)
            .WithState(b => b);
        RuleFor(stoerung => stoerung.Startzeitschritt)
            .GreaterThanOrEqualTo(0)
            .WithState(b => b);
    }
}
