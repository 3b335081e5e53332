using Evdania.Business.Framework;


namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Die folgenden Klassen dienen im Moment zur Erstellung des Standardmenüs (bisher GUI.cshtml).
    /// Sie sind eigentlich zur Vorgabe beliebiger Objekttypen vorgesehen 
    /// </summary>
    public class VorgabenAddElemTypenToGruppe
    {
        // Das Erstellen der Standardelementgruppen ist auf einige Objekttypen eingeschränkt
        public bool MitFlaechen;

        /// <summary>
        /// All flags start as false, so object types must be switched on one by one.
        /// </summary>
        public bool MitEinzugsflaechen;

        public bool MitAngeschlElementen;

        public bool MitAussengebieten;

        public bool MitEinzeleinleitern;

        public bool MitBauwerken;

        public VorgabenAddElemTypenToGruppe()
        {
            MitFlaechen = MitEinzugsflaechen = MitAngeschlElementen = MitAussengebieten = MitEinzeleinleitern = MitBauwerken = false;
        }


        /// <summary>
        /// A new instance each time, so callers may change it without side effects.
        /// </summary>
        public static VorgabenAddElemTypenToGruppe Nothing
        {
            get
            {
                return new VorgabenAddElemTypenToGruppe();
            }
        }
    }
}
