/*
 * Holds the header data of a data collective (comment, creation date and data status) together
 * with two lists of KollektivInfos, one for STAMM and one for HYD collectives. ReadInfos fills
 * only the three header fields from the Datenkollektive node of an XML document, and GetInfo turns
 * them into text. The two lists are created empty and handed out by reference through the
 * properties, and Clear empties them without touching the header fields.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Evdania.Extran.IsybauXML.Properties;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Datenkollektive / Datenobjektkollektive
    /// </summary>
    public class Kollektive
    {
        #region Declarations
        /// <summary>
        /// HYD-Kollektive
        /// </summary>
        private List<KollektivInfos> m_lstHydKollektive;
        /// <summary>
        /// STAMM-Kollektive
        /// </summary>
        private List<KollektivInfos> m_lstStammKollektive;

        /// <summary>
        /// Datenstatus
        /// 0 = Tatsächlicher Netzzustand, 1 Planungsnetzzustand
        /// </summary>
        private int m_iDatenstatus;

        /// <summary>
        /// Kommentar
        /// </summary>
        private string m_strKommentar;

        /// <summary>
        /// Erstellungsdatum
        /// letzte Änderung des Datenkollektives
        /// </summary>
        private string m_strErstellungsdatum;
        #endregion

        public Kollektive()
        {
            // Creating both lists here means the properties never return null and Clear can run
            // before anything was added.
            m_lstHydKollektive = new List<KollektivInfos>();
            m_lstStammKollektive = new List<KollektivInfos>();
        }

        /// <summary>
        /// Aus xml Einlesen
        /// </summary>
        public void ReadInfos(XmlDocument doc, XmlNamespaceManager nsMan)
        {
            // The prefix def must be mapped in nsMan, otherwise the XPath query throws instead of
            // returning null.
            string strXPath = "/def:Identifikation/def:Datenkollektive";
            XmlNode node = doc.SelectSingleNode(strXPath, nsMan);
            if (node == null)
            {
                throw new Exception(Resources.NoValidFile);
            }   //invalid file
            foreach (XmlNode kollekAttr in node.ChildNodes)
            {
                // Name includes any prefix, so only unprefixed child elements match these cases;
                // any other child is skipped.
                switch (kollekAttr.Name)
                {
                    case "Kommentar":
                        m_strKommentar = kollekAttr.InnerText;
                        break;
                    case "Erstellungsdatum":
                        m_strErstellungsdatum = kollekAttr.InnerText;
                        break;
                    case "Datenstatus":
                        // If the text does not parse, TryParse sets m_iDatenstatus to 0: "1" gives
                        // 1, while "x" or an empty element gives 0.
                        int.TryParse(kollekAttr.InnerText, out m_iDatenstatus);
                        break;
                }
            }
        }

        /// <summary>
        /// Erstellungsdatum, Kommentar und Datenstatus als Text
        /// </summary>
        public string GetInfo()
        {
            StringBuilder sb = new StringBuilder();
            // The status is written as its number, not as its meaning.
            sb.AppendLine(Resources.Datenstatus + " " + m_iDatenstatus);
            sb.AppendLine(Resources.Erstellungsdatum + " " + m_strErstellungsdatum);
            sb.AppendLine(Resources.Kommentar + " " + m_strKommentar);
            return sb.ToString();
        }

        #region Properties
        /// <summary>
        /// STAMM-Kollektive
        /// </summary>
        public List<KollektivInfos> StammdatenKollektive
        {
            get
            {
                // The live list is returned, so callers that add or remove entries change this
                // object.
                return m_lstStammKollektive;
            }
        }

        /// <summary>
        /// HYD-Kollektive
        /// </summary>
        public List<KollektivInfos> HydraulikKollektive
        {
            get
            {
                return m_lstHydKollektive;
            }
        }
        #endregion

        /// <summary>
        /// alle Kollektive löschen
        /// </summary>
        public void Clear()
        {
            // Kommentar, Erstellungsdatum and Datenstatus keep their values.
            m_lstStammKollektive.Clear();
            m_lstHydKollektive.Clear();
        }
    }
}
