/*
 * Serializes a CompanyData object to an XML file, either at a path the caller gives or at the
 * installed path that CompanyDataReader reads from, so data written by WriteInstalled is what
 * ReadInstalled later returns. Write checks its arguments, creates a missing directory, then
 * writes indented UTF-8 XML.
 */
namespace Evdania.Util.CompanyData.Access
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;
    using Evdania.Util.CompanyData;

    /// <summary>
    /// Schreibt <see cref="CompanyData"/> in XML-Dateien.
    /// </summary>
    public sealed class CompanyDataWriter
    {
        /// <summary>
        /// Schreibt Firmendaten in die Standarddatei im gemeinsamen Anwendungsdatenverzeichnis.
        /// </summary>
        /// <param name="data">Zu schreibende Firmendaten.</param>
        public void WriteInstalled(CompanyData data)
        {
            // Uses the reader's path so that both classes agree on a single location.
            this.Write(CompanyDataReader.InstalledDataFilePath, data);
        }

        /// <summary>
        /// Schreibt Firmendaten in eine XML-Datei.
        /// </summary>
        /// <param name="filePath">Zielpfad.</param>
        /// <param name="data">Zu schreibende Firmendaten.</param>
        public void Write(string filePath, CompanyData data)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                throw new ArgumentException(Properties.Resources.CompanyDataFilePathRequired, nameof(filePath));
            }

            if (data == null)
            {
                throw new ArgumentNullException(nameof(data), Properties.Resources.CompanyDataRequired);
            }

            // For a bare file name such as "Firmendaten.xml" this is empty, so no directory is
            // created and the file goes to the current directory.
            string directoryPath = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            // UTF8Encoding(false) leaves out the byte order mark, while the XML declaration is
            // still written.
            XmlWriterSettings settings = new XmlWriterSettings
            {
                Encoding = new UTF8Encoding(false),
                Indent = true,
                OmitXmlDeclaration = false
            };
            XmlSerializer serializer = new XmlSerializer(typeof(CompanyData));

            // Creating the writer from a path replaces an existing file, and disposing it flushes
            // and closes the file.
            using (XmlWriter writer = XmlWriter.Create(filePath, settings))
            {
                serializer.Serialize(writer, data);
            }
        }
    }
}
