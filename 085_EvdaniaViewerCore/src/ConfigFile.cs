using System;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Xml;
using Evdania.Extran.Database;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Liest die Konfigurationsdateien des Viewers (&lt;Programm&gt;.view.config.xml, Berichte, Includes): aus dem
    /// Konfigurationsverzeichnis, aus dem Einstellungsverzeichnis des Benutzers (eigene Dateien) oder als
    /// eingebettete Ressource.
    /// </summary>
    public static class ConfigFile
    {
        private static string pathConfigfiles;

        /// <summary>
        /// Verzeichnis der XSD- und Konfigurationsdateien; ohne Angabe das Programmverzeichnis.
        /// </summary>
        public static string PathConfigfiles
        {
            get { return string.IsNullOrEmpty(pathConfigfiles) ? AppDomain.CurrentDomain.BaseDirectory : pathConfigfiles; }
            set { pathConfigfiles = value; }
        }

        /// <summary>
        /// Öffnet eine XML-Datei: eingebettet (Ressource Evdania.Viewer.Core.&lt;Name&gt;), als eigene Datei aus dem
        /// Einstellungsverzeichnis oder aus dem Konfigurationsverzeichnis. Null, wenn es sie nicht gibt.
        /// </summary>
        public static XmlDocument OpenXML(string dateiname, bool embedded, bool custom = false)
        {
            XmlDocument xmlDoc = new XmlDocument();
            if (embedded)
            {
                Stream strm = Assembly.GetExecutingAssembly().GetManifestResourceStream("Evdania.Viewer.Core." + dateiname);
                if (strm == null)
                {
                    return null;
                }

                using (strm)
                {
                    xmlDoc.Load(strm);
                }

                return xmlDoc;
            }

            string pfad = Path.IsPathRooted(dateiname)
                ? dateiname
                : Path.Combine(custom ? Einstellungen.SaveDirectory : PathConfigfiles, dateiname);
            if (!File.Exists(pfad))
            {
                return null;
            }

            xmlDoc.Load(pfad);
            return xmlDoc;
        }

        /// <summary>
        /// Öffnet eine Konfigurationsdatei und bettet ihre Include-Fragmente (/Viewdefinition/Include) ein.
        /// </summary>
        public static XmlDocument OpenXMLWithInclude(string dateiname, bool embedded)
        {
            XmlDocument doc = OpenXML(dateiname, embedded);
            if (doc == null || doc.DocumentElement == null)
            {
                return doc;
            }

            foreach (XmlNode docInclude in doc.SelectNodes("/Viewdefinition/Include"))
            {
                bool includeEmbedded = docInclude.Attributes["Embedded"] == null || docInclude.Attributes["Embedded"].Value == "true";
                XmlDocument docInhalt = OpenXML(docInclude.InnerText, includeEmbedded) ?? OpenXML(docInclude.InnerText, !includeEmbedded);
                if (docInhalt == null)
                {
                    continue;
                }

                foreach (XmlNode node in docInhalt.DocumentElement.ChildNodes)
                {
                    doc.DocumentElement.AppendChild(doc.ImportNode(node, true));
                }
            }

            return doc;
        }

        /// <summary>
        /// Liest die Viewdefinition eines Programms (&lt;progname&gt;.view.config.xml) in den Viewmodus: Konfiguration,
        /// Archiv-Ein- und -Ausgaben, ausgeblendete Klassen, Einheitenreferenzen und Tooltips. Ohne Datenbank
        /// (db null) wird nur die Konfiguration gelesen.
        /// </summary>
        public static void ReadConfig(DirectDatabase db, ViewModus modus, string progname)
        {
            try
            {
                XmlDocument doc = OpenXMLWithInclude(string.Format("{0}.view.config.xml", progname), false);
                if (doc == null)
                {
                    return;
                }

                modus.Config = doc;
                if (db == null || !db.IsOpen)
                {
                    return;
                }

                ReadList(db, doc.SelectSingleNode("/Viewdefinition/Archiv/Input"), modus.ArchivInput);
                ReadList(db, doc.SelectSingleNode("/Viewdefinition/Archiv/Output"), modus.ArchivOutput);

                foreach (XmlNode visible in doc.SelectNodes("/Viewdefinition/InvisibleKlasse"))
                {
                    string str = null;
                    try
                    {
                        // A query that fails or returns nothing adds no invisible class.
                        str = Convert.ToString(db.ReadSingleValue(visible.InnerText));
                    }
                    catch
                    {
                    }

                    if (!string.IsNullOrEmpty(str))
                    {
                        modus.InvisibleKlassen.Add(str);
                    }
                }

                foreach (XmlNode unit in doc.SelectNodes("/Viewdefinition/UnitReference"))
                {
                    modus.AddUnitReference(unit, db);
                }

                modus.AddTooltips(doc, db);
            }
            catch (Exception exc)
            {
                Logger.Log.Message(exc);
            }
        }

        private static void ReadList(DirectDatabase db, XmlNode sqlNode, System.Collections.Generic.List<string> liste)
        {
            if (sqlNode == null)
            {
                return;
            }

            DbDataReader reader = db.ReadSelect(sqlNode.InnerText);
            while (reader.Read())
            {
                liste.Add(reader.GetString(0));
            }

            reader.Close();
        }
    }
}
