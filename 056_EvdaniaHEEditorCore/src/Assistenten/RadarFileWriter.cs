/*
 * Writes one text snapshot per time step into a date-based folder tree under a root directory: a
 * folder named by the year, inside it a folder per day, and in that a file named down to the
 * minute. WriteFileAsync and WriteFile build the same path and differ only in whether the text is
 * written with await. Both create missing folders when needed.
 */
using System;
using System.IO;



namespace Evdania.HE_Editor.Core.Assistenten
{
    class RadarFileWriter
    {
        protected const string dirPattern = "yyyy_MM_dd";
        protected const string timePattern = "yyyy_MM_dd_HH_mm";
        public async static System.Threading.Tasks.Task WriteFileAsync(string verzeichnis, DateTime curr,  string text)
        {
            var verzYear = Path.Combine(verzeichnis, curr.Year.ToString());
            if (!Directory.Exists(verzYear))
            {
                Directory.CreateDirectory(verzYear);
            }
            var verzMonth = Path.Combine(verzYear, curr.ToString(dirPattern));
            if (!Directory.Exists(verzMonth))
                Directory.CreateDirectory(verzMonth);
            // Seconds are not part of the name, so two times within the same minute map to the
            // same file, for example 14:05:10 and 14:05:50 both end in _14_05_ccc_cccc.asc.
            var filename = Path.Combine(verzMonth, curr.ToString(timePattern)) + "_ccc_cccc.asc";
            // Deleting first means a repeated call for the same minute replaces the earlier
            // content instead of failing or mixing files.
            if (File.Exists(filename))
                File.Delete(filename);
            using (StreamWriter file = new StreamWriter(filename))
            {
                
                await file.WriteAsync(text);
            }

        }

        public static void WriteFile(string verzeichnis, DateTime curr, string text)
        {
            var verzYear = Path.Combine(verzeichnis, curr.Year.ToString());
            if (!Directory.Exists(verzYear))
            {
                Directory.CreateDirectory(verzYear);
            }
            var verzMonth = Path.Combine(verzYear, curr.ToString(dirPattern));
            if (!Directory.Exists(verzMonth))
                Directory.CreateDirectory(verzMonth);
            var filename = Path.Combine(verzMonth, curr.ToString(timePattern)) + "_ccc_cccc.asc";
            if (File.Exists(filename))
                File.Delete(filename);
            // Same path rules as WriteFileAsync, with a blocking write.
            using (StreamWriter file = new StreamWriter(filename))
            {

                file.Write(text);
            }
        }
    }
}
