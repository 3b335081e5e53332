using System.Collections.Generic;
using System.IO;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Wraps one result file for display in lists; ToString gives the name and Abbreviation a
    /// shortened path.
    /// </summary>
    public class ResultWrapper
    {
        private readonly ILaengsschnittResultManager _resultManager;

        public string ResultName { get; private set; }
        public string ResultPath { get; private set; }
        public List<string> ResultTypes { get; private set; }
        public string Abbreviation { get; private set; }

        public ResultWrapper(string resultName, string resultPath, List<string> resultTypes)
        {
            ResultName = resultName;
            ResultPath = resultPath;
            ResultTypes = new List<string>();
            if (resultTypes != null)
                ResultTypes.AddRange(resultTypes);
            // Abbreviation stays null when no path is given.
            if (!string.IsNullOrEmpty(resultPath))
                Abbreviation = GetAbbreviation(resultPath);
        }

        /// <summary>
        /// Calcs a short version of the full filename if string is to long
        /// </summary>
        /// <param name="filename">the original full filename</param>
        /// <returns>the short version fo the filename</returns>
        private static string GetAbbreviation(string filename)
        {
            string returnString = "";

            // Paths shorter than 20 characters are shown unchanged.
            if (filename.Length < 20)
                returnString = filename;
            else
            {
                bool fileFull = false;
                FileInfo inf = null;
                try
                {
                    inf = new FileInfo(filename);
                    fileFull = true;
                }
                catch (System.ArgumentException) { }
                catch (System.IO.PathTooLongException) { }
                catch (System.NotSupportedException) { }

                if (!fileFull)
                {
                    // Fallback for paths FileInfo rejects: the text from the last separator on, so
                    // the result keeps a leading separator.
                    int i = filename.LastIndexOf(Path.DirectorySeparatorChar);
                    if (i != -1)
                        returnString = filename.Substring(i);
                    else
                        returnString = filename;
                }
                else
                    returnString = string.Format("{0}...{1}{2}{1}{3}", inf.Directory.Root.Name,
                    Path.DirectorySeparatorChar, inf.Directory.Name, inf.Name);
            }
            return returnString;
        }

        public override string ToString()
        {
            if (ResultName == "-")
                return "...";
            return ResultName;
        }

        /// <summary>
        /// checks if objects are equal. if both objects have a path, also paths are compared
        /// here it is checked if the file paths are a difference after conversion into FileInfo objects (relative to absolute paths)
        /// NOT the filenames are compared
        /// </summary>
        /// <param name="obj">object to compare</param>
        /// <returns>true: objects are equal; false: not equal</returns>
        public override bool Equals(object obj)
        {
            // Reference equality first; otherwise equal names are required, and paths must match
            // exactly or resolve to the same full path.
            if (base.Equals(obj))
                return true;
            var rw = obj as ResultWrapper;
            if (rw == null)
                return false;
            if (ResultName == rw.ResultName)
            {
                if (ResultPath == rw.ResultPath)
                    return true;
                // One null path and one non-null path are never equal, even with the same name.
                if (rw.ResultPath == null || ResultPath == null)
                    return false;
                // Relative paths resolve against the current working directory, so the outcome can
                // change when that directory changes.
                if (new FileInfo(ResultPath).FullName == new FileInfo(((ResultWrapper)obj).ResultPath).FullName)
                    return true;
            }
            return false;
        }
    }
}
