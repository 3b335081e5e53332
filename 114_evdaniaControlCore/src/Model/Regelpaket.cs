using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace evdania.Control.Core.Model;

/// <summary>
///     Rule package: rule groups that apply only while the package conditions hold.
/// </summary>
public class Regelpaket : UniqueName
{
    private bool _inverseBedingungen;

    [Browsable(false)]
    public List<Regelgruppe> RegelgruppeListe { get; } = new List<Regelgruppe>();

    [Browsable(false)]
    public List<Paketbedingung> PaketbedingungListe { get; } = new List<Paketbedingung>();

    [Browsable(false)]
    public Regelinterpreter Regelinterpreter { get; set; }

    /// <summary>
    ///     Negates the combined package conditions.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(false)]
    public bool InverseBedingungen
    {
        get => _inverseBedingungen;
        set
        {
            if (value == _inverseBedingungen) return;
            _inverseBedingungen = value;
            OnPropertyChanged(nameof(InverseBedingungen));
        }
    }

    [Browsable(false)]
    public bool IstAktiv { get; set; } = true;

    [Browsable(false)]
    public int ZaehlerAktiv { get; set; }

    public void Add(Regelgruppe regelgruppe)
    {
        regelgruppe.Regelpaket = this;
        RegelgruppeListe.Add(regelgruppe);
        foreach (var regel in regelgruppe.RegelListe)
        {
            regelgruppe.Add(regel);
        }
    }

    public void Add(Paketbedingung bedingung)
    {
        bedingung.Regelpaket = this;
        PaketbedingungListe.Add(bedingung);
    }
}
