using System.Collections.Generic;
using Evdania.Extran.Database;


using Evdania.Extran.Data.DataObjects.Properties;


namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Die Klasse definiert die für Extran zulässigen HBS
    /// </summary>
    public class HBS
    {
        /// <summary>
        /// A new list on each call. UNBEKANNT is shown with the "none" resource text; only the two
        /// ETRS89 UTM systems are marked as convertible and get the " (NHN)" suffix.
        /// </summary>
        public static List<HBS> GetListHBSs()
        {
            List<HBS> hbsList = new List<HBS>
            {
                new HBS(false) { Hbs = EHbs.undefiniert, Name = Resources.keins },
                new HBS(false) { Hbs = EHbs.DEUTSCHLAND_NEUBUNDESLAENDER, Name = EHbs.DEUTSCHLAND_NEUBUNDESLAENDER.ToString() },
                new HBS(false) { Hbs = EHbs.GAUSS_KRUEGER_ZONE2, Name = EHbs.GAUSS_KRUEGER_ZONE2.ToString() },
                new HBS(false) { Hbs = EHbs.GAUSS_KRUEGER_ZONE3, Name = EHbs.GAUSS_KRUEGER_ZONE3.ToString() },
                new HBS(true) { Hbs = EHbs.ETRS89_UTM_ZONE32N, Name = EHbs.ETRS89_UTM_ZONE32N + " (NHN)" },
                new HBS(true) { Hbs = EHbs.ETRS89_UTM_ZONE33N, Name = EHbs.ETRS89_UTM_ZONE33N + " (NHN)" },
            };
            return hbsList;
        }

        public HBS(bool konvertierbar)
        {
            // Beschreibung is set once from the flag and cannot be changed afterwards.
            Beschreibung = konvertierbar
                ? Resources.TransformierbaresHBS
                : Resources.NichtTransformierbaresHBS;
            IsKonvertierbar = konvertierbar;
        }
        /// <summary>
        /// Die Enumeration gibt den eindeutigen Schlüssel
        /// </summary>
        public EHbs Hbs { get; set; }

        /// <summary>
        /// Die Namenszeichenkette wird i.d.R. in der Benutzeransicht (Dropdown) benutzt.
        /// </summary>
        public string Name { get; set; }
        
        /// <summary>
        /// Der Schlüssel
        /// </summary>
        public int Id => (int) Hbs;

        /// <summary>
        /// Gibt an, ob das HBS in ein Lage- und in ein Höhensystem zerlegt werden kann.
        /// </summary>
        public bool IsKonvertierbar { get; private set; }
        public string Beschreibung { get; private set; }
    }
}
