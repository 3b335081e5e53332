using System.Collections.Generic;
using System.ComponentModel;

namespace evdania.Control.Core.Model;

/// <summary>
///     Group of rules inside a rule package.
/// </summary>
public class Regelgruppe : UniqueName
{
    [Browsable(false)]
    public List<Regel> RegelListe { get; } = new List<Regel>();

    [Browsable(false)]
    public Regelpaket Regelpaket { get; set; }

    /// <summary>
    ///     The rule joins this group's list and the interpreter's rule map under its name.
    /// </summary>
    public void Add(Regel regel)
    {
        regel.Regelgruppe = this;
        if (!RegelListe.Contains(regel))
        {
            RegelListe.Add(regel);
        }
        var interpreter = Regelpaket?.Regelinterpreter;
        if (interpreter != null && !string.IsNullOrEmpty(regel.Name))
        {
            interpreter.RegelMap[regel.Name] = regel;
        }
    }
}
