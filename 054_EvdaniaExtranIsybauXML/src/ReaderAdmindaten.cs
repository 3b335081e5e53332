/*
 * Reader for the Admindaten section under the Identifikation root of an ISYBAU XML document, built
 * on ReaderIsybauXml. The constructor forwards document, namespace manager and system, and passes
 * empty strings for the base class's two remaining string arguments. Read locates the Liegenschaft
 * and Verwaltung elements by absolute XPath with the def prefix and walks the children of
 * Verwaltung.
 */
using Evdania.IO.XmlUtils;
using System.Xml;
using Evdania.Business.Framework;
using Evdania.Hydraulik.IO.DataModel.IsybauDataObjects;
using Evdania.Hydraulik.IO.DataModel.IsybauEnums;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Liest die Admindaten
    /// </summary>
    class ReaderAdmindaten : ReaderIsybauXml
    {
        /// <summary>
        /// The def prefix used in Read must already be mapped in nsMan for the XPath queries to
        /// resolve.
        /// </summary>
        public ReaderAdmindaten(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system)
            : base(doc, nsMan, system, string.Empty, string.Empty)
        {

        }

        /// <summary>
        /// Liest die Admindaten
        /// </summary>
        public override void Read()
        {
            m_doc.SelectSingleNode("/def:Identifikation/def:Admindaten/def:Liegenschaft/def:Liegenschaftsnummer", m_nsMan);
            m_doc.SelectSingleNode("/def:Identifikation/def:Admindaten/def:Liegenschaft/def:Liegenschaftsbezeichnung", m_nsMan);
            XmlNode verwaltung = m_doc.SelectSingleNode("/def:Identifikation/def:Admindaten/def:Verwaltung", m_nsMan);
            // SelectSingleNode returns null when the document has no Verwaltung element; this
            // check then skips the child loop.
            if(verwaltung != null)
            {
                foreach (XmlNode child in verwaltung.ChildNodes)
                {
                    // Name includes any namespace prefix, so only unprefixed child elements match
                    // these cases; other children pass through the switch untouched.
                    switch (child.Name)
                    {
                        case "Zustaendigkeit": break;
                        case "DienststelleHausverwaltend": break;
                        case "DienststelleBauaufsicht": break;
                        case "NummerDienststelleBaudurchfuehrung": break;
                        case "DienststelleBaudurchfuehrung": break;
                        case "Zustaendigkeitsbereich": break;
                        case "Aktenzeichen": break;
                        case "Kommentar": break;
                    }
                }
            }
            
        }
    }
}
