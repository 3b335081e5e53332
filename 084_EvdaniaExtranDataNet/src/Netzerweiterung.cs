using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Netzerweiterung (XML-Datei): Stoffe, Zeitmuster, Teileinzugsgebiete, Schächte, Steuerelemente, Regeln, Kurven und
    /// Auslässe, die <see cref="ImportNetExtension"/> ins Modell übernimmt. Namen stehen als Attribut, Werte als Element;
    /// ein optionaler Wert gilt nur, wenn die Datei ihn angibt (xxxSpecified).
    /// </summary>
    [Serializable]
    [XmlRoot("Netzerweiterung")]
    public class Netzerweiterung
    {
        [XmlElement("Stoff")] public List<NetzerweiterungStoff> Stoff { get; } = new List<NetzerweiterungStoff>();
        [XmlElement("Zeitmuster")] public List<NetzerweiterungZeitmuster> Zeitmuster { get; } = new List<NetzerweiterungZeitmuster>();
        [XmlElement("Teileinzugsgebiet")] public List<NetzerweiterungTeileinzugsgebiet> Teileinzugsgebiet { get; } = new List<NetzerweiterungTeileinzugsgebiet>();
        [XmlElement("Schacht")] public List<NetzerweiterungSchacht> Schacht { get; } = new List<NetzerweiterungSchacht>();
        [XmlElement("Steuerelement")] public List<NetzerweiterungSteuerelement> Steuerelement { get; } = new List<NetzerweiterungSteuerelement>();
        [XmlElement("Regel")] public List<NetzerweiterungRegel> Regel { get; } = new List<NetzerweiterungRegel>();
        [XmlElement("Kurve")] public List<NetzerweiterungKurve> Kurve { get; } = new List<NetzerweiterungKurve>();
        [XmlElement("Auslass")] public List<NetzerweiterungAuslass> Auslass { get; } = new List<NetzerweiterungAuslass>();

        /// <summary>
        /// Liest eine Netzerweiterung aus einer Datei; false mit der Ausnahme, wenn sie nicht gelesen werden kann.
        /// </summary>
        public static bool LoadFromFile(string fileName, out Netzerweiterung obj, out Exception exception)
        {
            exception = null;
            obj = null;
            try
            {
                using (var stream = File.OpenRead(fileName))
                {
                    obj = (Netzerweiterung)new XmlSerializer(typeof(Netzerweiterung)).Deserialize(stream);
                }
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }

    [Serializable]
    public class NetzerweiterungStoff
    {
        [XmlAttribute] public string Name { get; set; }
        public double Regenwasserkonzentration { get; set; }
        public double Trockenwetterkonzentration { get; set; }
        public double Abklingfaktor { get; set; }
        [XmlIgnore] public bool AbklingfaktorSpecified { get; set; }
        public double Akkumulationsrate { get; set; }
        public double Abtragsrate { get; set; }
        public double SchmutzfrachtpotenzialMax { get; set; }
        public double SchmutzfrachtpotenzialStart { get; set; }
    }

    /// <summary>Zeitmuster: Faktoren je Stunde, Wochenendstunde, Monat und Wochentag (je ein Element double).</summary>
    [Serializable]
    public class NetzerweiterungZeitmuster
    {
        [XmlAttribute] public string Name { get; set; }
        public double[] Hourly { get; set; }
        public double[] Weekend { get; set; }
        public double[] Monthly { get; set; }
        public double[] Daily { get; set; }
    }

    [Serializable]
    public class NetzerweiterungTeileinzugsgebiet
    {
        [XmlAttribute] public string Name { get; set; }
        public NetzerweiterungName ZeitmusterTrockenwetter { get; set; }
    }

    /// <summary>Verweis auf ein anderes Element der Netzerweiterung über seinen Namen.</summary>
    [Serializable]
    public class NetzerweiterungName
    {
        [XmlAttribute] public string Name { get; set; }
    }

    [Serializable]
    public class NetzerweiterungSchacht
    {
        [XmlAttribute] public string Name { get; set; }
        public double Ueberstauflaeche { get; set; }
        [XmlIgnore] public bool UeberstauflaecheSpecified { get; set; }
        [XmlElement("Stoff")] public List<NetzerweiterungSchachtStoff> Stoff { get; } = new List<NetzerweiterungSchachtStoff>();
    }

    [Serializable]
    public class NetzerweiterungSchachtStoff
    {
        [XmlAttribute] public string Name { get; set; }
        public double Trockenwetterkonzentration { get; set; }
        [XmlIgnore] public bool TrockenwetterkonzentrationSpecified { get; set; }
        public NetzerweiterungSchachtStoffAbminderung Abminderung { get; set; }
    }

    [Serializable]
    public class NetzerweiterungSchachtStoffAbminderung
    {
        public BerechnungstypAbwasser Berechnungstyp { get; set; }
        public string Formel { get; set; }
    }

    /// <summary>Steuerelement: die Haltung <see cref="Name"/> wird ein H- oder Q-Regler (<see cref="Item"/>).</summary>
    [Serializable]
    public class NetzerweiterungSteuerelement
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlElement("HRegler", typeof(NetzerweiterungSteuerelementHRegler))]
        [XmlElement("QRegler", typeof(NetzerweiterungSteuerelementQRegler))]
        public object Item { get; set; }
    }

    [Serializable]
    public class NetzerweiterungSteuerelementHRegler
    {
        public double Aenderungsmass { get; set; }
        public double Maximum { get; set; }
    }

    [Serializable]
    public class NetzerweiterungSteuerelementQRegler
    {
        public double Aenderungsmass { get; set; }
        public double MaximalerRueckfluss { get; set; }
        public double Maximum { get; set; }
    }

    /// <summary>Regel: der Text der Regel ist der Inhalt des Elements.</summary>
    [Serializable]
    public class NetzerweiterungRegel
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public double Prioritaet { get; set; }
        [XmlText] public string Value { get; set; }
    }

    [Serializable]
    public class NetzerweiterungKurve
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlElement("Wert")] public List<NetzerweiterungKurveWert> Wert { get; } = new List<NetzerweiterungKurveWert>();
    }

    [Serializable]
    public class NetzerweiterungKurveWert
    {
        [XmlAttribute] public double X { get; set; }
        [XmlAttribute] public double Y { get; set; }
    }

    [Serializable]
    public class NetzerweiterungAuslass
    {
        [XmlAttribute] public string Name { get; set; }
        public bool TypNormal { get; set; }
        [XmlIgnore] public bool TypNormalSpecified { get; set; }
    }
}
