using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Holds static data for one node. Only scheitelhoehe is nullable, so it alone can mark a
    /// missing value.
    /// </summary>
    public class StammdatenKnoten
    {
        public string bezeichnung;
        public int id;
        public double sohlhoehe;
        public double? scheitelhoehe;
        public double gelaendehoehe;
        public double hTrocken;
        public int Typ;
    }
}
