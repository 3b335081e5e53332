/*
 * Loads one tab-separated log file into a list of LogItem records, one per data row after the
 * first row. The seven columns are read in the same order in which LoggerCSV writes its header and
 * rows, so a result file written by the merger can be loaded again as input.
 */
using System.Collections.Generic;
using System.Text;
using Evdania.IO;

namespace Evdania.HeTools
{
    public class LogFile
    {
        private List<LogItem> m_listLogItems;
        public string Name;

        public List<LogItem> ListLogItems
        {
            get
            {
                return m_listLogItems;
            }
        } 

        public LogFile(string strFile)
        {
            Name = strFile;
            using (CSVReaderMitException reader = new CSVReaderMitException(strFile, System.Text.Encoding.Default))
            {
                reader.Separator = BaseCSVReader.SeparatorType.Tab;
                m_listLogItems = new List<LogItem>();
                // Skips the header row, so the loop starts on the first data row.
                reader.NextLine();
                // An input file that holds only a header row yields an empty list.
                while (!reader.EOF)
                {
                    LogItem li = new LogItem();
                    li.Name = reader.ReadString(); ;
                    li.SchachtObenVorhanden = reader.ReadBoolean();
                    li.SchachtUntenVorhanden = reader.ReadBoolean();
                    li.Daten = reader.ReadBoolean();
                    li.SchachtObenNeu = reader.ReadString();
                    li.SchachtUntenNeu = reader.ReadString();
                    li.MergeName = reader.ReadString();
                    m_listLogItems.Add(li);
                    reader.NextLine();
                }
            }
        }
    }

}
