using System;
using System.IO;
using System.Xml;
using Evdania.Business.Framework;
using Evdania.Extran.IsybauXML.Properties;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Gemeinsamer Ablauf der ISYBAU-XML-Stammdatenimporte: Datei prüfen (Version, Schema), öffnen,
    /// Kollektive vorlesen und die Objekte des gewählten Stamm- und Hydraulikdatenkollektivs in ein
    /// Systemobjekt lesen. Die Ableitungen je ISYBAU-Version liefern die Leser und die Schema-Datei.
    /// </summary>
    public abstract class StammImporterBase
    {
        protected XmlDocument m_XmlDocument;
        protected XmlNamespaceManager m_NsManager;
        protected IsyBauNorm m_Norm;
        protected bool m_bIsValid;
        protected string m_strValidationError = string.Empty;
        protected bool m_bKeepProfilNr;
        protected bool m_bApAlsSchachtWennAnHaltung;
        protected bool m_bRealeProfilgeometrien;
        protected FlaechImportOptionen m_ImpoOpt = new FlaechImportOptionen();

        protected StammImporterBase(IsyBauNorm norm)
        {
            m_Norm = norm;
        }

        /// <summary>true, solange die zuletzt geprüfte Datei dem Schema entspricht</summary>
        public bool IsValid => m_bIsValid;

        /// <summary>Meldung der letzten Schema- oder Leseprüfung</summary>
        public string ValidationError => m_strValidationError;

        /// <summary>Liest die Objekte der Kollektive aus dem geöffneten Dokument in das System.</summary>
        protected abstract void Read(EvdaniaSystem system, string strStammKollektiv, string strHydrKollektiv);

        /// <summary>Pfad der Schema-Datei der ISYBAU-Version</summary>
        protected abstract string GetSchemaFile();

        /// <summary>
        /// Liest die Version (Element Version unter Identifikation) einer ISYBAU-XML-Datei.
        /// </summary>
        /// <returns>false, wenn die Datei keine ISYBAU-XML-Datei ist (Meldung in <paramref name="message"/>)</returns>
        public static bool TryReadIsybauVersion(string strFilename, ref IsyBauNorm? norm, out string message, out string fileIsybauVersion)
        {
            message = string.Empty;
            fileIsybauVersion = string.Empty;
            try
            {
                using (XmlReader reader = XmlReader.Create(strFilename))
                {
                    reader.MoveToContent();
                    if (reader.LocalName != "Identifikation")
                    {
                        message = reader.LocalName;
                        return false;
                    }
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "Version")
                        {
                            fileIsybauVersion = reader.ReadElementContentAsString().Trim();
                            norm = Enums.IsyXmlVersionString2Enum(fileIsybauVersion);
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                message = ex.Message;
            }
            return false;
        }

        /// <summary>
        /// Prüft die Datei gegen das Schema der ISYBAU-Version; das Ergebnis steht in IsValid und ValidationError.
        /// </summary>
        public void Validate(string strFilename)
        {
            var validator = new Evdania.ObtaRo.XmlValidator(GetSchemaFile(), strFilename);
            try
            {
                m_bIsValid = validator.Validate();
                m_strValidationError = m_bIsValid ? string.Empty : validator.XmlErrors[0].ErrorMsg;
            }
            catch (XmlException ex)
            {
                m_bIsValid = false;
                m_strValidationError = ex.Message;
            }
        }

        /// <summary>Öffnet das XML-Dokument; das Präfix def steht für den Namensraum seines Wurzelelements.</summary>
        public void Open(string strFilename, IsyBauNorm norm)
        {
            m_Norm = norm;
            m_XmlDocument = new XmlDocument();
            m_XmlDocument.Load(strFilename);
            m_NsManager = new XmlNamespaceManager(m_XmlDocument.NameTable);
            m_NsManager.AddNamespace("def", m_XmlDocument.DocumentElement.NamespaceURI);
        }

        /// <summary>
        /// Liest die Angaben der Datenkollektive und die Kennungen der Stamm- und Hydraulikdatenkollektive des geöffneten Dokuments.
        /// </summary>
        /// <returns>false, wenn die Datei keine Datenkollektive enthält (Meldung in ValidationError)</returns>
        public bool PreRead(ref Kollektive kollektive)
        {
            kollektive.Clear();
            try
            {
                kollektive.ReadInfos(m_XmlDocument, m_NsManager);
                foreach (XmlNode nod in m_XmlDocument.SelectNodes("/def:Identifikation/def:Datenkollektive/def:Kennungen/def:Kollektiv", m_NsManager))
                {
                    XmlNode nodKennung = nod.SelectSingleNode("def:Kennung", m_NsManager);
                    XmlNode nodArt = nod.SelectSingleNode("def:Kollektivart", m_NsManager);
                    if (nodKennung == null || nodArt == null)
                        continue;
                    Kollektivart art = (Kollektivart)int.Parse(nodArt.InnerText);
                    if (art == Kollektivart.Stammdaten)
                        kollektive.StammdatenKollektive.Add(new KollektivInfos(nodKennung.InnerText, art, nod, m_XmlDocument, m_NsManager));
                    else if (art == Kollektivart.Hydraulikdaten)
                        kollektive.HydraulikKollektive.Add(new KollektivInfos(nodKennung.InnerText, art, nod, m_XmlDocument, m_NsManager));
                }
                return true;
            }
            catch (Exception ex)
            {
                m_strValidationError = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Importiert die Datei in das System und speichert es, wenn eine Datenbank angegeben ist, in diese neue Modelldatenbank.
        /// </summary>
        public void Start(EvdaniaSystem system, string strDatabase, string strFilename, string strStammKollektiv, string strHydrKollektiv,
            bool bKeepProfilNr, bool bHoGImportEinzelflaechen, bool bHoGImportSammelflaechen,
            bool bHmGImportEinzelflaechenInAg, bool bHmGImportSammelflaechenInAg, bool bHauptImportEinzel, bool bHauptImportSammel,
            bool bApAlsSchachtWennAnHaltung, bool bAbflussparameterErzeugen, bool bRealeProfilgeometrien, IsyBauNorm norm)
        {
            m_bKeepProfilNr = bKeepProfilNr;
            m_bApAlsSchachtWennAnHaltung = bApAlsSchachtWennAnHaltung;
            m_bRealeProfilgeometrien = bRealeProfilgeometrien;
            m_ImpoOpt = new FlaechImportOptionen(bHoGImportEinzelflaechen, bHoGImportSammelflaechen,
                bHmGImportEinzelflaechenInAg, bHmGImportSammelflaechenInAg, bHauptImportSammel, bHauptImportEinzel, norm);
            m_ImpoOpt.CreateMissingAbflussparameterOnImport = bAbflussparameterErzeugen;

            Open(strFilename, norm);
            Read(system, strStammKollektiv, strHydrKollektiv);

            if (!string.IsNullOrEmpty(strDatabase))
            {
                system.CreateModelDatabase(strDatabase, string.Empty);
                system.SetAllCreated();
                system.SaveModelDatabase();
            }
        }
    }
}
