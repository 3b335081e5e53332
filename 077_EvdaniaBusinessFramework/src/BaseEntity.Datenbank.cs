using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Evdania.Extran.Database;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Schema der Modell- und Ergebnisdatenbank: eine Tabelle je Klasse mit dem Datenbankattribut (DBModel oder
    /// ResultOutput), Spalten aus den so markierten Eigenschaften.
    /// </summary>
    public abstract partial class BaseEntity
    {
        /// <summary>
        /// Klassen mit dem Attribut und ihr Tabellenname; Klassen, die sich eine Tabelle teilen, zählen einmal.
        /// </summary>
        internal static List<KeyValuePair<string, Type>> TablesOf<DBAttributeTyp>() where DBAttributeTyp : DBAttribute
        {
            var result = new List<KeyValuePair<string, Type>>();
            foreach (Type te in EvdaniaSystem.AssembliesWithDatabaseAttributes().SelectMany(a => a.GetTypes()))
            {
                if (!te.IsClass || te.IsAbstract)
                {
                    continue;
                }
                var att = te.GetCustomAttributes(typeof(DBAttributeTyp), false).OfType<DBAttribute>().FirstOrDefault();
                if (att != null && result.All(t => !string.Equals(t.Key, att.Hinweis, StringComparison.OrdinalIgnoreCase)))
                {
                    result.Add(new KeyValuePair<string, Type>(att.Hinweis, te));
                }
            }
            return result;
        }

        /// <summary>
        /// Legt in der geöffneten Datenbank die Tabellen aller Klassen mit dem Attribut an.
        /// </summary>
        private static void CreateDatabase<DBAttributeTyp>(DirectDatabase db) where DBAttributeTyp : DBAttribute
        {
            HashSet<string> vorhanden = db.GetTableNames();
            foreach (var table in TablesOf<DBAttributeTyp>())
            {
                if (!vorhanden.Contains(table.Key.ToUpper()))
                {
                    db.CreateTable<DBAttributeTyp>(table.Value, table.Key, true);
                }
            }
        }

        /// <summary>
        /// Schreibt das Schema (Tabellen und Felder) mit seiner Version in die XML-Datei; Modell- und Ergebnisschema
        /// können in einer Datei stehen (je ein Element Schema mit dem Attributtyp), ein älteres gleicher Art wird ersetzt.
        /// </summary>
        public static void CreateDatabaseSchema<DBAttributeTyp>(string path, int version) where DBAttributeTyp : DBAttribute
        {
            var doc = new XmlDocument();
            if (File.Exists(path))
            {
                doc.Load(path);
            }
            else
            {
                doc.AppendChild(doc.CreateElement("Datenbankschema"));
            }
            string art = typeof(DBAttributeTyp).Name;
            XmlNode alt = doc.DocumentElement.SelectSingleNode("Schema[@Attribut='" + art + "']");
            alt?.ParentNode.RemoveChild(alt);
            XmlElement root = doc.CreateElement("Schema");
            root.SetAttribute("Attribut", art);
            root.SetAttribute("Version", version.ToString());
            doc.DocumentElement.AppendChild(root);
            foreach (var table in TablesOf<DBAttributeTyp>())
            {
                XmlElement tableElement = doc.CreateElement("Table");
                tableElement.SetAttribute("Name", table.Key);
                root.AppendChild(tableElement);
                DirectDatabase.CreateTableSchema<DBAttributeTyp>(table.Value, true, tableElement);
            }
            doc.Save(path);
        }
    }
}
