using System.ComponentModel;
using System.Xml.Serialization;

namespace evdania.Control.Core.Model;

/// <summary>
///     Condition of a rule: "element operator range", e.g. "P1 &gt;= hoch". Its degree of
///     fulfilment comes from the range membership of the element's current value.
/// </summary>
public class Regelbedingung : ElementBase
{
    public enum ERegelbedingungArt
    {
        Equal,
        NotEqual,
        Less,
        LessOrEqual,
        Greater,
        GreaterOrEqual
    }

    private static readonly string[] Operatoren = { "=", "<>", "<", "<=", ">", ">=" };

    private string _elementName;
    private string _bereichName;

    [Browsable(false)]
    public Regel Regel { get; set; }

    [Browsable(false)]
    public Element Element { get; set; }

    [Browsable(false)]
    public Bereich Bereich { get; set; }

    [Browsable(false)]
    public double Erfuellt { get; set; }

    /// <summary>
    ///     Resolved through the rule's interpreter, so the condition must sit in a rule of a
    ///     package before the name is set. A range name set earlier is resolved again.
    /// </summary>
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

    [XmlAttribute("Art")]
    [DefaultValue(ERegelbedingungArt.Equal)]
    public ERegelbedingungArt RegelbedingungArt { get; set; }

    private static string OperatorText(ERegelbedingungArt art) => Operatoren[(int)art];

    /// <summary>
    ///     Parses "element operator range"; an unknown operator throws.
    /// </summary>
    public void FromString(Regelinterpreter regelinterpreter, string text)
    {
        var teile = text.Trim().Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
        var index = System.Array.IndexOf(Operatoren, teile[1]);
        if (index < 0)
        {
            throw new System.FormatException("Unbekannter Vergleichsoperator: " + teile[1]);
        }
        RegelbedingungArt = (ERegelbedingungArt)index;
        _bereichName = teile[2];
        _elementName = teile[0];
        Element = regelinterpreter.FindElement(teile[0]);
        Bereich = Element?.FindBereich(teile[2]);
    }

    public override string ToString() => $"{ElementName} {OperatorText(RegelbedingungArt)} {BereichName}";

    public override bool Equals(object obj) =>
        obj is Regelbedingung b && b.ElementName == ElementName && b.BereichName == BereichName &&
        b.RegelbedingungArt == RegelbedingungArt;

    public override int GetHashCode() => ToString().GetHashCode();
}
