/*
 * Writes LogItem rows as a tab-separated file through one shared instance. Open creates the writer
 * and writes the seven-column header. Each Write adds one row in the same column order. Close ends
 * the file. Because every caller shares the single instance and its m_file, only one output file
 * is being written at a time, and calls must follow the order Open, then Write, then Close.
 */
using System;
using System.Text;
using Evdania.IO;
using System.Windows.Forms;

namespace Evdania.HeTools
{
    public class LoggerCSV
    {
        private static LoggerCSV instance = null;
        private static readonly object lockObject = new object();
        private string m_strFile;
        private CSVWriter m_file;

        public static LoggerCSV Instance
        {
            get
            {
                // The lock makes concurrent first calls create exactly one instance. It guards
                // only creation, not the writes.
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        instance = new LoggerCSV();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Uses Encoding.Unicode, which is UTF-16 little-endian.
        /// </summary>
        public bool Open(string strFile)
        {
            try
            {
                m_strFile = strFile;
                // Each Open replaces the writer held in m_file, so later Writes go to the most
                // recently opened file.
                m_file = new CSVWriter(m_strFile, System.Text.Encoding.Unicode);
                m_file.Separator = CSVWriter.SeparatorType.Tab;
                WriteHeader();
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        public void Close()
        {
            // Nothing to close when Open was never called or failed before creating the writer (the coarse net tool
            // closes the log after every run, also after a run that stopped before opening it).
            m_file?.Close();
        }

        /// <summary>
        /// Behaves the same as Open(string), but the caller chooses the encoding.
        /// </summary>
        public bool Open(string strFile, System.Text.Encoding enc)
        {
            try
            {
                m_strFile = strFile;
                m_file = new CSVWriter(m_strFile, enc);
                m_file.Separator = CSVWriter.SeparatorType.Tab;
                WriteHeader();
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Column order here defines the file layout. LogFile reads its columns in this order after
        /// skipping this row, and Write must emit them in the same order.
        /// </summary>
        private void WriteHeader()
        {
            m_file.Write("Haltung_K");
            m_file.Write("Schacht_o");
            m_file.Write("Schacht_u");
            m_file.Write("Daten");
            m_file.Write("Schacht_o_neu");
            m_file.Write("Schacht_u_neu");
            m_file.Write("Haltung_M");
            m_file.NextLine();
        }

        /// <summary>
        /// Writes one row whose parameter order matches the header. The row is ended with NextLine
        /// so the next Write starts a new line.
        /// </summary>
        public void Write(string Haltung,
            bool SoExists,
            bool SuExists,
            bool HaltExists,
            string strSoNeu,
            string strSuNeu,
            string strSumHaltung)
        {
            m_file.Write(Haltung);
            m_file.Write(SoExists);
            m_file.Write(SuExists);
            m_file.Write(HaltExists);

            m_file.Write(strSoNeu);
            m_file.Write(strSuNeu);
            m_file.Write(strSumHaltung);

            m_file.NextLine();
        }

        /// <summary>
        /// Maps each LogItem field to the header column of the same position.
        /// </summary>
        public void Write(LogItem li)
        {
            Write(li.Name, li.SchachtObenVorhanden, li.SchachtUntenVorhanden, li.Daten,
                li.SchachtObenNeu, li.SchachtUntenNeu, li.MergeName);
        }


    }
}
