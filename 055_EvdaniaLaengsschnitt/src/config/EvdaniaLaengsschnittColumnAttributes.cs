using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Evdania.Laengsschnitt.config
{
    /// <summary>
    /// Provides information about the available columns in the longitudinal section table.
    /// </summary>
    public class EvdaniaLaengsschnittColumnAttributes
    {
        /// <summary>
        /// Returned for any title or unit lookup when the file is missing or the column is absent
        /// from it.
        /// </summary>
        private readonly string defaultText = "???";
        private readonly string xmlFile = "EvdaniaLaengsschnittTabelleConfigurations.xml";
        private EvdaniaLaengsschnittTabelle evdaniaLaengsschnittTabelle;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">Path to the base directory</param>
        public EvdaniaLaengsschnittColumnAttributes(string path)
        {
            LoadXmlFile(path);
        }

        /// <summary>
        /// Gets the title text.
        /// </summary>
        /// <param name="column">The <see cref="EEvdaniaLaengsschnittColumns"/> for which to retrieve the title.</param>
        /// <param name="useLongDescriptor">True, if the long descriptor is to be used (default is <see langword="false"/>).</param>
        /// <returns>The title text, depending on settings maybe including the extension.</returns>
        public string GetTitleText(EEvdaniaLaengsschnittColumns column, bool useLongDescriptor)
        {
            // Without the extension, the short name is used and the long name only when the short
            // one is empty, unless the long descriptor is requested.
            return GetTitleText(column, false, useLongDescriptor);
        }

        /// <summary>
        /// Gets the title text by column <see cref="EEvdaniaLaengsschnittColumns"/>.
        /// </summary>
        /// <param name="entry">Klassenname Spalte.</param>
        /// <param name="title">Column title.</param>
        /// <returns>True if the corresponding column could be found.</returns>
        public bool GetTitleForEntry(string entry, ref string title)
        {
            bool found = false;
            EEvdaniaLaengsschnittColumns column = new EEvdaniaLaengsschnittColumns();
            // Only display columns are resolved; hidden or unknown names leave title unchanged and
            // return false.
            if (EvdaniaLaengsschnittColumnHelper.GetColumnByName(entry, ref column))
            {
                found = true;
                title = GetTitleText(column, true, false);
            }
            return found;
        }

        /// <summary>
        /// Gets the column entry by title.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="entry">The name in EEvdaniaLaengsschnittColumns.</param>
        /// <returns>True if an entry was found.</returns>
        public bool GetEntryForTitle(string title, ref string entry)
        {
            bool found = false;

            // Matches against the same extended title that GetTitleForEntry produces, and the
            // first matching column in enum order wins.
            foreach (EEvdaniaLaengsschnittColumns col in Enum.GetValues(typeof(EEvdaniaLaengsschnittColumns)))
            {
                if (EvdaniaLaengsschnittColumnHelper.IsDisplayColumn(col))
                {
                    string tmpTxt = GetTitleText(col, true, false);
                    if (tmpTxt == title)
                    {
                        found = true;
                        entry = col.ToString();
                        break;
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Gets the list of all entry names from EEvdaniaLaengsschnittColumns.
        /// </summary>
        /// <returns>Liste of entry names.</returns>
        public List<string> GetAllEntries()
        {
            List<string> lstEntries = new List<string>();

            foreach (EEvdaniaLaengsschnittColumns col in Enum.GetValues(typeof(EEvdaniaLaengsschnittColumns)))
            {
                if (EvdaniaLaengsschnittColumnHelper.IsDisplayColumn(col))
                {
                    lstEntries.Add(col.ToString());
                }
            }
            // Entries are returned in reverse enum order.
            lstEntries.Reverse();

            return lstEntries;
        }

        /// <summary>
        /// Gets the list of all default entry names.
        /// </summary>
        /// <returns>Liste of entry names.</returns>
        public List<string> GetDefaultEntries()
        {
            List<EEvdaniaLaengsschnittColumns> cols = EvdaniaLaengsschnittColumnHelper.GetDefaultEntries();

            List<string> lstEntries = new List<string>();

            foreach (EEvdaniaLaengsschnittColumns col in cols)
            {
                lstEntries.Add(col.ToString());
            }

            return lstEntries;
        }

        /// <summary>
        /// Gets the unit text for a column.
        /// </summary>
        /// <param name="column">The <see cref="EEvdaniaLaengsschnittColumns"/> for which to retrieve the title</param>
        /// <returns>The unit text, if the column was not fount an error message is returned.</returns>
        public string GetUnitText(EEvdaniaLaengsschnittColumns column)
        {
            var colSettings = GetColumnFromTable(column);
            return colSettings == null ? defaultText : colSettings.Unit;
        }

        /// <summary>
        /// Gets the number of digits for a column.
        /// </summary>
        /// <param name="column">The <see cref="EEvdaniaLaengsschnittColumns"/>.</param>
        /// <returns>The number of digits for a column or 0 for default if nothing was found.</returns>
        public short GetDigits(EEvdaniaLaengsschnittColumns column)
        {
            short digits = 0;

            var laengsschnittColSettings = GetColumnFromTable(column);
            // Without a Nachkommastellen attribute in the XML the Specified flag stays false and 0
            // digits are returned, not the deserialized default.
            if (laengsschnittColSettings != null && laengsschnittColSettings.NachkommastellenSpecified)
            {
                digits = laengsschnittColSettings.Nachkommastellen;
            }

            return digits;
        }

        /// <summary>
        /// Loads the contents of global column settings file.
        /// </summary>
        /// <param name="path">The path to the base directory.</param>
        /// <returns>True, if the file exists.</returns>
        private bool LoadXmlFile(string path)
        {
            bool ok = false;
            // The file is expected in a config subfolder of the base directory; if it is absent
            // every lookup falls back to the default text.
            var fileName = Path.Combine(path, "config", xmlFile);

            if (File.Exists(fileName))
            {
                evdaniaLaengsschnittTabelle = EvdaniaLaengsschnittTabelle.LoadFromFile(fileName);
                // Resource placeholders are resolved once at load time, so later lookups return
                // the translated text.
                ReplaceLocalizedStrings(evdaniaLaengsschnittTabelle);
                ok = true;
            }

            return ok;
        }

        /// <summary>
        /// Gets the title text.
        /// </summary>
        /// <param name="column">The <see cref="EEvdaniaLaengsschnittColumns"/></param>
        /// <param name="withExtension">Will the extension appear in the title.</param>
        /// <param name="useLongDescriptor">True, if the long descriptor is to be used (default is <see langword="false"/>).</param>
        /// <returns>The title text, depending on settings maybe including the extension.</returns>
        private string GetTitleText(EEvdaniaLaengsschnittColumns column, bool withExtension, bool useLongDescriptor = false)
        {
            var colSettings = GetColumnFromTable(column);

            if (colSettings != null)
            {
                if (useLongDescriptor)
                {
                    return colSettings.DisplayNameLong;
                }

                if (!withExtension)
                {
                    if (string.IsNullOrEmpty(colSettings.DisplayNameShort))
                    {
                        return colSettings.DisplayNameLong;
                    }
                    return colSettings.DisplayNameShort;
                }

                bool haveShortDescr = !string.IsNullOrEmpty(colSettings.DisplayNameShort);
                bool haveExtension = !string.IsNullOrEmpty(colSettings.Extension);

                // Placeholders index into long, short and extension, e.g. "Sohle / SH (m)" or
                // "Sohle (m)" when there is no short name.
                string format = "{0}";
                if (haveShortDescr && haveExtension)
                {
                    format = "{0} / {1} ({2})";
                }
                else if (haveShortDescr)
                {
                    format = "{0} / {1}";
                }
                else if (haveExtension)
                {
                    format = "{0} ({2})";
                }

                return string.Format(format, colSettings.DisplayNameLong, colSettings.DisplayNameShort, colSettings.Extension);
            }

            return defaultText;
        }

        /// <summary>
        /// Gets the column settings from the objects parsed from the file.
        /// </summary>
        /// <param name="column">The <see cref="EEvdaniaLaengsschnittColumns"/></param>
        /// <returns>The column data or NULL if column was not found.</returns>
        private EvdaniaLaengsschnittSpalteType GetColumnFromTable(EEvdaniaLaengsschnittColumns column)
        {
            EvdaniaLaengsschnittSpalteType colSettings = null;

            if (evdaniaLaengsschnittTabelle != null && evdaniaLaengsschnittTabelle.Tabelle != null && evdaniaLaengsschnittTabelle.Tabelle.Spalte != null)
            {
                string colName = column.ToString();

                // A linear search whose first match wins, so a duplicate Name in the XML shadows
                // later entries.
                foreach (EvdaniaLaengsschnittSpalteType spalte in evdaniaLaengsschnittTabelle.Tabelle.Spalte)
                {
                    if (spalte.Name == colName)
                    {
                        colSettings = spalte;
                        break;
                    }
                }
            }

            return colSettings;
        }

        /// <summary>
        /// Replaces text enclosed with {} with the lookup in the resource database.
        /// </summary>
        /// <param name="tabelle">The table with the columns</param>
        private static void ReplaceLocalizedStrings(EvdaniaLaengsschnittTabelle tabelle)
        {
            if (tabelle.Tabelle != null && tabelle.Tabelle.Spalte != null)
            {
                foreach (var spalte in tabelle.Tabelle.Spalte)
                {
                    spalte.DisplayNameLong = GetStringFromResources(spalte.DisplayNameLong);
                    spalte.DisplayNameShort = GetStringFromResources(spalte.DisplayNameShort);
                    spalte.Extension = GetStringFromResources(spalte.Extension);
                    spalte.Unit = GetStringFromResources(spalte.Unit);
                }
            }
        }

        /// <summary>
        /// Replaces text enclosed with {} with the lookup in the resource database.
        /// </summary>
        /// <param name="nameInXml">The text in the XML file.</param>
        /// <returns>The resource lookup result.</returns>
        private static string GetStringFromResources(string nameInXml)
        {
            // Only text fully wrapped in braces with at least one inner character is looked up;
            // "{}" and null are returned unchanged.
            if (string.IsNullOrEmpty(nameInXml) || nameInXml.Length <= 2 || nameInXml.First() != '{' || nameInXml.Last() != '}')
            {
                return nameInXml;
            }

            string resName = nameInXml.Substring(1, nameInXml.Length - 2);

            try
            {
                // A missing resource or a lookup exception leaves the braced text as it is, so the
                // placeholder remains visible.
                return Properties.Resources.ResourceManager.GetString(resName) ?? nameInXml;
            }
            catch
            {
                return nameInXml;
            }
        }
    }
}
