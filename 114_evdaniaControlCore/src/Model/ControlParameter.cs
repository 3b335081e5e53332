using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using evdania.Control.Core.HE_Model;
using evdania.Control.Core.Kosim_Model;
using evdania.Control.Core.Simba_Model;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.Model;

/// <summary>
///     Content of a control-parameter file: general settings, the log file and the rule
///     interpreter, plus the simulation model it is connected to.
/// </summary>
public class ControlParameter : CanValidate
{
    public enum ESimulationsprogramm
    {
        Undefined,
        [DescriptionLoc("Extran")] Extran,
        ExtranIO,
        HydroSim,
        [DescriptionLoc("Kosim")] Kosim,
        NL10
    }

    public ControlParameter()
    {
        Regelinterpreter = new Regelinterpreter(this);
    }

    [Browsable(false)]
    public Regelinterpreter Regelinterpreter { get; }

    [Browsable(false)]
    public Protokolldatei Protokolldatei { get; } = new Protokolldatei();

    /// <summary>
    ///     Length of a control time step in seconds.
    /// </summary>
    [XmlAttribute]
    public int Steuerungszeitschrittlaenge { get; set; } = 60;

    [XmlAttribute]
    [DefaultValue(ESimulationsprogramm.Undefined)]
    public ESimulationsprogramm Simulationsprogramm { get; set; }

    [XmlAttribute]
    [DefaultValue(0)]
    public int IntervallRadar { get; set; }

    [XmlAttribute]
    [DefaultValue(0)]
    public int IntervallPrognose { get; set; }

    [XmlAttribute]
    [DefaultValue(0)]
    public int IntervallTendenz { get; set; }

    [XmlAttribute]
    [DefaultValue(0)]
    public int EPSG { get; set; }

    [Browsable(false)]
    public string Modelldatenbank { get; set; }

    [Browsable(false)]
    public string Bemerkung { get; set; }

    [Browsable(false)]
    public string DataFile { get; set; }

    [Browsable(false)]
    public string SimbaModelldaten { get; set; }

    /// <summary>
    ///     Path of the file this was read from; external files are looked up beside it.
    /// </summary>
    [Browsable(false)]
    public string Parameterdatei { get; set; }

    [Browsable(false)]
    public bool IsSimulation { get; set; }

    [Browsable(false)]
    public bool HasModelldatenbank => !string.IsNullOrEmpty(Modelldatenbank);

    [Browsable(false)]
    public HEModel HeModel { get; private set; }

    [Browsable(false)]
    public KosimModel KosimModel { get; private set; }

    [Browsable(false)]
    public SimbaModel SimbaModel { get; private set; }

    public bool IsConnectedToModelDatabase() => HeModel != null || KosimModel != null;

    /// <summary>
    ///     Reads the HE model from the model database.
    /// </summary>
    public void ConnectHE()
    {
        var model = new HEModel();
        model.ReadDatabase(Modelldatenbank);
        HeModel = model;
    }

    public void ConnectKosim(KosimModel model)
    {
        KosimModel = model;
    }

    public void ConnectSimba(SimbaModel model)
    {
        SimbaModel = model;
    }

    /// <summary>
    ///     A model database given relative to the parameter file is replaced by its full path.
    /// </summary>
    public void FindModelFile()
    {
        var datei = Parameterdatei.GetExternalFilename(Modelldatenbank);
        if (datei != null) Modelldatenbank = datei;
    }

    public void FindSimbaFile()
    {
        var datei = Parameterdatei.GetExternalFilename(SimbaModelldaten);
        if (datei != null) SimbaModelldaten = datei;
    }

    /// <summary>
    ///     Resolves again every reference by element name, now that all elements are read: base
    ///     elements of standard formulas, tokens of free formulas, and the elements of rule and
    ///     package conditions and assignments.
    /// </summary>
    public void ReCheckElemente()
    {
        foreach (var element in Regelinterpreter.ElementListe)
        {
            switch (element)
            {
                case BerechnetesElementStandard standard:
                    standard.ElementName = standard.ElementName;
                    break;
                case BerechnetesElementFormel formel:
                    formel.ParseFormel();
                    break;
            }
        }
        foreach (var regel in Regelinterpreter.RegelListe)
        {
            foreach (var bedingung in regel.RegelbedingungListe)
            {
                bedingung.ElementName = bedingung.ElementName;
            }
            foreach (var zuweisung in regel.ZuweisungListe)
            {
                zuweisung.ElementName = zuweisung.ElementName;
            }
        }
        foreach (var bedingung in Regelinterpreter.RegelpaketListe.SelectMany(p => p.PaketbedingungListe))
        {
            bedingung.ElementName = bedingung.ElementName;
        }
    }
}
