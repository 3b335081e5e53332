/*
 * Runs the ISYBAU 2013 master data import. It creates one reader per object kind over the shared
 * XML document and namespace manager and calls Read on each, all writing into the same
 * EvdaniaSystem. The order is fixed: administrative data and node structures first, then pipes and
 * the structures on edges, areas last, and finally the loads and the area calculation on the pipe
 * reader. ReaderRegler converts pipes it finds by name, so it stays after ReaderHaltung.
 * GetSchemaFile supplies the schema path for this norm.
 */
using System.IO;
using System.Reflection;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.IsybauXML.Properties;

namespace Evdania.Extran.IsybauXML.ImportStamm2013
{
    /// <summary>
    /// Importroutine IsyBau 2013
    /// </summary>
    /// <seealso cref="Evdania.Extran.IsybauXML.ImportStamm2013.StammImporterBase" />
    public class StammImporter2013 : StammImporterBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StammImporter2013"/> class.
        /// </summary>
        public StammImporter2013()
            : base(IsyBauNorm.IsyBau2013)
        {
            // The inherited validity flag is set at construction without any check.
            m_bIsValid = true;
        }


        /// <inheritdoc/>
        protected override void Read(EvdaniaSystem system, string strStammKollektiv, string strHydrKollektiv)
        {
            ReaderAdmindaten readerAdmindaten = new ReaderAdmindaten(m_XmlDocument, m_NsManager, system);
            readerAdmindaten.Read();

            ReaderSchacht readerSchacht = new ReaderSchacht(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv, m_bApAlsSchachtWennAnHaltung);
            readerSchacht.Read();

            ReaderAuslaufbauwerk readerAuslaufbauwerk = new ReaderAuslaufbauwerk(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv);
            readerAuslaufbauwerk.Read();

            ReaderSpeicher readerSpeicher = new ReaderSpeicher(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv);
            readerSpeicher.Read();

            ReaderVersickerungselement readerVersickerung = new ReaderVersickerungselement(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv);
            readerVersickerung.Read();

            ReaderWehr readerWehr = new ReaderWehr(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv);
            readerWehr.Read();

            ReaderPumpe readerPumpe = new ReaderPumpe(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv);
            readerPumpe.Read();

            ReaderGsAuslass readerGsAuslass = new ReaderGsAuslass(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv);
            readerGsAuslass.Read();

            ReaderHaltung readerHaltung = new ReaderHaltung(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv, m_bKeepProfilNr, false);
            readerHaltung.Read();

            ReaderSchieber readerSchieber = new ReaderSchieber(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv);
            readerSchieber.Read();

            ReaderDrossel readerDrossel = new ReaderDrossel(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv);
            readerDrossel.Read();

            ReaderRegler readerRegler = new ReaderRegler(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv);
            // Regulators look up RohrDO objects by name, so this call comes after the pipe and
            // throttle readers.
            readerRegler.Read();

            ReaderFlaechen readerFlaeche = new ReaderFlaechen(m_XmlDocument, m_NsManager, system, strStammKollektiv, strHydrKollektiv, m_ImpoOpt);
            readerFlaeche.Read();

            // These two calls reuse readerHaltung after ReaderFlaechen has run, so they work on
            // the areas read just before them.
            readerHaltung.ReadSystembelastungen();
            readerHaltung.Flaechenberechnung();
        }


        /// <inheritdoc/>
        protected override string GetSchemaFile()
        {
            string returnString = string.Empty;
            // The app domain's friendly name is lowered and checked for the prefix "uta"; only in
            // that case is the schema taken from a fixed relative directory.
            if (System.AppDomain.CurrentDomain.FriendlyName.ToLower().StartsWith("uta"))
            {
                // The settings value is a format string, and its {0} placeholder receives the
                // directory.
                returnString = string.Format(Settings.Default.IsyBau2013Schema, "..\\..\\..\\ExtranIO\\bin\\Debug");
            }
            else
            {
                // In every other case the directory of the executing assembly fills the
                // placeholder, and the result is returned at once.
                var thisPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                return string.Format(Settings.Default.IsyBau2013Schema, thisPath);
            }

            return returnString;
        }
    }
}
