/*
 * Holds one calculation run as a name, a path, a copy of its evaluated result types and a
 * shortened path for display. ILaengsschnittResultManager.GetResultInfo returns lists of these.
 * The constructor derives the shortened path, and Equals matches runs by name and by path, either
 * as text or as resolved full paths.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Evdania.HE_Editor.Core
{
    public class ResultWrapper
    {
        private readonly ILaengsschnittResultManager _resultManager;
        /// <summary>
        /// Name des aktuellen Rechenlaufes
        /// </summary>
        public string ResultName { get; private set; }

        /// <summary>
        /// Pfadname des aktuellen Rechenlaufes
        /// </summary>
        public string ResultPath { get; private set; }

        /// <summary>
        /// Liste ausgewerteter Ergebnisse des Rechenlaufes
        /// </summary>
        public List<string> ResultTypes { get; private set; }

        /// <summary>
        /// Kort zusammengefasster Pfadname
        /// </summary>
        public string Abbreviation { get; private set; }

        public ResultWrapper(string resultName, string resultPath, List<string> resultTypes)
        {
            ResultName = resultName;
            ResultPath = resultPath;
            // ResultTypes is never null; a null argument gives an empty list and given entries are
            // copied.
            ResultTypes = new List<string>();

            if (resultTypes != null)
            {
                ResultTypes.AddRange(resultTypes);
            }

            // For a null or empty path Abbreviation stays null.
            if (!string.IsNullOrEmpty(resultPath))
            {
                Abbreviation = GetAbbreviation(resultPath);
            }
        }

        /// <summary>
        /// Paths under 20 characters come back unchanged; longer ones are cut to root, parent
        /// folder and file name, or, when FileInfo rejects the path, to the text from the last
        /// separator on.
        /// </summary>
        private static string GetAbbreviation(string filename)
        {
            // Pfad kuerzen, falls zu lang
            string abbreviation = "";
            if (filename.Length < 20)
            {
                abbreviation = filename;
            }
            else
            {
                bool isValid = false;
                FileInfo fileinfo = null;

                try
                {
                    fileinfo = new FileInfo(filename);
                    isValid = true;
                }
                catch (ArgumentException)
                {
                }
                catch (PathTooLongException)
                {
                }
                catch (NotSupportedException)
                {
                }


                if (!isValid)
                {
                    int index = filename.LastIndexOf(Path.DirectorySeparatorChar);
                    if (index != -1)
                    {
                        // The separator at index is kept, so the result starts with it.
                        abbreviation = filename.Substring(index);
                    }
                    else
                    {
                        abbreviation = filename;
                    }
                }
                else
                {
                    // For example "C:\Daten\Projekt\Lauf1\a.idbr" becomes "C:\...\Lauf1\a.idbr" on
                    // Windows.
                    abbreviation = string.Format("{0}...{1}{2}{1}{3}", fileinfo.Directory.Root.Name, Path.DirectorySeparatorChar,
                      fileinfo.Directory.Name, fileinfo.Name);
                }
            }


            return abbreviation;
        }

        public override string ToString()
        {
            // A run named "-" is shown as "...".
            if (ResultName == "-")
            {
                return "...";
            }

            return ResultName;
        }

        public override bool Equals(object obj)
        {
            // Same reference.
            if (base.Equals(obj))
            {
                return true;
            }

            ResultWrapper wrapper = obj as ResultWrapper;

            if (wrapper == null)
            {
                return false;
            }

            // Different names never match, whatever the paths.
            if (this.ResultName == wrapper.ResultName)
            {
                if (this.ResultPath == wrapper.ResultPath)
                {
                    return true;
                }

                // Paths differ as text; if only one is null they cannot match.
                if (wrapper.ResultPath == null || this.ResultPath == null)
                {
                    return false;
                }

                // Resolving both paths lets a relative and an absolute form of the same file count
                // as equal.
                if (new FileInfo(this.ResultPath).FullName == new FileInfo((obj as ResultWrapper).ResultPath).FullName)
                {
                    return true;
                }
            }

            return false;
        }

      

    }


}
