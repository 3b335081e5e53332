using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using evdania.Control.Core.ScriptEngine;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.Model;

/// <summary>
///     Fuzzy rule interpreter: element groups with their ranges, rule packages with groups of
///     rules, limits and scripts, and the algorithms that combine and defuzzify them.
/// </summary>
public class Regelinterpreter : CanValidate
{
    public enum EUndAlgorithmus
    {
        [DescriptionLoc("Minimum")] Minimum,
        [DescriptionLoc("AlgebraischesProdukt")] AlgebraischesProdukt,
        [DescriptionLoc("Lukasiewicz")] Lukasiewicz,
        [DescriptionLoc("ArithmetischesMittel")] ArithmetischesMittel,
        [DescriptionLoc("HamacherProdukt")] HamacherProdukt,
        [DescriptionLoc("EinsteinProdukt")] EinsteinProdukt
    }

    public enum EDefuzzifizierung
    {
        [DescriptionLoc("Schwerpunktmethode")] Schwerpunktmethode,
        [DescriptionLoc("SchwerpunktmethodeFlaechenberuecksichtigung")] SchwerpunktmethodeFlächenberücksichtigung,
        [DescriptionLoc("ModifizierteSchwerpunktmethode")] ModifizierteSchwerpunktmethode,
        [DescriptionLoc("ModifizierteSchwerpunktmethodeFlaechenberuecksichtigung")] ModifizierteSchwerpunktmethodeFlächenberücksichtigung
    }

    public Regelinterpreter(ControlParameter controlParameter)
    {
        ControlParameter = controlParameter;
        Scripte = new Scripte(this);
    }

    [Browsable(false)]
    public ControlParameter ControlParameter { get; }

    [XmlAttribute]
    [DefaultValue(EUndAlgorithmus.Minimum)]
    public EUndAlgorithmus UndAlgorithmus { get; set; }

    [XmlAttribute]
    [DefaultValue(EDefuzzifizierung.Schwerpunktmethode)]
    public EDefuzzifizierung Defuzzifizierung { get; set; }

    [XmlAttribute]
    [DefaultValue(false)]
    public bool EinflussBeruecksichtigung { get; set; }

    [XmlAttribute]
    [DefaultValue(false)]
    public bool MitStoerungen { get; set; }

    [XmlAttribute]
    [DefaultValue(1.0)]
    public double EinflussStaerkeDefault { get; set; } = 1.0;

    [XmlAttribute]
    [DefaultValue(1.0)]
    public double IntervallbreiteNiederschlag { get; set; } = 1.0;

    [Browsable(false)]
    public List<Elementgruppe> ElementgruppeListe { get; } = new List<Elementgruppe>();

    [Browsable(false)]
    public List<Regelpaket> RegelpaketListe { get; } = new List<Regelpaket>();

    [Browsable(false)]
    public List<Grenzwert> GrenzwertListe { get; } = new List<Grenzwert>();

    [Browsable(false)]
    public Dictionary<string, Element> ElementMap { get; } = new Dictionary<string, Element>();

    [Browsable(false)]
    public Dictionary<string, Regel> RegelMap { get; } = new Dictionary<string, Regel>();

    [Browsable(false)]
    public Scripte Scripte { get; }

    /// <summary>
    ///     All elements, group by group.
    /// </summary>
    [Browsable(false)]
    public List<Element> ElementListe => ElementgruppeListe.SelectMany(g => g.ElementListe).ToList();

    /// <summary>
    ///     All rules, package by package and group by group.
    /// </summary>
    [Browsable(false)]
    public List<Regel> RegelListe =>
        RegelpaketListe.SelectMany(p => p.RegelgruppeListe).SelectMany(g => g.RegelListe).ToList();

    [Browsable(false)]
    public List<Stoerung> StoerungListe =>
        ElementListe.Where(e => e.Stoerung != null).Select(e => e.Stoerung).ToList();

    [Browsable(false)]
    public int Step { get; set; }

    [Browsable(false)]
    public DateTime AktuellerZeitpunkt { get; set; }

    /// <summary>
    ///     Starts the interpreter empty at step 0.
    /// </summary>
    public void Init()
    {
        ElementgruppeListe.Clear();
        RegelpaketListe.Clear();
        GrenzwertListe.Clear();
        ElementMap.Clear();
        RegelMap.Clear();
        Step = 0;
    }

    public void Add(Elementgruppe elementgruppe)
    {
        elementgruppe.Regelinterpreter = this;
        ElementgruppeListe.Add(elementgruppe);
        foreach (var element in elementgruppe.ElementListe.Where(e => !string.IsNullOrEmpty(e.Name)))
        {
            ElementMap[element.Name] = element;
        }
    }

    public void Add(Regelpaket regelpaket)
    {
        regelpaket.Regelinterpreter = this;
        RegelpaketListe.Add(regelpaket);
        foreach (var regel in regelpaket.RegelgruppeListe.SelectMany(g => g.RegelListe).Where(r => !string.IsNullOrEmpty(r.Name)))
        {
            RegelMap[regel.Name] = regel;
        }
    }

    public void Add(Grenzwert grenzwert)
    {
        grenzwert.Regelinterpreter = this;
        GrenzwertListe.Add(grenzwert);
    }

    public Element FindElement(string name)
    {
        if (name == null) return null;
        ElementMap.TryGetValue(name, out var element);
        return element;
    }

    public Regelpaket FindRegelpaket(string name)
    {
        return name == null ? null : RegelpaketListe.FirstOrDefault(p => p.Name == name);
    }

    /// <summary>
    ///     Computes the range centroids the validators check; always true.
    /// </summary>
    public bool PrepareValidation()
    {
        foreach (var bereich in ElementListe.SelectMany(e => e.BereichMap.Values))
        {
            new Calculation.BereichBerechnen(bereich).SchwerpunktBerechnen();
        }
        return true;
    }
}
