/*
 * Holds one cross-section point: Y and Z coordinates, a station id and several string attributes.
 * Gerinne reads Y and Z and copies KZ onto intersection points.
 */
namespace Evdania.HeTools.GerinneImport
{
    public class GerinnePunkt
    {
        public string StationId;
        public double Y;
        public double Z;

        private string kZ;

        public string KZ
        {
            get { return kZ; }
            set { kZ = value; }
        }
        private string rK;

        public string RK
        {
            get { return rK; }
            set { rK = value; }
        }
        public string BK;
        public string RW;
        public string HW;
        public string HYK;


    }
}
