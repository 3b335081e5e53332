using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.Model;

/// <summary>
///     Element of the rule interpreter: a named value with status, its ranges (fuzzy sets), an
///     optional fault and colours. Belongs to one Elementgruppe.
/// </summary>
public class Element : UniqueName
{
    public enum EIsA
    {
        [DescriptionLoc("Steuerelement")] Steuerelement,
        [DescriptionLoc("Messelement")] Messelement,
        [DescriptionLoc("Hilfselement")] Hilfselement,
        [DescriptionLoc("Formelelement")] Formelelement,
        [DescriptionLoc("Standardformelelement")] Standardformelelement,
        [DescriptionLoc("Zusatzelement")] Zusatzelement,
        [DescriptionLoc("Bitmapelement")] Bitmap,
        Element
    }

    /// <summary>
    ///     Order matches ElementWrapper.ElementState, which casts between the two.
    /// </summary>
    public enum EElementStatus
    {
        Unbekannt,
        OK,
        Ausfall,
        Inaktiv,
        Fehler
    }

    public enum ESimbaDatentransfer
    {
        [DescriptionLoc("Nein")] Nein,
        [DescriptionLoc("Lesen")] Lesen,
        [DescriptionLoc("Schreiben")] Schreiben,
        [DescriptionLoc("LesenSchreiben")] LesenSchreiben
    }

    private string _zusatztext;
    private ESimbaDatentransfer _simbaDatentransfer;
    private string _externerSimbaName;
    private bool _steuerungsrelevant = true;
    private double _aktuellerWert;
    private EElementStatus _status;
    private Elementgruppe _elementgruppe;
    private Stoerung _stoerung;

    /// <summary>
    ///     The name as written on the outer Element node of the file; the typed node leaves it
    ///     out.
    /// </summary>
    [XmlAttribute("Name")]
    [Browsable(false)]
    public string InternerName
    {
        get => Name;
        set => Name = value;
    }

    [Browsable(false)]
    public Dictionary<string, Bereich> BereichMap { get; } = new Dictionary<string, Bereich>();

    [Browsable(false)]
    public List<Elementfarbe> ElementfarbeListe { get; } = new List<Elementfarbe>();

    [XmlAttribute]
    [DisplayNameLoc("Zusatztext")]
    public string Zusatztext
    {
        get => _zusatztext;
        set
        {
            if (value == _zusatztext) return;
            _zusatztext = value;
            OnPropertyChanged(nameof(Zusatztext));
        }
    }

    [XmlAttribute]
    [DefaultValue(ESimbaDatentransfer.Nein)]
    [DisplayNameLoc("SimbaDatentransfer")]
    public ESimbaDatentransfer SimbaDatentransfer
    {
        get => _simbaDatentransfer;
        set
        {
            if (value == _simbaDatentransfer) return;
            _simbaDatentransfer = value;
            OnPropertyChanged(nameof(SimbaDatentransfer));
        }
    }

    [XmlAttribute]
    [DisplayNameLoc("ExternerSimbaName")]
    public string ExternerSimbaName
    {
        get => _externerSimbaName;
        set
        {
            if (value == _externerSimbaName) return;
            _externerSimbaName = value;
            OnPropertyChanged(nameof(ExternerSimbaName));
        }
    }

    [XmlAttribute]
    [DefaultValue(true)]
    public bool Steuerungsrelevant
    {
        get => _steuerungsrelevant;
        set
        {
            if (value == _steuerungsrelevant) return;
            _steuerungsrelevant = value;
            OnPropertyChanged(nameof(Steuerungsrelevant));
        }
    }

    [Browsable(false)]
    public double AktuellerWert
    {
        get => _aktuellerWert;
        set
        {
            if (value.Equals(_aktuellerWert)) return;
            _aktuellerWert = value;
            OnPropertyChanged(nameof(AktuellerWert));
        }
    }

    [Browsable(false)]
    public EElementStatus Status
    {
        get => _status;
        set
        {
            if (value == _status) return;
            _status = value;
            OnPropertyChanged(nameof(Status));
        }
    }

    [Browsable(false)]
    public Elementgruppe Elementgruppe
    {
        get => _elementgruppe;
        set
        {
            if (Equals(value, _elementgruppe)) return;
            _elementgruppe = value;
            OnPropertyChanged(nameof(Elementgruppe));
        }
    }

    [Browsable(false)]
    public Stoerung Stoerung
    {
        get => _stoerung;
        set
        {
            if (Equals(value, _stoerung)) return;
            _stoerung = value;
            OnPropertyChanged(nameof(Stoerung));
        }
    }

    /// <summary>
    ///     Elements named with tildes (time values, failure markers) are made by the program and
    ///     never written to the file.
    /// </summary>
    [Browsable(false)]
    public bool SpecialElement => !string.IsNullOrEmpty(Name) && (Name.StartsWith("~") || Name.EndsWith("~"));

    [Browsable(false)]
    public virtual EIsA IsA => this switch
    {
        Steuerelement => EIsA.Steuerelement,
        Messelement => EIsA.Messelement,
        Hilfselement => EIsA.Hilfselement,
        BerechnetesElementFormel => EIsA.Formelelement,
        BerechnetesElementStandard => EIsA.Standardformelelement,
        Zusatzelement => EIsA.Zusatzelement,
        CtlViewBitmap => EIsA.Bitmap,
        _ => EIsA.Element
    };

    [Browsable(false)]
    public string ElementTypString => IsA.GetDescription();

    public virtual string GetTyp() => IsA.ToString();

    public virtual void Init()
    {
    }

    public virtual bool IsSumAggregation() => false;

    /// <summary>
    ///     A range is keyed by its name; the range learns its element here.
    /// </summary>
    public void Add(Bereich bereich)
    {
        bereich.Element = this;
        BereichMap[bereich.Name] = bereich;
    }

    public void Add(Stoerung stoerung)
    {
        stoerung.Element = this as ControlElement;
        Stoerung = stoerung;
    }

    public void Add(Elementfarbe farbe)
    {
        farbe.Element = this;
        ElementfarbeListe.Add(farbe);
    }

    public Bereich FindBereich(string name)
    {
        if (name == null) return null;
        BereichMap.TryGetValue(name, out var bereich);
        return bereich;
    }

    /// <summary>
    ///     New element of the same type with the same ranges, comment and extra text, not yet in a
    ///     group.
    /// </summary>
    public virtual Element Clone(string newName)
    {
        var clone = (Element)Activator.CreateInstance(GetType());
        clone.Name = newName;
        clone.Kommentar = Kommentar;
        clone.Zusatztext = Zusatztext;
        clone.Steuerungsrelevant = Steuerungsrelevant;
        foreach (var bereich in BereichMap.Values)
        {
            clone.Add(bereich.Clone());
        }
        return clone;
    }

    /// <summary>
    ///     Keeps the interpreter's element map keyed by the current name.
    /// </summary>
    protected override void Rename(string newName)
    {
        if (newName == _name) return;
        var interpreter = Elementgruppe?.Regelinterpreter;
        if (interpreter != null)
        {
            if (!string.IsNullOrEmpty(_name)) interpreter.ElementMap.Remove(_name);
            if (!string.IsNullOrEmpty(newName)) interpreter.ElementMap[newName] = this;
        }
        base.Rename(newName);
    }
}
