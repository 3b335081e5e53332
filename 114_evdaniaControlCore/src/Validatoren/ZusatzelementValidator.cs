/*
 * Validates a Zusatzelement by running all SimulationselementValidator rules and then checking
 * that each entry of its float value list lies within the element's inclusive minimum and maximum.
 */
namespace evdania.Control.Core.Validatoren;

using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using evdania.Control.Core.Model;

#pragma warning disable CS1591
internal class ZusatzelementValidator : AbstractValidator<Zusatzelement>
{
    public ZusatzelementValidator()
    {
        Include(new SimulationselementValidator());

        // Only applies to ListeFloat values, and an empty list passes; the message is a fixed
        // German text instead of a resource string.
        RuleFor(e => e.Werteliste)
            .Must((Zusatzelement s, List<double> w) => { return w.All(v => v >= s.Minimum && v <= s.Maximum); })
            .When((s) => s.WertArt == SimulationselementMitWerteListe.EWertArt.ListeFloat)
            .WithMessage((s) => string.Format("Zusatzelement {0}: Ein Wert der Werteliste liegt außerhalb des Bereichs von Minimum {1} und Maximum {2}", s.Name, s.Minimum, s.Maximum))
            .WithState(s => s);
    }
}
