/*
 * Loads a report definition: the main config file is opened through ConfigFile.OpenXML, the
 * top-level children of each /Bericht/Include file are appended to the root, and the merged XML is
 * deserialized into a Bericht with XmlSerializer. The merged document is also returned through
 * docConfigFile. Missing files are reported through message instead of being thrown.
 */
using Evdania.Viewer.Core.Report;
using Evdania.Viewer.Core.Properties;

using Evdania.IO;
using Evdania.IO.Logger;

using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Konfiguration des Berichts.
    /// </summary>
    public class ReportConfig
    {
        #region public methods
        /// <summary>
        /// Gets die Berichtsdefintion aus der config-Datei.
        /// </summary>
        /// <param name="configFile">Pfad und Namen der Konfigurationsdatei.</param>
        /// <param name="custom">Custom Verzeichnis.</param>
        /// <param name="docConfigFile">Das erzeugte XmlDokument (geöffnet ist die config-Datei mit den includes).</param>
        /// <param name="message">Fehlermeldung.</param>
        /// <returns>Die ausgelesene Berichtsdefintion aus der config-Datei.</returns>
        public static Bericht GetBericht(string configFile,
                                         bool custom,
                                          out XmlDocument docConfigFile,
                                          out string message)
        {
            Bericht bericht = null;
            message = string.Empty;

            // The main file is opened with embedded set to false and the caller's custom flag;
            // includes below use their own embedded flag and custom false.
            docConfigFile = ConfigFile.OpenXML(configFile,
                                               false,
                                               custom);

            if(docConfigFile != null)
            {
                XmlNode berichtNode = docConfigFile.SelectSingleNode("/Bericht");
                XmlNodeList nodeList = docConfigFile.SelectNodes("/Bericht/Include");

                foreach(XmlNode node in nodeList)
                {
                    bool embedded = true;
                    // Embedded stays true unless the attribute exists with a value other than the
                    // exact string "true".
                    if(node.Attributes["Embedded"] != null &&
                       node.Attributes["Embedded"].Value != "true")
                    {
                        embedded = false;
                    }

                    XmlDocument docInclude = null;
                    // An exception while opening an include is logged and then treated like a
                    // missing include.
                    try
                    {
                        docInclude = ConfigFile.OpenXML(node.InnerText,
                                                        embedded,
                                                        false);
                    }
                    catch(Exception exp)
                    {
                        Log.Message(exp);
                    }

                    if(docInclude == null)
                    {
                        // message is overwritten for each missing include, so after several
                        // failures it names only the last one; the remaining includes are still
                        // processed.
                        message = string.Format(Resources.IncludeNotFound, node.InnerText);
                        Log.Message(message);
                        continue;
                    }

                    foreach(XmlNode childNode in docInclude.DocumentElement.ChildNodes)
                    {
                        XmlNode importedNode = docConfigFile.ImportNode(childNode,
                                                                     true);
                        berichtNode.AppendChild(importedNode);
                    }
                }

                // Deserializing the merged OuterXml makes included elements part of the Bericht;
                // XmlSerializer throws InvalidOperationException when the XML does not fit the
                // type, and this method does not catch it.
                XmlTextReader reader = new XmlTextReader(new StringReader(docConfigFile.OuterXml));
                XmlSerializer serializer = new XmlSerializer(typeof(Bericht));
                bericht = serializer.Deserialize(reader) as Bericht;
            }
            else
            {
                // When the main file cannot be opened, both bericht and docConfigFile come back
                // null.
                message = string.Format(Resources.BerichtConfigFehlt,
                                         configFile,
                                         configFile);
            }

            return bericht;
        }

        #endregion public methods
    }
}
