using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

using ic = ISYBase.IsyCalc;
using sc = ISYBase.SpecialCalc;
using iqs = ISYKernel.Queries;
using qs = ISYKernel.Queries;
using System.Xml.Serialization;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Enumerations;

namespace Evdania.Gips
{
    /// <summary>
    /// Shared name pieces for building plan layer names from a prefix, an object layer and a
    /// suffix.
    /// </summary>
    public static class GipsLayer
    {

        /// <summary>
        /// Postfix des Layernames mit Service-Informationen.
        /// </summary>
        public static string Praefix_GIPS =				"GIPS_";
        /// <summary>
        /// These are public static fields that can be reassigned at run time, so every layer name
        /// built from them follows the change.
        /// </summary>
        public static string Postfix_CONN =				"_CONN";
        public static string Postfix_NAME =				"_NAME";
        public static string Postfix_TEXT1 =			"_TEXT1";
        public static string Postfix_TEXT2 =			"_TEXT2";
        public static string Postfix_PROFILE =			"_PROFILE";
        public static string Postfix_SOHLHOEHE =		"_SOHLHOEHE";
        public static string Postfix_ARROW_FLOW =		"_ARROW_FLOW";
        public static string Postfix_ARROW =			"_ARROW";
        public static string Postfix_INFO =				"_INFO";
        public static string Postfix_POLY =				"_POLY";
        public static string Postfix_MW =				"_MW";
        public static string Postfix_SW =				"_SW";
        public static string Postfix_RW =				"_RW";

        /// <summary>
        /// Channel type codes; they match the _MW, _SW and _RW suffixes without the underscore.
        /// </summary>
        public static string Kanalart_MW = "MW";
        public static string Kanalart_SW = "SW";
        public static string Kanalart_RW = "RW";

        /// <summary>
        /// Regenw.-behandlung: Mulde
        /// </summary>
        public static string RWB_MULDE = "MULDE";
        /// <summary>
        /// Regenw.-behandlung: Rigole
        /// </summary>
        public static string RWB_RIGOLE = "RIGOLE";
        /// <summary>
        /// Regenw.-behandlung: MRS
        /// </summary>
        public static string RWB_MRS = "MRS";
        /// <summary>
        /// Regenw.-behandlung: VB
        /// </summary>
        public static string RWB_VB = "VB";
        /// <summary>
        /// Regenw.-behandlung: EINLB
        /// </summary>
        public static string RWB_EINLB = "EINLB";
        /// <summary>
        /// Regenw.-behandlung: RET
        /// </summary>
        public static string RWB_RET = "RET";
        /// <summary>
        /// Regenw.-behandlung: RWN
        /// </summary>
        public static string RWB_RWN = "RWN";

        /// <summary>
        /// Notiz erledigt
        /// </summary>
        public static string NOTIZ_ERLEDIGT = "_ERLEDIGT";

        /// <summary>
        /// Full layer names used directly, not put together from the pieces above.
        /// </summary>
        public static string StandardLayer_FlaecheFlurstueck = "GIPS_F_FLURSTUECK_EINZEL";
        public static string StandardLayer_FlaecheBefGrad = "GIPS_F_FLURSTUECK_BEFGRAD";

        /// <summary>
        /// The standard layers of the catchment areas (as the Thiessen builder names them); constants, as the
        /// catchment manager tells the area type by them.
        /// </summary>
        public const string StandardLayer_Haltungsflaeche = "GIPS_HALTUNGSFLAECHE";
        public const string StandardLayer_Einzugsflaeche = "GIPS_EINZUGSFLAECHE";
        public const string StandardLayer_TWEinzugsflaeche = "GIPS_EINZUGSFLAECHE_TW";
        public const string StandardLayer_Thiessen = "GIPS_F_THIESSEN";
    }
}
