using System.ComponentModel;
using System.Xml.Serialization;

namespace evdania.Control.Core.Model;

/// <summary>
///     Limit on the combined setpoints of several control elements; when it is crossed the
///     setpoints are scaled (proportional) or filled one after another (sequential).
/// </summary>
public class Grenzwert : UniqueName
{
    public enum EFormel
    {
        Addieren,
        Mittelwert,
        Minimum,
        Maximum
    }

    public enum EReaktion
    {
        Proportional,
        Sequentiell
    }

    private string _regelpaketName;

    [Browsable(false)]
    public List<Grenzelement> GrenzelementListe { get; } = new List<Grenzelement>();

    [XmlAttribute]
    [DefaultValue(EFormel.Addieren)]
    public EFormel Formel { get; set; }

    [XmlAttribute]
    [DefaultValue(EReaktion.Proportional)]
    public EReaktion Reaktion { get; set; }

    [XmlAttribute]
    public double Minimum { get; set; }

    [XmlAttribute]
    public double Maximum { get; set; }

    /// <summary>
    ///     The limit applies only while this package is active; empty means always.
    /// </summary>
    [XmlAttribute("Regelpaket")]
    public string RegelpaketName
    {
        get => Regelpaket?.Name ?? _regelpaketName;
        set => _regelpaketName = value;
    }

    [Browsable(false)]
    public Regelpaket Regelpaket => Regelinterpreter?.FindRegelpaket(_regelpaketName);

    [Browsable(false)]
    public Regelinterpreter Regelinterpreter { get; set; }

    [Browsable(false)]
    public int TrefferMinimum { get; set; }

    [Browsable(false)]
    public int TrefferMaximum { get; set; }

    public void Add(Grenzelement grenzelement)
    {
        grenzelement.Grenzwert = this;
        GrenzelementListe.Add(grenzelement);
    }
}

/// <summary>
///     Control element that belongs to a limit.
/// </summary>
public class Grenzelement : ElementBase
{
    [XmlAttribute("Element")]
    public string ElementName { get; set; }

    [Browsable(false)]
    public Grenzwert Grenzwert { get; set; }

    [Browsable(false)]
    public Steuerelement Element => Grenzwert?.Regelinterpreter?.FindElement(ElementName) as Steuerelement;
}
