using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Holds the summed areas, outflows and rainfall for one RegenschreiberNr. BilanzdatenHystem
    /// collects these in listeRegenschreiber, and unset numbers read as 0.
    /// </summary>
    public class SummendatenRegenschreiber
    {
        public String RegenschreiberNr;
        public Int32 AnzahlHaltungen;
        public Double Gesamtflaeche;
        public Double UndurchlaessigeFlaeche;
        public Double DurchlaessigeFlaeche;
        public Double Gesamtabfluss;
        public Double AbflussUndurchlaessigeFlaeche;
        public Double AbflussDurchlaessigeFlaeche;
        public Double Regensumme;
    }
}
