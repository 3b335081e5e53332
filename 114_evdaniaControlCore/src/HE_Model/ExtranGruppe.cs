using System.Collections.Generic;

namespace evdania.Control.Core.HE_Model;

/// <summary>
/// Group whose members are keyed by name and type together, so equal names of different types can
/// coexist.
/// </summary>
public class ExtranGruppe : ExtranElement
{
    private readonly Dictionary<string, ExtranElement> _ElementListe = new();

    public void AddElement(string name, string typ, ExtranElement element)
    {
        // Key example: name "S1" and type "Pumpe" give "S1::Pumpe".
        var schl = name + "::" + typ;

        if (_ElementListe.ContainsKey(schl))
        {
            return; // Falls mehrere gleichnamige Elemente aus einer Liste vorkommen, nur das erste importieren
        }

        _ElementListe.Add(schl, element);
    }

    /// <summary>
    /// Returns the stored values directly; only the first element per key appears.
    /// </summary>
    public IEnumerable<ExtranElement> GetEnumerable()
    {
        return _ElementListe.Values;
    }
}
