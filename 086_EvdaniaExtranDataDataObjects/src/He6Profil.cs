/*
 * Holds three parallel profile tables: surface width, cross-section area and hydraulic radius. The
 * constructor sizes each at 26 slots, indices 0 to 25. The setters replace whole arrays without
 * checking their length, so callers must keep the three aligned.
 */
namespace Evdania.Extran.Data.DataObjects
{
    public class He6Profil
    {
        private double[] oberflaechenbreite=null;
        private double[] querschnittsflaeche=null;
        private double[] hydraulischerRadius=null;
        public double[] Oberflaechenbreite
        {
            get { return oberflaechenbreite; }
            set { oberflaechenbreite = value; }
        }

        public double[] Querschnittsflaeche
        {
            get { return querschnittsflaeche; }
            set { querschnittsflaeche = value; }
        }

        public double[] HydraulischerRadius
        {
            get { return hydraulischerRadius; }
            set { hydraulischerRadius = value; }
        }

        public He6Profil()
        {
            oberflaechenbreite=new double[26];
            querschnittsflaeche=new double[26];
            hydraulischerRadius=new double[26];
        }
    }
}
