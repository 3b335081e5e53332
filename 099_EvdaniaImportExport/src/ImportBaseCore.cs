using System;
using System.IO;
using Ude;

namespace Evdania.ImportExport
{
    /// <summary>
    /// Shared core for importer implementations that need to resolve file locations (including
    /// directory hints).
    /// </summary>
    public class ImportBaseCore
    {
        /// <summary>
        /// Gets or sets an optional directory hint to help locate relative file names.
        /// </summary>
        public String? DirectoryHinweis { get; set; }

        protected string? m_dateiname;
        protected bool m_Ausgabedatei;

        /// <summary>
        /// Gets or sets the base export directory used by MDB export flows when the file name is relative.
        /// </summary>
        public string? MDBExportVerzeichnis { get; set; }

        /// <summary>
        /// Validates that a file is specified and exists either at the provided path or by applying the directory hint.
        /// </summary>
        /// <param name="message">Returned message including error details when the file cannot be located.</param>
        /// <returns>True when the file is available; otherwise false.</returns>
        protected bool CheckFile(out String message)
        {
            message = String.Empty;

            // Null and empty names both fail here, before any file system access.
            if (String.IsNullOrEmpty(m_dateiname))
            {
                message = Properties.Resources.KeineDateiAngegeben;
                return false;
            }

            bool boTemp = true;
            string originalDateiname = m_dateiname;

            // Explicitly use .NET file I/O to determine if the file exists.
            if (!System.IO.File.Exists(m_dateiname))
            {
                // Only tried when the plain path is missing; this rewrites m_dateiname, so later
                // messages show the rewritten path.
                UseDirectoryHint();
            }

            if (!System.IO.File.Exists(m_dateiname))
            {
                boTemp = false;

                // Last resort once the plain path and the directory hint have both failed.
                if (!String.IsNullOrEmpty(MDBExportVerzeichnis))
                {
                    // Hat die Datei keinen root-Bezug (300714) 
                    if ((originalDateiname.Contains("\\")) && (originalDateiname[1] != ':'))
                    {
                        // A name with a backslash whose second character is not ':' is treated as
                        // relative and keeps its subfolders, e.g. "sub\\a.zrx" becomes
                        // MDBExportVerzeichnis + "\\sub\\a.zrx". Any other name keeps only its
                        // file name.
                        m_dateiname = MDBExportVerzeichnis + "\\" + originalDateiname;
                    }
                    else
                    {
                        var info = new System.IO.FileInfo(originalDateiname);
                        m_dateiname = MDBExportVerzeichnis + "\\" + info.Name;
                    }

                    boTemp = System.IO.File.Exists(m_dateiname);
                }

                if (!boTemp)
                {
                    // Reports the last path tried, not the name passed in.
                    message = String.Format(Properties.Resources.KannDateiNichtFinden, m_dateiname);
                }
            }

            return boTemp;
        }

        /// <summary>
        /// Applies the user supplied directory hint to the stored file name by substituting the directory portion when required.
        /// </summary>
        public void UseDirectoryHint()
        {
            m_dateiname = ApplyDirectoryHinweis(m_dateiname, DirectoryHinweis, m_Ausgabedatei);
        }

        /// <summary>
        /// Applies a directory hint to a file name when the original path is missing.
        /// </summary>
        /// <param name="Dateiname">File name provided by the user.</param>
        /// <param name="DirectoryHinweis">Directory hint to apply.</param>
        /// <param name="Ausgabedatei">Whether this is an output file (no existence check needed).</param>
        /// <returns>File name with applied directory hint; otherwise unchanged input.</returns>
        public static String ApplyDirectoryHinweis(String? Dateiname, String? DirectoryHinweis, bool Ausgabedatei)
        {
            bool boTemp;
            String DateinameTemp = Dateiname;

            // Liegt an dieser Stelle eine Ausgabedatei vor, ist keine Existenzprüfung notwendig.
            if (Ausgabedatei)
            {
                // For output files the file need not exist; the name counts as found when its
                // directory exists and the name carries a directory part.
                var m_DateiInfo = new System.IO.FileInfo(DateinameTemp);

                boTemp = ((m_DateiInfo.Directory.Exists) && (DateinameTemp != m_DateiInfo.Name));
            }
            else
            {
                boTemp = System.IO.File.Exists(DateinameTemp);
            }

            if (!boTemp && !String.IsNullOrEmpty(DirectoryHinweis))
            {
                var DateiInfo = new System.IO.FileInfo(DateinameTemp);

                // Only the directory part of the hint is used, so a hint like "C:\\data\\x.zrx"
                // yields "C:\\data".
                var HinweisInfo = new System.IO.FileInfo(DirectoryHinweis);

                // Hat die Datei keinen root-Bezug, ist das DirectoryHinweis voranzustellen (300714).
                if ((DateinameTemp.Contains("\\")) && (DateinameTemp[1] != ':'))
                {
                    // Same relative-path test as in CheckFile: subfolders are kept under the hint
                    // directory, otherwise only the file name is placed there.
                    DateinameTemp = HinweisInfo.DirectoryName + "\\" + DateinameTemp;
                }
                else
                {
                    DateinameTemp = HinweisInfo.DirectoryName + "\\" + DateiInfo.Name;
                }
            }

            // Returned unchanged when the file is found or no hint is set.
            return DateinameTemp;
        }
    }
}
