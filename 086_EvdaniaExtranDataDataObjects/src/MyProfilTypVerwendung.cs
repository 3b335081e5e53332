namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Being a struct, a copy taken from a collection or a foreach holds its own count and length,
    /// so an updated copy must be stored back for the change to persist.
    /// </summary>
    public struct MyProfilTypVerwendung
    {
        /// <summary>
        /// id profilTypNr(nach Kategorie Ifrei)
        /// </summary>
        internal int profilTypNr;

        /// <summary>
        /// anzahl Rohre
        /// </summary>
        internal int profilTypAnzahl;

        /// <summary>
        /// Rohrlänge pro Rohrtyp
        /// </summary>
        internal double profilTypLaenge;

        /// <summary>
        /// custom class to save values by MyProdukte
        /// </summary>
        public MyProfilTypVerwendung(int nr, int anzahl, double laenge)
        {
            this.profilTypNr = nr;
            this.profilTypAnzahl = anzahl;
            this.profilTypLaenge = laenge;
        }
    }
}
