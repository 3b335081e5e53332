using System;
using System.Text;
using System.Windows.Forms;
using Evdania.IO;

namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    /// <summary>
    /// Klasse zum protokollieren von Ergebnissen in eine Textdatei
    /// </summary>
    public class LoggerCSV
    {
        /// <summary>
        /// One shared instance means only one output file can be open at a time; a second Open
        /// replaces the writer without closing it.
        /// </summary>
        private static LoggerCSV instance = null;
        private static readonly object lockObject = new object();

        private bool _isOpen = false;

        private string m_strFile;
        private CSVWriter m_file;

        /// <summary>
        /// Singleton für Logger
        /// </summary>
        public static LoggerCSV Instance
        {
            get
            {
                // The lock makes the lazy creation happen once even when first called from several
                // threads.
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
        /// Öffnet die angegebene Datei und legt alle Metadaten fest 
        /// </summary>
        /// <param name="strFile">zu öffnende Datei</param>
        public bool Open(string strFile)
        {
            try
            {
                m_strFile = strFile;
                // Unicode is used here; the overload with an encoding lets callers choose another
                // one.
                m_file = new CSVWriter(m_strFile, System.Text.Encoding.Unicode);
                m_file.Separator = CSVWriter.SeparatorType.Tab;
                // Must be set before WriteHeader, which writes nothing while the logger is closed.
                _isOpen = true;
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
        /// Schliesst die Datei
        /// </summary>
        public void Close()
        {
            // Calling Close without a prior Open only resets the flag.
            if (m_file != null)
                m_file.Close();
            _isOpen = false;
        }

        /// <summary>
        /// Öffnet die angegebene Datei unter Beachtung der Zeichensätze - Einträge. Legt alle Metadaten fest 
        /// </summary>
        /// <param name="strFile">zu öffnende Datei</param>
        public bool Open(string strFile, System.Text.Encoding enc)
        {
            try
            {
                m_strFile = strFile;
                m_file = new CSVWriter(m_strFile, enc);
                m_file.Separator = CSVWriter.SeparatorType.Tab;
                _isOpen = true;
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
        /// Erzeugt den Header der Textdatei
        /// </summary>
        private void WriteHeader()
        {
            // The column order here must match the order read in LogFile and written in Write.
            if (!_isOpen)
                return;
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
        /// Schreibt eine Zeile von Daten in das Ausgabefile
        /// </summary>
        /// <param name="Haltung">Haltungsname</param>
        /// <param name="SoExists">wahr, wenn ex.soExists</param>
        /// <param name="SuExists">wahr, wenn ex.suExists</param>
        /// <param name="HaltExists">wahr, wenn haltExists</param>
        /// <param name="strSoNeu">neuer Schacht Oben</param>
        /// <param name="strSuNeu">neuer Schacht Unten</param>
        /// <param name="strSumHaltung">neue Haltung</param>
        public void Write(string Haltung, bool SoExists, bool SuExists, bool HaltExists,
            string strSoNeu, string strSuNeu, string strSumHaltung)
        {
            // Writes made while closed are silently dropped.
            if (!_isOpen)
                return;
            // Seven fields per row, matching the seven header columns.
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
        /// Schreibt eine Zeile von Daten in das Ausgabefile
        /// </summary>
        /// <param name="li">Logeintrag</param>
        public void Write(LogItem li)
        {
            if (!_isOpen)
                return;
            Write(li.Name, li.SchachtObenVorhanden, li.SchachtUntenVorhanden, li.Daten,
                li.SchachtObenNeu, li.SchachtUntenNeu, li.MergeName);
        }
    }
}
