namespace Evdania.Util.CompanyData.Access
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Xml;
    using System.Xml.Serialization;
    using Evdania.Util.CompanyData;
    using Evdania.Util.Core;

    /// <summary>
    /// Liest <see cref="CompanyData"/> aus eingebetteten Vorlagen und installierten XML-Dateien.
    /// </summary>
    public sealed class CompanyDataReader
    {
        private const string ResourceName = "Evdania.Util.CompanyData.company-data.xml";
        private const string DataDirectoryName = "Firmendaten";
        private const string DataFileName = "Firmendaten.xml";

        /// <summary>
        /// Standardverzeichnis fuer installierte Firmendaten im gemeinsamen Anwendungsdatenverzeichnis.
        /// </summary>
        public static string InstalledDataDirectory => Path.Combine(SpecialPath.CommonApplicationDataDir, DataDirectoryName);

        /// <summary>
        /// Standardpfad fuer die installierte Firmendaten-XML.
        /// </summary>
        public static string InstalledDataFilePath => Path.Combine(InstalledDataDirectory, DataFileName);

        /// <summary>
        /// Liest die installierten Firmendaten aus dem gemeinsamen Anwendungsdatenverzeichnis.
        /// </summary>
        /// <returns>Die gelesenen Firmendaten.</returns>
        public CompanyData ReadInstalled()
        {
            return this.Read(InstalledDataFilePath);
        }

        /// <summary>
        /// Liest die Standardfirmendaten aus der eingebetteten XML-Ressource.
        /// </summary>
        /// <returns>Die standardisierten Firmendaten.</returns>
        public CompanyData ReadEmbedded()
        {
            // The resource is looked up in the assembly that defines CompanyData, not in this
            // access assembly, so the template must be embedded there under exactly ResourceName.
            using (Stream stream = typeof(CompanyData).GetTypeInfo().Assembly.GetManifestResourceStream(ResourceName))
            {
                // GetManifestResourceStream returns null rather than throwing when the name does
                // not match.
                if (stream == null)
                {
                    throw new InvalidOperationException(Properties.Resources.EmbeddedCompanyDataResourceNotFound);
                }

                return Deserialize(stream);
            }
        }

        /// <summary>
        /// Liest Firmendaten aus einer XML-Datei.
        /// </summary>
        /// <param name="filePath">Pfad zur XML-Datei.</param>
        /// <returns>Die gelesenen Firmendaten.</returns>
        public CompanyData Read(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentException(Properties.Resources.CompanyDataFilePathRequired, nameof(filePath));
            }

            // A missing file surfaces as FileNotFoundException or DirectoryNotFoundException from
            // File.OpenRead; there is no fallback to the embedded template.
            using (FileStream stream = File.OpenRead(filePath))
            {
                return Deserialize(stream);
            }
        }

        private static CompanyData Deserialize(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(CompanyData));
            // DTDs are rejected and no resolver is set, so the file cannot pull in external
            // entities or documents; a DOCTYPE makes reading fail.
            XmlReaderSettings settings = new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Prohibit,
                XmlResolver = null
            };

            using (XmlReader reader = XmlReader.Create(stream, settings))
            {
                // Throws InvalidOperationException when the XML does not match the CompanyData
                // shape.
                return (CompanyData)serializer.Deserialize(reader);
            }
        }
    }
}
