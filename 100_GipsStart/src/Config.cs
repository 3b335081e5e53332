/*
 * Loads the launcher's XML configuration and turns its version entries into two lists of CAD
 * program versions: every visible entry, and only those whose registry entry names an install
 * location. The constructor first makes sure a per-machine copy of the config exists, copying the
 * template shipped under the startup folder if needed. It then parses that copy in ReadConfigFile,
 * which stores the document and namespace manager that Read, GetStart and SetStart all use
 * afterwards. If parsing yields no visible entry, the copy is replaced from the template and read
 * once more. SetStart writes the chosen start version back into the same document and saves it to
 * the per-machine copy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;

namespace Gips.Start
{
    /// <summary>
    /// Constructed once at startup; a GipsStartException from a missing template, a missing node or
    /// empty node text propagates out of the constructor.
    /// </summary>
    internal class Config
    {
        /// <summary>
        /// Document loaded by ReadConfigFile; GetStart and SetStart query and edit it in place, so
        /// they need a successful construction first.
        /// </summary>
        private XmlDocument m_XmlDocument;
        private XmlNamespaceManager m_NsManager;

        private const string ProductName = "GIPS";
        private const string CompanyName = "evdania";
        private const string CONFIGFILE = "Gips.Start.config.xml";
        /// <summary>
        /// Version of the assembly holding this class; only its first two parts go into the
        /// per-machine folder name.
        /// </summary>
        private static Version ProductVersion = Assembly.GetAssembly(typeof(Config)).GetName().Version;

        /// <summary>
        /// Check if xml file exists in local application directory.
        /// </summary>
        /// <param name="force">If true, the file will be deleted and copied from the appilication directory</param>
        /// <returns></returns>
        private string CheckCopyConfigFile(bool force)
        {
            var CommonApplicationData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string localAppPath = Path.Combine(
                $"{CommonApplicationData}\\{CompanyName}\\{ProductName}\\{ProductVersion.ToString(2)}", CONFIGFILE);

            // Without force an existing copy is kept as it is, so defaults saved by SetStart
            // survive restarts.
            if (!force && File.Exists(localAppPath))
            {
                return localAppPath;
            }

            // With force the copy is deleted first, because File.Copy below does not overwrite an
            // existing target and would throw.
            if (force && File.Exists(localAppPath))
                File.Delete(localAppPath);

            // The template is looked up in the config subfolder of the executable's folder;
            // without it no copy can be made and construction fails.
            string templateFile = Path.Combine(Path.Combine(Application.StartupPath, "config"), CONFIGFILE);
            if (!File.Exists(templateFile))
                throw new GipsStartException($"Xmlfile {templateFile} not found.");

            // Creates the whole versioned folder chain if needed; folders that already exist are
            // left alone.
            Directory.CreateDirectory(Path.GetDirectoryName(localAppPath));
            File.Copy(templateFile, localAppPath);
            if (!File.Exists(localAppPath))
                throw new GipsStartException($"Xmlfile {localAppPath} not found.");

            return localAppPath;
        }

        /// <summary>
        /// Backup xml file if write terminates with an exception
        /// </summary>
        /// <param name="filename"></param>
        private void CreateBackup(string filename)
        {
            try
            {
                // Writes a .bak file next to the given file; any failure, including an already
                // existing .bak, is swallowed so the caller never sees it.
                File.Copy(filename, Path.ChangeExtension(filename, "bak"));
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// This object is a list of initial defined autocad versions in xml file Gips.Start.config.xml
        /// which are available (fully installed) on the current operation system.
        /// From these versions a better skilled user than me can select via "/v 2012" or even put into
        /// the shortcut along with the file to open latter.
        /// </summary>
        private ACVersions m_acversions = new ACVersions();

        /// <summary>
        /// List of autocad versions which may run this software
        /// </summary>
        internal List<string> m_ListPossibleACVersions = new List<string>();

        /// <summary>
        /// Constructor, call in main startup
        /// </summary>
        public Config()
        {
            // Alle Versionen, nachdem geladen wurde
            AllACVersions = new ACVersions();

            // The same path is returned whether or not a copy was made, so the retry below can
            // reread localconfigfile after the forced copy.
            string localconfigfile = CheckCopyConfigFile(false);
            ReadConfigFile(localconfigfile);
            // Zero visible entries, for example all hidden or dropped by the language filter,
            // trigger one re-copy and a second read; an empty result after that is not treated as
            // an error here.
            if (AllACVersions.Count == 0)
            {
                CheckCopyConfigFile(true);
                ReadConfigFile(localconfigfile);
            }
        }

        /// <summary>
        /// Replaces the document and namespace manager on every call and then runs Read, which
        /// appends to the version lists rather than clearing them.
        /// </summary>
        private void ReadConfigFile(string strFile)
        {
            string strNameSpace = @"http://www.tempuri.org/";
            string strNameSpacePrefix = @"n";
            XmlReaderSettings setting = new XmlReaderSettings();

            using (XmlReader reader = XmlReader.Create(strFile, setting))
            {
                m_XmlDocument = new XmlDocument();
                m_NsManager = new XmlNamespaceManager(m_XmlDocument.NameTable);
                m_NsManager.AddNamespace(strNameSpacePrefix, strNameSpace);
                m_XmlDocument.Load(reader);
                Read();
            }
        }

        private void Read()
        {
            // Selects every Version element; an empty result throws below, so a config without
            // version entries stops construction.
            XmlNodeList acversions = m_XmlDocument.SelectNodes($"/Gipsstartdefinition/Autodesk/Acad/Versions/Version", m_NsManager);
            if (acversions.Count > 0)
            {
                foreach (XmlNode acversion in acversions)
                {
                    var language = acversion.Attributes.GetNamedItem("Language")?.Value;
                    // An entry is used only when Visible is exactly "True". The language test
                    // keeps entries without a Language attribute or with "de", and others only
                    // when ShowOnlyGermanCad is false; for example Language="en" is dropped when
                    // the installed, current and UI cultures all start with "de".
                    if (acversion.Attributes.GetNamedItem("Visible")?.Value == "True" &&
                        (language == null || language == "de" || !Program.ShowOnlyGermanCad))
                    {
                        // RegPath and RegKey are required: GetNodeValue throws if either node is
                        // missing or empty, before the registry is even read.
                        string ADregPath = GetNodeValue(acversion.SelectSingleNode("./RegPath", m_NsManager));
                        string ADregKey = GetNodeValue(acversion.SelectSingleNode("./RegKey", m_NsManager));
                        // Opened under HKEY_LOCAL_MACHINE; a missing key gives null, which leaves
                        // the entry only in AllACVersions, marked not startable.
                        RegistryKey ADkey = Registry.LocalMachine.OpenSubKey(ADregPath);

                        string name = GetNodeValue(acversion.SelectSingleNode("./Name", m_NsManager));
                        string nickname = GetNodeValue(acversion.SelectSingleNode("./Nickname", m_NsManager));

                        // In jedem Fall fügen wir den Namen zur Liste der benötigten Programme hinzu
                        m_ListPossibleACVersions.Add(name);

                        // In jedem Fall fügen wir das Programm zu AllVersions hinzu
                        var av = new ACVersion()
                        {
                            Name = name,
                            Nickname = nickname,
                            IsStartable = false,
                        };
                        // Every visible entry reaches AllACVersions, which feeds the selection
                        // window, whether or not the program is installed.
                        AllACVersions.Add(av);

                        if (ADkey != null)
                        {
                            // The registry value is taken as the install location; a non-string
                            // value yields a null Location through the as cast.
                            object acadPath = ADkey.GetValue(ADregKey);
                            if (acadPath != null)
                            {
                                av.Location = acadPath as string;
                                foreach (XmlNode parameter in acversion.SelectNodes($"./AdditionalParameters/Parameter", m_NsManager))
                                {
                                    av.AdditionalParameter.Add(GetNodeValue(parameter));
                                }

                                // Libraries and start commands are only demanded for entries found
                                // in the registry; such an entry without either aborts the whole
                                // configuration load.
                                XmlNodeList gipslibaryNodes = acversion.SelectNodes($"./Gips/Libarys/Libary", m_NsManager);
                                if (gipslibaryNodes.Count == 0)
                                    throw new GipsStartException($"Configuration error : No GIPS libarys in node from "+av.Name+".");
                                foreach (XmlNode node in gipslibaryNodes)
                                {
                                    // Each library path is resolved against the executable's
                                    // folder; Path.Combine returns the second part unchanged when
                                    // it is already rooted.
                                    av.GipsLibarys.Add(Path.Combine(Application.StartupPath, GetNodeValue(node)));
                                }
                                XmlNodeList gipscommandNodes = acversion.SelectNodes($"./Gips/Commands/Command", m_NsManager);
                                if (gipscommandNodes.Count == 0)
                                    throw new GipsStartException($"Configuration error : No StartCommands in node from " + av.Name + ".");
                                foreach (XmlNode node in gipscommandNodes)
                                {
                                    av.StartCommands.Add(GetNodeValue(node));
                                }
                                // IsStartable depends on the program file existing at the path the
                                // version derives, so m_acversions can hold registered but
                                // non-startable entries.
                                av.IsStartable = File.Exists(av.FullAutoDeskProgramPath);
                                m_acversions.Add(av);
                            }
                        }
                    }
                }
            }
            else
            {
                throw new GipsStartException($"Configuration error : No ACAD Versions available in xml document.");
            }
        }

        public List<string> ListPossibleACVersions
        => m_ListPossibleACVersions;

        /// <summary>
        /// Returns truly available/startable autocad versions on the current machine
        /// </summary>
        internal ACVersions ACVersions
        => m_acversions;

        internal ACVersions AllACVersions { get; set; }

        /// <summary>
        /// Returns the node's text and turns both a missing node and empty text into a
        /// GipsStartException, so every lookup in Read that uses it is mandatory.
        /// </summary>
        private static string GetNodeValue(XmlNode node)
        {
            if (node != null)
            {
                if (string.IsNullOrEmpty(node.InnerText))
                {
                    throw new GipsStartException($"Configuration error : Node {node.OuterXml} has no value");
                }
                return node.InnerText;
            }
            throw new GipsStartException($"Configuration error : A required node in the xml document doesn't exist");
        }

        /// <summary>
        /// Returns the currently configured version to use on demand
        /// </summary>
        /// <returns></returns>
        public string GetStart()
        {
            // Returns the stored start nickname, or an empty string when the Start element is
            // absent; callers treat both cases as no default.
            XmlNode node = m_XmlDocument.SelectSingleNode($"/Gipsstartdefinition/Start", m_NsManager);
            if (node != null)
                return node.InnerText;
            return "";
        }

        /// <summary>
        /// Set a new version to start nex time
        /// </summary>
        /// <returns></returns>
        public bool SetStart(string acadVersion)
        {
            // Only a nickname from the registered versions (m_acversions, not AllACVersions) is
            // accepted; "none" clears the default by storing empty text.
            if (acadVersion != "none")
            {
                if (m_acversions.Find(ent => ent.Nickname == acadVersion) == null)
                    return false;
            }
            else
            {
                acadVersion = "";
            }
            // Returns false without saving when the Start element does not exist; this method
            // never creates it.
            XmlNode node = m_XmlDocument.SelectSingleNode($"/Gipsstartdefinition/Start", m_NsManager);
            if (node == null)
                return false;
            node.InnerText = acadVersion;
            // The save target is resolved again; if the copy was removed meanwhile, the template
            // is copied first and then overwritten by this document.
            string localconfigfile = CheckCopyConfigFile(false);
            m_XmlDocument.Save(localconfigfile);
            return true;
        }
    }
}
