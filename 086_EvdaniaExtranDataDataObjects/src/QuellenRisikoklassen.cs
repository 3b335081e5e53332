/*
 * Loads the per-source risk-class defaults from a language-specific XML file beside the executing
 * assembly. After deserializing, ReadFromXmlFile gives every class a name built from its location
 * and its source. GetNewInstance then replaces the column headers with four display names.
 * GetQuellen builds a name-keyed dictionary from Quellen on its first non-empty call and then
 * keeps returning it, so Quellen must be complete before that call; later list changes are not
 * picked up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    public class QuellenRisikoklassen
    {
        /// <summary>
        /// Lookup cache filled by GetQuellen; being private, it is not written or read by
        /// XmlSerializer, which handles only public members.
        /// </summary>
        private Dictionary<string, QuelleRisikoklassen> quellenDict = new Dictionary<string, QuelleRisikoklassen>();

        public List<QuelleRisikoklassen> Quellen { get; set; } = new List<QuelleRisikoklassen>();

        public List<string> ColumnNames { get; set; } = new List<string>();

        public QuellenRisikoklassen()
        {
        }

        /// <summary>
        /// Holt das Dictionary mit allen Risikoklassen
        /// </summary>
        public Dictionary<string, QuelleRisikoklassen> GetQuellen()
        {
            // The cache is built only while it is empty, so an empty Quellen list is retried on
            // every call, while a filled cache ignores later additions.
            if (quellenDict.Count == 0)
            {
                // Dictionary.Add throws on a duplicate or null QuellenName, so source names in the
                // file must be unique and present.
                Quellen.ForEach(ent => quellenDict.Add(ent.QuellenName, ent));
            }
            return quellenDict;
        }

        /// <summary>
        /// Initialisiert das Objekt mit den Risikoklassen für den Knotenexport
        /// im Kontext der angegeben Sprache.
        /// </summary>
        public static QuellenRisikoklassen GetNewInstance(string lang)
        {
            //Alle Quellen einlesen
            FileInfo info =
                new FileInfo(Assembly.GetExecutingAssembly().Location);
            // For lang "en" this gives "_en" and the file config\Risikoklassen_en.xml; null or
            // empty selects config\Risikoklassen.xml.
            string langsuff = string.IsNullOrEmpty(lang) ? "" : "_" + lang;
            string confFileName = info.DirectoryName + "\\config\\Risikoklassen" + langsuff + ".xml";
            var ret = ReadFromXmlFile(confFileName);
            // Null means the config file does not exist; a file that exists but fails to parse
            // still yields an object.
            if (ret == null)
            {
                return null;
            }
            // Whatever column names came from the file are discarded, leaving exactly these four
            // headers in this order.
            ret.ColumnNames.Clear();
            ret.ColumnNames.Add(BaseEntity.GetDisplayName<RisikoklasseDO>("Auswirkung"));
            ret.ColumnNames.Add(BaseEntity.GetDisplayName<RisikoklasseDO>("Ort"));
            ret.ColumnNames.Add(BaseEntity.GetDisplayName<RisikoklasseDO>("UeberstauHaeufigkeit"));
            ret.ColumnNames.Add(BaseEntity.GetDisplayName<RisikoklasseDO>("UeberflutHaeufigkeit"));
            return ret;
        }

        /// <summary>
        /// Liest das Objekt für die Risikoklassen aus einer XML-Datei
        /// </summary>
        private static QuellenRisikoklassen ReadFromXmlFile(string fileName)
        {
            if (new System.IO.FileInfo(fileName).Exists)
            {
                XmlSerializer reader =
                    new XmlSerializer(typeof(QuellenRisikoklassen));
                XmlTextReader textReader = new XmlTextReader(fileName);
                // Setting XmlResolver to null keeps the reader from resolving external entities or
                // DTDs referenced by the file.
                textReader.XmlResolver = null;
                // This default object is what is returned when Deserialize throws, because the
                // exception is swallowed; a malformed file therefore gives empty Quellen instead
                // of null.
                QuellenRisikoklassen klassen = new QuellenRisikoklassen();
                try
                {
                    klassen = (QuellenRisikoklassen)reader.Deserialize(textReader);
                }
                catch (Exception)
                {
                }
                // Close runs on both paths, because any exception from Deserialize is already
                // caught above.
                textReader.Close();
                klassen.Quellen.ForEach(quelle =>
                {
                    quelle.Risikoklassen.ForEach(klasse =>
                    {
                        // Overwrites any Name from the file; for Ort "Strasse" and QuellenName
                        // "Schacht" the result is "Strasse (Schacht)".
                        klasse.Name = klasse.Ort +
                            " (" + quelle.QuellenName + ")";
                    });
                });
                return klassen;
            }
            return null;
        }
    }

    [Serializable]
    public class QuelleRisikoklassen
    {
        public string QuellenName { get; set; }

        public string Kommentar { get; set; }

        /// <summary>
        /// Art des Quellenelements
        /// </summary>
        public ERisikoklasse Typ { get; set; }


        /// <summary>
        /// A public field rather than a property, which XmlSerializer still reads and writes; it
        /// starts empty, so the ForEach in ReadFromXmlFile never meets null unless the file sets it
        /// so.
        /// </summary>
        public List<RisikoklasseVorgabe> Risikoklassen = new List<RisikoklasseVorgabe>();
    }

    [Serializable]
    public class RisikoklasseVorgabe
    {
        public const string NamePrefix = "def";
        public string Name { get; set; }

        public string Auswirkung { get; set; }

        /// <summary>
        /// Schadensort
        /// </summary>
        public string Ort { get; set; }

        /// <summary>
        /// Überstauhäufigkeit (1/a)
        /// </summary>
        public double? Ueberstauhaeufigkeit { get; set; }

        /// <summary>
        /// Überflutungshäufigkeit (1/a)
        /// </summary>
        public double? Ueberflutungshaeufigkeit { get; set; }
    }
}
