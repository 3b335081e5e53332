using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    /// <summary>
    /// Klasse zum Mergen von Merge - Dateien
    /// </summary>
    public class LogfileMerger
    {
        /// <summary>
        /// Static; cleared at the start of each Merge run, then filled by LogItem.Merge.
        /// </summary>
        public static List<KeyValuePair<string, string>> ListeNachMerge = new List<KeyValuePair<string, string>>();

        private string m_strOutFile;
        private LogFile m_MotherFile = null;
        private List<LogFile> m_ListFolgeFiles;

        public LogfileMerger(List<string> lstInputFiles, string strOutPutfile)
        {
            m_strOutFile = strOutPutfile;
            // The first input file becomes the target all other files are merged into; an empty
            // list throws here.
            m_MotherFile = new LogFile(lstInputFiles[0]);
            m_ListFolgeFiles = new List<LogFile>();
            foreach (var s in lstInputFiles)
            {
                // Skips every input whose path equals the first one, so a repeated first path is
                // not merged into itself.
                if (s.Equals(m_MotherFile.Name))
                    continue;

                LogFile lf = new LogFile(s);
                m_ListFolgeFiles.Add(lf);
            }
        }

        /// <summary>
        /// Merged die Logdateien zu einem Merge-logFile
        /// </summary>
        public bool Merge()
        {
            try
            {
                ListeNachMerge.Clear();
                // alle Logitems durchlaufen
                foreach (LogFile lf in m_ListFolgeFiles)
                {
                    foreach (var li in lf.ListLogItems)
                    {
                        bool bFoundInMotherfile = false;
                        // Only the first mother entry with the same name is updated; later
                        // duplicates in the mother file stay unchanged.
                        foreach (LogItem liMother in m_MotherFile.ListLogItems)
                        {
                            if (li.Name == liMother.Name)
                            {
                                // wenn vorhanden soll im letzten File oben/unten bzw. Rohr 
                                // versucht werden das zu findende zu ergänzen
                                liMother.Merge(li);

                                bFoundInMotherfile = true;
                                break; // gefunden 
                            }
                        }
                        if (!bFoundInMotherfile)
                        {
                            // Haltung nicht vorhanden
                            // => einfach hinzufügen
                            m_MotherFile.ListLogItems.Add(li);
                        }
                    }
                }
                // jetzt neuen Namen fuer alle markierten Haltungen eintragen
                foreach (var kvp in ListeNachMerge)
                {
                    // Pairs are applied in list order, so a name renamed by one pair can be
                    // renamed again by a later pair.
                    var haltungen = m_MotherFile.ListLogItems.Where(li => li.MergeName == kvp.Key);
                    foreach (var haltung in haltungen)
                        haltung.MergeName = kvp.Value;
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user, and false is returned instead of
                // rethrowing.
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Erzeugt die kompakte Ausgabedatei
        /// </summary>
        public bool WriteResultFile()
        {
            try
            {
                // Open writes the header row first; its failure is shown and returned as false,
                // and the writes that follow are then skipped.
                LoggerCSV.Instance.Open(m_strOutFile);
                foreach (var li in m_MotherFile.ListLogItems)
                {
                    LoggerCSV.Instance.Write(li);
                }
                LoggerCSV.Instance.Close();
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
    }
}
