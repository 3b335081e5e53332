/*
 * Wraps one calculation run from the Gips manager as a name, a path, a copy of its evaluated
 * result types and a shortened path for display. The constructor builds the shortened path through
 * GetAbbreviation. Equals treats two wrappers as equal when their names match and their paths
 * match either as text or as FileInfo full paths. The Find overloads search the list from the
 * IGipsManager behind EditorManager.Manager.NetzansichtOwner, trying the run name, then the full
 * file path, then the tree view name the manager derives from the input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Evdania.Gis.Interfaces;

namespace Evdania.HE_Editor.Core
{
    public class GipsResultWrapper
      
    {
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

        public GipsResultWrapper(string resultName, string resultPath, List<string> resultTypes)
        {
            ResultName = resultName;
            ResultPath = resultPath;
            // The list is always created and the given entries copied into it, so ResultTypes is
            // never null and a null argument gives an empty list.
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

        private static string GetAbbreviation(string filename)
        {
            // Pfad kuerzen, falls zu lang
            string abbreviation = "";
            // Paths shorter than 20 characters are shown unchanged.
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


                // Constructing the FileInfo failed, so the text after the last separator is used;
                // Substring keeps the separator itself, so "...\Lauf1\a.idbr" gives "\a.idbr".
                if (!isValid)
                {
                    int index = filename.LastIndexOf(Path.DirectorySeparatorChar);
                    if (index != -1)
                    {
                        abbreviation = filename.Substring(index);
                    }
                    else
                    {
                        abbreviation = filename;
                    }
                }
                else
                {
                    // Keeps only the root, the direct parent folder and the file name, for example
                    // "C:\Daten\Projekt\Lauf1\a.idbr" gives "C:\...\Lauf1\a.idbr" on Windows,
                    // where the root name already ends with the separator.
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

            GipsResultWrapper wrapper = obj as GipsResultWrapper;

            if (wrapper == null)
            {
                return false;
            }

            if (this.ResultName == wrapper.ResultName)
            {
                if (this.ResultPath == wrapper.ResultPath)
                {
                    return true;
                }

                // Reached when the paths differ as text; with only one of them null the wrappers
                // cannot match.
                if (wrapper.ResultPath == null || this.ResultPath == null)
                {
                    return false;
                }

                // Compares resolved full paths, so a relative path and the absolute path to the
                // same file count as equal.
                if (new FileInfo(this.ResultPath).FullName == new FileInfo((obj as GipsResultWrapper).ResultPath).FullName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Lsg in GipsResultWrapper suchen
        /// </summary>
        /// <param name="rechenlauf">zu findende Lsg</param>
        public static GipsResultWrapper Find(string rechenlauf)
        {
            GipsResultWrapper wrapper = null;

            // Without a Gips manager there is no list to search, so null is returned.
            IGipsManager gipsManager = EditorManager.Manager.NetzansichtOwner as IGipsManager;

            if (gipsManager == null)
            {
                return wrapper;
            }

            string meldung;

            // The message is dropped; callers of this overload only see null or the wrapper.
            return Find(gipsManager.GetGipsResultInfo(), rechenlauf, out meldung);

        }

        /// <summary>
        /// Lsg in GipsResultWrapper suchen
        /// </summary>
        /// <param name="info">Liste mit Lsg, falls gesetzt wird nicht vom GipsManager abgerufen</param>
        /// <param name="rechenlauf">zu findende Lsg</param>
        /// <param name="meldung">ggf. Meldung bei Nichtfinden/Fehler</param>
        public static GipsResultWrapper Find(List<GipsResultWrapper> info, string rechenlauf, out string meldung)
        {
            GipsResultWrapper wrapper = null;
            // An empty message after a null result means no run name was given.
            meldung = "";

            if (string.IsNullOrEmpty(rechenlauf))
            {
                return wrapper;
            }


            // The manager is needed for the tree view name lookup in the last step.
            IGipsManager gipsManager = EditorManager.Manager.NetzansichtOwner as IGipsManager;

            if (gipsManager == null)
            {
                meldung = "no gipsmanager.";
                return wrapper;
            }

            // Suche bei Anbindung Gips ueber EDT+ funktionierte nicht, da EDT+ Pfade rollt unter /../
            // Suche jetzt erst ueber Ergebnisname (normaler Fall) und dann wenn noetig ueber Pfadname
            wrapper = info.Find(delegate(GipsResultWrapper ent) { return ent.ResultName == rechenlauf; });

            if (wrapper != null)
            {
                return wrapper;
            }

            // Second step: only when the input names an existing file are the full paths of the
            // entries compared with it; any exception here ends this step without a match.
            try
            {
                FileInfo fiRechenlauf = new FileInfo(rechenlauf);

                if (fiRechenlauf.Exists)
                {
                    wrapper = info.Find(delegate (GipsResultWrapper ent) { return new FileInfo(ent.ResultPath).FullName == fiRechenlauf.FullName; });
                }
            }
            catch (Exception)
            {
            }

            if (wrapper != null)
            {
                return wrapper;
            }


            // Last step: the manager turns the input into the name shown in its tree view, and
            // that name is compared with each ResultName.
            wrapper = info.Find(delegate(GipsResultWrapper ent) { return ent.ResultName == gipsManager.GetTreeViewName(rechenlauf); });

            if (wrapper == null)
            {
                // Set only after all three steps found nothing.
                meldung = "not found";
            }

            return wrapper;
        }

    }


}
