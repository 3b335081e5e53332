using System.Collections.Generic;
using System.Xml;
using Evdania.Basestructures;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Eine Ergebnisart einer Ergebnisdatenbank: die Ansichtsdefinition (Viewdefinition) des Programms
    /// und die ausgeblendeten Klassen. Geschrieben aus den Aufrufern (085 ViewerManager, 079).
    /// </summary>
    public class ResultConfig : IResultConfig
    {
        public ResultConfig(XmlDocument config, string resultType, List<string> invisibleKlassen)
        {
            Config = config;
            ResultType = resultType;
            InvisibleKlassen = invisibleKlassen;
        }

        /// <summary>Programmname der Ansicht (EXTRAN, HYSTEM, LZ-HE-EINZEL …)</summary>
        public string ResultType { get; }

        public List<string> InvisibleKlassen { get; set; }

        public XmlDocument Config { get; }
    }
}
