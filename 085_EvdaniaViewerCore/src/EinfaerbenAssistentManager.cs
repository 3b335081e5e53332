/*
 * Computes count, null count, minimum, maximum and mean over the first column of a SQL query
 * stored in the "Statistik" child of an XML criterion node, and writes them as labelled text into
 * a StringBuilder. The manager keeps the text box, data table and node, and hands itself to
 * FrmEinfaerbenAssistent, which is either shown modally or only created to run its statistics.
 * TextResources must be set before StatistikBerechnen runs, because the labels are read from it.
 */
using System.Windows.Forms;
using Evdania.Gui.Controls;
using System.Xml;
using System.Data;
using System.Text;

namespace Evdania.Viewer.Core
{
    internal class EinfaerbenAssistentManager: IEinfaerbenAssistentManager
    {
        private double summe;
        private double mittelwert;
        private int anzahl;
        private int anzahlNull;
        private StringBuilder statistikTextStringBuilder;
        private TextResources textResources;
        #region Properties
        public int AnzahlNull
        {
            get { return anzahlNull; }
        }
        public int Anzahl
        {
            get { return anzahl; }
        }
        /// <summary>
        /// Starts at double.MaxValue so the first non-null value always replaces it; with no values
        /// it keeps this start value, but it is then not printed.
        /// </summary>
        private double minValue = double.MaxValue;
        public double MinValue
        {
            get { return minValue; }
        }

        private double maxValue = double.MinValue;
        public double MaxValue
        {
            get { return maxValue; }
        }

        public double Mittelwert
        {
            get { return mittelwert; }
        }

        public StringBuilder StatistikTextStringBuilder
        {
            get { return statistikTextStringBuilder; }
        }

        public string DisplayNameKriterium
        {
            get
            {
                // Attributes is null for nodes that are not elements, which gives an empty display
                // name.
                if (xmlNode.Attributes != null) 
                    return xmlNode.Attributes["DisplayName"].Value;
                return "";
            }
        }

        public TextResources TextResources 
        { 
            set{ textResources = value;} }

        private TextBox txtStatistik;
        private DataTable table;
        private XmlNode xmlNode;
        #endregion Properties

        public EinfaerbenAssistentManager(TextBox textBoxStatistikErgebnis, DataTable dataTable, XmlNode Kriterium)
		{
            txtStatistik = textBoxStatistikErgebnis;
            table = dataTable;
            xmlNode = Kriterium;
		}

        internal void ShowDialog(bool topmost = false)
        {
            var form = new FrmEinfaerbenAssistent(this, txtStatistik, table) { TopMost = topmost };
            form.ShowDialog();
        }

        /// <summary>
        /// The form is built but never shown; it is only used to run the statistics.
        /// </summary>
        internal void ShowStatistik()
		{
            var frmDialog = new FrmEinfaerbenAssistent(this, txtStatistik, table);
            frmDialog.StatistikBerechnen();
		}

        #region Methods
        public void StatistikBerechnen()
        {
            // Only the builder is renewed per call; summe, anzahl, anzahlNull, minValue and
            // maxValue keep their values, so a second call adds the query rows on top of the
            // first.
            statistikTextStringBuilder = new StringBuilder();
            var sqlNode = xmlNode.SelectSingleNode("Statistik");
            if (sqlNode != null)
            {
                var sql = sqlNode.InnerText;
                var dbReaderData = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql);
                // On a null reader the SQL text is shown and the method returns before any text is
                // added, leaving the builder empty.
                if (dbReaderData == null)
                {
                    MessageBox.Show(sql, "SQL Error");
                    return;
                }
                while (dbReaderData.Read())
                {
                    // NULL rows are only counted and stay out of sum, minimum, maximum and mean.
                    if (dbReaderData.IsDBNull(0))
                        anzahlNull = AnzahlNull + 1;
                    else
                    {
                        var val = dbReaderData.GetDouble(0);
                        summe += val;
                        anzahl = Anzahl + 1;
                        if(val < MinValue)
                            minValue = val;
                        if (val > MaxValue)
                            maxValue = val;
                    }
                }
                dbReaderData.Close(); 
            }
            // The count is always written, and reads 0 when there is no "Statistik" node.
            statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1}\r\n", textResources.Anzahl, Anzahl));
            // Guards the division; for values 2, 4 and NULL, Anzahl is 2, AnzahlNull 1 and the
            // mean is 6 / 2 = 3.
            if (Anzahl > 0)
            {
                mittelwert = summe / Anzahl;
                statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Miminum, MinValue));
                statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Maximum, MaxValue));
                statistikTextStringBuilder.AppendLine(string.Format("{0}\r\n{1:#,0.0000}\r\n", textResources.Mittelwert, Mittelwert));
            }
        }

        public void BtnHelpClick()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId.EinfaerbenAssistent);
        }

        #endregion Methods
    }
}
