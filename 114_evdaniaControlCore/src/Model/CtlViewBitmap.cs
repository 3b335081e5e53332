using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.Model;

/// <summary>
///     Picture of the plant for the control view, with click areas that open elements.
/// </summary>
public class CtlViewBitmap : Element
{
    [XmlAttribute]
    public string Titel { get; set; }

    [XmlAttribute]
    public string Datei { get; set; }

    [Browsable(false)]
    public List<CtlViewKlickbereich> KlickbereichListe { get; } = new List<CtlViewKlickbereich>();

    public void Add(CtlViewKlickbereich klickbereich)
    {
        klickbereich.Bitmap = this;
        KlickbereichListe.Add(klickbereich);
    }

    /// <summary>
    ///     The picture file, relative to the parameter file, exists.
    /// </summary>
    public bool ExterneDateiVorhanden()
    {
        var dateiname = Helper.GetExternalFilename(Elementgruppe?.Regelinterpreter?.ControlParameter?.Parameterdatei, Datei);
        return !string.IsNullOrEmpty(dateiname) && File.Exists(dateiname);
    }
}

/// <summary>
///     Rectangle of a bitmap that stands for an element.
/// </summary>
public class CtlViewKlickbereich : ElementBase
{
    [XmlAttribute("Element")]
    public string ElementName { get; set; }

    [XmlAttribute]
    public int X { get; set; }

    [XmlAttribute]
    public int Y { get; set; }

    [XmlAttribute]
    public int Breite { get; set; }

    [XmlAttribute]
    public int Hoehe { get; set; }

    [Browsable(false)]
    public CtlViewBitmap Bitmap { get; set; }

    [Browsable(false)]
    public Element Element => Bitmap?.Elementgruppe?.Regelinterpreter?.FindElement(ElementName);
}
