/*
 * Finds database files of one configured program type in a directory tree and evaluates them into
 * a CSV table with one row per file. The constructor loads the options, and SetVerzeichnis must
 * run before Auswerten because it fills the file list and stores the base directory that relative
 * paths are cut from. Auswerten reads the per-type view configuration and assembles columns from
 * fixed file columns, configured query columns and extra option columns. It takes column types
 * from the first file, fills each row from file metadata and SQL results, and writes everything
 * out. One DirectDatabase instance is reused, opened and closed per file.
 */
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Viewer;

using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.IO.Logger;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Bearbeitet die Massenauswertung.
    /// </summary>
    public class MassenauswertungHelper
    {
        #region fields
        /// <summary>
        /// These names double as DataTable column names and are matched in the switch in Auswerten
        /// to fill file metadata instead of running a query.
        /// </summary>
        internal const string StrDateiname = "Dateiname";
        internal const string StrRelDateipfad = "RelDateipfad";
        private const string StrErstelldatum = "Erstelldatum";
        private const string StrInformation = "Information";
        /// <summary>
        /// Loaded in the constructor; supplies the database type, file extension, recursion flag
        /// and the extra columns used by Auswerten.
        /// </summary>
        private Massenauswertung optionen;
        /// <summary>
        /// Shared by the file scan and the evaluation; each use opens one file and closes it again
        /// in a finally block.
        /// </summary>
        private DirectDatabase directDB;
        /// <summary>
        /// Filled by SetVerzeichnis and iterated by Auswerten, so SetVerzeichnis has to be called
        /// first.
        /// </summary>
        private List<FileInfo> listDBFiles;
        private string errorMessage;
        /// <summary>
        /// Base directory as passed to SetVerzeichnis; its length is cut from each file's directory
        /// to form the RelDateipfad cell.
        /// </summary>
        private string verzeichnis;
        /// <summary>
        /// Deserialized from the config file and passed to UpdateDatabase.OpenUpdated for every
        /// evaluated file.
        /// </summary>
        private Viewdefinition viewDef;
        /// <summary>
        /// Path of the per-type config, set by ReadConfigFile and read a second time by Auswerten.
        /// </summary>
        private string configFileName;
        /// <summary>
        /// Column list built by ReadConfigFile: four fixed columns followed by those read from the
        /// config XML.
        /// </summary>
        private Viewdefinition currentViewDef;

        #endregion fields

        #region events
        /// <summary>
        /// EventHandler für den Fortschritt.
        /// </summary>
        /// <param name="sender">Wer löst den Event aus.</param>
        /// <param name="idbf">Informationen.</param>
        public delegate void FortschrittEventHandler(object sender,
                                                    string idbf);

        /// <summary>
        /// Fortschritt.
        /// </summary>
        public event FortschrittEventHandler FortschrittEvent;
        #endregion events

        #region properties
        /// <summary>
        /// Gets die Fehlermeldung.
        /// </summary>
        /// <value>Die Fehlermeldung.</value>
        public string ErrorMessage
        {
            // Empty after a successful scan; set when the directory is missing or when no file
            // matched the type.
            get { return errorMessage; }
        }
        #endregion properties

        #region private methods
        private void FireFortschrittEvent(string idbf)
        {
            if(FortschrittEvent != null)
            {
                FortschrittEvent(this,
                                 idbf);
            }
        }

        #endregion private methods

        #region public methods
        /// <summary>
        /// Initializes eine neue Instanz der <see cref="MassenauswertungHelper" /> 
        ///  Klasse.
        /// </summary>
        /// <param name="optionenDateiname">Pfad und Name der Konfigurationsdatei.</param>
        public MassenauswertungHelper(string optionenDateiname)
        {
            optionen = Massenauswertung.LoadFromFile(optionenDateiname);
            directDB = new DirectDatabase();
        }

        /// <summary>
        /// Setzt ein Verzeichnisses.
        /// </summary>
        /// <param name="verzeichnis">Das Verzeichnis.</param>
        /// <returns>Anzahl der gefundenen Dateien, ggf. -1</returns>
        public int SetVerzeichnis(string verzeichnis)
        {
            // Uses the type, extension and recursion flag from the loaded options.
            return SetVerzeichnis(verzeichnis,
                                  optionen.Datenbanktyp,
                                  optionen.Extension,
                                  optionen.MitUnterverzeichnissen);
        }

        /// <summary>
        /// Setzt ein Verzeichnisses.
        /// </summary>
        /// <param name="verzeichnis">Das Verzeichnis.</param>
        /// <param name="datenbanktyp">Der zu vergleichende Datenbanktyp.</param>
        /// <param name="dateiExtension">Die Dateiendung der Datenbankdateien.</param>
        /// <param name="mitUnterverzeichnissen">Gibt an, ob Unterverzeichnisse durchsucht werden.</param>
        /// <returns>Anzahl der gefundenen Dateien, ggf. -1</returns>
        public int SetVerzeichnis(string verzeichnis,
                                  string datenbanktyp,
                                  string dateiExtension,
                                  bool mitUnterverzeichnissen)
        {
            // The list and message are reset first, so every call starts a fresh scan, even one
            // that returns early.
            listDBFiles = new List<FileInfo>();
            errorMessage = string.Empty;
            // The field keeps the argument exactly as passed, before the trim below; null is
            // stored as well.
            this.verzeichnis = verzeichnis;
            // Null or blank input returns 0 with an empty message, unlike a missing directory (-1
            // with a message) or a scan without hits (0 with a message).
            if(verzeichnis == null)
            {
                return 0;
            }

            verzeichnis = verzeichnis.Trim();
            if(string.IsNullOrEmpty(verzeichnis))
            {
                return 0;
            }

            if(!Directory.Exists(verzeichnis))
            {
                errorMessage = string.Format(Resources.VerzeichnisNichtGefunden,
                                             verzeichnis);
                return -1;
            }

            DirectoryInfo dir = new DirectoryInfo(verzeichnis);
            // Only the text after the last dot is kept, so ".db" becomes "db" and "a.b.c" becomes
            // "c"; the search pattern then reads "*db".
            if(dateiExtension.Contains("."))
            {
                string[] split = dateiExtension.Split('.');
                if(split != null && split.Length > 0)
                {
                    dateiExtension = split[split.Length - 1];
                }
            }
            FillListDBFilesFromFolder(dir,
                                      datenbanktyp,
                                      dateiExtension,
                                      mitUnterverzeichnissen);
            if(listDBFiles.Count == 0)
            {
                errorMessage = string.Format(Resources.MassenauswertungKeineDateien,
                                             datenbanktyp);
            }

            return listDBFiles.Count;
        }

        /// <summary>
        /// Adds each file in the folder that opens as a database and has a program-info entry whose
        /// Programm equals the requested type, then recurses into subfolders when asked.
        /// </summary>
        private void FillListDBFilesFromFolder(DirectoryInfo directory,
                                              string datenbanktyp,
                                              string dateiExtension,
                                              bool mitUnterverzeichnissen)
        {
            // The pattern adds no dot of its own, so "*db" also matches a name such as "xdb".
            FileInfo[] files = directory.GetFiles("*" + dateiExtension);
            for(int i = 0; i < files.Length; i++)
            {
                try
                {
                    directDB.Open(files[i].FullName);
                    foreach(EvdaniaProgInfo progInfo in directDB.GetProgInfos())
                    {
                        // The break adds a file at most once, even if several program-info entries
                        // match.
                        if(progInfo.Programm.Equals(datenbanktyp))
                        {
                            listDBFiles.Add(files[i]);
                            break;
                        }
                    }
                }
                catch(Exception)
                {
                    // Files that fail to open or read are skipped; the finally block still closes
                    // the connection before the next file is tried.
                    continue;
                }
                finally
                {
                    directDB.Close();
                }
            }

            if(mitUnterverzeichnissen)
            {
                // Any exception from listing or scanning subfolders is caught here and discarded,
                // which ends this folder's subfolder loop without reaching the caller.
                try
                {
                    var allDirs = directory.GetDirectories();
                    if(allDirs.Length > 0)
                    {
                        for(int i = 0; i < allDirs.Length; i++)
                        {
                            FillListDBFilesFromFolder(allDirs[i],
                                                      datenbanktyp,
                                                      dateiExtension,
                                                      mitUnterverzeichnissen);
                        }
                    }
                }
                catch(Exception)
                {
                }
            }
        }

        /// <summary>
        /// Locates the configuration named after the database type in a config folder beside the
        /// executing assembly, deserializes it into viewDef and builds currentViewDef from four
        /// fixed columns plus every Spalte element under /Viewdefinition/Massenauswertung. If the
        /// file does not exist it returns before either field is set.
        /// </summary>
        private void ReadConfigFile()
        {
            var pluginPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var configPath = Path.Combine(pluginPath, "config");

            // For a Datenbanktyp "X" the file name is "X.view.config.xml".
            configFileName = Path.Combine(configPath, optionen.Datenbanktyp + ".view.config.xml");

            Exception ex = null;
            if(!File.Exists(configFileName))
            {
                return;
            }

            string xmlOriginal;
            XmlReader reader = null;
            var xmlDoc = new XmlDocument();
            using(var f = new StreamReader(configFileName))
            {
                var resManager = ConfigRessources.ResourceManager;
                // Display texts are substituted through ConfigRessources before parsing; the same
                // substituted string feeds both the XmlReader and Viewdefinition.Deserialize.
                xmlOriginal = HelperClassGeneral.ReplaceDisplayTexts(f.ReadToEnd(),
                                                                     resManager);
                var settings = new XmlReaderSettings()
                {
                    ConformanceLevel = ConformanceLevel.Auto,
                    IgnoreWhitespace = true,
                    IgnoreComments = true,
                };

                // The reader wraps a StringReader over the string, so it stays usable after the
                // StreamReader is disposed at the end of the using block.
                reader = XmlReader.Create(new StringReader(xmlOriginal),
                                          settings);
            }

            Viewdefinition.Deserialize(xmlOriginal,
                                       out viewDef,
                                       out ex);

            // A new list is built on each call, so repeated runs do not pile up columns.
            currentViewDef = new Viewdefinition();
            currentViewDef.Massenauswertung = new List<ViewdefinitionSpalte>();

            // Dateiname
            ViewdefinitionSpalte spalte = new ViewdefinitionSpalte();
            // Each fixed column gets one expression with an empty value; Auswerten fills these
            // columns by name from the FileInfo when no statement results.
            spalte.Name = StrDateiname;
            spalte.DisplayName = Resources.Dateiname;
            spalte.Abfrage = new List<SingleSqlExpression>()
                                 {
                                     new SingleSqlExpression()
                                         {
                                             Value = string.Empty
                                         }
                                 };
            spalte.Visible = true;
            currentViewDef.Massenauswertung.Add(spalte);
            // RelDateipfad
            spalte = new ViewdefinitionSpalte();
            spalte.Name = StrRelDateipfad;
            spalte.DisplayName = Resources.RelativerDateipfad;
            spalte.Abfrage = new List<SingleSqlExpression>()
                                 {
                                     new SingleSqlExpression()
                                         {
                                             Value = string.Empty
                                         }
                                 };
            spalte.Visible = true;
            currentViewDef.Massenauswertung.Add(spalte);
            // Erstelldatum
            spalte = new ViewdefinitionSpalte();
            spalte.Name = StrErstelldatum;
            spalte.DisplayName = Resources.Erstelldatum;
            spalte.Abfrage = new List<SingleSqlExpression>()
                                 {
                                     new SingleSqlExpression()
                                         {
                                             Value = string.Empty
                                         }
                                 };
            spalte.Visible = true;
            currentViewDef.Massenauswertung.Add(spalte);
            // Information
            spalte = new ViewdefinitionSpalte();
            spalte.Name = StrInformation;
            spalte.DisplayName = Resources.Information;
            spalte.Abfrage = new List<SingleSqlExpression>()
                                 {
                                     new SingleSqlExpression()
                                         {
                                             Value = string.Empty
                                         }
                                 };
            // Information is hidden, so both row passes skip it; Auswerten writes only exception
            // messages into it, and the CSV output still contains it.
            spalte.Visible = false;
            currentViewDef.Massenauswertung.Add(spalte);

            try
            {
                if(reader != null)
                {
                    xmlDoc.Load(reader);
                    // Configured columns follow the four fixed ones, in document order.
                    XmlNodeList nodesSpalte = xmlDoc.SelectNodes("/Viewdefinition/Massenauswertung/Spalte");
                    if(nodesSpalte != null && nodesSpalte.Count > 0)
                    {
                        foreach(XmlNode node in nodesSpalte)
                        {
                            ViewdefinitionSpalte spalteToAdd = new ViewdefinitionSpalte();
                            // A missing Name or DisplayName attribute throws here; the empty catch
                            // below then stops reading, keeping the columns already added.
                            spalteToAdd.Name = node.Attributes["Name"].Value;
                            spalteToAdd.DisplayName = node.Attributes["DisplayName"].Value;
                            spalteToAdd.Abfrage = Evdania.Viewer.Core.SqlHelper.GetSqlStatements(node.ChildNodes);
                            // Visible changes only when the attribute parses as a boolean,
                            // case-insensitively ("false" or "False"); otherwise the value the new
                            // ViewdefinitionSpalte starts with remains.
                            if(node.Attributes["Visible"] != null)
                            {
                                bool visible = true;
                                if(bool.TryParse(node.Attributes["Visible"].Value,
                                                  out visible))
                                {
                                    spalteToAdd.Visible = visible;
                                }
                            }
                            currentViewDef.Massenauswertung.Add(spalteToAdd);
                        }
                    }
                }
            }
            catch(Exception)
            {
            }
            finally
            {
                // Closed in finally so the reader is released whether or not loading succeeded.
                reader?.Close();
            }
        }

        /// <summary>
        /// Massenauswertung durchführen und das Ergebnis als csv-Datei schreiben.
        /// </summary>
        public void Auswerten(string csvDateiname)
        {
            // Rebuilds viewDef and currentViewDef from disk on every call; currentViewDef is used
            // directly below, so the config file for the type must exist.
            ReadConfigFile();

            // Spalten für die Massenauswertung zusammensammeln
            List<ViewdefinitionSpalte> neueSpalten = new List<ViewdefinitionSpalte>();
            // Column order is fixed columns, configured columns, then extra option columns; this
            // one order drives the DataTable, every row and the CSV.
            neueSpalten.AddRange(currentViewDef.Massenauswertung);
            // Neuen Spalten, die in config edit eingegeben wurden, hinzufügen
            foreach (MassenauswertungErweitert mErw in optionen.Erweitert)
            {
                ViewdefinitionSpalte neueSpalte = new ViewdefinitionSpalte();
                neueSpalte.TabellenDisplayName  = mErw.Tabelle;
                neueSpalte.Variablenname        = mErw.Element;
                neueSpalte.DisplayName          = mErw.Spalte;
                neueSpalte.Visible              = true;
                neueSpalte.Name                 = mErw.Name;
                // Extra columns get an empty-valued expression, so in the loops below they are
                // handled like the fixed columns and fall to the default case, leaving their cells
                // empty.
                neueSpalte.Abfrage              = new List<SingleSqlExpression>() { new SingleSqlExpression() { Value = string.Empty } };
                neueSpalte.IsViewSpalte         = mErw.IsViewSpalte;
                neueSpalte.UnitReference        = mErw.UnitReference;
                neueSpalte.Unit                 = mErw.Unit;

                neueSpalten.Add(neueSpalte);
            }

            // Ausgabe als CSV-Datei
            DataTable table = new DataTable();
            table.TableName = Resources.Massenauswertung;
            // Columns are keyed by Name, so names must be unique across all three sources;
            // DataTable rejects a duplicate with an exception.
            foreach (ViewdefinitionSpalte neueSpalte in neueSpalten)
            {
                DataColumn column = new DataColumn();
                column.AllowDBNull = true;
                column.ColumnName = neueSpalte.Name;
                table.Columns.Add(column);
            }

            // count restricts column type detection to the start of the run.
            int count = 1;
            foreach(FileInfo file in listDBFiles)
            {
                // Files removed since the scan are skipped and produce no row.
                if(!file.Exists)
                {
                    continue;
                }

                // For the first existing file, count goes from 1 to 2 while the table is still
                // empty, so column types are read from that file; every later file sees a count of
                // at least 2 or a non-empty table.
                if(count++ < 2 &&
                   table.Rows.Count == 0)
                {
                    // Spaltentypen auslesen
                    try
                    {
                        // Opened through UpdateDatabase with the deserialized view definition,
                        // then closed in finally before the data pass opens it again.
                        UpdateDatabase.OpenUpdated(directDB, file.FullName, viewDef);

                        foreach (var neueSpalte in neueSpalten)
                        {
                            if(!neueSpalte.Visible)
                                continue;

                            string sql;
                            sql = Evdania.Viewer.Core.SqlHelper.GetSuitableSqlStatement(neueSpalte.Abfrage, directDB.DbManagerType);
                            if(string.IsNullOrEmpty(sql))
                            {
                                continue;
                            }

                            DbDataReader reader2 = directDB.ReadSelect(sql);
                            while (reader2.Read())
                            {
                                // DataColumn.DataType can only change while the column holds no
                                // data, which is why this step is tied to an empty table; the type
                                // comes from the first result field.
                                table.Columns[neueSpalte.Name].DataType = reader2.GetFieldType(0);
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        // A failure is logged, and the row for this file is still filled below.
                        Evdania.IO.Logger.Log.Message(exp);
                        count--;
                    }
                    finally
                    {
                        directDB.Close();
                    }
                }

                // Progress is reported with the file name before its row is filled.
                FireFortschrittEvent(file.Name);

                DataRow row = table.NewRow();
                foreach(var neueSpalte in neueSpalten)
                {
                    if(!neueSpalte.Visible)
                        continue;

                    // This pass covers only visible columns without a statement; columns with a
                    // query are left for the database pass below.
                    string statement;
                    statement = Evdania.Viewer.Core.SqlHelper.GetSuitableSqlStatement(neueSpalte.Abfrage, directDB.DbManagerType);
                    if (!string.IsNullOrEmpty(statement))
                    {
                        // Spalten mit Abfrage werden in dieser Phase ignoriert
                        continue;
                    }

                    switch(neueSpalte.Name)
                    {
                        case StrDateiname:
                            row[neueSpalte.Name] = file.Name;
                            continue;
                        case StrRelDateipfad:
                            string relPath = string.Empty;
                            // With verzeichnis "C:\Daten" and a file in "C:\Daten\A\B", relPath is
                            // "\A\B"; a file directly in the base directory gets an empty string.
                            if(file.DirectoryName.Length > verzeichnis.Length)
                            {
                                relPath = file.DirectoryName.Substring(verzeichnis.Length,
                                                                       file.DirectoryName.Length - verzeichnis.Length);
                            }
                            row[neueSpalte.Name] = relPath;
                            continue;
                        case StrErstelldatum:
                            // FileInfo.CreationTime is the local creation time and is stored as a
                            // DateTime.
                            row[neueSpalte.Name] = file.CreationTime;
                            continue;
                        default:
                            break;
                    }
                }

                #region Datenbank prüfen
                try
                {
                    // The file is opened again; each visible column with a statement receives the
                    // first field of the last row its query returns.
                    UpdateDatabase.OpenUpdated(directDB, file.FullName, viewDef);

                    foreach (var neueSpalte in neueSpalten)
                    {
                        if (!neueSpalte.Visible)
                            continue;

                        string sql;
                        sql = Evdania.Viewer.Core.SqlHelper.GetSuitableSqlStatement(neueSpalte.Abfrage, directDB.DbManagerType);
                        if (string.IsNullOrEmpty(sql))
                        {
                            continue;
                        }

                        DbDataReader reader = directDB.ReadSelect(sql);
                        if (reader != null)
                        {
                            object fieldValue = null;
                            while (reader.Read())
                            {
                                // GetValue returns the field in its own type, so non-string
                                // fields are kept as well.
                                fieldValue = reader.GetValue(0);
                            }

                            // Null results and values whose text is empty leave the cell as
                            // DBNull.
                            if (fieldValue != null && fieldValue.ToString().Length > 0)
                            { 
                                row[neueSpalte.Name] = fieldValue;
                            }
                        }
                    }
                }
                catch (Exception exp)
                {
                    Log.Message(exp);
                    string message = exp.Message;
                    if(message.Contains("\r\n"))
                    {
                        //-> Multistring, daher \r\n ersetzen
                        message = message.Replace("\r\n", " ");
                    }
                    // Any failure puts the message into the hidden Information column; cells
                    // already set for this file stay, and the row is still added.
                    row[StrInformation] = message;
                }
                finally
                {
                    directDB.Close();
                }
                #endregion Datenbank prüfen

                table.Rows.Add(row);
            }

            #region xmlDocument aufbauen
            // The config file is read and substituted again into a separate XmlDocument, which the
            // following region edits in memory.
            XmlDocument configFile = new XmlDocument();
            using(var f = new StreamReader(configFileName))
            {
                var resManager = ConfigRessources.ResourceManager;
                var xmlOriginal = HelperClassGeneral.ReplaceDisplayTexts(f.ReadToEnd(),
                                                                         resManager);
                var settings = new XmlReaderSettings()
                {
                    ConformanceLevel = ConformanceLevel.Auto,
                    IgnoreWhitespace = true,
                    IgnoreComments = true,
                };

                XmlReader reader = XmlReader.Create(new StringReader(xmlOriginal),
                                          settings);

                configFile.Load(reader);
            }

            XmlNode include = null;
            if(configFile != null)
            {
                XmlNode viewdefinitionNode = configFile.SelectSingleNode("/Viewdefinition");
                XmlNodeList nodeList = configFile.SelectNodes("/Viewdefinition/Include");
                foreach(XmlNode node in nodeList)
                {
                    bool embedded = true;
                    // Embedded defaults to true; any other attribute value turns it off, including
                    // "True", because the comparison is case-sensitive.
                    if(node.Attributes["Embedded"] != null &&
                       node.Attributes["Embedded"].Value != "true")
                    {
                        embedded = false;
                    }

                    XmlDocument docInclude = ConfigFile.OpenXML(node.InnerText,
                                                                embedded,
                                                                false);

                    // Top-level children of each include are appended to the root, so
                    // SelectSingleNode below returns the file's own Massenauswertung element when
                    // it has one.
                    foreach(XmlNode childNode in docInclude.DocumentElement.ChildNodes)
                    {
                        XmlNode importedNode = configFile.ImportNode(childNode,
                                                                     true);
                        viewdefinitionNode.AppendChild(importedNode);
                    }
                }

                include = configFile.SelectSingleNode("/Viewdefinition/Massenauswertung");
            }

            // Merging runs only when a Massenauswertung element with at least one child exists;
            // that first child is both the insertion point and the template for new column nodes.
            var referenceNode = include?.FirstChild;
            if(include != null && referenceNode != null)
            foreach (var neueSpalte in neueSpalten)
            {
                bool found = false;
                // Beim Auslesen der XML-Datei einlesen, welche Spalten sichtbar sein sollen
                foreach(XmlNode node in include.ChildNodes)
                {
                    // A column matches an existing node by Name, and only that node's Visible
                    // attribute is written, as "True" or "False" from bool.ToString.
                    if(node.Attributes["Name"].Value.Equals(neueSpalte.Name))
                    {
                        if(node.Attributes["Visible"] == null)
                        {
                            XmlAttribute newAttr = configFile.CreateAttribute("Visible");
                            node.Attributes.Append(newAttr);
                        }
                        node.Attributes["Visible"].Value = neueSpalte.Visible.ToString();
                        found = true;
                        break;
                    }
                }

                if(!found)
                {
                    // Neue Spalte aus dem Programm hinzugefuegt
                    string xmlString = neueSpalte.Serialize();
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(xmlString);
                    XmlNode newSpalte = doc.SelectSingleNode("ViewdefinitionSpalte");
                    if(newSpalte != null)
                    {
                        XmlNode attributeSpalte = include.FirstChild.Clone(); // Attributes auslesen von existierenden Spalte

                        // Attributes einfuegen
                        List<string> newAttributeNames = new List<string>();
                        foreach(XmlAttribute attr in newSpalte.Attributes)
                        {
                            newAttributeNames.Add(attr.Name);
                            if(attributeSpalte.Attributes[attr.Name] != null)
                                attributeSpalte.Attributes[attr.Name].Value = attr.Value;
                            else
                            {
                                // Namespace declarations produced by serialization are not copied.
                                if (!attr.Name.StartsWith("xmlns:"))
                                {
                                    XmlAttribute newAttr = configFile.CreateAttribute(attr.Name);
                                    newAttr.Value = attr.Value;
                                    attributeSpalte.Attributes.Append(newAttr);
                                }
                            }
                        }
                        // Attributes missing from the serialized column are removed, and i steps
                        // back after each removal because the collection shifts: with [Name, Foo,
                        // DisplayName], Foo is removed at index 1 and DisplayName is then checked
                        // at index 1.
                        int i = 0;
                        do
                        {
                            XmlAttribute attr = attributeSpalte.Attributes[i++];
                            if(!newAttributeNames.Contains(attr.Name))
                            {
                                attributeSpalte.Attributes.Remove(attr); // nicht verwendetete Attributes entfernen
                                i--;
                            }
                        }
                        while(i < attributeSpalte.Attributes.Count);

                        // New nodes go before the existing first child, so added columns come
                        // before the configured ones in the edited document.
                        include.InsertBefore(attributeSpalte,
                                             referenceNode);
                    }
                }
            }
            #endregion xmlDocument

            // Daten in CSV-Datei schreiben
            CSVWriter writer = new CSVWriter(csvDateiname);
            // The header uses DisplayName and the cells are looked up by Name, for every column
            // including hidden ones.
            foreach(var neueSpalte in neueSpalten)
            {
                 writer.Write(neueSpalte.DisplayName);
            }
            writer.NextLine();
            foreach(DataRow data in table.Rows)
            {
                foreach(var neueSpalte in neueSpalten)
                {
                    writer.Write(data[neueSpalte.Name]);
                }
                writer.NextLine();
            }
            // Flushed before closing so buffered output reaches the file.
            writer.Flush();
            writer.Close();
        }

        #endregion public methods
    }
}
