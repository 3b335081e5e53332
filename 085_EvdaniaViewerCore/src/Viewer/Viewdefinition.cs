using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Viewer
{
    // The root of a database type's view configuration (*.view.config.xml, element Viewdefinition) as far as the
    // viewer reads it through the serializer: the views and indexes made in a result database and the columns of
    // the mass analysis. The rest of the file is read as XML (XPath) by the callers.

    /// <summary>
    /// Viewdefinition eines Datenbanktyps.
    /// </summary>
    [XmlRoot("Viewdefinition", Namespace = "", IsNullable = false)]
    public class Viewdefinition
    {
        public Viewdefinition()
        {
            Ansicht = new List<TypAnsicht>();
            Index = new List<ViewdefinitionIndex>();
            Massenauswertung = new List<ViewdefinitionSpalte>();
        }

        [XmlElement("Ansicht")]
        public List<TypAnsicht> Ansicht { get; set; }

        [XmlElement("Index")]
        public List<ViewdefinitionIndex> Index { get; set; }

        [XmlArray("Massenauswertung")]
        [XmlArrayItem("Spalte")]
        public List<ViewdefinitionSpalte> Massenauswertung { get; set; }

        public virtual string Serialize()
        {
            return XsdHelper.Serialize(this);
        }

        public static bool Deserialize(string xml, out Viewdefinition obj, out Exception exception)
        {
            return XsdHelper.Deserialize(xml, out obj, out exception);
        }

        public static bool LoadFromFile(string fileName, out Viewdefinition obj, out Exception exception)
        {
            obj = null;
            try
            {
                return Deserialize(File.ReadAllText(fileName), out obj, out exception);
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }

    /// <summary>
    /// Eine Ansicht (View), die in der Ergebnisdatenbank angelegt wird.
    /// </summary>
    public class TypAnsicht
    {
        public TypAnsicht()
        {
            SQL = new List<SingleSqlExpression>();
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlElement("SQL")]
        public List<SingleSqlExpression> SQL { get; set; }

        [XmlElement("Spalte")]
        public List<Evdania.Viewer.Core.Report.TypSpalte> Spalte { get; set; } = new List<Evdania.Viewer.Core.Report.TypSpalte>();
    }

    /// <summary>
    /// Eine Tabelle der Viewdefinition; ihre Elemente werden über die Schlüsselspalte (Vorgabe NAME) zugeordnet.
    /// </summary>
    public class TypTabelle
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        [DefaultValue("NAME")]
        public string PKeySpalte { get; set; } = "NAME";
    }

    /// <summary>
    /// Ein Index, der in der Ergebnisdatenbank angelegt wird.
    /// </summary>
    public class ViewdefinitionIndex
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Tabelle { get; set; }

        [XmlAttribute]
        public string Spalten { get; set; }

        [XmlAttribute]
        public bool IsPrimaryKey { get; set; }
    }

    /// <summary>
    /// Eine Spalte der Massenauswertung: Name, Anzeigename und die Abfrage(n) je SQL-Dialekt.
    /// </summary>
    [XmlRoot("ViewdefinitionSpalte", Namespace = "", IsNullable = false)]
    public class ViewdefinitionSpalte
    {
        public ViewdefinitionSpalte()
        {
            Abfrage = new List<SingleSqlExpression>();
            Visible = true;
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool Visible { get; set; }

        [XmlAttribute]
        public string TabellenDisplayName { get; set; }

        [XmlAttribute]
        public string Variablenname { get; set; }

        [XmlAttribute]
        public bool IsViewSpalte { get; set; }

        [XmlAttribute]
        public string UnitReference { get; set; }

        [XmlAttribute]
        public string Unit { get; set; }

        [XmlElement("Abfrage")]
        public List<SingleSqlExpression> Abfrage { get; set; }

        public virtual string Serialize()
        {
            return XsdHelper.Serialize(this);
        }
    }

    /// <summary>
    /// Eine SQL-Anweisung für einen Dialekt (ohne Angabe: für alle).
    /// </summary>
    public class SingleSqlExpression
    {
        public SingleSqlExpression()
        {
            Dialect = SqlDialect.unspecified;
        }

        [XmlAttribute]
        [DefaultValue(SqlDialect.unspecified)]
        public SqlDialect Dialect { get; set; }

        [XmlText]
        public string Value { get; set; }
    }

    /// <summary>
    /// Gespeicherte Einstellungen der Massenauswertung (Datei HE-Massenausw-*.xml).
    /// </summary>
    [XmlRoot("Massenauswertung", Namespace = "", IsNullable = false)]
    public class Massenauswertung
    {
        public Massenauswertung()
        {
            Ausgabewerte = new List<MassenauswertungAusgabewerte>();
            Erweitert = new List<MassenauswertungErweitert>();
        }

        public string Datenbanktyp { get; set; }

        public string Extension { get; set; }

        public bool MitUnterverzeichnissen { get; set; }

        [XmlIgnore]
        public bool MitUnterverzeichnissenSpecified { get; set; } = true;

        [XmlElement("Ausgabewerte")]
        public List<MassenauswertungAusgabewerte> Ausgabewerte { get; set; }

        [XmlElement("Erweitert")]
        public List<MassenauswertungErweitert> Erweitert { get; set; }

        public void SaveToFile(string fileName)
        {
            File.WriteAllText(fileName, XsdHelper.Serialize(this));
        }

        public static Massenauswertung LoadFromFile(string fileName)
        {
            string xml = File.ReadAllText(fileName);
            Massenauswertung massenauswertung;
            Exception ex;
            if (!XsdHelper.Deserialize(xml, out massenauswertung, out ex))
            {
                throw ex;
            }
            massenauswertung.MitUnterverzeichnissenSpecified = xml.Contains("<MitUnterverzeichnissen>");
            return massenauswertung;
        }
    }

    public class MassenauswertungAusgabewerte
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public bool Visible { get; set; }
    }

    public class MassenauswertungErweitert
    {
        [XmlAttribute]
        public string Tabelle { get; set; }
        [XmlAttribute]
        public string Spalte { get; set; }
        [XmlAttribute]
        public string Element { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public bool IsViewSpalte { get; set; }
        [XmlAttribute]
        public string UnitReference { get; set; }
        [XmlAttribute]
        public string Unit { get; set; }
        public string SQL { get; set; }
    }

    internal static class XsdHelper
    {
        internal static string Serialize<T>(T obj)
        {
            XmlSerializer s = new XmlSerializer(typeof(T));
            using (StringWriter w = new StringWriter())
            {
                s.Serialize(w, obj);
                return w.ToString();
            }
        }

        internal static bool Deserialize<T>(string xml, out T obj, out Exception exception)
        {
            exception = null;
            obj = default(T);
            try
            {
                XmlTextReader reader = new XmlTextReader(new StringReader(xml)) { XmlResolver = null };
                obj = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                return true;
            }
            catch (Exception ex)
            {
                exception = ex;
                return false;
            }
        }
    }
}
