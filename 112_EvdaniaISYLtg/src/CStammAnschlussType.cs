/*
 * Maps the connection fields of an IsyLeitungDO line record to and from an ISY XML Anschlussdaten
 * element. ReadIsyXml fills the fields only when a connection object name is present. WriteIsyXml
 * always writes the element and all six child elements. It routes Anschlussart through a check on
 * the format version.
 */
using Evdania.Extran.Data.DataObjects;
using System.Xml;

namespace Evdania.ISYLtg
{
    public class CStammAnschlussType : CXmlHelper, IReadWriteIsyXml
    {
        private IsyLeitungDO innerObject;

        public CStammAnschlussType(IsyLeitungDO leitung)
        {
            InnerObject = leitung;

        }

        private IsyLeitungDO InnerObject 
        {
            get { return innerObject; }
            set { innerObject = value; }
        }

        public virtual bool ReadIsyXml(XmlNode node)
        {
            bool ok = false;
            bool optOk = true;

            string strAnschlussObj;

            // ok starts false and depends only on this read, so the method returns true only when
            // Objektbezeichnung was read.
            strAnschlussObj = getChildNodeValue(node, "Objektbezeichnung", (string)null, ref ok);

            // An empty or missing name leaves every connection field of the line record as it was.
            if (!string.IsNullOrEmpty(strAnschlussObj) && ok)
            {
                InnerObject.AnschlObjekt = strAnschlussObj;
                InnerObject.AnschlKantenTyp = getChildNodeValue(node, "Kantentyp", (byte?)null, ref optOk);
                // These reads pass the field's current value as the fallback argument, while
                // Kantentyp passes null.
                InnerObject.AnschlEntfernung = getChildNodeValue(node, "Entfernung", InnerObject.AnschlEntfernung, ref optOk);
                InnerObject.Anschlussart = getChildNodeValue(node, "Anschlussart", InnerObject.Anschlussart, ref optOk);
                InnerObject.AnschlFixierung = getChildNodeValue(node, "Fixierung", InnerObject.AnschlFixierung, ref optOk);
                InnerObject.AnschlKommentar = getChildNodeValue(node, "Kommentar", InnerObject.AnschlKommentar, ref optOk);
            }


            return ok;
           
        }

        public bool WriteIsyXml(XmlWriter writer)
        {
            bool ok = true;
            writer.WriteStartElement("Anschlussdaten");
            ok = writeIsyXml(writer, "Objektbezeichnung", InnerObject.AnschlObjekt);
            ok = writeIsyXml(writer, "Kantentyp", InnerObject.AnschlKantenTyp) && ok;
            // Entfernung passes 2 as an extra argument, and the coordinates in CPunktType pass 3.
            ok = writeIsyXml(writer, "Entfernung", InnerObject.AnschlEntfernung, 2) && ok;
            ok = WriteAnschlussart(writer, "Anschlussart", InnerObject.Anschlussart) && ok;
            ok = writeIsyXml(writer, "Fixierung", InnerObject.AnschlFixierung) && ok;
            ok = writeIsyXml(writer, "Kommentar", InnerObject.AnschlKommentar) && ok;
            writer.WriteEndElement();

            return ok;
        }

        private bool WriteAnschlussart(XmlWriter writer, string name, string anschlussart)
        {
            // When CIsyXMLLtg.Format is below Version_2_0, null is written in place of "U" or
            // "UG". Other values and newer formats are written unchanged.
            if (CIsyXMLLtg.Format < ISYFormat.Version_2_0 && !string.IsNullOrEmpty(anschlussart))
            {
                // Die Typen "U" und "UG" gibt es in älteren Formatversionen nicht.
                if (anschlussart== "U" || anschlussart == "UG")
                    return writeIsyXml(writer, name, (string) null);
            }
            return writeIsyXml(writer, name, anschlussart);
        }
    }
}
