/*
 * Reads one tab-separated log file into a list of LogItem rows, one row per line. The columns are
 * read in the order LoggerCSV.Write emits them: name, three flags, two new manhole names and the
 * merge name. LogfileMerger builds one LogFile per input path and merges their lists into the
 * first.
 */
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Evdania.IO;

namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    /// <summary>
    /// Klasse zum Einlesen von Merge - Dateien
    /// </summary>
    public class LogFile
    {
        private List<LogItem> m_listLogItems = null;

        /// <summary>
        /// Holds the path given to the constructor; LogfileMerger compares it to skip the first
        /// input file when collecting the others.
        /// </summary>
        public string Name;

        public List<LogItem> ListLogItems
        {
            // Returns the live list, so items that LogfileMerger adds to it show up here.
            get { return m_listLogItems; }
        }

        public LogFile(string strFile)
        {
            Name = strFile;
            // Any exception from the reader leaves the constructor, so no LogFile is created for a
            // file that cannot be read.
            using (Evdania.IO.CSVReaderMitException rdr = new Evdania.IO.CSVReaderMitException(strFile, Encoding.Default))
            {
                rdr.Separator = Evdania.IO.BaseCSVReader.SeparatorType.Tab;
                m_listLogItems = new List<LogItem>();
                rdr.NextLine();
                while (!rdr.EOF)
                {
                    LogItem li = new LogItem();
                    li.Name = rdr.ReadString();
                    li.SchachtObenVorhanden = rdr.ReadBoolean();
                    li.SchachtUntenVorhanden = rdr.ReadBoolean();
                    li.Daten = rdr.ReadBoolean();
                    li.SchachtObenNeu = rdr.ReadString();
                    li.SchachtUntenNeu = rdr.ReadString();
                    li.MergeName = rdr.ReadString();
                    m_listLogItems.Add(li);

                    rdr.NextLine();
                }
            }
        }
    }
}
