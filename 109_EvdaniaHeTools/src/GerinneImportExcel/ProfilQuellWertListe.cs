/*
 * Holds the points of one profile. Convert picks a base point, gives every point its distance and
 * relative height, and sorts the points by that distance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.HeTools.GerinneImportExcel
{
    public class ProfilQuellWertListe : List<ProfilQuellWerte>
    {
        public string ProfilName { get; set; }

        public string Gewaesser { get; set; }

        public ProfilQuellWerte BasisPunkt { get; set; }

        public void Convert()
        {
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double minY = double.MaxValue;
            double minX = double.MaxValue;

            double minHoehe = double.MaxValue;

            foreach (ProfilQuellWerte pq in this)
            {
                maxX = Math.Max(maxX, pq.Hochwert);
                minX = Math.Min(minX, pq.Hochwert);
                maxY = Math.Max(maxY, pq.Rechtswert);
                minY = Math.Min(minY, pq.Rechtswert);
                minHoehe = Math.Min(minHoehe, pq.Hoehe);

            }
            // Basisprofilpunkt ist links
            if (!maxX.Equals(minX) ){
                // When Hochwert varies, the point with the smallest Hochwert is the base. Single
                // throws if no point or more than one point has that value, which includes an
                // empty list.
                BasisPunkt = this.Single(x => x.Hochwert.Equals(minX));
            }
            // Basisprofilpunkt ist rechts
            else
            {
                // All Hochwert values are equal here, so the point with the smallest Rechtswert
                // becomes the base.
                BasisPunkt = this.Single(x => x.Rechtswert.Equals(minY));
            }

            //Berechnen der einzelnen Distanzen

            foreach (ProfilQuellWerte pq in this)
            {
                // Setting BasisPunkt computes the distance the sort below uses, so this loop must
                // run first; the profile's lowest Hoehe sets each point's HoeheDif.
                pq.BasisPunkt = BasisPunkt;
                pq.MinHochwertAllerProfilPunkte = minHoehe;
            }

            // nach Entfernung vom Basispunkt sortieren
            Sort(
                (a, b) => {
                    return a.DistanzZuBasisPunkt.CompareTo(b.DistanzZuBasisPunkt);
                });


        }




    }
}
