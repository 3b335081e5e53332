/*
 * Sorts values of the EGipsLaengsschnittColumns enum into groups and turns a semicolon-separated
 * text of column names into a list of those values. Four predicates test membership in fixed sets
 * of Schacht, Rohr, Wasserstand and Fliesszeit columns, and no value belongs to more than one of
 * these sets. IsDisplayColumn rejects one fixed set of columns and accepts everything else.
 * GetColumnByName uses it as a filter after parsing a name, so GetColumnList collects only columns
 * that pass it. GetDefaultEntries supplies a fixed starting selection in which every entry passes
 * that filter.
 */
using Gips.Interface;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Helper class to classify Laengsschnitt columns
    /// </summary>
    public class LaengsschnittColumnHelper
    {
        /// <summary>
        /// Checks if column is about Schacht
        /// </summary>
        /// <returns></returns>
        public static bool IsSchachtColumn(EGipsLaengsschnittColumns col)
        {
            // Five values count as Schacht columns. Each of them is also in the group that
            // IsDisplayColumn explicitly accepts, and none appears in the Rohr, Wasserstand or
            // Fliesszeit sets.
            var result = false;

            if ((col == EGipsLaengsschnittColumns.SchachtTiefe) ||
                (col == EGipsLaengsschnittColumns.SchachtTiefEnde) ||
                (col == EGipsLaengsschnittColumns.SchachtTiefstePunktKmMin) ||
                (col == EGipsLaengsschnittColumns.SchachtTiefstePunktKosten) ||
                (col == EGipsLaengsschnittColumns.Schachttyp))
            {
                result = true;
            }

            return result;
        }

        public static bool IsRohrColumn(EGipsLaengsschnittColumns col)
        {
            var result = false;

            // Twenty-six values fall through to true, and any other value keeps the initial false.
            // Four of them (containsES, containsFL, containsRohrdaten and RohrEmpfehlungLR) appear
            // in neither case group of IsDisplayColumn, so they pass it only through its default.
            switch (col)
            {
                case EGipsLaengsschnittColumns.RohrDurchmesser:
                case EGipsLaengsschnittColumns.RohrDurchmesserAusbau:
                case EGipsLaengsschnittColumns.RohrOpMitKosten:
                case EGipsLaengsschnittColumns.rohr_Schnittflaeche:
                case EGipsLaengsschnittColumns.rohr_Schnittflaeche_Ausbau:
                case EGipsLaengsschnittColumns.RohrMaterial:
                case EGipsLaengsschnittColumns.EhyMaterial:
                case EGipsLaengsschnittColumns.RohrTypBauhoehe:
                case EGipsLaengsschnittColumns.RohrTypName:
                case EGipsLaengsschnittColumns.Gefaelle:
                case EGipsLaengsschnittColumns.RohrKeyIdent:
                case EGipsLaengsschnittColumns.RohrKeyOwner:
                case EGipsLaengsschnittColumns.Geschwindigkeit:
                case EGipsLaengsschnittColumns.RohrType:
                case EGipsLaengsschnittColumns.containsES:
                case EGipsLaengsschnittColumns.containsFL:
                case EGipsLaengsschnittColumns.containsRohrdaten:
                case EGipsLaengsschnittColumns.RohrEmpfehlungLR:
                case EGipsLaengsschnittColumns.RohrEmpfehlungSS:
                case EGipsLaengsschnittColumns.rohrFormdruckgefaelle:
                case EGipsLaengsschnittColumns.rohrFormdruckgef_ausbau:
                case EGipsLaengsschnittColumns.gefaelle_Ausbau:
                case EGipsLaengsschnittColumns.index_ES:
                case EGipsLaengsschnittColumns.KanalPlanungsausbau:
                case EGipsLaengsschnittColumns.DurchmesserAusbauGIPS:
                case EGipsLaengsschnittColumns.Geschwindigkeit_Ausbau:
                    result = true;
                    break;
            }

            return result;
        }

        public static bool IsWasserstandsColumn(EGipsLaengsschnittColumns col)
        {
            var result = false;

            // SchachtAnfangsWSP counts here as a Wasserstand column and not as a Schacht column,
            // so IsSchachtColumn returns false for it.
            if ((col == EGipsLaengsschnittColumns.AnfangsWasserstand) ||
                (col == EGipsLaengsschnittColumns.AnfangsWasserstand_Ausbau) ||
                (col == EGipsLaengsschnittColumns.AnfangsWasserstand_Planung2) ||
                (col == EGipsLaengsschnittColumns.SchachtAnfangsWSP))
            {
                result = true;
            }

            return result;
        }

        public static bool IsFliesszeitColumn(EGipsLaengsschnittColumns col)
        {
            var result = false;

            // Schachtfliesszeit_Menge5 is grouped with the other Fliesszeit values here and is not
            // in the Schacht set.
            if ((col == EGipsLaengsschnittColumns.Fliesszeit_Menge3) ||
                (col == EGipsLaengsschnittColumns.Fliesszeit_Menge5Iterativ) ||
                (col == EGipsLaengsschnittColumns.Fliesszeit_Menge5) ||
                (col == EGipsLaengsschnittColumns.Schachtfliesszeit_Menge5))
            {
                result = true;
            }

            return result;
        }

        public static bool IsDisplayColumn(EGipsLaengsschnittColumns col)
        {
            // Starting at true makes every value missing from the first case group displayable.
            // For example, Fliesszeit_Menge3, which no case names, returns true, while Laenge
            // returns false.
            var resultedit = true;

            switch (col)
            {
                // Values in this group return false, which makes GetColumnByName reject them, so
                // they can never enter a list built by GetColumnList.
                case EGipsLaengsschnittColumns.KmAnfang:
                case EGipsLaengsschnittColumns.KmEnde:
                case EGipsLaengsschnittColumns.Laenge:
                case EGipsLaengsschnittColumns.KostenVorhaben1:
                case EGipsLaengsschnittColumns.KostenVorhaben2:
                case EGipsLaengsschnittColumns.KostenVorhaben3:
                case EGipsLaengsschnittColumns.EndWasserstand:
                case EGipsLaengsschnittColumns.Fuellgrad:
                case EGipsLaengsschnittColumns.EndWasserstand_Ausbau:
                case EGipsLaengsschnittColumns.Fuellgrad_Ausbau:
                case EGipsLaengsschnittColumns.EndWasserstand_Planung2:
                case EGipsLaengsschnittColumns.Fuellgrad_Planung2:
                case EGipsLaengsschnittColumns.EntwaesserungensaniererKM:
                case EGipsLaengsschnittColumns.EntwaesserungensaniererKM_Ausbau:
                case EGipsLaengsschnittColumns.EntwaesserungensaniererKosten:
                case EGipsLaengsschnittColumns.EntwaesserungensaniererKosten_Ausbau:
                case EGipsLaengsschnittColumns.Index_Rohrdatenserie:
                case EGipsLaengsschnittColumns.Index_Schachtdatenserie:
                case EGipsLaengsschnittColumns.besonderheitLR:
                case EGipsLaengsschnittColumns.besonderheiten_SS:
                case EGipsLaengsschnittColumns.Kosten:
                case EGipsLaengsschnittColumns.KostenVorhaben:
                case EGipsLaengsschnittColumns.KostenVorhabenTotal:
                case EGipsLaengsschnittColumns.KMBlatt:
                case EGipsLaengsschnittColumns.AnlagenkotteHausanschluss:
                case EGipsLaengsschnittColumns.AnlagenKotteSchachtUnterkante:
                case EGipsLaengsschnittColumns.BauhoeheTotal_A:
                case EGipsLaengsschnittColumns.Auslastung:
                case EGipsLaengsschnittColumns.Abfluss:
                case EGipsLaengsschnittColumns.Vollfuellungsabfluss:
                case EGipsLaengsschnittColumns.Haltungsname:
                case EGipsLaengsschnittColumns.GeometrieID:
                case EGipsLaengsschnittColumns.GeometrieStringAngepasst:
                case EGipsLaengsschnittColumns.HE_Objekt_Guid_Global:
                case EGipsLaengsschnittColumns.GeometriePunktAnfang:
                case EGipsLaengsschnittColumns.GeometriePunktEnde:
                case EGipsLaengsschnittColumns.Bemerkung:
                case EGipsLaengsschnittColumns.Strassenname:
                case EGipsLaengsschnittColumns.Gemarkung:
                    resultedit = false;
                    break;
                // This group assigns the value the variable already holds, so these columns get
                // the same true result as any value not named in the switch.
                case EGipsLaengsschnittColumns.SchachtTiefe:
                case EGipsLaengsschnittColumns.SchachtTiefEnde:
                case EGipsLaengsschnittColumns.RohrDurchmesser:
                case EGipsLaengsschnittColumns.RohrDurchmesserAusbau:
                case EGipsLaengsschnittColumns.RohrOpMitKosten:
                case EGipsLaengsschnittColumns.rohr_Schnittflaeche:
                case EGipsLaengsschnittColumns.rohr_Schnittflaeche_Ausbau:
                case EGipsLaengsschnittColumns.RohrMaterial:
                case EGipsLaengsschnittColumns.EhyMaterial:
                case EGipsLaengsschnittColumns.RohrTypBauhoehe:
                case EGipsLaengsschnittColumns.RohrTypName:
                case EGipsLaengsschnittColumns.Gefaelle:
                case EGipsLaengsschnittColumns.RohrKeyIdent:
                case EGipsLaengsschnittColumns.RohrKeyOwner:
                case EGipsLaengsschnittColumns.Geschwindigkeit:
                case EGipsLaengsschnittColumns.RohrType:
                case EGipsLaengsschnittColumns.AnfangsWasserstand:
                case EGipsLaengsschnittColumns.AnfangsWasserstand_Ausbau:
                case EGipsLaengsschnittColumns.AnfangsWasserstand_Planung2:
                case EGipsLaengsschnittColumns.SchachtAnfangsWSP:
                case EGipsLaengsschnittColumns.SchachtTiefstePunktKmMin:
                case EGipsLaengsschnittColumns.SchachtTiefstePunktKosten:
                case EGipsLaengsschnittColumns.RohrEmpfehlungSS:
                case EGipsLaengsschnittColumns.rohrFormdruckgefaelle:
                case EGipsLaengsschnittColumns.rohrFormdruckgef_ausbau:
                case EGipsLaengsschnittColumns.gefaelle_Ausbau:
                case EGipsLaengsschnittColumns.Schachttyp:
                case EGipsLaengsschnittColumns.index_ES:
                case EGipsLaengsschnittColumns.KanalPlanungsausbau:
                case EGipsLaengsschnittColumns.DurchmesserAusbauGIPS:
                case EGipsLaengsschnittColumns.Geschwindigkeit_Ausbau:
                    resultedit = true;
                    break;
            }

            return resultedit;
        }

        public static bool GetColumnList(string columnsAsString,
            List<EGipsLaengsschnittColumns> lstLaengsschnittColumns)
        {
            // Becomes true as soon as one segment yields a column, so false means nothing was
            // added, not that the list is empty. Existing entries of lstLaengsschnittColumns are
            // kept and new ones are appended after them.
            var resultOk = false;

            // Splitting on ';' keeps empty segments, for example from a trailing separator, and
            // those fail to parse and are skipped. Example: "Gefaelle;Laenge;Gefaelle" adds
            // Gefaelle twice, because duplicates are not removed, and rejects Laenge because
            // IsDisplayColumn is false for it. A null string throws before anything is added.
            var splitted = columnsAsString.Split(new[] { ';' });
            if (splitted.Any())
            {
                foreach (var str in splitted)
                {
                    // Any start value works because GetColumnByName writes col only on success,
                    // and the column is added only then. The assignment is needed because a ref
                    // argument must be definitely assigned.
                    var col = EGipsLaengsschnittColumns.KmAnfang; //initialise

                    if (GetColumnByName(str, ref col))
                    {
                        resultOk = true;
                        lstLaengsschnittColumns.Add(col);
                    }
                }
            }
            return resultOk;
        }

        public static bool GetColumnByName(string entry, ref EGipsLaengsschnittColumns laengsschnittColumn)
        {
            var checkedOk = false;
            // TryParse without an ignoreCase argument matches names case-sensitively, so
            // "gefaelle" fails where "Gefaelle" succeeds. Numeric text also parses, to the value
            // with that number.
            if (System.Enum.TryParse(entry, out EGipsLaengsschnittColumns col))
            {
                //also needs to be displayable column
                bool edit = IsDisplayColumn(col);
                // A parsed name that IsDisplayColumn rejects returns false exactly like an unknown
                // name and leaves laengsschnittColumn unchanged, so callers cannot tell the two
                // cases apart.
                if (edit)
                {
                    checkedOk = true;
                    laengsschnittColumn = col;
                }
            }
            return checkedOk;
        }

        public static List<EGipsLaengsschnittColumns> GetDefaultEntries()
        {
            // A new list is built on each call, so callers may change it without affecting later
            // calls. All fourteen entries are in the group IsDisplayColumn explicitly accepts, so
            // their names joined by ';' would pass back through GetColumnList.
            var lst = new List<EGipsLaengsschnittColumns>
            {
                EGipsLaengsschnittColumns.Schachttyp,
                EGipsLaengsschnittColumns.RohrType,
                EGipsLaengsschnittColumns.rohrFormdruckgef_ausbau,
                EGipsLaengsschnittColumns.Geschwindigkeit,
                EGipsLaengsschnittColumns.gefaelle_Ausbau,
                EGipsLaengsschnittColumns.Gefaelle,
                EGipsLaengsschnittColumns.RohrTypBauhoehe,
                EGipsLaengsschnittColumns.rohr_Schnittflaeche_Ausbau,
                EGipsLaengsschnittColumns.rohr_Schnittflaeche,
                EGipsLaengsschnittColumns.EhyMaterial,
                EGipsLaengsschnittColumns.RohrMaterial,
                EGipsLaengsschnittColumns.SchachtTiefstePunktKmMin,
                EGipsLaengsschnittColumns.AnfangsWasserstand,
                EGipsLaengsschnittColumns.RohrOpMitKosten
            };
            return lst;
        }
    }
}
