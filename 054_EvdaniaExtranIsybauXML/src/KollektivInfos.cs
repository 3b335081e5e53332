/*
 * Holds the descriptive data of one data collective from an ISYBAU XML document, read once from
 * its element when the object is built. The constructor stores name, kind and owning document,
 * then parses the element. Any exception while parsing is swallowed, so fields not yet reached
 * keep their defaults of 0 or null. Comment, rule set and processing state are read for both
 * kinds; the kind then decides whether the Stammdaten or Hydraulikdaten subsection is parsed. For
 * hydraulic collectives the whole document is searched again for the linked Stammdatenkennung.
 * GetInfo renders the same kind-dependent selection as labelled text lines.
 */
using System;
using System.Text;
using System.Xml;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.IO.XmlUtils;

namespace Evdania.Extran.IsybauXML
{
    public class KollektivInfos
    {
        /// <summary>
        /// Kept so the hydraulic branch can run an absolute XPath query against the whole document,
        /// not just the collective's own element.
        /// </summary>
        XmlDocument m_XmlDocument;
        string      m_strName;
        Kollektivart m_Art;
        int         m_iVerfahren;
        int         m_iRechennetz;
        int         m_iGebiet;
        int         m_iFlaechen;
        int         m_iBelastung;
        int         m_iBerechnung;

        int         m_iStammdatentyp;
        int         m_iBautechnik;
        int         m_iGeometrie;
        int         m_iUmfeld;
        int         m_iSanierung;

        string      m_strBearbeitungsstand;
        string      m_strKommentar;
        int         m_iRegelwerk;

        /// <summary>
        /// Set only for hydraulic collectives whose Stammdatenkennung is found; stays null
        /// otherwise, including for every Stammdaten collective.
        /// </summary>
        string      m_strStammName;

        public string StammNameHydrKollektiv { get { return m_strStammName; } }

        public KollektivInfos(string strName, Kollektivart art, 
                              XmlNode nod, XmlDocument XmlDocument,
                              XmlNamespaceManager NsMan)
        {
            m_strName       = strName;
            m_Art           = art;
            m_XmlDocument   = XmlDocument;
            try
            {
                // Must run after m_Art and m_XmlDocument are assigned, since it branches on the
                // kind and queries the document.
                ReadKollektivInfos(nod, NsMan);
            }
            catch (Exception)
            {   
            }
        }
         
        private void ReadKollektivInfos(XmlNode nod, XmlNamespaceManager NsMan)
        {  
            // Only direct children are scanned, matched by XmlNode.Name, which includes any
            // namespace prefix, so prefixed elements fall through every case. Unknown elements are
            // ignored, and a repeated element overwrites the earlier value.
            foreach (XmlNode currentNodeinReader2 in nod.ChildNodes)  
			{  
				switch (currentNodeinReader2.Name)  
				{  
					case "Kommentar":   m_strKommentar          = currentNodeinReader2.InnerText;       break;  
					// TryParse writes 0 to the field when the text is not an integer, e.g. "x"
					// gives 0, replacing anything read before.
					case "Regelwerk":   int.TryParse(currentNodeinReader2.InnerText, out m_iRegelwerk); break;  
					case "Bearbeitungsstand":m_strBearbeitungsstand = currentNodeinReader2.InnerText;   break;  
				}  
			}  

            // Every kind other than Stammdaten is treated as hydraulic, here and in GetInfo.
            if (m_Art == Kollektivart.Stammdaten)
                {
            string strProp = "./def:Kollektiveigenschaft/def:Stammdaten" ;
                // The def prefix must be mapped in NsMan. If the subsection is missing the result
                // is null, the ChildNodes access throws, and the constructor's catch ends reading
                // with these five values at 0.
                XmlNode xNodeStamm = nod.SelectSingleNode(strProp, NsMan);
                foreach (XmlNode xnod in xNodeStamm.ChildNodes)
                {
                    switch (xnod.Name)
                    {
                        case "Stammdatentyp":       int.TryParse(xnod.InnerText, out m_iStammdatentyp);     break;
                        case "Bautechnik":          int.TryParse(xnod.InnerText, out m_iBautechnik);        break;
                        case "Geometrie":           int.TryParse(xnod.InnerText, out m_iGeometrie);         break;
                        case "Sanierung":           int.TryParse(xnod.InnerText, out m_iSanierung);         break;
                        case "Umfeld":              int.TryParse(xnod.InnerText, out m_iUmfeld);            break;
                    }
                }
            }
            else
            {
                    
                    string strProp = "./def:Kollektiveigenschaft/def:Hydraulikdaten" ;
                    // If this subsection is missing, the resulting exception also skips the
                    // Stammdatenkennung lookup below, leaving StammNameHydrKollektiv null.
                    XmlNode xNodeHydr = nod.SelectSingleNode(strProp , NsMan);
                    foreach (XmlNode xnod in xNodeHydr.ChildNodes)
                    {
                        switch (xnod.Name)
                        {
                            case "Verfahren":       int.TryParse(xnod.InnerText, out m_iVerfahren);     break;
                            case "Rechennetz":      int.TryParse(xnod.InnerText, out m_iRechennetz);    break;
                            case "Gebiet":          int.TryParse(xnod.InnerText, out m_iGebiet);        break;
                            case "Flaechen":        int.TryParse(xnod.InnerText, out m_iFlaechen);      break;
                            case "Belastung":       int.TryParse(xnod.InnerText, out m_iBelastung);     break;
                            case "Berechnung":      int.TryParse(xnod.InnerText, out m_iBerechnung);    break;
                        }
                    }
                
                    // Wenn   HYDR-Kollektiv, dann Stammkollektiv besorgen
                    strProp = String.Format("/def:Identifikation/def:Datenkollektive/def:Hydraulikdatenkollektiv[def:Kennung='{0}']/def:Rechennetz/def:Stammdatenkennung", m_strName);
                    // The query starts at the document root and picks the hydraulic collective
                    // whose Kennung equals this object's name, e.g. name H1 gives
                    // ...[def:Kennung='H1']/def:Rechennetz/def:Stammdatenkennung; SelectSingleNode
                    // returns the first match or null.
                    XmlNode xNodeStammName = m_XmlDocument.SelectSingleNode(strProp, NsMan);
                    if (xNodeStammName != null)
                    {
                        m_strStammName = xNodeStammName.InnerText;
                    }
            }
        }

        /// <summary>
        /// Builds one line per value as resource label, a space and the value; a null string prints
        /// as nothing after the label. Regelwerk, Bearbeitungsstand and Kommentar come first, then
        /// the five master-data or six hydraulic values, picked by the same kind test used when
        /// reading.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Resources.Regelwerk + " "              + m_iRegelwerk.ToString());
            sb.AppendLine(Resources.Bearbeitungsstand + " "      + m_strBearbeitungsstand);  
            sb.AppendLine(Resources.Kommentar + " "              + m_strKommentar);          

            if (m_Art == Kollektivart.Stammdaten)
            {
                sb.AppendLine(Resources.StaBautechnik   + " "   + m_iBautechnik.ToString());
                sb.AppendLine(Resources.StaStammdatentyp+" "    + m_iStammdatentyp.ToString());
                sb.AppendLine(Resources.StaGeometrie    +" "    + m_iGeometrie.ToString());
                sb.AppendLine(Resources.StaUmfeld       +" "    + m_iUmfeld.ToString());
                sb.AppendLine(Resources.StaSanierung    +" "    + m_iSanierung.ToString() );
            }
            else
            {   
                sb.AppendLine(Resources.HydVerfahren    + " "   + m_iVerfahren.ToString() );
                sb.AppendLine(Resources.HydRechennetz   + " "   + m_iRechennetz.ToString() );
                sb.AppendLine(Resources.HydGebiet       + " "   + m_iGebiet.ToString() );
                sb.AppendLine(Resources.HydFlaechen     + " "   + m_iFlaechen.ToString() );
                sb.AppendLine(Resources.HydBelastung    + " "   + m_iBelastung.ToString() );
                sb.AppendLine(Resources.HydBerechnung   + " "   + m_iBerechnung.ToString() );
            }
            return sb.ToString();   
        }


        public string Name { get { return m_strName; } }
        public int Stammdatentyp { get { return m_iStammdatentyp; } }
        public Kollektivart Art { get { return m_Art; } }
        /// <summary>
        /// These setters change only this object; nothing is written back to the XML document.
        /// </summary>
        public string Kommentar { get { return m_strKommentar; }  set { m_strKommentar = value;}}
        public int Regelwerk { get { return m_iRegelwerk; }  set { m_iRegelwerk = value;}}
        public int Bautechnik { get { return m_iBautechnik; }  set { m_iBautechnik = value;}}
        public int Geometrie { get { return m_iGeometrie; }  set { m_iGeometrie = value;}}
        public int Umfeld { get { return m_iUmfeld; }  set { m_iUmfeld = value;}}
        public int Sanierung { get { return m_iSanierung; }  set { m_iSanierung = value;}}
    }
}
