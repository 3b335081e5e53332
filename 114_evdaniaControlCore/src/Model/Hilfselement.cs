using System.ComponentModel;

namespace evdania.Control.Core.Model;

/// <summary>
///     Auxiliary element: its value comes from the rules that assign to it (defuzzified like a
///     control element), or from a preset, or from the current time for the special elements.
/// </summary>
public class Hilfselement : ControlElement
{
    public enum EArt
    {
        Regel,
        Wertvorgabe,
        Minute,
        Stunde,
        Tag,
        Monat
    }

    [Browsable(false)]
    public EArt Art { get; set; }
}

/// <summary>
///     Additional element of the simulation whose value is handed to the simulation program.
/// </summary>
public class Zusatzelement : SimulationselementMitWerteListe
{
}
