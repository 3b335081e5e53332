using System;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Die Standard-Abflussparameter (Parametersätze mit ihren Bodenklassen), gelesen aus
    /// StandardAbflussparameter.xml neben der Assembly (Schema http://tempuri.org/StandardAbflussparameter.xsd).
    /// BodenklasseDO legt daraus die Bodenklassen eines Parametersatzes an.
    /// </summary>
    public static class StandardAbflussparameter
    {
        public const string Dateiname = "StandardAbflussparameter.xml";

        /// <summary>Die geladenen Parameter; null vor dem ersten Load.</summary>
        public static Parameter Parameter { get; private set; }

        /// <summary>Liest die Datei einmal; weitere Aufrufe behalten die geladenen Parameter.</summary>
        public static void Load()
        {
            if (Parameter != null)
            {
                return;
            }
            string pfad = Path.Combine(Path.GetDirectoryName(typeof(StandardAbflussparameter).Assembly.Location), Dateiname);
            using (var stream = File.OpenRead(pfad))
            {
                Parameter = (Parameter)new XmlSerializer(typeof(Parameter)).Deserialize(stream);
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/StandardAbflussparameter.xsd")]
    [XmlRoot(Namespace = "http://tempuri.org/StandardAbflussparameter.xsd", IsNullable = false)]
    public class Parameter
    {
        /// <remarks/>
        [XmlElement("Parametersatz")]
        public Parametersatz[] Parametersatz { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/StandardAbflussparameter.xsd")]
    public class Parametersatz
    {
        /// <remarks/>
        public ParametersatzBodenklassen Bodenklassen { get; set; }

        /// <remarks/>
        [XmlAttribute]
        public string Name { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/StandardAbflussparameter.xsd")]
    public class ParametersatzBodenklassen
    {
        /// <remarks/>
        [XmlElement("Bodenklasse")]
        public ParametersatzBodenklassenBodenklasse[] Bodenklasse { get; set; }
    }

    /// <summary>
    /// Eine Bodenklasse des Parametersatzes: Infiltrationsraten in mm/min, Rückgangs- und Regenerationskonstante
    /// in 1/d, Sättigungswassergehalt in mm; Startrate und Sättigungswassergehalt sind optional.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/StandardAbflussparameter.xsd")]
    public class ParametersatzBodenklassenBodenklasse
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public double InfiltrationsrateAnfang { get; set; }
        [XmlAttribute] public double InfiltrationsrateEnde { get; set; }
        [XmlAttribute] public double InfiltrationsrateStart { get; set; }
        [XmlIgnore] public bool InfiltrationsrateStartSpecified { get; set; }
        [XmlAttribute] public double Rueckgangskonstante { get; set; }
        [XmlAttribute] public double Regenerationskonstante { get; set; }
        [XmlAttribute] public double Saettigungswassergehalt { get; set; }
        [XmlIgnore] public bool SaettigungswassergehaltSpecified { get; set; }
    }
}
