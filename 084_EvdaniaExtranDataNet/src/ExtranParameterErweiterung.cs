using System;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Erweiterte Parameter eines Extran-Parametersatzes (XML-Datei neben der Parameterdatei, Endung ".xml" angehängt).
    /// Ein Wert gilt nur, wenn die Datei ihn angibt (xxxSpecified).
    /// </summary>
    [Serializable]
    [XmlRoot("ExtranParameterErweiterung")]
    public class ExtranParameterErweiterung
    {
        public bool GueteSimulation { get; set; }
        [XmlIgnore] public bool GueteSimulationSpecified { get; set; }

        public bool AnsatzDoppeltrapezSWMM { get; set; }
        [XmlIgnore] public bool AnsatzDoppeltrapezSWMMSpecified { get; set; }

        public bool UeberspringeStabilenZustand { get; set; }
        [XmlIgnore] public bool UeberspringeStabilenZustandSpecified { get; set; }

        public double ZeitschrittRohrverlaengerung { get; set; }
        [XmlIgnore] public bool ZeitschrittRohrverlaengerungSpecified { get; set; }

        public double CourantFaktor { get; set; }
        [XmlIgnore] public bool CourantFaktorSpecified { get; set; }

        public bool VariablerZeitschritt { get; set; }
        [XmlIgnore] public bool VariablerZeitschrittSpecified { get; set; }

        public double MinimalerZeitschritt { get; set; }
        [XmlIgnore] public bool MinimalerZeitschrittSpecified { get; set; }

        public double HoehendifferenzEinstauiteration { get; set; }
        [XmlIgnore] public bool HoehendifferenzEinstauiterationSpecified { get; set; }

        public ExtranParameterErweiterungGrenzabflussKriterium GrenzabflussKriterium { get; set; }
        [XmlIgnore] public bool GrenzabflussKriteriumSpecified { get; set; }

        public ExtranParameterErweiterungRoutingModell RoutingModell { get; set; }
        [XmlIgnore] public bool RoutingModellSpecified { get; set; }

        public ExtranParameterErweiterungRauigkeitsansatz Rauigkeitsansatz { get; set; }
        [XmlIgnore] public bool RauigkeitsansatzSpecified { get; set; }

        public double Verdunstungsrate { get; set; }
        [XmlIgnore] public bool VerdunstungsrateSpecified { get; set; }

        public ExtranParameterErweiterungSchachtoberflaechenberechnung Schachtoberflaechenberechnung { get; set; }
        [XmlIgnore] public bool SchachtoberflaechenberechnungSpecified { get; set; }

        public bool NurTrockenwetterinitialisierung { get; set; }
        [XmlIgnore] public bool NurTrockenwetterinitialisierungSpecified { get; set; }

        public int TrockenwetterKonstanteZeitschritte { get; set; }
        [XmlIgnore] public bool TrockenwetterKonstanteZeitschritteSpecified { get; set; }

        public bool TrockenwetterIdealePumpe { get; set; }
        [XmlIgnore] public bool TrockenwetterIdealePumpeSpecified { get; set; }

        public string FinalHotStart { get; set; }

        /// <summary>
        /// Liest die Datei; gelingt das nicht, ist obj null und exception sagt warum.
        /// </summary>
        public static bool LoadFromFile(string fileName, out ExtranParameterErweiterung obj, out Exception exception)
        {
            obj = null;
            exception = null;
            try
            {
                using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    obj = (ExtranParameterErweiterung)new XmlSerializer(typeof(ExtranParameterErweiterung)).Deserialize(stream);
                }
                return true;
            }
            catch (Exception e)
            {
                exception = e;
                return false;
            }
        }
    }
}
