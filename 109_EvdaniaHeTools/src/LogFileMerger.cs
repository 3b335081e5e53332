/*
 * Combines several log files into one. The first input file becomes the mother file. Merge folds
 * every item of the other files into it by matching Name and appends items that have no match. It
 * then rewrites MergeName values using the pairs that LogItem.Merge queued in the static
 * ListeNachMerge. WriteResultFile writes the mother list to the output path. The calls run in this
 * order: constructor, then Merge, then WriteResultFile.
 */
using System;
using Evdania.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace Evdania.HeTools
{
    public class LogfileMerger
    {

        /// <summary>
        /// Static; cleared when a new merger is created, so pairs collected in one run are not
        /// applied in a later Merge within the same process.
        /// </summary>
        public static List<KeyValuePair<string, string>> ListeNachMerge = new List<KeyValuePair<string, string>>();
        private string m_strOutFile;
        private LogFile m_MotherFile;
        private List<LogFile> m_ListFolgeFiles;

        public LogfileMerger(List<string> lstInputFiles, string strOutPutfile)
        {
            m_strOutFile = strOutPutfile;
            ListeNachMerge.Clear();
            // An empty input list throws here, because index 0 does not exist.
            m_MotherFile = new LogFile(lstInputFiles[0]);
            m_ListFolgeFiles = new List<LogFile>();
            foreach (string str in lstInputFiles)
            {
                // Any entry whose path string equals the first one, compared case-sensitively, is
                // skipped, so repeats of the mother file are not loaded again.
                if (!(str.Equals(m_MotherFile.Name)))
                {
                    LogFile lf = new LogFile(str);
                    m_ListFolgeFiles.Add(lf);
                }
            }
        }

        public bool Merge()
        {
            try
            {
                foreach (LogFile lf in m_ListFolgeFiles)
                {
                    foreach (LogItem item in lf.ListLogItems)
                    {
                        bool bFound = false;
                        // Linear search by Name only, and only the first matching item is merged
                        // into.
                        foreach (LogItem mItem in m_MotherFile.ListLogItems)
                        {
                            if (item.Name == mItem.Name)
                            {
                                mItem.Merge(item);
                                bFound = true;
                                break;
                            }
                        }
                        // The appended item is the same object, so items of the same Name in later
                        // files merge into it.
                        if (!(bFound))
                            m_MotherFile.ListLogItems.Add(item);
                    }

                }
                // Pairs are applied once, in the order they were queued. With (A,B) then (B,C), a
                // MergeName of A ends as C. With (B,C) then (A,B), A ends only as B.
                foreach (KeyValuePair<string, string> kvp in ListeNachMerge)
                {
                    foreach (LogItem li in m_MotherFile.ListLogItems.Where(li => li.MergeName == kvp.Key))
                        li.MergeName = kvp.Value;
                }

            }
            catch (Exception ex)
            {
                // The mother list may already be partly merged when this returns false.
                Evdania.IO.Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
                return false;
            }

            return true;

        }

        public bool WriteResultFile()
        {
            try
            {
                // Open also writes the header row before any item row is written.
                LoggerCSV.Instance.Open(m_strOutFile);
                foreach (LogItem item in m_MotherFile.ListLogItems)
                {
                    LoggerCSV.Instance.Write(item);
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
