using System;
using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System.Xml;
using Evdania.Extran.Interface;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Liest eine Stammdatei des XML-Formates ISYBau 2006 und belegt ein entsprechendes Systemobjekt mit Werten.
    /// </summary>
    public class StammImporter : StammImporterBase
    {
        /// <summary>
        /// Konstruktor für die Klasse StammImporter
        /// </summary>
        public StammImporter() : base(IsyBauNorm.IsyBau2006)
        {
            m_bIsValid = true;
        }

        /// <summary>
        /// Weisst dem Bauwerkstyp bei Pumpwerkshaltungen und offenen Sonderprofilen einen default Profiltyp zu. Beim Import aus altem System.
        /// </summary>
        public static void SetProfilTypenImportierterHaltungen
            (EvdaniaSystem ImportSystem, EvdaniaSystem OrgSystem)
        {
            // For each imported profile edge, checks its special-profile number against the edge
            // of the same name in the original system.
            foreach (KanteProfilDO kante in ImportSystem.GetList<KanteProfilDO>())
            {
                // Looked up in the original system; the result is null if no edge of that name
                // exists there.
                KanteProfilDO orgKante = OrgSystem.GetByName<KanteProfilDO>(kante.Name, false);
                int iSonderpr;
                if (string.Empty != kante.Sonderprofilbezeichnung && int.TryParse(kante.Sonderprofilbezeichnung, out iSonderpr))
                {
                    // Only numbers above 67 count as special profiles here; smaller numbers are
                    // left alone.
                    if (iSonderpr > 67)
                    {
                        if (orgKante != null && orgKante.SonderprofilbezeichnungRef != null)
                        {
                            if (kante.SonderprofilbezeichnungRef is OffenesSonderprofilDO)
                                kante.Profiltyp = Simulation.EProfiltyp.Sonderprofil_neu;
                            else if (kante.SonderprofilbezeichnungRef != null)
                                kante.Profiltyp = Simulation.EProfiltyp.Sonderprofil;
                        }
                        else
                        {
                            // A missing reference in the original system is logged as a critical
                            // error, and the import goes on.
                            OrgSystem.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Fatal, "", "Sonderprofilbezeichnung",
                            string.Format(Properties.Resources.SonderprofilExistiertNicht, kante.Sonderprofilbezeichnung, kante.Name), "IMPORT");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lesen die Objekte des in der Kontruktor angegebenen Kollektivs aus dem XML-Dokument und belegt Systemobjekte mit Werten.
        /// </summary>
        /// <param name="system">EvdaniaSystem welches gefüllt werden soll</param>
        /// <param name="strStammKollektiv">Name des Stammkollektivs</param>
        /// <param name="strHydrKollektiv">Name des Hydraulischen Kollektivs</param>
        protected override void Read(EvdaniaSystem system, string strStammKollektiv, string strHydrKollektiv)
        {
            // Order matters: nodes must exist before edges are read, because edges refer to their
            // nodes.
            new ReaderAdmindaten(m_XmlDocument, m_NsManager, system).Read();
            new ReaderSchacht(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv, m_bApAlsSchachtWennAnHaltung).Read();
            // Auslaufbauwerke beruecksichtigen GA und IHK
            new ReaderAuslaufbauwerk(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            // Speicher beruecksichtigst Rigolen
            new ReaderSpeicher(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            // Runs after ReaderSpeicher, so storage nodes already exist when infiltration elements
            // are matched or converted.
            new ReaderVersickerungselement(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            // Bauwerke
            new ReaderWehr(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            new ReaderPumpe(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();
            new ReaderGsAuslass(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();

            // beruecksichtigt auch Kanaele (und Graeben)
            ReaderHaltung RHaltung = new ReaderHaltung(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv, m_bKeepProfilNr, false);
            // Kept in a variable because loads and area calculation run on this reader after the
            // areas are imported.
            RHaltung.Read();
            new ReaderSchieber(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv).Read();

            // FlaechenImport ohne Einzel- und Streckenlasten
            new ReaderFlaechen(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv, m_ImpoOpt).Read();
            // Runs after ReaderFlaechen, because it needs the imported areas.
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
            // A process name starting with uta selects a relative path to the debug build;
            // otherwise the path is next to the assembly.
            if (AppDomain.CurrentDomain.FriendlyName.ToLower().StartsWith("uta"))
                strIsyBauXMLSchema = string.Format(Properties.Settings.Default.IsyBau2006Schema, "..\\..\\..\\ExtranIO\\bin\\Debug");
            else
            {
                string strDll = Path.GetDirectoryName(global::System.Reflection.Assembly.GetExecutingAssembly().Location);
                return string.Format(Properties.Settings.Default.IsyBau2006Schema, strDll);
            }
            return strIsyBauXMLSchema;
        }
    }
}
