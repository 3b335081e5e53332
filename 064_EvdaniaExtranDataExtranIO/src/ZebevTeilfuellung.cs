using Evdania.Extran.Data.DataObjects;
using System;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Teilfüllungswerte der Zebev-Bemessung, nach den Teilfüllungskurven des Kreisprofils mit der
    /// Profilhöhe Geometrie1 (m): Füllwinkel θ, A/Av = (θ - sin θ) / 2π, rhy/rhyv = 1 - sin θ / θ,
    /// v/vv = (rhy/rhyv)^(2/3) (Manning-Strickler), Q/Qv = A/Av · v/vv.
    /// </summary>
    internal static class ZebevTeilfuellung
    {
        /// <summary>Verhältnis v/vv bei der Auslastung Q/Qv.</summary>
        public static double VTeil(RohrDO rohr, double auslastung)
        {
            if (auslastung <= 0)
                return 0;
            if (auslastung >= 1)
                return 1;
            // Q/Qv steigt bis θ = 0,84 · 2π (Maximum 1,076); bis 0,8 · 2π reicht es über 1.
            double theta = Suche(t => FlaechenVerhaeltnis(t) * GeschwindigkeitsVerhaeltnis(t), auslastung, 2 * Math.PI * 0.8);
            return GeschwindigkeitsVerhaeltnis(theta);
        }

        /// <summary>Wasserstand (m) bei der durchflossenen Fläche flaeche (m²).</summary>
        public static double HTeil(RohrDO rohr, double flaeche)
        {
            double d = rohr.Geometrie1;
            if (flaeche <= 0 || d <= 0)
                return 0;
            double anteil = flaeche / (Math.PI * d * d / 4);
            if (anteil >= 1)
                return d;
            double theta = Suche(FlaechenVerhaeltnis, anteil, 2 * Math.PI);
            return d / 2 * (1 - Math.Cos(theta / 2));
        }

        private static double FlaechenVerhaeltnis(double theta)
        {
            return (theta - Math.Sin(theta)) / (2 * Math.PI);
        }

        private static double GeschwindigkeitsVerhaeltnis(double theta)
        {
            return theta <= 0 ? 0 : Math.Pow(1 - Math.Sin(theta) / theta, 2.0 / 3.0);
        }

        /// <summary>Füllwinkel in [0, obergrenze], bei dem die steigende Funktion den Wert ziel hat (Bisektion).</summary>
        private static double Suche(Func<double, double> funktion, double ziel, double obergrenze)
        {
            double unten = 0, oben = obergrenze;
            for (int i = 0; i < 60; i++)
            {
                double mitte = (unten + oben) / 2;
                if (funktion(mitte) < ziel)
                    unten = mitte;
                else
                    oben = mitte;
            }
            return (unten + oben) / 2;
        }
    }
}
