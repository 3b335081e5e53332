/*
 * Contract for computing one element's formula value on a given pass.
 */
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Calculation;

internal interface IFormelBerechnen
{
    void Berechnen(int durchlauf);

    string Name { get; }
    Element Element { get; }
}
