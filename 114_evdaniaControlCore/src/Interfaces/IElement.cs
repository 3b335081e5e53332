/*
 * Read-only element description (name, kind, type, limits, external label) with a writable value,
 * status and timestamp.
 */
using System;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Interfaces;

public interface IElement
{
    string Name { get; }
    Element.EIsA Art { get; }
    int Typ { get; }
    double Minimum { get; }
    double Maximium { get; }
    string ExterneBezeichnung { get; }

    double Wert { get; set; }
    Element.EElementStatus Status { get; set; }
    DateTime Zeitpunkt { get; set; }
}
