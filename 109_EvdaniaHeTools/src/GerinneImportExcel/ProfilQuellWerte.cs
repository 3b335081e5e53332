/*
 * One survey point of a profile, with coordinates, height and name parts, plus values derived from
 * a base point and the profile's lowest height.
 */
using System;


namespace Evdania.HeTools.GerinneImportExcel
{
    public class ProfilQuellWerte : IComparable<ProfilQuellWerte>
    {
        public string Nummer { get; set; }
        public double Rechtswert { get; set; }
        public double Hochwert { get; set; }
        public double Hoehe { get; set; }
        public double RechtswertDif { get; set; }
        public double HochwertDif { get; set; }
        public double HoeheDif { get; set; }

        public string Name { get; set; }
        public long NamenNummer { get; set; }
        public double DistanzZuBasisPunkt { get; set; }

        private double m_MinHoeheWert;

        private ProfilQuellWerte m_BasisPunkt;

        /// <summary>
        /// The setter computes the differences and the distance at once, so they reflect the last
        /// base point set; a null value throws when its Rechtswert is read.
        /// </summary>
        public ProfilQuellWerte BasisPunkt
        {
            get
            {
                return m_BasisPunkt;
            }
            set
            {
                m_BasisPunkt = value;
                RechtswertDif = Rechtswert - m_BasisPunkt.Rechtswert;
                HochwertDif = Hochwert - m_BasisPunkt.Hochwert;
                BerechneHorDistZuBasisPunkt();
            }
        }

        /// <summary>
        /// Receives the profile's lowest Hoehe from Convert, and setting it gives HoeheDif: Hoehe
        /// 101.3 with minimum 100.0 gives 1.3.
        /// </summary>
        public double MinHochwertAllerProfilPunkte
        {
            get
            {
                return m_MinHoeheWert;
            }
            set
            {
                m_MinHoeheWert = value;
                HoeheDif = Hoehe - m_MinHoeheWert;
            }
        }


        private void BerechneHorDistZuBasisPunkt()
        {
            // Horizontal distance in the Rechtswert/Hochwert plane, leaving Hoehe out: differences
            // 3 and 4 give 5.
            DistanzZuBasisPunkt = Math.Sqrt(Math.Pow(RechtswertDif,2) + Math.Pow(HochwertDif,2));
        }

        /// <summary>
        /// Orders by ascending DistanzZuBasisPunkt, the same key the list's Sort uses.
        /// </summary>
        public int CompareTo(ProfilQuellWerte other)
        {
            if (this.DistanzZuBasisPunkt < other.DistanzZuBasisPunkt)
            {
                return -1;
            }
            if (this.DistanzZuBasisPunkt > other.DistanzZuBasisPunkt)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
    }
}
