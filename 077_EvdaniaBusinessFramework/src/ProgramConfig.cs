using System;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Programmkonfiguration (ProgramConfig.xml), gelesen und geschrieben von Configuration.
    /// </summary>
    public class ProgramConfig
    {
        public ExtranIOConfig ExtranIO { get; set; } = new ExtranIOConfig();

        public ExtranConfig Extran { get; set; } = new ExtranConfig();

        public static void LoadFromFile(string fileName, out ProgramConfig config, out Exception exception)
        {
            config = null;
            exception = null;
            try
            {
                using (var stream = File.OpenRead(fileName))
                {
                    config = (ProgramConfig)new XmlSerializer(typeof(ProgramConfig)).Deserialize(stream);
                }
            }
            catch (Exception e)
            {
                exception = e;
            }
        }

        public void SaveToFile(string fileName, out Exception exception)
        {
            exception = null;
            try
            {
                using (var stream = File.Create(fileName))
                {
                    new XmlSerializer(typeof(ProgramConfig)).Serialize(stream, this);
                }
            }
            catch (Exception e)
            {
                exception = e;
            }
        }
    }

    /// <summary>
    /// Genauigkeiten (Nachkommastellen) und Vorgaben der Ergebnisausgabe.
    /// </summary>
    public class ExtranIOConfig
    {
        public int GenauigkeitVolumenbilanz { get; set; } = 3;
        public int GenauigkeitKonzentration { get; set; } = 3;
        public int GenauigkeitFracht { get; set; } = 3;
        public int GenauigkeitZeitschrittlaenge { get; set; } = 3;
        public int GenauigkeitGeschwindigkeit { get; set; } = 3;
        public int GenauigkeitDurchfluss { get; set; } = 3;
        public int GenauigkeitWasserstand { get; set; } = 3;
        public int GenauigkeitVolumenfehler { get; set; } = 3;
        /// <summary>Ein Rechenlauf bricht bei Importfehlern ab.</summary>
        public bool AbbruchImportFehler { get; set; }
        public string Testdatenbank { get; set; }
        /// <summary>Zeitschritt neuer HYSTEM-Parametersätze in Minuten (ExtranSystem.Convert setzt jeden auf 1).</summary>
        public int ZeitschrittHystem { get; set; } = 1;
        public bool WelleNachReportDB { get; set; }
    }

    /// <summary>
    /// Vorgaben des Rechenkerns als Konsolenprogramm.
    /// </summary>
    public class ExtranConfig
    {
        public bool WaitOnExit { get; set; }
        public bool SuppressCSVOutput { get; set; }
        /// <summary>Vorgabe für neue Parametersätze: Doppeltrapez-Profile nach dem SWMM-Ansatz rechnen.</summary>
        public bool AnsatzDoppeltrapezSWMM { get; set; }
        /// <summary>Den Rechenkern im Testmodus laufen lassen (wie der Schalter der Befehlszeile).</summary>
        public bool RunTest { get; set; }
    }
}
