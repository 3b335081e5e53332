/*
 * Holds static data for one element: its name, the names of its upper and lower nodes, and
 * geometric and flow values. Every number defaults to 0 when not set, and Typ is a plain int.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    public class StammdatenElement
    {
        public string bezeichnung;
        public string schachtOben;
        public string schachtUnten;
        public double profilhoehe;
        public double haltungslaenge;
        public double rauigkeitsbeiwert;
        public double sohleOben;
        public double sohleUnten;
        public double gelaendeOben;
        public double gelaendeUnten;
        public double qVoll;
        public double vVoll;
        public double qTrocken;
        public double vTrocken;
        public int Typ;
    }
}
