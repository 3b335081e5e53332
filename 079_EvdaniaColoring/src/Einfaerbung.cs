/*
 * Holds one record of the older coloring table: its mode, object type, internal attribute name and
 * parameter kind, each set once in the constructor and read-only afterwards.
 */
using System;
using Evdania.IO.Logger;

namespace Evdania.Coloring
{
    /// <summary>
    /// Datensatz einer Einfärbung der Tabelle Einfaerbung
    /// </summary>
    [Obsolete]
    public class Einfaerbung
    {
        /// <summary>
        /// Turns the raw integers into the two enum types and builds the record. Casting an int to
        /// an enum does not fail, so a number with no named member passes through unchanged. Any
        /// exception that does occur is logged and null is returned.
        /// </summary>
        public static Einfaerbung CreateEinfaerbung(string modus, int typ, string internername, int specParams)
        {
            Einfaerbung einfaerbung = null;
            try
            {
                SpecifiedParameter spp = (SpecifiedParameter) specParams;
                Objecttype ta = (Objecttype) typ;
                einfaerbung = new Einfaerbung(modus, ta, internername, spp);
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
            return einfaerbung;

        }

        public Einfaerbung(string modus, Objecttype objecttyp, string internername, SpecifiedParameter specParams)
        {
            Modus = modus;
            Typ = objecttyp;
            Internername = internername;
            SpecParams = specParams;
        }

        /// <summary>
        /// Bearbeitung-Modus
        /// </summary>
        public string Modus { get; private set; }

        /// <summary>
        /// Typ des Objektes
        /// </summary>
        public Objecttype Typ { get; private set; }

        /// <summary>
        /// interner Name des Attributes
        /// </summary>
        public string Internername { get; private set; }

        /// <summary>
        /// verwendeter Parameter
        /// </summary>
        public SpecifiedParameter SpecParams { get; private set; } //verwendeter Parameter
    }
}
