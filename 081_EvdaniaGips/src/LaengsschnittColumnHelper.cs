/*
 * Sorts longitudinal-section columns into groups and maps them to texts from an XML configuration.
 * LaengsschnittColumnHelper is stateless. Its switch methods assign enum members to shaft, pipe,
 * water level, flow time and displayable groups, and it parses semicolon-separated column lists,
 * accepting only displayable names. GipsLaengsschnittColumnAttributes loads the XML once in its
 * constructor. It answers the IEntryDictionary requests (name to title, title back to name, all
 * entries and default entries) as well as unit, digit and title lookups, each by scanning the
 * loaded table for a column whose Name equals the enum member's name. When the file or a column is
 * missing, it traces an error and falls back to "???" or zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.HE_Editor.Core;
using Evdania.Acad.Std;
using System.IO;
// The columns are 088's EGipsLaengsschnittColumns (this file's older name for the enum).
using LaengsschnittColumns = Gips.Interface.EGipsLaengsschnittColumns;

namespace Evdania.Gips
{
    public class LaengsschnittColumnHelper
    {
        /// <summary>
        /// True only for the eight members listed, RohrStation among them; no member here appears
        /// in IsRohrColumn, so a column falls into at most one of the two groups.
        /// </summary>
        public static bool IsSchachtColumn(LaengsschnittColumns col)
        {
            bool isSchachtColumn = false;

            switch (col)
            {
                case LaengsschnittColumns.EinbautiefeGelaende:
                case LaengsschnittColumns.EinbautiefeDeckel:
                case LaengsschnittColumns.OKDeckel:
                case LaengsschnittColumns.OKGelaende:
                case LaengsschnittColumns.SchachtStation:
                case LaengsschnittColumns.SchachtStationiert:
                case LaengsschnittColumns.RohrStation:
                case LaengsschnittColumns.OK:
                    isSchachtColumn = true;
                    break;
                default:
                    break;
            }
            return isSchachtColumn;
        }
        /// <summary>
        /// Any member not listed, including every one in IsSchachtColumn, IsWasserstandsColumn or
        /// IsFliesszeitColumn, returns false.
        /// </summary>
        public static bool IsRohrColumn(LaengsschnittColumns col)
        {
            bool isRohrColumn = false;

            switch (col)
            {
                case LaengsschnittColumns.Rohrsohle:
                case LaengsschnittColumns.vMax:
                case LaengsschnittColumns.qMax:
                case LaengsschnittColumns.vVoll:
                case LaengsschnittColumns.qVoll:
                case LaengsschnittColumns.kbKstWert:
                case LaengsschnittColumns.mittlEinbautiefeGelaende:
                case LaengsschnittColumns.mittlEinbautiefeDeckel:
                case LaengsschnittColumns.SohlgefaellePromille:
                case LaengsschnittColumns.SohlgefaelleProzent:
                case LaengsschnittColumns.Sohlgefaelle1ZuN:
                case LaengsschnittColumns.ProfiltypHoehe:
                case LaengsschnittColumns.Haltungslaenge:
                case LaengsschnittColumns.Haltungsbezeichnung:
                case LaengsschnittColumns.vTrocken:
                case LaengsschnittColumns.qTrocken:
                case LaengsschnittColumns.Strasse:
				case LaengsschnittColumns.Materialart:
                case LaengsschnittColumns.RohrBezeichnung:
                case LaengsschnittColumns.RohrGeschw:
                case LaengsschnittColumns.RohrQ:
                case LaengsschnittColumns.RohrDatenherkunft:
                case LaengsschnittColumns.RohrVersionsMeldung:
                case LaengsschnittColumns.TFliess:
                case LaengsschnittColumns.SohlhoeheVonHaltung:
                case LaengsschnittColumns.SOHLE_TWW_VON:
                case LaengsschnittColumns.DECKELHOEHE_MAX_TWW_VON:
                case LaengsschnittColumns.DECKELHOEHE_MIN_TWW_VON:
                case LaengsschnittColumns.RECHTS_SpitzenTWWRechtsFK:
                case LaengsschnittColumns.AQuerschnittgeschw:
                case LaengsschnittColumns.RohrPlusMinusVmin:
                case LaengsschnittColumns.RohrPlusMinusVmax:
                case LaengsschnittColumns.RohrNormVmin:
                case LaengsschnittColumns.RohrNormVmax:
                case LaengsschnittColumns.RohrKritFuellungsgrad:
                case LaengsschnittColumns.KritFuellungsgrad:
                case LaengsschnittColumns.RohrSpiegelOhneStrangLINKS:
                case LaengsschnittColumns.RohrSpiegelOhneStrangRECHTS:
                case LaengsschnittColumns.RohrSpiegelDrosselLINKS:
                case LaengsschnittColumns.RohrSpiegelDrosselRECHTS:
                case LaengsschnittColumns.RohrSpiegelAktuRECHTS:
                case LaengsschnittColumns.RohrDruckHoehe:
                case LaengsschnittColumns.ROHR_DRP_ANZAHL:
                case LaengsschnittColumns.BerechnungsKonformitaet:
                case LaengsschnittColumns.NormWertLaenge:
                    isRohrColumn = true;
                    break;
                default:
                    break;
            }
            return isRohrColumn;
        }


        public static bool IsWasserstandsColumn(LaengsschnittColumns col)
        {
            // WasserstandAbsolut counts here and also stays displayable, since IsDisplayColumn
            // does not exclude it.
            bool isWasserstandsColumn = false;

            switch (col)
            {
                case LaengsschnittColumns.WasserstandAbsolut:  //Altstand
                case LaengsschnittColumns.WasserstandRelativ:  //Altstand
                // the rows of the water levels left and right of the throttles and of the lines without a strand
                case LaengsschnittColumns.RHorADrosselLINKS:
                case LaengsschnittColumns.RHorADrosselRECHTS:
                case LaengsschnittColumns.RHorAOhneStrangLINKS:
                case LaengsschnittColumns.RHorAOhneStrangRECHTS:
                    isWasserstandsColumn = true;
                    break;
                default:
                    break;
            }
            return isWasserstandsColumn;
        }

        /// <summary>
        /// Flow time columns: their values are read per calculation run from the pipe results, like the water levels.
        /// </summary>
        public static bool IsFliesszeitColumn(LaengsschnittColumns col)
        {
            switch (col)
            {
                case LaengsschnittColumns.Fliesszeit:
                case LaengsschnittColumns.Fliesszeit_trocken:
                    return true;
                default:
                    return false;
            }
        }

        public static bool IsDisplayColumn(LaengsschnittColumns col)
        {
            // Starts as true and is cleared only for the listed members, so any member not named
            // below counts as displayable and shows up in GetAllEntries and GetEntryForTitle.
            bool bRes = true;
            switch (col)
            {
                case LaengsschnittColumns.Id:
                case LaengsschnittColumns.Name:
                case LaengsschnittColumns.GipsNo:
                case LaengsschnittColumns.Rechenlauf:
                case LaengsschnittColumns.Entfernung:
                case LaengsschnittColumns.WasserstandRelativOben:
                case LaengsschnittColumns.WasserstandRelativUnten:
                case LaengsschnittColumns.WasserstandAbsolutOben:
                case LaengsschnittColumns.WasserstandAbsolutUnten:
                case LaengsschnittColumns.RohrHoehe:
                case LaengsschnittColumns.Durchmesser:
				case LaengsschnittColumns.xCoordinate:
				case LaengsschnittColumns.yCoordinate:
				case LaengsschnittColumns.Profiltyp:
				case LaengsschnittColumns.Refid:
				case LaengsschnittColumns.Fliessrichtung:
                case LaengsschnittColumns.Deckelhoehe:
				case LaengsschnittColumns.Farbe:
                case LaengsschnittColumns.SohlhoeheVorne:
                case LaengsschnittColumns.SohlhoeheHinten:
                    bRes = false;
                    break;

                // This label sits next to default and leaves bRes true, which is the same result
                // as any unlisted member.
                case LaengsschnittColumns.WasserstandAbsolut: // Altstand
                default:
                    break;
            }
            return bRes;
        }

        /// <summary>
        /// Appends to the caller's list instead of replacing it, keeps duplicates and returns true
        /// if at least one entry was accepted. For example, "OKDeckel;Foo;Id" adds only OKDeckel
        /// (Foo is not a member and Id is not displayable) and returns true. An empty string splits
        /// into one empty entry, which fails, so the result is false.
        /// </summary>
        public static bool GetColumnList(string columnsAsString, List<LaengsschnittColumns> lstLaengsschnittColumns)
        {
            bool bRes = false;
            string[] itemStrings = columnsAsString.Split(';');
            if (itemStrings.Count() > 0)
            {
                foreach (string entry in itemStrings)
                {
                    // Only a placeholder; it is overwritten when GetColumnByName succeeds.
                    var laengsschnittColumn = LaengsschnittColumns.Id;
                    if (GetColumnByName(entry, ref laengsschnittColumn))
                    {
                        bRes = true;
                        lstLaengsschnittColumns.Add(laengsschnittColumn);
                    }
                }
            }

            return bRes;
        }

        /// <summary>
        /// Name matching in Enum.TryParse is case-sensitive, and it also accepts numeric strings,
        /// even ones matching no member; such a value passes IsDisplayColumn because only listed
        /// members are excluded. On failure the ref argument keeps the value it had.
        /// </summary>
        public static bool GetColumnByName(string entry, ref LaengsschnittColumns laengsschnittColumn)
        {
            bool bRes = false;

            LaengsschnittColumns newColumn;
            if (LaengsschnittColumns.TryParse(entry, out newColumn))
            {
                if (LaengsschnittColumnHelper.IsDisplayColumn(newColumn))
                {
                    bRes = true;
                    laengsschnittColumn = newColumn;
                }
            }
            return bRes;
        }

        /// <summary>
        /// None of these members is excluded by IsDisplayColumn, and the order here is the order
        /// GetDefaultEntries of the attributes class returns.
        /// </summary>
        public static List<LaengsschnittColumns> GetDefaultEntries()
        {
            return new List<LaengsschnittColumns>
                {
                   LaengsschnittColumns.SchachtStation, //STA
                   LaengsschnittColumns.Haltungsbezeichnung,
                   LaengsschnittColumns.Haltungslaenge,
                   LaengsschnittColumns.ProfiltypHoehe,
                   LaengsschnittColumns.mittlEinbautiefeDeckel,
                   LaengsschnittColumns.kbKstWert,
                   LaengsschnittColumns.qVoll,
                   LaengsschnittColumns.vVoll,
                   LaengsschnittColumns.qMax,
                   LaengsschnittColumns.vMax,
                   LaengsschnittColumns.OKDeckel,
                    LaengsschnittColumns.WasserstandRelativ, //BW
                    LaengsschnittColumns.Rohrsohle,  //SOH
                };
        }
    }


    /// <summary>
    /// All text lookups go through GetColumnFromTable over the table loaded in the constructor.
    /// </summary>
    public class GipsLaengsschnittColumnAttributes : IEntryDictionary
    {
        /// <summary>
        /// Returned for titles and units whenever the column cannot be found in the loaded table.
        /// </summary>
        readonly String defaultText = "???";
        private GipsLaengsschnittTabelle laengsschnittTabelle;

        /// <summary>
        /// Looked up in the "config" subfolder of the path passed to the constructor.
        /// </summary>
        private readonly String xmlFile = "GipsLaengsschnittTabelleConfigurations.xml";

        public GipsLaengsschnittColumnAttributes(String path)
        {
            // The result is ignored. If the file is absent, laengsschnittTabelle stays null, and
            // every later lookup traces an error and returns the fallback.
            LoadXmlFile(path);
        }

        //
        // Entry Dictionary Interface
        //
        #region IEntryDictionary Member

        public bool GetTitleForEntry(string entry, ref string title)
        {
            // Uses the short name with the extension in parentheses. Unknown or non-displayable
            // entries return false and leave title unchanged.
            bool bRes = false;
            LaengsschnittColumns horizontalLayoutColumn = LaengsschnittColumns.Id;

            if (LaengsschnittColumnHelper.GetColumnByName(entry, ref horizontalLayoutColumn))
            {
                bRes = true;
                title = GetTitleText(horizontalLayoutColumn, true, false);
            }

            return bRes;
        }

        public bool GetEntryForTitle(string title, ref string entry)
        {
            // Builds titles with the same flags as GetTitleForEntry, so the two methods
            // round-trip. If several columns share a title, the first displayable one in
            // Enum.GetValues order wins. Since every column missing from the table gets "???",
            // that title maps to the first such column.
            bool bRes = false;

            foreach (LaengsschnittColumns laengsschnittColumn in Enum.GetValues(typeof(LaengsschnittColumns)))
            {
                if (LaengsschnittColumnHelper.IsDisplayColumn(laengsschnittColumn) == true)
                {
                    String currentTitle = GetTitleText(laengsschnittColumn, true, false);
                    if (currentTitle == title)
                    {
                        bRes = true;
                        entry = laengsschnittColumn.ToString();
                        break;
                    }
                }
            }

            return bRes;
        }
            
        public List<string> GetAllEntries()
        {
            // Enum.GetValues yields members in ascending order of their underlying values, so
            // after the Reverse below the list runs from the highest value to the lowest.
            List<String> lstRes = new List<string>();
            foreach (LaengsschnittColumns laengsschnittColumn in Enum.GetValues(typeof(LaengsschnittColumns)))
            {
                if (LaengsschnittColumnHelper.IsDisplayColumn(laengsschnittColumn) == true)
                {
                    lstRes.Add(laengsschnittColumn.ToString());
                }
            }

            lstRes.Reverse();
            return lstRes;
        }

        public List<string> GetDefaultEntries()
        {
            // Converts the helper's fixed defaults to their enum names, keeping their order.
            List<LaengsschnittColumns> laengsschnittColumns = LaengsschnittColumnHelper.GetDefaultEntries();
            List<String> lstRes = new List<string>();
            foreach (LaengsschnittColumns col in laengsschnittColumns)
            {
                lstRes.Add(col.ToString());
            }
            return lstRes;
        }

        #endregion



        //
        // Custom 
        //

        public string GetTitleText(LaengsschnittColumns column)
        {
            // Short name without the extension.
            return GetTitleText(column, false, false);
        }

        /// <summary>
        /// Absolute heights, whose unit is the project's height reference system.
        /// </summary>
        public bool IsHeightColumn(LaengsschnittColumns column)
        {
            // Decided by the enum alone; the XML table is not consulted. Deckelhoehe counts here
            // even though IsDisplayColumn hides it.
            switch (column)
            {
                case LaengsschnittColumns.Rohrsohle:
                case LaengsschnittColumns.OKDeckel:
                case LaengsschnittColumns.OKGelaende:
                case LaengsschnittColumns.Deckelhoehe:
                case LaengsschnittColumns.WasserstandAbsolut:
                case LaengsschnittColumns.SohlhoeheVonHaltung:
                case LaengsschnittColumns.SOHLE_TWW_VON:
                case LaengsschnittColumns.DECKELHOEHE_MAX_TWW_VON:
                case LaengsschnittColumns.DECKELHOEHE_MIN_TWW_VON:
                    return true;
                default:
                    return false;
            }
        }

        public string GetUnitText(LaengsschnittColumns column)
        {
            // Gives "???" both when the table was not loaded and when it has no column with this
            // name.
            SpalteType spalteType = GetColumnFromTable(column);
            if (spalteType != null)
            {
                return spalteType.Unit;
            }
            return this.defaultText;
        }

        public Int16 GetDigits(LaengsschnittColumns column)
        {
            // Stays 0 when the lookup fails or when the file does not specify Nachkommastellen, so
            // callers cannot tell those cases apart.
            Int16 digits = 0;
            SpalteType spalteType = GetColumnFromTable(column);
            if (spalteType != null)
            {
                // The Specified flag shows whether the optional value was present in the file;
                // without this check a missing value would be read as its default.
                if (spalteType.NachkommastellenSpecified == true)
                {
                    digits = spalteType.Nachkommastellen;
                }
            }
            return digits;
        }


        private bool LoadXmlFile(String path)
        {
            bool bRes = false;

            // For example, a path P gives P\config\GipsLaengsschnittTabelleConfigurations.xml.
            String filename = Path.Combine(path, "config", this.xmlFile);
            if (File.Exists(filename))
            {
                laengsschnittTabelle = GipsLaengsschnittTabelle.LoadFromFile(filename);
                // Counts as success once the file exists, whatever LoadFromFile returns.
                bRes = true;
            }
            else
            {
                OutputHelper.TraceError("TabellenSpalten.LoadXmlFile", "" + filename + " nicht gefunden !");
            }
            return bRes;
        }




        /// <summary>
        /// The column's title; the long descriptor where asked for and the file gives one.
        /// </summary>
        public string GetTitleText(LaengsschnittColumns column, bool withExtension, bool useLongDescriptor)
        {
            SpalteType spalteType = GetColumnFromTable(column);
            if (spalteType != null)
            {
                // Example: DisplayName "Sohle", Extension "m", withExtension true,
                // useLongDescriptor false gives "Sohle (m)". If the long descriptor is requested
                // but empty, the short name is used.
                string displayName = useLongDescriptor && !String.IsNullOrEmpty(spalteType.DisplayNameLong) ? spalteType.DisplayNameLong : spalteType.DisplayName;
                if (withExtension == true && !String.IsNullOrEmpty(spalteType.Extension))
                {
                    return String.Format("{0} ({1})", displayName, spalteType.Extension);
                }
                return displayName;
            }
            return this.defaultText;
        }

        private SpalteType GetColumnFromTable(LaengsschnittColumns column)
        {
            SpalteType foundColumn = null;

            // Checks each level of the loaded object, so a file lacking the table or its columns
            // leads to the "not set" trace instead of an exception.
            if (this.laengsschnittTabelle != null && this.laengsschnittTabelle.Tabelle != null && this.laengsschnittTabelle.Tabelle.Spalte != null)
            {
                        // Matches the enum member's name against Name, case-sensitively; the first
                        // match wins.
                        String vergleichsName = column.ToString();
                        foreach (SpalteType spalteType in this.laengsschnittTabelle.Tabelle.Spalte)
                        {
                            if (spalteType.Name == vergleichsName)
                            {
                                foundColumn = spalteType;
                                break;
                            }
                        }
                        if (foundColumn == null)
                        {
                            // Traced on every lookup that misses, so a missing column is reported
                            // each time a title, unit or digit count is requested.
                            OutputHelper.TraceError("TabellenSpalten.GetColumnFromTable", "Tabellenspalte für " + vergleichsName + " nicht gefunden!!!");
                        }
            }
            else
            {
                OutputHelper.TraceError("TabellenSpalten.GetColumnFromTable", "Tabellenspalten nicht gesetzt !!!");
            }

            return foundColumn;
        }
    }
}
