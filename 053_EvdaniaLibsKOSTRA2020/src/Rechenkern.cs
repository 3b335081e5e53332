/*
 * Answers precipitation queries for a raster cell. Standard Dauer/Wiederkehrzeit pairs are looked
 * up in the database, and other pairs are computed from the cell's GEV parameters. A computed
 * result takes as its tolerance the largest stored tolerance among the neighbouring combinations,
 * which CollectionHelper.Permute pairs up. GetWiederkehrzeit runs the height formula backwards,
 * and subclasses override the virtual members.
 */
using Evdania.Libs.KOSTRA2020.Core;
using Evdania.Libs.KOSTRA2020.Core.Location;
using Evdania.Libs.KOSTRA2020.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Libs.KOSTRA2020
{
    internal abstract class Rechenkern
    {
        internal KOSTRA2020Database Database { get; set; }

        internal virtual int GetToleranz(KOSTRALocationProvider location, Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            // Tolerances are read from stored columns, so only standard combinations are accepted.
            // The same check applies to every neighbour that CalculateNiederschlag queries.
            if (!Dauer.IsStandardDauer(dauer) || !Wiederkehrzeit.IsStandardWiederkehrzeit(wiederkehrzeit))
                throw new ArgumentException("Die Toleranz kann nur für Standarddauerstufen und -wiederkehrzeiten abgerufen werden.");
            return Database.GetToleranz(location, dauer, wiederkehrzeit);
        }

        internal virtual Niederschlag GetNiederschlag(KOSTRALocationProvider location, Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            if (Dauer.IsStandardDauer(dauer) && Wiederkehrzeit.IsStandardWiederkehrzeit(wiederkehrzeit))
            {
                return Database.GetNiederschlag(location, dauer, wiederkehrzeit);
            }
            else
            {
                KOSTRAParameter parameter = Database.GetParameter(location);
                return CalculateNiederschlag(location, parameter, dauer, wiederkehrzeit);
            }
        }

        internal virtual Niederschlag GetNiederschlagDIN(KOSTRALocationProvider location, Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            return GetNiederschlag(location, dauer, wiederkehrzeit);
        }

        private Niederschlag CalculateNiederschlag(KOSTRALocationProvider location, KOSTRAParameter parameter, Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            double jahre = wiederkehrzeit.Jahre;

            // Umrechnung von Wiederkehrzeit in exakte Jahre
            if (jahre <= 10)
                jahre = Math.Exp(1 / jahre) / (Math.Exp(1 / jahre) - 1);
            // For example, T = 1 gives e/(e−1) ≈ 1.582, which rounds to 1.58, so F = 1 − 1/1.58 ≈
            // 0.367. Periods above 10 are only rounded.
            jahre = Math.Round(jahre, 2);

            double FOverkehrt = 1 - 1 / jahre;

            // Niederschlagshöhe berechnen
            double hN_db = Quantil(FOverkehrt) / Math.Pow(dauer.DauerStunden + parameter.theta, parameter.eta) * dauer.DauerMinuten / 60;
            double hN_exact = hN_db;
            hN_db = Math.Round(hN_db, 1);

            int toleranz = 0;

            // Toleranzwert
            List<int> tolleranceValues = new List<int>();
            // Every pairing of neighbouring Dauer and Wiederkehrzeit values is queried. Max throws
            // InvalidOperationException if there are none.
            foreach (var dtcombo in FindBenachbarteDTKombinationen(dauer, wiederkehrzeit))
            {
                tolleranceValues.Add(GetToleranz(location, dtcombo.Item1, dtcombo.Item2));
            }
            toleranz = tolleranceValues.Max();

            // Millimetres over seconds times 10 000 gives litres per second and hectare, because 1
            // mm on 1 ha is 10 000 l. For example, 10 mm in 600 s gives 166.7.
            double rn_db = hN_db / dauer.DauerSekunden * 10000;
            rn_db = Math.Round(rn_db, 1);

            return new Niederschlag(dauer, wiederkehrzeit, hN_db, rn_db, toleranz)
            {
                Location = location,
                Berechnet = true,
                HoeheFuerModellregen = hN_exact,
            };

            // Inverse GEV: ξ + (α/κ)·(1 − (−ln F)^κ), using the parameters captured from the
            // enclosing method.
            double Quantil(double F_)
            {
                return parameter.xi + (parameter.alpha / parameter.kappa) * (1 - Math.Pow(-Math.Log(F_), parameter.kappa));
            }
        }

        private IEnumerable<Tuple<Dauer, Wiederkehrzeit>> FindBenachbarteDTKombinationen(Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            var dauerNeighbours = Dauer.GetVorherigeNaechste(dauer);
            var jahreNeighbours = Wiederkehrzeit.GetVorherigeNaechste(wiederkehrzeit);

            return CollectionHelper.Permute(dauerNeighbours, jahreNeighbours);
        }

        internal virtual Dictionary<string, Niederschlag> GetAlleNiederschlaege(Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            return Database.GetAlleNiederschlaege(dauer, wiederkehrzeit);
        }

        /// <summary>
        /// Berechnet zu gegebenem Rasterfeld, Dauerstufe und Niederschlagshöhe die Wiederkehrzeit anhand der KOSTRA-Parameter.
        /// </summary>
        /// <param name="rasterfeld">Raster-Index für den KOSTRA2020-Datensatz.</param>
        /// <param name="dauer">Dauerstufe</param>
        /// <param name="hN">Niederschlagshoehe in mm</param>
        /// <returns>Wiederkehrzeit in Jahren</returns>
        internal Wiederkehrzeit GetWiederkehrzeit(KOSTRALocationProvider rasterfeld, Dauer dauer, double hN)
        {
            // Load KOSTRA parameter
            KOSTRAParameter parameter = KOSTRA2020Database.Instance.Value.GetParameter(rasterfeld);

            // Undoes the duration scaling: hN·(D_h + θ)^η / D_h recovers the quantile. The GEV is
            // then solved for F, and T = 1/(1 − F). The parameters come from Instance, not from
            // the Database property.
            double kDauer = Math.Pow(dauer.DauerStunden + parameter.theta, parameter.eta);
            double hNDivD = (hN * kDauer) / dauer.DauerStunden;
            double periode1 = Math.Log(1 - (parameter.kappa * (hNDivD - parameter.xi) / parameter.alpha));
            double periode2 = Math.Exp(1 / parameter.kappa * periode1);
            double periode = Math.Exp(-periode2);
            double wkz = 1 / (1 - periode);
            double result = wkz;
            // Below 11 years, T is mapped back with −1/ln(1 − 1/T). For example, 1.58 gives about
            // 1.0, which reverses the conversion in CalculateNiederschlag.
            if (wkz < 11)
            {
                result = -(1 / Math.Log(1 - 1 / wkz));
            }
            result = Math.Round(result, 1);
            // The result is rounded to 0.1 and clamped to 1–100 years.
            result = Math.Max(Math.Min(result, 100.0), 1.0);
            return Wiederkehrzeit.Create(result);
        }
    }
}
