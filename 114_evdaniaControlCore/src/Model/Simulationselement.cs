using System.ComponentModel;
using System.Xml.Serialization;
using evdania.Control.Core.HE_Model;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.Model;

/// <summary>
///     Element with a counterpart in the simulation model, found by its external name in the
///     connected HE, Kosim or Simba model.
/// </summary>
public class Simulationselement : ControlElement
{
    private string _externerName;

    [XmlAttribute]
    [DisplayNameLoc("ExternerName")]
    public string ExternerName
    {
        get => _externerName;
        set
        {
            if (value == _externerName) return;
            _externerName = value;
            OnPropertyChanged(nameof(ExternerName));
            OnPropertyChanged(nameof(ExternalElement));
        }
    }

    /// <summary>
    ///     The model element of the external name, or null without a connected model.
    /// </summary>
    [Browsable(false)]
    public INamedElement ExternalElement
    {
        get
        {
            if (string.IsNullOrEmpty(ExternerName)) return null;
            var controlParameter = Elementgruppe?.Regelinterpreter?.ControlParameter;
            if (controlParameter == null) return null;
            if (controlParameter.HeModel != null)
            {
                var he = controlParameter.HeModel;
                return this is Messelement
                    ? he.FindMesselement(ExternerName) ?? he.FindSchachtelement(ExternerName) ??
                      he.FindTransportelement(ExternerName) ?? he.FindRegenschreiber(ExternerName) ??
                      he.FindGruppe(ExternerName) ?? he.FindEinzeleinleiter(ExternerName)
                    : he.FindTransportelement(ExternerName) ?? he.FindSchachtelement(ExternerName) ??
                      he.FindEinzeleinleiter(ExternerName);
            }
            return controlParameter.KosimModel?.FindElement(ExternerName);
        }
    }
}

/// <summary>
///     Simulation element whose value may be bound to a kind (float, integer, bool) or to a list of
///     allowed values.
/// </summary>
public class SimulationselementMitWerteListe : Simulationselement
{
    public enum EWertArt
    {
        [DescriptionLoc("Float")] Float,
        [DescriptionLoc("Integer")] Integer,
        [DescriptionLoc("Bool")] Bool,
        [DescriptionLoc("ListeFloat")] ListeFloat
    }

    private EWertArt _wertArt;

    [XmlAttribute]
    [DefaultValue(EWertArt.Float)]
    [DisplayNameLoc("WertArt")]
    public EWertArt WertArt
    {
        get => _wertArt;
        set
        {
            if (value == _wertArt) return;
            _wertArt = value;
            OnPropertyChanged(nameof(WertArt));
        }
    }

    [Browsable(false)]
    public List<double> Werteliste { get; private set; } = new List<double>();

    /// <summary>
    ///     The value list as written in the file: values separated by ';', invariant culture.
    /// </summary>
    [XmlAttribute("Werteliste")]
    [DefaultValue("")]
    [DisplayNameLoc("WerteListe")]
    public string WertelisteText
    {
        get => string.Join(";", Werteliste.Select(w => w.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        set
        {
            Werteliste = string.IsNullOrWhiteSpace(value)
                ? new List<double>()
                : value.Split(';').Select(w => double.Parse(w, System.Globalization.CultureInfo.InvariantCulture)).ToList();
            OnPropertyChanged(nameof(Werteliste));
        }
    }
}
