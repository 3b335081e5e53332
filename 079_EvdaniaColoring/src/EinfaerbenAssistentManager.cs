using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Gui.Controls;

namespace Evdania.Coloring
{
    /// <summary>
    /// berechnet die Statistik für den Einfärbeassistenten und öffnet diesen
    /// </summary>
    public class EinfaerbenAssistentManager : IEinfaerbenAssistentManager
    {
        /// <summary>
        /// Starts at the opposite extreme so that the first valid value replaces it in the
        /// comparisons below.
        /// </summary>
        private double minValue = double.MaxValue;
        /// <summary>
        /// Starts at the opposite extreme so that the first valid value replaces it in the
        /// comparisons below.
        /// </summary>
        private double maxValue = double.MinValue;
        private double summe;
        private double mittelwert;
        private int anzahl;
        /// <summary>
        /// Anzahl der ungültigen Datensätze
        /// </summary>
        private int anzahlNull;

        /// <summary>
        /// erstellt den <see cref="EinfaerbenAssistentManager"/>
        /// </summary>
        /// <param name="textBoxStatistikErgebnis">StatistikErgebnis Textbox</param>
        /// <param name="dataTable">enthält die <see cref="DataTable"/> der Einfärbung aus der DBL</param>
        /// <param name="Kriterium">enthält das XMLNode aus der Viewdefinition mit den Parametern der <see cref="DataTable"/> der Einfärbung aus der DBL</param>
        /// <param name="directDb">enthält den <see cref="DirectDatabase"/> für die Berechnung der Statistik aus den aktuellen Daten</param>
        public EinfaerbenAssistentManager(System.Windows.Forms.TextBox textBoxStatistikErgebnis, System.Data.DataTable dataTable, System.Xml.XmlNode Kriterium, DirectDatabase directDb)
        {
            // This constructor works with the viewdefinition node, and the statistics text goes to
            // a plain TextBox.
            this.directDatabase = directDb;
            this.txtStatistik = textBoxStatistikErgebnis;
            this.table = dataTable;
            this.xmlNode = Kriterium;
        }

        /// <summary>
        /// erstellt den <see cref="EinfaerbenAssistentManager"/> für eine <see cref="IEinfaerbung"/>
        /// </summary>
        /// <param name="statistikUi">Anzeige der Statistik</param>
        /// <param name="dataTable">enthält die <see cref="DataTable"/> der Einfärbung</param>
        /// <param name="einfaerbung">die auszuwertende Einfärbung</param>
        /// <param name="directDb">enthält den <see cref="DirectDatabase"/> für die Berechnung der Statistik aus den aktuellen Daten</param>
        public EinfaerbenAssistentManager(IStatistikUI statistikUi, System.Data.DataTable dataTable, IEinfaerbung einfaerbung, DirectDatabase directDb)
        {
            // This constructor works with an IEinfaerbung, and the node is taken from its Tag when
            // the statistics are computed.
            directDatabase = directDb;
            _statistikUi = statistikUi;
            table = dataTable;
            _einfaerbung = einfaerbung;
        }

        /// <summary>
        /// Counts rows read as DBNull, NaN, Infinity or an empty string. It is reset on each
        /// StatistikBerechnen call.
        /// </summary>
        public int AnzahlNull
        {
            get
            {
                return anzahlNull;
            }
        }

        /// <summary>
        /// gibt die Anzahl der gültigen Datensätze aus
        /// </summary>
        public int Anzahl
        {
            get
            {
                return anzahl;
            }
        }

        /// <summary>
        /// Rounds down to 4 decimals so the reported minimum never lies above the true value. For
        /// example, 1.23456 becomes 1.2345.
        /// </summary>
        public double MinValue
        {
            get
            {
                return Math.Round((Math.Floor((minValue * 10000))) / 10000, 4);
            }
        }

        /// <summary>
        /// Rounds up to 4 decimals so the reported maximum never lies below the true value. For
        /// example, 1.23456 becomes 1.2346.
        /// </summary>
        public double MaxValue
        {
            get
            {
                return Math.Round((Math.Ceiling((maxValue * 10000))) / 10000, 4);
            }
        }

        /// <summary>
        /// Set only by the interval statistics, and only when at least one valid value was read.
        /// </summary>
        public double Mittelwert
        {
            get
            {
                return mittelwert;
            }
        }

        /// <summary>
        /// wird gesetzt, sobald die ausgewertete Spalte den Datentyp INTEGER hat
        /// </summary>
        public bool IsInteger { get; private set; }

        public bool ShowDialogOk { get; set; }

        public bool IsAcad { get; set; }

        public Icon Icon { get; set; }


        /// <summary>
        /// Handed to the form as ChangeColor when IsAcad is set, so that colours are wrapped in
        /// EvdaniaColor.
        /// </summary>
        public object SetColor(Color col)
        {
            return new EvdaniaColor(col);
        }

        private StringBuilder statistikTextStringBuilder;
        /// <summary>
        /// Replaced by a new instance on every StatistikBerechnen call, so callers must read it
        /// again after each calculation.
        /// </summary>
        public System.Text.StringBuilder StatistikTextStringBuilder
        {
            get
            {
                return statistikTextStringBuilder;
            }
        }

        /// <summary>
        /// Anzeigename des Kriteriums aus der Viewdefinition oder der Einfärbung
        /// </summary>
        public string DisplayNameKriterium
        {
            get
            {
                // The viewdefinition node takes precedence over the Einfaerbung's DisplayName.
                if (xmlNode != null)
                {
                    if (xmlNode.Attributes != null)
                    {
                        // The DisplayName attribute must exist on an element node, otherwise the
                        // indexer returns null.
                        return xmlNode.Attributes["DisplayName"].Value;
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    if (_einfaerbung != null)
                    {
                        return _einfaerbung.DisplayName;
                    }
                    else
                    {
                        return "";
                    }
                }
            }
        }

        /// <summary>
        /// Parameter aus der Viewdefinition oder XMLNode der Parameter für statistik berechnung
        /// </summary>
        private XmlNode xmlNode;

        /// <summary>
        /// Texte für die Ausgabe der Statistik
        /// </summary>
        private TextResources textResources;

        /// <summary>
        /// wird nur für die Statistik Textbox benötigt
        /// </summary>
        private TextBox txtStatistik;

        private DataTable table;
        private DirectDatabase directDatabase;

        private IStatistikUI _statistikUi;

        private IEinfaerbung _einfaerbung;

        /// <summary>
        /// Must be set before StatistikBerechnen runs, because every statistics text reads from it.
        /// </summary>
        public TextResources TextResources
        {
            set
            {
                this.textResources = value;
            }
        }

        /// <summary>
        /// An IStatistikUI takes precedence over the TextBox. The IsAcad colour hook is attached
        /// only to a created form.
        /// </summary>
        protected FrmEinfaerbenAssistent GetFrmEinfaerbenAssistent()
        {
            FrmEinfaerbenAssistent frmEinfaerbenAssistent = null;
            if (_statistikUi != null)
            {
                frmEinfaerbenAssistent = new FrmEinfaerbenAssistent(this, _statistikUi, table, null);
            }
            else
            {
                if (txtStatistik != null)
                {
                    frmEinfaerbenAssistent = new FrmEinfaerbenAssistent(this, txtStatistik, table);
                }
            }
            if (frmEinfaerbenAssistent != null)
            {
                if (this.IsAcad)
                {
                    frmEinfaerbenAssistent.ChangeColor = SetColor;
                }
            }
            frmEinfaerbenAssistent.Icon = Icon;
            return frmEinfaerbenAssistent;
        }

        /// <summary>
        /// Statistik für den Einfärbeassistent, berechnet wird die Statistik im Einfärbeassistent
        /// </summary>
        public void ShowDialog(bool topmost)
        {
            // The statistics are always computed, even when the dialog is not shown afterwards.
            var frmEinfaerbenAssistent = GetFrmEinfaerbenAssistent();
            frmEinfaerbenAssistent.Icon = Icon;
            frmEinfaerbenAssistent.StatistikBerechnen();
            ShowDialogOk = frmEinfaerbenAssistent.ShowAssistentOk;
            if (ShowDialogOk)
            {
                // An existing Einfaerbung opens the dialog only when its condition type is
                // NEUE_BEDINGUNG.
                if (_einfaerbung == null || _einfaerbung.TypBedingung == ETypBedingung.NEUE_BEDINGUNG)
                {
                    frmEinfaerbenAssistent.TopMost = topmost;
                    frmEinfaerbenAssistent.ShowDialog();
                }
            }
        }

        public void ShowDialog()
        {
            ShowDialog(false);
        }

        /// <summary>
        /// berechnet die Statistik im Einfärbeassistent, ohne ihn anzuzeigen
        /// </summary>
        public void ShowStatistik()
        {
            var frmEA = GetFrmEinfaerbenAssistent();
            frmEA.StatistikBerechnen();
        }

        /// <summary>
        /// Berechnung der Statistik in Abhängigkeit der Parameter aus der Viewdefinition
        /// </summary>
        public void StatistikBerechnen()
        {
            // Counters are reset here, but minValue, maxValue and mittelwert keep the values from
            // any earlier run.
            statistikTextStringBuilder = new StringBuilder();
            anzahl = 0;
            anzahlNull = 0;
            summe = 0;
            IsInteger = false;

            // Einfärbung2 neu
            if (xmlNode == null && _einfaerbung != null)
            {
                // Taken only once. Afterwards xmlNode is set, and the Tag is not read again.
                xmlNode = _einfaerbung.Tag as XmlNode;
            }

            if (xmlNode != null)
            {
                XmlNode xmlStatistik = xmlNode.SelectSingleNode("Statistik");
                if (xmlStatistik != null)
                {
                    string sql = xmlStatistik.InnerText;
                    // A null reader means the query failed. The SQL text is shown, and no
                    // statistics text is produced.
                    DbDataReader reader = directDatabase.ReadSelect(sql);
                    if (reader == null)
                    {
                        MessageBox.Show(sql, "SQL Error");
                        return;
                    }
                    // Only one evaluation runs: an Enum attribute wins over EnumSQL, and the
                    // interval statistics are used only when neither is present.
                    XmlNode xmlEnum = xmlNode.SelectSingleNode("@Enum"); //Enumeration als wert
                    if (xmlEnum != null)
                    {
                        StatistikEnumBerechnen(reader, xmlEnum);
                        return;
                    }
                    XmlNode xmlEnumSql = xmlNode.SelectSingleNode("@EnumSQL"); //Enumeration als wert
                    if (xmlEnumSql != null)
                    {
                        StatistikEnumSqlBerechnen(reader, xmlEnumSql.Value);
                        return;
                    }
                    StatistikIntervallBerechnen(reader);
                }
            }
        }

        /// <summary>
        /// berechnung des Intervalls, alle Datensätze aus dem Reader zum Parameter 
        /// </summary>
        /// <param name="reader"></param>
        private void StatistikIntervallBerechnen(DbDataReader reader)
        {
            // The column type is checked only on the first non-null row and is assumed to be the
            // same for all rows.
            bool er = true; //isFirst-Var Flag um die Existenz des Datatypen der aktuellen spalte festzustellen
            while (reader.Read())
            {
                if (reader.IsDBNull(0))
                {
                    anzahlNull = anzahlNull + 1;
                }
                else
                {
                    if (er)
                    {
                        er = false;
                        // Compares the provider's type name, so the exact spelling "INTEGER" is
                        // required.
                        if (reader.GetDataTypeName(0) == "INTEGER")
                        {
                            IsInteger = true;
                        }
                    }
                    var evdaniaStringValue = reader.GetDouble(0);
                    // NaN and Infinity are counted as invalid so that they cannot corrupt the sum,
                    // the minimum or the maximum.
                    if (double.IsNaN(evdaniaStringValue) || double.IsInfinity(evdaniaStringValue))
                    {
                        anzahlNull = anzahlNull + 1;
                    }
                    else
                    {
                        summe += evdaniaStringValue;
                        anzahl = anzahl + 1;
                        // The comparison uses the rounded property, so values within the same
                        // 4-decimal step as the current minimum do not replace it.
                        if (evdaniaStringValue < MinValue)
                        {
                            minValue = evdaniaStringValue;
                        }
                        if (evdaniaStringValue > MaxValue)
                        {
                            maxValue = evdaniaStringValue;
                        }
                    }
                }
            }
            reader.Close();

            // With no valid rows, the statistics text stays empty, not even a count is written.
            if (Anzahl > 0)
            {
                statistikTextStringBuilder.AppendLine(String.Format("{0}\r\n{1}\r\n", textResources.Anzahl, Anzahl));
                // The mean uses the unrounded sum. For example, the values 1, 2 and 4 give 7 / 3 =
                // 2.3333.
                mittelwert = summe / Anzahl;
                statistikTextStringBuilder.AppendLine(String.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Miminum, MinValue));
                statistikTextStringBuilder.AppendLine(String.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Maximum, MaxValue));
                statistikTextStringBuilder.AppendLine(String.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Mittelwert, Mittelwert));
            }
        }



        /// <summary>
        /// Counts how often each value of a named Enum from the viewdefinition occurs. Values are
        /// listed with their DisplayName in declaration order.
        /// </summary>
        private void StatistikEnumBerechnen(DbDataReader reader, XmlNode enumNode)
        {
            // A node without an owning document cannot reach the Enum declarations, so nothing is
            // computed.
            if (enumNode.OwnerDocument == null)
            {
                return;
            }
            var enumDictCount = new Dictionary<int, int>();
            var enumDictValue = new Dictionary<int, string>();
            // Looks up the element /Viewdefinition/Enum whose Name equals the Enum attribute
            // value.
            var xmlNode = enumNode.OwnerDocument.SelectSingleNode(String.Format("/Viewdefinition/Enum[@Name=\"{0}\"]", enumNode.Value));
            if (xmlNode != null)
            {
                foreach (XmlNode child in xmlNode.ChildNodes)
                {
                    int wert = Convert.ToInt32(child.Attributes["Wert"].Value);
                    // A Wert declared twice makes Add throw. Each child needs both a Wert and a
                    // DisplayName attribute.
                    enumDictCount.Add(wert, 0);
                    enumDictValue.Add(wert, child.Attributes["DisplayName"].Value);
                }
            }
            while (reader.Read())
            {
                if (reader.IsDBNull(0))
                {
                    anzahlNull = anzahlNull + 1;
                }
                else
                {
                    // The column must be readable as Int32.
                    int wert = reader.GetInt32(0);
                    if (double.IsNaN(wert) || double.IsInfinity(wert))
                    {
                        anzahlNull = anzahlNull + 1;
                    }
                    else
                    {
                        anzahl++;
                        // Every value read must be declared in the Enum, otherwise the indexer
                        // throws KeyNotFoundException.
                        enumDictCount[wert] = enumDictCount[wert] + 1; //Wert für Enum muss schon vorhanden sein, da in die Dictionary schon alle Enum gewerte gesetzt werden
                    }
                }
            }
            reader.Close();
            // Unlike the interval statistics, the count line is written even when it is 0.
            statistikTextStringBuilder.AppendLine(String.Format("{0}\r\n{1}\r\n", textResources.Anzahl, Anzahl));
            if (Anzahl > 0)
            {
                foreach (KeyValuePair<int, string> pair in enumDictValue)
                {
                    int anz = enumDictCount[pair.Key];
                    // Declared values that never occur are left out of the text.
                    if (anz > 0)
                    {
                        statistikTextStringBuilder.AppendLine(String.Format("{0}\r\n{1}\r\n", pair.Value, anz));
                    }
                }
            }
        }

        /// <summary>
        /// Enum kommt weder aus xml noch aus dbf, sondern aus einer sql Abfrage
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="enumSql"></param>
        private void StatistikEnumSqlBerechnen(DbDataReader reader, string enumSql)
        {
            var enumDictCount = new Dictionary<string, int>();
            // The first column of this query defines the allowed values, so it must return strings
            // and no duplicates, because a duplicate makes Add throw.
            var readerEnum = directDatabase.ReadSelect(enumSql);
            if (readerEnum == null)
            {
                // If the value query fails, the main reader is left unread.
                MessageBox.Show(enumSql, "SQL Error");
                return;
            }
            while (readerEnum.Read())
            {
                enumDictCount.Add(readerEnum.GetString(0), 0); //Double Sql-Rückgabewert double checken oder nicht erlauben
            }
            readerEnum.Close();
            while (reader.Read())
            {
                if (reader.IsDBNull(0))
                {
                    anzahlNull = anzahlNull + 1;
                }
                else
                {
                    string wert = reader.GetString(0);
                    // An empty string counts as invalid, the same as DBNull.
                    if (String.IsNullOrEmpty(wert))
                    {
                        anzahlNull = anzahlNull + 1;
                    }
                    else
                    {
                        anzahl++;
                        // Matching uses the dictionary's default ordinal, case-sensitive
                        // comparison, and a value missing from the query result throws.
                        enumDictCount[wert] = enumDictCount[wert] + 1; //Wert für Enum muss schon vorhanden sein, da in die Dictionary schon alle Enum gewerte gesetzt werden
                    }
                }
            }
            reader.Close();

            statistikTextStringBuilder.AppendLine(String.Format("{0}\r\n{1}\r\n", textResources.Anzahl, Anzahl));
            if (Anzahl > 0)
            {
                foreach (KeyValuePair<string, int> pair in enumDictCount)
                {
                    if (pair.Value > 0)
                    {
                        statistikTextStringBuilder.AppendLine(String.Format("{0}\r\n{1}\r\n", pair.Key, pair.Value));
                    }
                }
            }
        }

        public void BtnHelpClick()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.EinfaerbenAssistent);
        }
    }
}
