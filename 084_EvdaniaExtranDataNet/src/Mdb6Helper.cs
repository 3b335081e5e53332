using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Material codes of HE6 (the names of HE6MaterialArt), as the HE6 database and the ISYBAU 96K files hold them.
    /// </summary>
    public static class Mdb6Helper
    {
        /// <summary>
        /// Leere HE6-Datenbank, die der HE6-Export als Vorlage kopiert (Vorlagen\He6Vorlage.mdb neben dem Programm).
        /// </summary>
        public static string MdbVorlage => System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Vorlagen", "He6Vorlage.mdb");

        /// <summary>
        /// The HE6 code of a material; a material HE6 does not know gives an empty code, or MIX (mixed/other)
        /// where a code must be written (leerWennUnbekannt false).
        /// </summary>
        public static string He6MaterialArtstring(EMaterialart materialart, bool leerWennUnbekannt)
        {
            HE6MaterialArt he6;
            if (Enum.TryParse(materialart.ToString(), out he6) && Enum.IsDefined(typeof(HE6MaterialArt), he6))
            {
                return he6.ToString();
            }
            return leerWennUnbekannt ? string.Empty : HE6MaterialArt.MIX.ToString();
        }

        /// <summary>
        /// The material of an HE6 code; an unknown code gives Unbekannt.
        /// </summary>
        public static EMaterialart GetKanalart(string code)
        {
            EMaterialart materialart;
            if (code != null && Enum.TryParse(code.Trim().ToUpper(), out materialart) && Enum.IsDefined(typeof(EMaterialart), materialart))
            {
                return materialart;
            }
            return EMaterialart.Unbekannt;
        }
    }
}
