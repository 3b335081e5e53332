/*
 * Holds one ISYBAU XML document together with its version, admin data and data collectives.
 * PreRead must run first: it loads the file and reads version, admin and collective data.
 * ImportLeitungsdaten then finds a master data collective by its Kennung and imports it into the
 * system. Before PreRead the document is empty, so no collective matches. ExportLeitungsdaten
 * writes a new file from the system in the same section order. Loading rewrites the default
 * namespace into the prefix "n", so plain names such as "Kennung" can be queried without a
 * namespace manager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;


namespace Evdania.ISYLtg
{
    partial class CIsyXMLLtg
    {

        String m_strVersion;

        CAdmindatenType m_Admindaten;
        CDatenkollektiveType m_Datenkollektive;

        XmlDocument m_doc;

        String m_strDatei;
        String m_strFileChanged;

        Boolean m_bLoaded;

        /// <summary>
        /// Static, so the format set by the latest constructor call or PreRead is the one every
        /// instance and every reader of Format sees.
        /// </summary>
        private static EIsybauFormat format;

        ExtranSystem evdaniaSystem;

        public static EIsybauFormat Format
        {
            get { return format; }
        }


        public CIsyXMLLtg(ExtranSystem system, EIsybauFormat format)
        {
            evdaniaSystem = system;
            m_doc               = new XmlDocument();
            m_Admindaten        = new CAdmindatenType(evdaniaSystem);
            m_Datenkollektive   = new CDatenkollektiveType();

            m_strFileChanged    = null;

            m_bLoaded           = false;

            CIsyXMLLtg.format = format;

            // Any other format leaves m_strVersion null until PreRead reads a version from a file.
            switch (format)
            {
                case EIsybauFormat.Isybau2013:
                m_strVersion        = "2013-02";
                break;
                case EIsybauFormat.Isybau2006:
                    m_strVersion = "2006-10";
                    break;
                case EIsybauFormat.Isybau2024:
                    m_strVersion = "2024-06";
                    break;
            }
        }


        public Boolean FileLoaded
        {
            get { return m_bLoaded; }
        }


        public String XmlFile
        {
            get { return m_strDatei; }
        }


        public CAdmindatenType Admindaten
        {
            get { return m_Admindaten; }
        }


        public String Version
        {
            get { return m_strVersion; }
        }


        public CDatenkollektiveType Datenkollektive
        {
            get { return m_Datenkollektive; }
        }
        
        public bool ImportLeitungsdaten(String strKennung, bool bUpdateWithNull, ref List<IsyAbwassertechnischeAnlageDO> listeObjekte)
        {
            bool bResult = true;
            XmlNode node = null;
            XmlNodeList nodes = m_doc.GetElementsByTagName("Stammdatenkollektiv");
            if(nodes == null)
                return false;
            foreach(XmlNode n in nodes)
            {
                XmlNode nKennung = n.SelectSingleNode("Kennung");
                // A collective with no Kennung child stops the search with false, even if a later
                // collective would have matched.
                if(nKennung == null)
                    return false;
                if(nKennung.InnerText == strKennung)
                {
                    node = n;
                    break;
                }
            }

            // With no match, the method returns true and leaves listeObjekte as the caller passed
            // it.
            if(node != null)
            {
                CStammdatenType stammdaten = new CStammdatenType(evdaniaSystem);
                // UpdateWithNull is static, so it must be set before the import runs and stays set
                // for later imports.
                CStammdatenType.UpdateWithNull = bUpdateWithNull;
                bResult = stammdaten.ImportLeitungsdaten(node);
                // The property data is written only after a successful import, but the object list
                // is handed back either way.
                if(bResult)
                    m_Admindaten.Liegenschaft.WriteDb(evdaniaSystem);
                listeObjekte = stammdaten.ListeObjekte;
            }

            return bResult;
        }

        //Einlesen der Admin- und Kollektivdaten
        public bool PreRead(String strFile)
        {
            bool bResult = true;

            bResult = open(strFile);
            if(!bResult)
                return false;

            // This prefixed name matches only because readFile or modifyFile renamed the element
            // to n:Identifikation.
            XmlNodeList adminNodeList = m_doc.GetElementsByTagName("n:Identifikation");
            if(adminNodeList != null && adminNodeList.Count > 0)
            {
                XmlNode node = adminNodeList.Item(0);
                // The children are read by position: first the version, then the admin data, then
                // the collectives, which is the order ExportLeitungsdaten writes them in.
                node = node.FirstChild;
                m_strVersion = node.InnerText;
                // Only "2006-10" changes the format; any other version keeps the format given to
                // the constructor.
                if(m_strVersion == "2006-10")
                    format = EIsybauFormat.Isybau2006;

                node = node.NextSibling;

                if(bResult)
                {
                    bResult = m_Admindaten.ReadIsyXml(node);

                    node = node.NextSibling;
                    bResult = m_Datenkollektive.ReadIsyXml(node);
                }
            }

            // The file counts as loaded even when no Identifikation element was found.
            m_strDatei = strFile;

            m_bLoaded = true;

            return bResult;
        }

        String readFile(String strFile)
        {
            String strLine = null;
            try
            {
                // Code page 28591 is ISO-8859-1, the same encoding the export writes.
                Encoding utf = Encoding.GetEncoding(28591);
                StreamReader sr = new StreamReader(strFile, utf);
                strLine = sr.ReadToEnd();
            }
            catch (OutOfMemoryException ex)
            {
                // Failures are shown to the user and give an empty string, which open treats as a
                // failed load.
                MessageBox.Show(ex.Message);
                return "";
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
                return "";
            }

            //wenn bei undefined-Prefix gelesen wird,
            //selbige einlesen, mit Prefix 'n' anhaengen
            strLine = strLine.Replace("xmlns=", "xmlns:n=");
            // Turning the default namespace into prefix "n" leaves unprefixed elements in no
            // namespace, so only the renamed root is in it; open and close tags are both renamed
            // so the document stays well formed.
            strLine = strLine.Replace("<Identifikation ", "<n:Identifikation ");
            strLine = strLine.Replace("</Identifikation>", "</n:Identifikation>");

            return strLine;
        }

        //Teildatei wird geoeffnet und eingelesen
        private bool open(String strDatei)
        {
            bool bResult = true;
            FileInfo fi = new FileInfo(strDatei);
            if (!fi.Exists)
            {
                MessageBox.Show(strDatei + " not found.");
                return false;
            }

            try
            {
                // Files under 50,000,000 bytes are read whole into one string; larger ones are
                // streamed line by line into a rewritten copy.
                if (fi.Length < 50000000)
                {
                    String strLine = readFile(strDatei);
                    if (strLine.Length > 0)
                        m_doc.LoadXml(strLine);
                    else
                        return false;
                }
                else
                {
                    StreamReader sr = modifyFile(strDatei);
                    if (sr != null)
                        m_doc.Load(sr);
                    else
                        return false;
                }
            }
            catch (XmlException e)
            {
                MessageBox.Show("Fehler beim Lesen der Datei. XmlException." + e.Message);
                return false;

            }
            catch (Exception e1)
            {
                MessageBox.Show("Fehler beim Lesen der Datei." + e1.Message);
                return false;
            }

            return bResult;
        }

        private StreamReader modifyFile(String strFile)
        {
            string line = null;
            // The copy sits beside the source with ".chng.xml" appended, for example "a.xml"
            // becomes "a.xml.chng.xml", and an existing copy is overwritten.
            m_strFileChanged = strFile + ".chng.xml";
            try
            {
                // Like readFile, this reader decodes the source as ISO-8859-1.
                StreamReader sr = new StreamReader(strFile, Encoding.GetEncoding(28591));
                StreamWriter sw = new StreamWriter(m_strFileChanged, false);
                string modline;
                bool bChange = true;
                // This loop renames opening tags on each line up to and including the first line
                // whose xmlns= was rewritten, which is assumed to be the root's line.
                while (bChange)
                {
                    line = sr.ReadLine();
                    if (line == null)
                        break;

                    modline = line.Replace("<Identifikation", "<n:Identifikation");
                    String change = modline.Replace("xmlns=", "xmlns:n=");
                    if (!modline.Equals(change))
                        bChange = false;

                    sw.WriteLine(change);
                }

                // After the namespace line, only closing Identifikation tags are renamed for the
                // rest of the file.
                if (!bChange)
                {
                    bChange = true;
                    while (line != null)
                    {
                        line = sr.ReadLine();
                        if (line == null)
                            break;

                        modline = line.Replace("</Identifikation>", "</n:Identifikation>");
                        if (!line.Equals(modline))
                            bChange = false;

                        sw.WriteLine(modline);
                    }
                }
                sr.Close();
                sw.Close();
                // The copy was written with StreamWriter's default UTF-8 and is read back with
                // StreamReader's default UTF-8, so re-encoded characters survive the round trip.
                sr = new StreamReader(m_strFileChanged);
                return sr;
            }
            catch (OutOfMemoryException ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
                return null;
            }
        }




        //Hier wird das Xml-File neu geschrieben.
        public bool ExportLeitungsdaten(String strXmlDatei, DatenUmfang iUmfang)
        {
            bool bResult = true;

            // create a writer and open the file
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.CheckCharacters = true;
            settings.CloseOutput = false;
            settings.ConformanceLevel = ConformanceLevel.Document;
            // ISO-8859-1 output matches the encoding used when reading, with tab indents and CRLF
            // line ends.
            settings.Encoding = Encoding.GetEncoding(28591);
            settings.Indent = true;
            settings.IndentChars = "\t";
            settings.NewLineChars = "\r\n";
            settings.NewLineOnAttributes = false;
            settings.OmitXmlDeclaration = false;

            try
            {
                XmlWriter writer = XmlWriter.Create(strXmlDatei, settings);
                // Passing true writes standalone="yes" in the XML declaration.
                writer.WriteStartDocument(true);
                // The root is written unprefixed with its namespace as the default, which is the
                // form readFile later rewrites to "n:".
                writer.WriteStartElement("Identifikation", "http://www.ofd-hannover.la/Identifikation");

                writer.WriteElementString("Version", Version);
                // Each section gets its standard values just before it is written: version, admin
                // data, first collective part, master data, second collective part.
                m_Admindaten.SetStandardValues();
                bResult = m_Admindaten.WriteIsyXml(writer);

                m_Datenkollektive.SetStandardValues();
                bResult = m_Datenkollektive.WriteIsyXml1(writer);

                CStammdatenType stammdaten = new CStammdatenType(evdaniaSystem);
                stammdaten.SetStandardValues();
                bResult = stammdaten.ExportLeitungsdaten(writer, iUmfang);

                m_Datenkollektive.WriteIsyXml2(writer);

                // end Identifikation
                writer.WriteEndElement();
                writer.WriteEndDocument();

                // close the file
                writer.Flush();
                writer.Close();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }

            return bResult;
        }
    }
}
