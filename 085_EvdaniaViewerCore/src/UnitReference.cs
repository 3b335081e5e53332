using System;
using System.Globalization;
using System.Xml;
using Evdania.Extran.Database;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Eine Einheitenreferenz der Viewdefinition (/Viewdefinition/UnitReference): Name, Einheitentext, Zahlenformat
    /// und Nachkommastellen. Der Text kann aus der Datenbank kommen (Kindknoten SQL).
    /// </summary>
    public class UnitReference
    {
        private readonly XmlNode sqlNode;

        public UnitReference(XmlNode node)
        {
            Name = Attribut(node, "Name");
            Text = Attribut(node, "Text") ?? Attribut(node, "Unit") ?? string.Empty;
            Format = Attribut(node, "Format");
            int nachkomma;
            if (int.TryParse(Attribut(node, "Nachkommastellen"), NumberStyles.Integer, CultureInfo.InvariantCulture, out nachkomma))
            {
                Nachkommastellen = nachkomma;
            }
            else if (!string.IsNullOrEmpty(Format) && Format.Contains("."))
            {
                Nachkommastellen = Format.Length - Format.IndexOf('.') - 1;
            }

            if (string.IsNullOrEmpty(Format))
            {
                Format = Nachkommastellen > 0 ? "0." + new string('0', Nachkommastellen) : "0";
            }

            sqlNode = node.SelectSingleNode("SQL");
        }

        public string Name { get; private set; }

        public string Text { get; private set; }

        public string Format { get; private set; }

        public int Nachkommastellen { get; private set; }

        /// <summary>
        /// Liest den Einheitentext aus der Datenbank, wenn die Referenz eine SQL-Abfrage hat.
        /// </summary>
        public void GetTextFromSQL(DirectDatabase db)
        {
            if (sqlNode == null || db == null || string.IsNullOrEmpty(sqlNode.InnerText))
            {
                return;
            }

            try
            {
                object wert = db.ReadSingleValue(sqlNode.InnerText);
                if (wert != null && wert != DBNull.Value)
                {
                    Text = wert.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
        }

        private static string Attribut(XmlNode node, string name)
        {
            return node.Attributes?[name]?.Value;
        }
    }
}
