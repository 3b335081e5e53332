using Evdania.Util.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Util.HelperClasses
{
    /// <summary>
    /// Hilfsmethoden für temporäre Dateien, Zip-Archive und Log-Dateien.
    /// </summary>
    public static class HelperClassIO
    {
        /// <summary>
        /// Legt ein neues, leeres Verzeichnis unter TEMP\{Company.Name} an.
        /// </summary>
        public static bool CreateSafeTempDirPath(out string tempDirPath)
        {
            tempDirPath = Path.Combine(Path.GetTempPath(), Company.Name, Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(tempDirPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Schreibt den Text in eine Datei des Namens <paramref name="fileName"/> in einem neuen temporären Verzeichnis.
        /// </summary>
        public static bool CreateTemporaryFile(out string filePath, string fileName, string content)
        {
            filePath = String.Empty;
            if (!CreateSafeTempDirPath(out string tempDirPath))
                return false;
            try
            {
                filePath = Path.Combine(tempDirPath, Path.GetFileName(fileName));
                File.WriteAllText(filePath, content);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Setzt den Dateinamen in das TEMP-Verzeichnis.
        /// </summary>
        public static bool GetTempPath(ref string fileName)
        {
            if (String.IsNullOrWhiteSpace(fileName))
                return false;
            fileName = Path.Combine(Path.GetTempPath(), fileName);
            return true;
        }

        /// <summary>
        /// Liefert die letzten <paramref name="n"/> Zeilen einer Datei.
        /// </summary>
        public static List<string> GetLastNLinesOfFile(string filePath, int n)
        {
            var lines = new List<string>();
            using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lines.Add(line);
                    if (lines.Count > n)
                        lines.RemoveAt(0);
                }
            }
            return lines;
        }

        /// <summary>
        /// Packt die Dateien unter ihrem Dateinamen in ein Zip-Archiv.
        /// </summary>
        public static bool ZipFiles(string zipFilePath, string[] filePaths, bool overwrite)
        {
            try
            {
                if (File.Exists(zipFilePath))
                {
                    if (!overwrite)
                        return false;
                    File.Delete(zipFilePath);
                }
                using (ZipArchive zip = ZipFile.Open(zipFilePath, ZipArchiveMode.Create))
                {
                    foreach (var filePath in filePaths.Where(File.Exists))
                    {
                        zip.CreateEntryFromFile(filePath, Path.GetFileName(filePath));
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Löscht eine Datei ohne Exception; schlägt es fehl, wird die Meldung angezeigt, sofern eine angegeben ist.
        /// </summary>
        public static bool DeleteSafe(string filePath, string meldung, string titel)
        {
            try
            {
                File.Delete(filePath);
                return true;
            }
            catch (Exception)
            {
                if (!String.IsNullOrEmpty(meldung))
                    MessageBox.Show(meldung, titel);
                return false;
            }
        }
    }
}
