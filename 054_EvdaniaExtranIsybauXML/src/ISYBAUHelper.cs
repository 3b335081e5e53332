/*
 * Static helpers for the ISYBAU XML code: a tolerant bool reader for XML node text, and a pair of
 * lookups between EPSG codes and coordinate-system name strings.
 */
using System;
using System.Xml;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.IsybauXML
{
    public class ISYBAUHelper
    {
        /// <summary>
        /// bool.Parse accepts "true" or "false" in any case. If it fails, an integer is tried and
        /// any nonzero value is true, so "1" gives true, "0" gives false, and other text keeps
        /// standard. Only FormatException is caught.
        /// </summary>
        internal static bool GetBoolFromNodeVaue(XmlNode nod, bool standard)
        {
            bool val = standard;
            try
            {
                val = bool.Parse(nod.InnerText);
            }
            catch (FormatException)
            {
                int intval;
                bool success = int.TryParse(nod.InnerText, out intval);
                if (success)
                {
                    val = Convert.ToBoolean(intval);
                }
            }

            return val;
        }

        /// <summary>
        /// Returned by MapEPSGIdToCRSLage for any unmapped code; MapCRSLageToEPSGId does not list
        /// it and returns -1 for it.
        /// </summary>
        public static string CRSLAGE_NONE = "NONE";

        public static string MapEPSGIdToCRSLage(int epsgID)
        {
            switch (epsgID)
            {
                case 3034: return "ETRS89_Lat-LCC";
                case 25832: return "ETRS89_UTM32";
                case 25833: return "ETRS89_UTM33";
                case 31466: return "DE_DHDN_3GK2";
                case 31467: return "DE_DHDN_3GK3";
                case 31468: return "DE_DHDN_3GK4";
                case 31469: return "DE_DHDN_3GK5";
                case 32632: return "WGS84_UTM32";
                case 32633: return "WGS84_UTM33";
            }
            return CRSLAGE_NONE;
        }

        /// <summary>
        /// Inverse of MapEPSGIdToCRSLage, so the two switches must list the same pairs. Matching is
        /// exact and case-sensitive; unknown strings and null give -1.
        /// </summary>
        public static int MapCRSLageToEPSGId(string crsLage)
        {
            switch (crsLage)
            {
                case "ETRS89_Lat-LCC": return 3034;
                case "ETRS89_UTM32": return 25832;
                case "ETRS89_UTM33": return 25833;
                case "DE_DHDN_3GK2": return 31466;
                case "DE_DHDN_3GK3": return 31467;
                case "DE_DHDN_3GK4": return 31468;
                case "DE_DHDN_3GK5": return 31469;
                case "WGS84_UTM32": return 32632;
                case "WGS84_UTM33": return 32633;
            }
            return -1;
        }
    }
}
