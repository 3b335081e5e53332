// Added with the build: the types the ISYBAU line exchange uses and no file held (the exchange
// interface, the format and scope enums, the log levels, and the admin data and data collectives
// of the file header). Written from their callers in this part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
    /// <summary>
    /// Ein Element der ISYBAU-Austauschdatei, das sich aus dem XML liest und in das XML schreibt.
    /// </summary>
    public interface IReadWriteIsyXml
    {
        bool ReadIsyXml(XmlNode node);
        bool WriteIsyXml(XmlWriter writer);
    }

    /// <summary>
    /// Ausgabe der ISYBAU-Austauschdatei.
    /// </summary>
    public enum EIsybauFormat
    {
        Isybau2006,
        Isybau2013,
        Isybau2024,
    }

    /// <summary>
    /// Umfang der exportierten Leitungsdaten.
    /// </summary>
    public enum DatenUmfang
    {
        Alles
    }

    /// <summary>
    /// Art einer abwassertechnischen Anlage in der Austauschdatei.
    /// </summary>
    public enum AbwAnlage_Typ
    {
        Haltung,
        Leitung,
        Schacht,
        Anschlusspunkt,
        Bauwerk
    }

    /// <summary>
    /// Art eines Protokolleintrags.
    /// </summary>
    public enum ErrorLevel
    {
        Hinweis,
        Warnung,
        Fehler,
        Fatal
    }

    /// <summary>
    /// Die Liegenschaft aus den Admindaten.
    /// </summary>
    public class CLiegenschaftType : CXmlHelper
    {
        public string Liegenschaftsnummer;
        public string Liegenschaftsbezeichnung;
        public string Liegenschaftsort;
        public string LiegenschaftsPLZ;

        public bool ReadIsyXml(XmlNode node)
        {
            getChildNode(node, "Liegenschaftsnummer", ref Liegenschaftsnummer);
            getChildNode(node, "Liegenschaftsbezeichnung", ref Liegenschaftsbezeichnung);
            getChildNode(node, "Liegenschaftsort", ref Liegenschaftsort);
            getChildNode(node, "LiegenschaftsPLZ", ref LiegenschaftsPLZ);
            return true;
        }

        public bool WriteIsyXml(XmlWriter writer)
        {
            writer.WriteStartElement("Liegenschaft");
            writeIsyXml(writer, "Liegenschaftsnummer", Liegenschaftsnummer);
            writeIsyXml(writer, "Liegenschaftsbezeichnung", Liegenschaftsbezeichnung);
            writeIsyXml(writer, "Liegenschaftsort", Liegenschaftsort);
            writeIsyXml(writer, "LiegenschaftsPLZ", LiegenschaftsPLZ);
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Das HE-Modell hat keinen Datensatz für die Liegenschaft (auch der ISYBAU-Stammdatenimport liest sie
        /// nur): es wird nichts gespeichert.
        /// </summary>
        public void WriteDb(ExtranSystem system)
        {
        }
    }

    /// <summary>
    /// Die Admindaten der Austauschdatei.
    /// </summary>
    public class CAdmindatenType : IReadWriteIsyXml
    {
        private readonly ExtranSystem m_System;
        private CLiegenschaftType m_Liegenschaft = new CLiegenschaftType();

        public CAdmindatenType(ExtranSystem system)
        {
            m_System = system;
        }

        public CLiegenschaftType Liegenschaft
        {
            get { return m_Liegenschaft; }
        }

        public void SetStandardValues()
        {
            if (string.IsNullOrEmpty(m_Liegenschaft.Liegenschaftsnummer))
                m_Liegenschaft.Liegenschaftsnummer = "1000";
            if (string.IsNullOrEmpty(m_Liegenschaft.Liegenschaftsbezeichnung))
                m_Liegenschaft.Liegenschaftsbezeichnung = "XXX";
        }

        public bool ReadIsyXml(XmlNode node)
        {
            if (node == null)
                return false;
            XmlNode nodeLiegenschaft = node.SelectSingleNode("child::Liegenschaft");
            if (nodeLiegenschaft == null)
                return true;
            return m_Liegenschaft.ReadIsyXml(nodeLiegenschaft);
        }

        public bool WriteIsyXml(XmlWriter writer)
        {
            writer.WriteStartElement("Admindaten");
            bool bRet = m_Liegenschaft.WriteIsyXml(writer);
            writer.WriteEndElement();
            return bRet;
        }
    }

    /// <summary>
    /// Ein Stammdatenkollektiv der Datei mit seinen Eigenschaften und der Anzahl seiner Objekte.
    /// </summary>
    internal class CKollektivType
    {
        public string Kennung;
        public CStammType Stammdaten;
        public int AnzahlLeitungen;
        public int AnzahlAnschlusspunkte;
        public int AnzahlBauwerke;
    }

    /// <summary>
    /// Die Datenkollektive der Austauschdatei: die Kennungen der Stammdatenkollektive beim Lesen,
    /// der Kopf des Stammdatenkollektivs beim Schreiben.
    /// </summary>
    public class CDatenkollektiveType : CXmlHelper, IReadWriteIsyXml
    {
        private List<string> m_Kennungen = new List<string>();
        private Hashtable m_Kollektive = new Hashtable();
        private CStammType m_Stammdaten = new CStammType();
        private string m_strKennung;

        public List<string> Kennungen
        {
            get { return m_Kennungen; }
        }

        public Hashtable Kollektive
        {
            get { return m_Kollektive; }
        }

        /// <summary>
        /// Die Kennung ist die, unter der CStammdatenType das Stammdatenkollektiv schreibt.
        /// </summary>
        public void SetStandardValues()
        {
            m_strKennung = "STA01";
            m_Stammdaten.SetStandardValues();
        }

        public bool ReadIsyXml(XmlNode node)
        {
            m_Kennungen.Clear();
            m_Kollektive.Clear();
            if (node == null)
                return false;
            foreach (XmlNode nodeKollektiv in node.SelectNodes("child::Stammdatenkollektiv"))
            {
                CKollektivType kollektiv = new CKollektivType();
                getChildNode(nodeKollektiv, "Kennung", ref kollektiv.Kennung);
                if (kollektiv.Kennung == null || m_Kollektive.Contains(kollektiv.Kennung))
                    continue;
                kollektiv.AnzahlLeitungen = nodeKollektiv.SelectNodes("descendant::Leitung").Count;
                kollektiv.AnzahlAnschlusspunkte = nodeKollektiv.SelectNodes("descendant::Anschlusspunkt").Count;
                kollektiv.AnzahlBauwerke = nodeKollektiv.SelectNodes("descendant::Bauwerk").Count;
                foreach (XmlNode nodeKennung in node.SelectNodes("child::Kennungen/Kollektiv"))
                {
                    XmlNode nodeStammdaten = nodeKennung.SelectSingleNode("child::Kollektiveigenschaft/Stammdaten");
                    XmlNode nodeName = nodeKennung.SelectSingleNode("child::Kennung");
                    if (nodeStammdaten != null && nodeName != null && nodeName.InnerText == kollektiv.Kennung)
                    {
                        kollektiv.Stammdaten = new CStammType();
                        if (!kollektiv.Stammdaten.ReadIsyXml(nodeStammdaten))
                            return false;
                    }
                }
                m_Kennungen.Add(kollektiv.Kennung);
                m_Kollektive.Add(kollektiv.Kennung, kollektiv);
            }
            return true;
        }

        public bool WriteIsyXml(XmlWriter writer)
        {
            return WriteIsyXml1(writer) && WriteIsyXml2(writer);
        }

        /// <summary>
        /// Öffnet die Datenkollektive und schreibt die Kennung des Stammdatenkollektivs; WriteIsyXml2 schließt sie.
        /// </summary>
        public bool WriteIsyXml1(XmlWriter writer)
        {
            writer.WriteStartElement("Datenkollektive");
            writeIsyXml(writer, "Datenstatus", "1");
            writeIsyXml(writer, "Erstellungsdatum", DateTime.Now.ToString("yyyy-MM-dd"));
            writer.WriteStartElement("Kennungen");
            writer.WriteStartElement("Kollektiv");
            writeIsyXml(writer, "Kennung", m_strKennung);
            writeIsyXml(writer, "Kollektivart", "1");
            writer.WriteStartElement("Kollektiveigenschaft");
            bool bRet = m_Stammdaten.WriteIsyXml(writer);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            return bRet;
        }

        public bool WriteIsyXml2(XmlWriter writer)
        {
            writer.WriteEndElement();
            return true;
        }
    }
}

namespace Evdania.ISYLtg
{
    /// <summary>
    /// Bauwerkstyp nach ISYBAU-Referenzliste, den ein HE-Sonderbauwerk beim Export erhält.
    /// </summary>
    public enum EObjektart : byte
    {
        Pumpe = 6,
        Wehr = 7,
        Schieber = 9,
        Sonstiges = 99
    }

    /// <summary>
    /// Kantentyp des Anschlussobjekts einer Leitung (wie KantenTypEnum).
    /// </summary>
    public enum AnschlussknotenKantenType : byte
    {
        Haltung = KantenTypEnum.Haltung,
        Leitung = KantenTypEnum.Leitung
    }

    /// <summary>
    /// Knotentyp eines Anschlussknotens (wie CalcKnotenTyp der Knoten ihn liefert).
    /// </summary>
    public enum AnschlussknotenKnotenType : byte
    {
        Schacht = 0,
        Anschlusspunkt = 1,
        Bauwerk = 2
    }

    /// <summary>
    /// Formatstufen, ab denen ein Element geschrieben wird, als Ausgabe der Austauschdatei.
    /// </summary>
    internal static class ISYFormat
    {
        public const EIsybauFormat Version_2_0 = EIsybauFormat.Isybau2013;
    }

    internal static class eFormatLevel
    {
        public const EIsybauFormat ISYBasis = EIsybauFormat.Isybau2006;
    }

    partial class CIsyXMLLtg
    {
        internal static class eXMLversion
        {
            public const EIsybauFormat isy2015 = EIsybauFormat.Isybau2024;
        }
    }
}
