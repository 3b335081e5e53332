using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using evdania.Control.Core.HE_Model;
using evdania.Control.Core.Interfaces;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.Model;

/// <summary>
///     Control element: its setpoint is the defuzzified result of the rules that assign to it, or
///     the value of its standard rule when no rule fires.
/// </summary>
public class Steuerelement : SimulationselementMitWerteListe
{
    public enum ESteuerelementArt
    {
        [DescriptionLoc("Unbekannt")] Unbekannt,
        [DescriptionLoc("Zustand")] Zustand,
        [DescriptionLoc("Pumpe")] Pumpe,
        [DescriptionLoc("Schieber")] Schieber,
        [DescriptionLoc("SchieberDurchfluss")] SchieberDurchfluss,
        [DescriptionLoc("SchieberWasserstand")] SchieberWasserstand,
        [DescriptionLoc("VerfahrbaresWehr")] VerfahrbaresWehr,
        [DescriptionLoc("VerfahrbaresWehrDurchfluss")] VerfahrbaresWehrDurchfluss,
        [DescriptionLoc("VerfahrbaresWehrWasserstand")] VerfahrbaresWehrWasserstand,
        [DescriptionLoc("Zufluss")] Zufluss,
        [DescriptionLoc("Sonstiges")] Sonstiges
    }

    public enum EStandardregelung
    {
        [DescriptionLoc("Standardwert")] Standardwert,
        [DescriptionLoc("VorherigerZeitschritt")] VorherigerZeitschritt,
        [DescriptionLoc("Minimum")] Minimum,
        [DescriptionLoc("Maximum")] Maximum,
        [DescriptionLoc("LokaleSteuerung")] LokaleSteuerung,
        [DescriptionLoc("Fehler")] Fehler,
        [DescriptionLoc("ManuelleSteuerung")] ManuelleSteuerung
    }

    private ESteuerelementArt _art;
    private EStandardregelung _standardregelung;
    private double _standardwert;
    private double _aenderungsmass;
    private double _sollwert;
    private bool _uebersteuert;

    [Browsable(false)]
    public List<Einfluss> EinflussListe { get; } = new List<Einfluss>();

    [XmlAttribute("Typ")]
    [DefaultValue(ESteuerelementArt.Unbekannt)]
    public ESteuerelementArt Art
    {
        get => _art;
        set
        {
            if (value == _art) return;
            _art = value;
            OnPropertyChanged(nameof(Art));
        }
    }

    [XmlAttribute]
    [DefaultValue(EStandardregelung.Standardwert)]
    public EStandardregelung Standardregelung
    {
        get => _standardregelung;
        set
        {
            if (value == _standardregelung) return;
            _standardregelung = value;
            OnPropertyChanged(nameof(Standardregelung));
        }
    }

    [XmlAttribute]
    [DefaultValue(0.0)]
    public double Standardwert
    {
        get => _standardwert;
        set
        {
            if (value.Equals(_standardwert)) return;
            _standardwert = value;
            OnPropertyChanged(nameof(Standardwert));
        }
    }

    [XmlAttribute]
    [DefaultValue(0.0)]
    public double Aenderungsmass
    {
        get => _aenderungsmass;
        set
        {
            if (value.Equals(_aenderungsmass)) return;
            _aenderungsmass = value;
            OnPropertyChanged(nameof(Aenderungsmass));
        }
    }

    [Browsable(false)]
    public double Sollwert
    {
        get => _sollwert;
        set
        {
            if (value.Equals(_sollwert)) return;
            _sollwert = value;
            OnPropertyChanged(nameof(Sollwert));
        }
    }

    [Browsable(false)]
    public double AlterSollwert { get; set; }

    [Browsable(false)]
    public bool Uebersteuert
    {
        get => _uebersteuert;
        set
        {
            if (value == _uebersteuert) return;
            _uebersteuert = value;
            OnPropertyChanged(nameof(Uebersteuert));
        }
    }

    [Browsable(false)]
    public double SollwertUebersteuert { get; set; }

    /// <summary>
    ///     Steps in which no rule fired and the standard rule set the value.
    /// </summary>
    [Browsable(false)]
    public int Ungesteuert { get; set; }

    public override string GetTyp() => Art.ToString();

    /// <summary>
    ///     Besides the failure range, a control element has the manual range, met while it is
    ///     overridden.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Add(new Bereich { Name = "~Manuell~", Art = Bereich.BereichArt.Manuell });
    }

    public void Add(Einfluss einfluss)
    {
        einfluss.Steuerelement = this;
        EinflussListe.Add(einfluss);
    }

    /// <summary>
    ///     Influence of the given element on this one; elements without an entry take the
    ///     interpreter's default strength.
    /// </summary>
    public double GetEinfluss(Element element)
    {
        var einfluss = EinflussListe.FirstOrDefault(e => e.ElementName == element?.Name);
        if (einfluss != null) return einfluss.Staerke;
        return Elementgruppe?.Regelinterpreter?.EinflussStaerkeDefault ?? 1.0;
    }

    /// <summary>
    ///     The external model element must be of the kind the control type steers.
    /// </summary>
    public bool CheckHEType()
    {
        var ext = ExternalElement;
        if (ext == null || Elementgruppe?.Regelinterpreter?.ControlParameter?.HeModel == null) return true;
        return Art switch
        {
            ESteuerelementArt.Pumpe => ext is ExtranPumpe,
            ESteuerelementArt.Schieber or ESteuerelementArt.SchieberDurchfluss or ESteuerelementArt.SchieberWasserstand => ext is ExtranSchieber || ext is ExtranHaltung,
            ESteuerelementArt.VerfahrbaresWehr or ESteuerelementArt.VerfahrbaresWehrDurchfluss or ESteuerelementArt.VerfahrbaresWehrWasserstand => ext is ExtranWehr,
            ESteuerelementArt.Zufluss => ext is ExtranEinzeleinleiter || ext is ExtranHaltung,
            _ => true
        };
    }

    /// <summary>
    ///     No other control element of the interpreter may steer the same external element.
    /// </summary>
    public bool CheckExternerNameUnique()
    {
        if (string.IsNullOrEmpty(ExternerName) || Elementgruppe?.Regelinterpreter == null) return true;
        return !Elementgruppe.Regelinterpreter.ElementListe.OfType<Steuerelement>()
            .Any(s => !ReferenceEquals(s, this) && s.ExternerName == ExternerName);
    }

    /// <summary>
    ///     The steered model element must exist in the plan (planning state 0, existing).
    /// </summary>
    public bool CheckPlanungsstatus()
    {
        return ExternalElement is not ExtranElement ext || ext.Planungsstatus == 0;
    }
}

/// <summary>
///     Influence of an element on a control element, strength from -1 to 1.
/// </summary>
public class Einfluss : ElementBase
{
    [XmlAttribute("Element")]
    public string ElementName { get; set; }

    [XmlAttribute]
    public double Staerke { get; set; }

    [Browsable(false)]
    public Steuerelement Steuerelement { get; set; }
}
