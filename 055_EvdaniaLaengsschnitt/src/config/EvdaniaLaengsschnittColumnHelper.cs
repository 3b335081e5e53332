using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Laengsschnitt.config
{
    internal class EvdaniaLaengsschnittColumnHelper
    {
        /// <summary>
        /// Determines if the column is within the maintenance holes category.
        /// </summary>
        /// <param name="col">The column <see cref="EEvdaniaLaengsschnittColumns"/>.</param>
        /// <returns>True if the column is within the maintenance holes category.</returns>
        public static bool IsSchachtColumn(EEvdaniaLaengsschnittColumns col)
        {
            bool isSchacht = false;

            // Columns not listed here fall through and count as non-manhole columns.
            switch (col)
            {
                case EEvdaniaLaengsschnittColumns.NAME:
                case EEvdaniaLaengsschnittColumns.STATIONIERUNG:
                case EEvdaniaLaengsschnittColumns.DECKELHOEHE:
                case EEvdaniaLaengsschnittColumns.STATUS:
                case EEvdaniaLaengsschnittColumns.ID:
                case EEvdaniaLaengsschnittColumns.BODENHOEHE:
                    isSchacht = true;
                    break;
            }
            return isSchacht;
        }

        /// <summary>
        /// Determines if the column is within the pipe category.
        /// </summary>
        /// <param name="col">The column <see cref="EEvdaniaLaengsschnittColumns"/>.</param>
        /// <returns>True if the column is within the pipe category.</returns>
        public static bool IsRohrColumn(EEvdaniaLaengsschnittColumns col)
        {
            bool isRohr = false;

            switch (col)
            {
                case EEvdaniaLaengsschnittColumns.ROHRFEHLER_3D:
                case EEvdaniaLaengsschnittColumns.ROHRINNENFEHLER:
                case EEvdaniaLaengsschnittColumns.ROHRAUSSENFEHLER:
                case EEvdaniaLaengsschnittColumns.STEGLAENGE:
                case EEvdaniaLaengsschnittColumns.ABFLUSSDICHTE:
                case EEvdaniaLaengsschnittColumns.PROFILTYP:
                case EEvdaniaLaengsschnittColumns.ABFLUSSVELOCITY:
                case EEvdaniaLaengsschnittColumns.ABFLUSSHOEHE:
                case EEvdaniaLaengsschnittColumns.PROFILTYP_ZUSATZROHR:
                case EEvdaniaLaengsschnittColumns.FLIESSRICHTUNG:
                case EEvdaniaLaengsschnittColumns.ABFLUSS:
                case EEvdaniaLaengsschnittColumns.FLIESSLAENGE:
                case EEvdaniaLaengsschnittColumns.HAUPTROHR_PROFIL:
                case EEvdaniaLaengsschnittColumns.GEFAELLE:
                case EEvdaniaLaengsschnittColumns.ABS_GEFAELLE:
                case EEvdaniaLaengsschnittColumns.GEFAELLEWECHSEL:
                case EEvdaniaLaengsschnittColumns.ABS_GEFAELLEWECHSEL:
                case EEvdaniaLaengsschnittColumns.EINZUGSFLAECHE:
                    isRohr = true;
                    break;
            }
            return isRohr;
        }

        /// <summary>
        /// Determines if the column is within the water level category.
        /// </summary>
        /// <param name="col">The column <see cref="EEvdaniaLaengsschnittColumns"/>.</param>
        /// <returns>True if the column is within the water level category.</returns>
        public static bool IsWasserstandsColumn(EEvdaniaLaengsschnittColumns col)
        {
            bool isAbfluss = false;

            switch (col)
            {
                case EEvdaniaLaengsschnittColumns.WASSERSTAND1:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND2:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND3:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND4:
                    isAbfluss = true;
                    break;
            }

            return isAbfluss;
        }

        /// <summary>
        /// Determines if the column is within the flow time category.
        /// </summary>
        /// <param name="col">The column <see cref="EEvdaniaLaengsschnittColumns"/>.</param>
        /// <returns>True if the column is within the flow time category.</returns>
        public static bool IsFliesszeitColumn(EEvdaniaLaengsschnittColumns col)
        {
            bool isFliesszeit = false;

            switch (col)
            {
                case EEvdaniaLaengsschnittColumns.FLIESSZEIT1:
                case EEvdaniaLaengsschnittColumns.FLIESSZEIT2:
                case EEvdaniaLaengsschnittColumns.FLIESSZEIT3:
                case EEvdaniaLaengsschnittColumns.FLIESSZEIT4:
                    isFliesszeit = true;
                    break;
            }

            return isFliesszeit;
        }

        /// <summary>
        /// Determines, if the column will appear in the selection.
        /// </summary>
        /// <param name="col">The column <see cref="EEvdaniaLaengsschnittColumns"/>.</param>
        /// <returns>True, if the column will appear in the selection.</returns>
        public static bool IsDisplayColumn(EEvdaniaLaengsschnittColumns col)
        {
            // Columns are shown by default; only those listed here are hidden from selection and
            // name lookup.
            bool isDisplay = true;

            switch (col)
            {
                case EEvdaniaLaengsschnittColumns.INFO1:
                case EEvdaniaLaengsschnittColumns.INFO2:
                case EEvdaniaLaengsschnittColumns.INFO3:
                case EEvdaniaLaengsschnittColumns.XKOORDINATE:
                case EEvdaniaLaengsschnittColumns.YKOORDINATE:
                case EEvdaniaLaengsschnittColumns.ZOBJEKTE_REFERENZ:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND1_MIN:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND1_MAX:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND2_MIN:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND2_MAX:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND3_MIN:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND3_MAX:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND4_MIN:
                case EEvdaniaLaengsschnittColumns.WASSERSTAND4_MAX:
                case EEvdaniaLaengsschnittColumns.PROFILHEHE_JE_TEILQUERSCHNITT:
                case EEvdaniaLaengsschnittColumns.ABFLUSSFROUDE:
                case EEvdaniaLaengsschnittColumns.DRSSLOPE_OPTIONS:
                case EEvdaniaLaengsschnittColumns.VOLUME:
                case EEvdaniaLaengsschnittColumns.SEDIMENTATION_DURCHFLUSSVOLUMEN:
                case EEvdaniaLaengsschnittColumns.SEDIMENTATION_VOLUMEN_30MIN:
                case EEvdaniaLaengsschnittColumns.STEGLAENGE_AUSSEN:
                case EEvdaniaLaengsschnittColumns.ROHREXTREME_INFORMATION:
                case EEvdaniaLaengsschnittColumns.MATERIAL:
                case EEvdaniaLaengsschnittColumns.BAUJAHR:
                case EEvdaniaLaengsschnittColumns.RAUHEIT:
                case EEvdaniaLaengsschnittColumns.KANALART:
                    isDisplay = false;
                    break;
            }

            return isDisplay;
        }

        /// <summary>
        /// Fills a list with the column entries.
        /// </summary>
        /// <param name="columnsAsString">A string with ;-separated values.</param>
        /// <param name="lstLaengsschnittColumns">List with entries.</param>
        /// <returns>True, if the list was filled.</returns>
        public static bool GetColumnList(string columnsAsString, List<EEvdaniaLaengsschnittColumns> lstLaengsschnittColumns)
        {
            bool isFilled = false;

            // Split always yields at least one element, so Any is always true; empty or unknown
            // entries are skipped by GetColumnByName.
            string[] colList = columnsAsString.Split(';');
            if (colList.Any())
            {
                foreach (string entry in colList)
                {
                    EEvdaniaLaengsschnittColumns column = new EEvdaniaLaengsschnittColumns();
                    if (GetColumnByName(entry, ref column))
                    {
                        isFilled = true;
                        // Duplicates in the input are added again, and the list is appended to
                        // without being cleared first.
                        lstLaengsschnittColumns.Add(column);
                    }
                }
            }
            return isFilled;
        }

        /// <summary>
        /// Returns the corresponding column from entry name.
        /// </summary>
        /// <param name="entry">The name in EEvdaniaLaengsschnittColumns.</param>
        /// <param name="laengsschnittColumn">The <see cref="EEvdaniaLaengsschnittColumns"/>.</param>
        /// <returns>True if the column is within the select able columns.</returns>
        public static bool GetColumnByName(string entry, ref EEvdaniaLaengsschnittColumns laengsschnittColumn)
        {
            bool exists = false;
            // Enum TryParse is case-sensitive here and also accepts numeric strings, which still
            // have to pass IsDisplayColumn.
            if (EEvdaniaLaengsschnittColumns.TryParse(entry, out EEvdaniaLaengsschnittColumns col))
            {
                if (IsDisplayColumn(col))
                {
                    exists = true;
                    laengsschnittColumn = col;
                }
            }

            return exists;
        }

        /// <summary>
        /// Gets a list with all default columns.
        /// </summary>
        /// <returns>The <see cref="EEvdaniaLaengsschnittColumns"/> of the default columns.</returns>
        public static List<EEvdaniaLaengsschnittColumns> GetDefaultEntries()
        {
            // A new list is built on each call, so callers may modify it.
            return new List<EEvdaniaLaengsschnittColumns>
            {
                EEvdaniaLaengsschnittColumns.BODENHOEHE,
                EEvdaniaLaengsschnittColumns.HAUPTROHR_PROFIL,
                EEvdaniaLaengsschnittColumns.DECKELHOEHE,
                EEvdaniaLaengsschnittColumns.ABFLUSS,
                EEvdaniaLaengsschnittColumns.FLIESSLAENGE,
                EEvdaniaLaengsschnittColumns.ABFLUSSHOEHE,
                EEvdaniaLaengsschnittColumns.ABFLUSSDICHTE,
                EEvdaniaLaengsschnittColumns.ABFLUSSVELOCITY
            };
        }
    }
}
