using System.ComponentModel;
using System.Xml.Serialization;

namespace evdania.Control.Core.Model;

/// <summary>
///     Assignment of a rule: "element = range". The range's centroid, weighted by the rule's
///     fulfilment, goes into the defuzzification of the element.
/// </summary>
public class RegelZuweisung : ElementBase
{
    private string _elementName;
    private string _bereichName;

    [Browsable(false)]
    public Regel Regel { get; set; }

    [Browsable(false)]
    public Element Element { get; set; }

    [Browsable(false)]
    public Bereich Bereich { get; set; }

    [Browsable(false)]
    public double Erfuellungsgrad { get; set; }

    [XmlAttribute("Element")]
    public string ElementName
    {
        get => Element?.Name ?? _elementName;
        set
        {
            _elementName = value;
            Element = Regel?.Regelgruppe?.Regelpaket?.Regelinterpreter?.FindElement(value);
            Bereich = Element?.FindBereich(_bereichName);
        }
    }

    [XmlAttribute("Bereich")]
    public string BereichName
    {
        get => Bereich?.Name ?? _bereichName;
        set
        {
            _bereichName = value;
            Bereich = Element?.FindBereich(value);
        }
    }

    /// <summary>
    ///     Parses "element = range".
    /// </summary>
    public void FromString(Regelinterpreter regelinterpreter, string text)
    {
        var teile = text.Split('=');
        _elementName = teile[0].Trim();
        _bereichName = teile[1].Trim();
        Element = regelinterpreter.FindElement(_elementName);
        Bereich = Element?.FindBereich(_bereichName);
    }

    public override string ToString() => $"{ElementName} = {BereichName}";

    public override bool Equals(object obj) =>
        obj is RegelZuweisung z && z.ElementName == ElementName && z.BereichName == BereichName;

    public override int GetHashCode() => ToString().GetHashCode();
}
