using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Die Standard-Verdunstungsparameter (Parametersätze mit Jahres- und Tagesgang), gelesen aus
    /// StandardVerdunstungsparameter.xml neben der Assembly (Schema http://tempuri.org/StandardVerdunstungsparameter.xsd).
    /// VerdunstungDO legt daraus Verdunstung und Zeitmuster eines Parametersatzes an.
    /// </summary>
    public static class StandardParameterVerdunstung
    {
        public const string Dateiname = "StandardVerdunstungsparameter.xml";

        /// <summary>Die geladenen Parameter; null vor dem ersten Load.</summary>
        public static ParameterVerdunstung Parameter { get; private set; }

        /// <summary>Liest die Datei einmal; weitere Aufrufe behalten die geladenen Parameter.</summary>
        public static void Load()
        {
            if (Parameter != null)
            {
                return;
            }
            string pfad = Path.Combine(Path.GetDirectoryName(typeof(StandardParameterVerdunstung).Assembly.Location), Dateiname);
            using (var stream = File.OpenRead(pfad))
            {
                Parameter = (ParameterVerdunstung)new XmlSerializer(typeof(ParameterVerdunstung)).Deserialize(stream);
            }
        }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/StandardVerdunstungsparameter.xsd")]
    [XmlRoot("Parameter", Namespace = "http://tempuri.org/StandardVerdunstungsparameter.xsd", IsNullable = false)]
    public class ParameterVerdunstung
    {
        /// <remarks/>
        [XmlElement("ParametersatzVerdunstung")]
        public List<ParametersatzVerdunstung> ParametersatzVerdunstung { get; set; }
    }

    /// <summary>
    /// Ein Verdunstungsparametersatz: Verdunstungshöhe in mm/a, ob es bei Regen verdunstet, und die Zeitreihen der Faktoren.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/StandardVerdunstungsparameter.xsd")]
    public class ParametersatzVerdunstung
    {
        [XmlAttribute] public string Name { get; set; }
        [XmlAttribute] public double Hoehe { get; set; }
        [XmlAttribute] public bool VerdunstungBeiRegen { get; set; }
        [XmlAttribute] public string Kommentar { get; set; }

        /// <remarks/>
        public ParametersatzVerdunstungZeitreihen Zeitreihen { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/StandardVerdunstungsparameter.xsd")]
    public class ParametersatzVerdunstungZeitreihen
    {
        /// <remarks/>
        [XmlElement("Zeitreihe")]
        public List<ParametersatzVerdunstungZeitreihenZeitreihe> Zeitreihe { get; set; }
    }
}
