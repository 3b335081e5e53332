using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
    class CIsyXML2006Ltg
    {
        string m_strVersion;
        CAdmindatenType m_Admindaten;
        CDatenkollektiveType m_Datenkollektive;
        XmlDocument m_doc;
        string m_strDatei;
        private string m_strFileChanged;
        private bool m_bLoaded;

        private ExtranSystem evdaniaSystem;

        public CIsyXML2006Ltg(ExtranSystem system)
        {
            evdaniaSystem = system;

            m_doc = new XmlDocument();

            m_Admindaten = new CAdmindatenType(evdaniaSystem);
            m_Datenkollektive = new CDatenkollektiveType();

            m_strFileChanged = null;
            m_bLoaded = false;
        }

        /// <summary>
        /// Gibt einen Wert an, ob die Datei geladen wurde.
        /// </summary>
        public bool FileLoaded
        {
            get { return m_bLoaded; }
        }

        /// <summary>
        /// Gibt den Namen der gelesenen Datei zurück.
        /// </summary>
        public string XmlFile
        {
            get { return m_strDatei; }
        }


        public CAdmindatenType Admindaten
        { 
            get{ return m_Admindaten; }
        }
        /// <summary>
        /// Gibt die Version der ISY-XML wieder.
        /// </summary>
        public string Version
        {
            get{ return m_strVersion; }
        }
        public CDatenkollektiveType Datenkollektive
        { 
            get{ return m_Datenkollektive; }
        }
        /// <summary>
        /// Importiert die Leitungsdaten des Stammdatenkollektivs mit der übergebenen Kennung.
        /// </summary>
        /// <param name="strKennung">Kennung des Stammdatenkollektivs</param>
        /// <param name="bUpdateWithNull">Gibt an, ob leere Werte übernommen werden</param>
        /// <param name="listeObjekte">Die importierten Objekte</param>
        /// <returns></returns>
        public bool ImportLeitungsdaten(
            string strKennung,
            bool bUpdateWithNull,
            ref List<IsyAbwassertechnischeAnlageDO> listeObjekte)
        {
            bool bTest = true;
            XmlNode xmlNode = null;

            XmlNodeList xmlChildlistCollektiv = m_doc.GetElementsByTagName("Stammdatenkollektiv");

            if (xmlChildlistCollektiv == null)
            {
                return false;
            }

            //--> Sucht das "Stammdatenkollektiv", dass über die Kennung angesprochen wird.
            XmlNode xmlchildKennung;
            foreach (XmlNode xmlnodeCollektiv in xmlChildlistCollektiv)
            {
                // A collection without a "Kennung" child ends the whole search with false, even if
                // a later collection would match.
                xmlchildKennung = xmlnodeCollektiv.SelectSingleNode("Kennung");
                if (xmlchildKennung == null)
                    return false;
                    
                if (xmlchildKennung.InnerText == strKennung)
                {
                    // Datenkollektiv mit der angegebenen Kennung gefunden
                    xmlNode = xmlnodeCollektiv;    
                    break;
                }
            }

            // If no collection matches, the method returns true and listeObjekte is left
            // unchanged.
            if (xmlNode != null)
            {

                CStammdatenType stammdaten = new CStammdatenType(evdaniaSystem);
                // UpdateWithNull is static, so this setting also applies to every other
                // CStammdatenType instance.
                CStammdatenType.UpdateWithNull = bUpdateWithNull;
                bTest = stammdaten.ImportLeitungsdaten(xmlNode);
                if (bTest)
                {
                    // The property data is written to the database only after the pipe import
                    // succeeded.
                    m_Admindaten.Liegenschaft.WriteDb(evdaniaSystem);
                }
                //--> Hole die in der IsyXml2006 vorliegende Datensätze.
                listeObjekte = stammdaten.ListeObjekte;
            }

            return bTest;
        }

        public bool PreRead(string strFile)
        {
            bool bTest=true;

            bTest = open(strFile);
            if (!bTest)
            {
                return false;
            }

            // This relies on the prefix that readFile or modifyFile added. A file read without
            // that rewrite yields no match here.
            XmlNodeList xmlChildlist = m_doc.GetElementsByTagName("n:Identifikation");

            if (xmlChildlist != null && xmlChildlist.Count > 0)
            {
                // The layout is taken by position: the first child of the root is Version, then
                // the admin data, then the data collections.
                XmlNode xmlnode = xmlChildlist.Item(0);
                xmlnode = xmlnode.FirstChild;

                m_strVersion = xmlnode.InnerText;
                xmlnode = xmlnode.NextSibling;

                if (bTest)
                {
                    bTest = m_Admindaten.ReadIsyXml(xmlnode);

                    xmlnode = xmlnode.NextSibling;
                    // This result overwrites the one from ReadIsyXml for the admin data, so only a
                    // failure in the data collections is returned.
                    bTest = m_Datenkollektive.ReadIsyXml(xmlnode);
                }
            }

            // The file is marked as loaded even when reading the admin data or the data
            // collections failed.
            m_strDatei = strFile;
            m_bLoaded = true;
            return bTest;
        }
        
        /// <summary>
        /// Gibt den Inhalt der Datei in Form eines einzelnen Strings zurück.
        /// </summary>
        /// <param name="strFile"></param>
        /// <returns></returns>
        string readFile(string strFile)
        {
            string sContent="";

            try {

                StreamReader streamFile= new StreamReader(strFile, 
                    System.Text.Encoding.GetEncoding( 28591));

                sContent = streamFile.ReadToEnd();
            }
            catch (System.OutOfMemoryException err) {
                System.Windows.Forms.MessageBox.Show(err.Message);
                return "";
            }
            catch (Exception err) {
                System.Windows.Forms.MessageBox.Show(err.Message);
                return "";
            }

            // Rename the default namespace to a prefix "n", so the document's elements stay in no
            // namespace and lookups such as SelectSingleNode("Kennung") work without a namespace
            // manager. The root tag is renamed to match, which is why PreRead looks for
            // "n:Identifikation".
            sContent = sContent.Replace("xmlns=", "xmlns:n=");
            sContent = sContent.Replace("<Identifikation ", "<n:Identifikation ");
            sContent = sContent.Replace("</Identifikation>", "</n:Identifikation>");

            return sContent;
        }
        /// <summary>
        /// Öffnet den Inhalt der Datei im XmlDocument.
        /// </summary>
        /// <param name="strDatei">Der Dateiname</param>
        /// <returns></returns>
        bool open(string strDatei)
        {
            bool bTest = true;
            FileInfo fileinf = new FileInfo(strDatei);

            if (!fileinf.Exists)
            {
                System.Windows.Forms.MessageBox.Show(strDatei + " not found.");
                return false;
            }

            try
            {
                string strFileContents;
                // Files of 50,000,000 bytes or more are not read into a single string. They are
                // rewritten line by line to a copy on disk and then loaded from that copy.
                if (fileinf.Length < 50000000)
                {
                    strFileContents = readFile(strDatei);
                    // readFile returns an empty string on any read error after it has shown a
                    // message, so an empty result means failure and no document is loaded.
                    if (strFileContents.Length > 0)
                        m_doc.LoadXml(strFileContents);
                    else
                        return false;
                } else {
                    
                    StreamReader modStream = modifyFile(strDatei);
                    if (modStream != null)
                        m_doc.Load(modStream);
                    else
                        return false;
                }
            }
            catch(System.Xml.XmlException xmlerr)
            {
               System.Windows.Forms.MessageBox.Show("Fehler beim Lesen der Datei. XmlException." + xmlerr.Message);
               
               return false;
            }
            catch (System.Exception err)
            {
               System.Windows.Forms.MessageBox.Show("Fehler beim Lesen der Datei." + err.Message);
               return false;
            }

            return bTest;
        }

        /// <summary>
        /// Diese Methode wird benutzt, um auf eine Datei zuzugreifen, die für den benutzten Reader zu groß ist.
        /// Die Datei wird verändert, dann wird ein StreamReader zurückgegeben. 
        /// Dabei wird in der ISY-Testdatei der Namesspace jeder Roottag "Identifikation" und "/Identifikation" 
        /// verändert.
        /// </summary>
        /// <param name="strFile">Die auszulesende Datei</param>
        /// <returns></returns>
        StreamReader modifyFile (string strFile)
        {
            string strLine=null;
            m_strFileChanged = strFile + ".chng.xml";

            try
            {
                // This reader uses code page 28591 (ISO-8859-1), the same encoding as readFile.
                StreamReader streamReaderOrg = new StreamReader(strFile,
                    System.Text.Encoding.GetEncoding(28591));
                StreamWriter streamWriter = new StreamWriter(m_strFileChanged, false);
                string strPack;
                bool bTest = true;
                // The first loop rewrites lines until the first line that holds the opening root
                // tag, and that line is still written. The second loop then looks only for the
                // closing tag.
                while (bTest)
                {
                    strLine = streamReaderOrg.ReadLine();
                    if (strLine == null)
                        break;
                    // The streaming path only rewrites the root tag's default namespace
                    // declaration, not every "xmlns=", so it changes less than the in-memory
                    // readFile path does.
                    strPack = strLine.Replace("<Identifikation ", "<n:Identifikation ");
                    if (!strLine.Equals(strPack))
                    {
                        bTest = false;
                        strPack = strPack.Replace("xmlns=", "xmlns:n=");
                    }
                    streamWriter.WriteLine(strPack);
                }

                if (!bTest)
                {
                    bTest = true;
                    // After the closing tag is replaced, bTest is set to false but this loop keeps
                    // running, so every remaining line is copied and any later "</Identifikation>"
                    // is rewritten too.
                    while (strLine != null)
                    {
                        strLine = streamReaderOrg.ReadLine();
                        if (strLine == null)
                            break;
                        strPack = strLine.Replace("</Identifikation>", "</n:Identifikation>");
                        if (!strLine.Equals(strPack))
                            bTest = false;
                        streamWriter.WriteLine(strPack);
                    }
                }
                streamReaderOrg.Close();
                streamWriter.Close();
                // The caller loads from this reader and never disposes it, so the ".chng.xml" copy
                // stays open and is left next to the source file.
                streamReaderOrg = new StreamReader(m_strFileChanged);
                return streamReaderOrg;
            }
            catch (System.OutOfMemoryException err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message);
                return null;
            }
            catch (Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message);
                return null;
            }
        }

        /// <summary>
        /// Exportiert die Leitungsdaten in eine ISYXMl in der gewünschten Ausgabeversion.
        /// </summary>
        /// <param name="strXmlDatei">Zieldatei für den Export</param>
        /// <param name="iUmfang">Umfang der zu übergebenden Daten</param>
        public bool ExportLeitungsdaten(string strXmlDatei, DatenUmfang iUmfang)
        {
            bool bTest = true;

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.CheckCharacters = true;    // Auf ungültige Zeichen prüfen
            settings.CloseOutput = false;       // Ausgabestrom von XmlWriter nicht automatisch schließen
            settings.ConformanceLevel = ConformanceLevel.Document;
            // Code page 28591 (ISO-8859-1) is used here as well, so output and input use the same
            // single-byte encoding.
            settings.Encoding = System.Text.Encoding.GetEncoding(28591);
            settings.Indent = true;
            settings.IndentChars = "\t";
            settings.NewLineChars = "\r\n";
            settings.NewLineOnAttributes = false;
            settings.OmitXmlDeclaration = false;

            try
            {
                XmlWriter writer = XmlWriter.Create(strXmlDatei, settings);
                writer.WriteStartDocument(true);            // Schreiben des Dokumentstarts
                // The root is written with a default namespace, which readFile and modifyFile turn
                // into a prefix when the file is read back in.
                writer.WriteStartElement("Identifikation", "http://www.ofd-hannover.la/Identifikation");
                writer.WriteElementString("Version", "2006-10");

                m_Admindaten.SetStandardValues();
                bTest = m_Admindaten.WriteIsyXml(writer);

                m_Datenkollektive.SetStandardValues();
                // Each step overwrites bTest, so only the result of the pipe export below decides
                // the return value. The failure of an earlier step is not reported.
                bTest = m_Datenkollektive.WriteIsyXml1(writer);

                CStammdatenType stammdaten = new CStammdatenType(evdaniaSystem);
                stammdaten.SetStandardValues();
                bTest = stammdaten.ExportLeitungsdaten(writer, iUmfang);

                // The data collection output is split in two parts around the master data, so
                // WriteIsyXml2 must run after the pipe export and before the root element is
                // closed.
                m_Datenkollektive.WriteIsyXml2(writer);

                writer.WriteEndElement();

                writer.WriteEndDocument();
                writer.Flush();                             // Buffer in denen die XML-Inhalte gespeichert sind, werden geschrieben
                writer.Close();
            }
            catch (System.Exception err)
            {
                System.Windows.Forms.MessageBox.Show(err.Message);
                return false;
            }
            return bTest;
        }
    }
}
