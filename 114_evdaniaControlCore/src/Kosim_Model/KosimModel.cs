/*
 * Collects Kosim elements of many kinds into one model. Each Add overload puts the element into
 * the set for its type. Except for FlaecheKosim and StoffNummerKosim, it also indexes the element
 * by Name in a single dictionary shared across all kinds. FindElement and ElementList read only
 * that dictionary, and StoffList exposes the StoffNummerKosim set.
 */
using System.Collections.Generic;

namespace evdania.Control.Core.Kosim_Model;

public class KosimModel
{
    /// <summary>
    /// A typed set drops an element that is already present by its equality, so adding the same
    /// instance twice keeps one copy.
    /// </summary>
    private HashSet<MischwasserbauwerkKosim> MischwasserbauwerkListe { get; } = new();
    private HashSet<KlaeranlageKosim> KlaeranlageListe { get; } = new();
    private HashSet<TransportKosim> TransportListe { get; } = new();
    private HashSet<SchachtKosim> SchachtListe { get; } = new();
    private HashSet<EinzeleinleiterKosim> EinzeleinleiterListe { get; } = new();
    private HashSet<RegenschreiberKosim> RegenschreiberListe { get; } = new();
    private HashSet<KnotenKosim> KnotenListe { get; } = new();
    private HashSet<RegenrueckhaltebeckenKosim> RegenrueckhaltebeckenListe { get; } = new();
    private HashSet<RegenwasserbehandlungKosim> RegenwasserbehandlungListe { get; } = new();
    private HashSet<FlaecheKosim> FlaecheListe { get; } = new();
    private HashSet<StoffNummerKosim> _stoffListe { get; } = new();

    /// <summary>
    /// Name index shared by all kinds. The first element added under a name keeps that name, so a
    /// later element of any type with the same name is stored in its typed set but never found. For
    /// example, Add of a SchachtKosim "A" followed by Add of a TransportKosim "A" leaves
    /// FindElement("A") returning the SchachtKosim.
    /// </summary>
    private readonly Dictionary<string, KosimElement> _elementListe = new();

    public KosimGrunddaten Grunddaten { get; set; }

    public void Add(MischwasserbauwerkKosim element)
    {
        MischwasserbauwerkListe.Add(element);
        // A null Name makes ContainsKey throw ArgumentNullException after the element has already
        // entered its typed set.
        if (!_elementListe.ContainsKey(element.Name))
        {
            _elementListe.Add(element.Name, element);
        }
    }

    public void Add(KlaeranlageKosim element)
    {
        KlaeranlageListe.Add(element);
        if (!_elementListe.ContainsKey(element.Name))
        {
            _elementListe.Add(element.Name, element);
        }
    }

    public void Add(TransportKosim element)
    {
        TransportListe.Add(element);
        if (!_elementListe.ContainsKey(element.Name))
        {
            _elementListe.Add(element.Name, element);
        }
    }

    public void Add(SchachtKosim element)
    {
        SchachtListe.Add(element);
        if (!_elementListe.ContainsKey(element.Name))
        {
            _elementListe.Add(element.Name, element);
        }
    }

    public void Add(EinzeleinleiterKosim element)
    {
        EinzeleinleiterListe.Add(element);
        if (!_elementListe.ContainsKey(element.Name))
        {
            _elementListe.Add(element.Name, element);
        }
    }

    public void Add(RegenschreiberKosim element)
    {
        RegenschreiberListe.Add(element);
        if (!_elementListe.ContainsKey(element.Name))
        {
            _elementListe.Add(element.Name, element);
        }
    }

    public void Add(KnotenKosim element)
    {
        KnotenListe.Add(element);
        if (!_elementListe.ContainsKey(element.Name))
        {
            _elementListe.Add(element.Name, element);
        }
    }

    public void Add(RegenrueckhaltebeckenKosim element)
    {
        RegenrueckhaltebeckenListe.Add(element);
        if (!_elementListe.ContainsKey(element.Name))
        {
            _elementListe.Add(element.Name, element);
        }
    }

    public void Add(RegenwasserbehandlungKosim element)
    {
        RegenwasserbehandlungListe.Add(element);
        if (!_elementListe.ContainsKey(element.Name))
        {
            _elementListe.Add(element.Name, element);
        }
    }

    /// <summary>
    /// Flaeche entries get no name-index entry, so FindElement and ElementList never return them.
    /// </summary>
    public void Add(FlaecheKosim element)
    {
        FlaecheListe.Add(element);
    }

    public void Add(StoffNummerKosim element)
    {
        _stoffListe.Add(element);
    }

    public IEnumerable<KosimElement> ElementList => _elementListe.Values;
    public IEnumerable<INamedElement> StoffList => _stoffListe;

    public INamedElement? FindElement(string name)
    {
        // Returns null for an unknown name instead of throwing.
        return _elementListe.TryGetValue(name, out var hubElement) ? hubElement : null;
    }
}
