using System;
using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Interface;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Liest eine Stammdatei des XML-Formates ISYBau 2024 und belegt ein entsprechendes Systemobjekt mit Werten.
    /// </summary>
    public class StammImporter2024 : StammImporterBase
    {
        /// <summary>
        /// Konstruktor für die Klasse StammImporter2024
        /// </summary>
        public StammImporter2024() : base(IsyBauNorm.IsyBau2024)
        {
            m_bIsValid = true;
        }

        /// <summary>
        /// Lesen die Objekte des in der Kontruktor angegebenen Kollektivs aus dem XML-Dokument und belegt Systemobjekte mit Werten.
        /// </summary>
        /// <param name="system">EvdaniaSystem welches gefüllt werden soll</param>
        /// <param name="strStammKollektiv">Name des Stammkollektivs</param>
        /// <param name="strHydrKollektiv">Name des Hydraulischen Kollektivs</param>
        protected override void Read(EvdaniaSystem system, string strStammKollektiv, string strHydrKollektiv)
        {
            // Same order as the 2006 import, with throttles and regulators added after the gates.
            new ReaderAdmindaten(m_XmlDocument, m_NsManager, system).Read();
            new ReaderSchacht(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv, m_bApAlsSchachtWennAnHaltung).Read();
            // Auslaufbauwerke beruecksichtigen GA und IHK
            new ReaderAuslaufbauwerk(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            // Speicher beruecksichtigst Rigolen
            new ReaderSpeicher(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            new ReaderVersickerungselement(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            // Bauwerke
            new ReaderWehr(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            new ReaderPumpe(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            new ReaderGsAuslass(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();

            // beruecksichtigt auch Kanaele (und Graeben)
            ReaderHaltung RHaltung = new ReaderHaltung(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv, m_bKeepProfilNr, m_bRealeProfilgeometrien);
            RHaltung.Read();
            new ReaderSchieber(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            // Throttles and regulators come from the 2013 readers and run after pipes, because
            // they refer to edges.
            new Evdania.Extran.IsybauXML.ImportStamm2013.ReaderDrossel(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            new Evdania.Extran.IsybauXML.ImportStamm2013.ReaderRegler(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();

            // FlaechenImport ohne Einzel- und Streckenlasten
            new ReaderFlaechen(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv, m_ImpoOpt).Read();
            // Needs both the pipes and the imported areas.
            RHaltung.ReadSystembelastungen();
            RHaltung.Flaechenberechnung();
        }
        /// <summary>
        /// Bestimmt die Schema-Datei
        /// </summary>
        /// <returns>Pfad zur Schema-Datei</returns>
        protected override string GetSchemaFile()
        {
            // Startet ExtranIO aus UTA (Dev!), dann ist die Datei im []\bin\Debug\
            // Beim dbsetup / Release bzw. setup liegt die Schema-Datei im Hauptverzeichnis.
            string strIsyBauXMLSchema = string.Empty;
            // Same path rule as the 2006 import, using the 2024 schema setting.
            if (AppDomain.CurrentDomain.FriendlyName.ToLower().StartsWith("uta"))
                strIsyBauXMLSchema = string.Format(Properties.Settings.Default.IsyBau2024Schema, "..\\..\\..\\ExtranIO\\bin\\Debug");
            else
            {
                string strDll = Path.GetDirectoryName(global::System.Reflection.Assembly.GetExecutingAssembly().Location);
                return string.Format(Properties.Settings.Default.IsyBau2024Schema, strDll);
            }
            return strIsyBauXMLSchema;
        }
    }
}
