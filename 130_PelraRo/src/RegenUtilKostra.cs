/*
 * Wraps KOSTRA2020 library lookups for one raster cell given as column and row. It checks whether
 * a cell exists, returns the model-rain height or Spende for one duration, and returns heights for
 * a series of evenly spaced durations. Each call builds its own KOSTRA2020 instance, so the class
 * keeps no state between calls.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Libs.KOSTRA2020;
using Evdania.Libs.KOSTRA2020.Core;
using Evdania.Libs.KOSTRA2020.Core.Enums;
using Evdania.Libs.KOSTRA2020.Core.Location;
using System;
using System.Collections.Generic;

namespace PelraRo
{
    public class RegenUtilKostra : IRegenutilKostra
    {
        public bool IsValidRastefeld(EKostraTyp typ, int Zeile, int Spalte)
        {
            // Only KOSTRA 2020 cells are checked; other types always pass. The location takes the
            // column first, the reverse of the parameter order.
            if (typ == EKostraTyp.Kostra2020)
                return new KOSTRA2020().Raster.IsValidRasterfeld(new RasterIndexLocation(Spalte, Zeile));

            return true;
        }

        public double GetRegenKostra2020(double dJahr, int dDauer, int spalte, int zeile)
        {
            // A missing height comes back as 0 through GetValueOrDefault.
            return GetNiederschlagKostra2020(dJahr, dDauer, spalte, zeile).HoeheFuerModellregen.GetValueOrDefault();
        }

        public double GetSpendeKostra2020(double dJahr, int dDauer, int spalte, int zeile)
        {
            return GetNiederschlagKostra2020(dJahr, dDauer, spalte, zeile).Spende;
        }

        private Niederschlag GetNiederschlagKostra2020(double dJahr, int dDauer, int spalte, int zeile)
        {
            var kostra = new KOSTRA2020();
            RasterIndexLocation Location = new RasterIndexLocation(spalte, zeile);
            // Clamped to the range 5 to 720 minutes: 3 becomes 5 and 1440 becomes 720.
            var dDauerUeber5min = Math.Min(Math.Max(dDauer, 5), 720); //Für Dauerstufen < 5 min liegen keine Daten vor
            Dauer Duration = Dauer.Create(dDauerUeber5min);
            // Uses a factor of 1.0 and no DIN 1986 surcharge, whereas GetWerteKostra2020 takes
            // these parameters from the caller.
            return kostra.GetNiederschlagEinzel(Duration, Wiederkehrzeit.Create(dJahr), Location, new DIN1986Params(1.0, EDIN1986Zuschlag.ohneZuschlag));
        }

        public double[] GetWerteKostra2020(DIN1986Params par, double dJahr, int iAnzahlIntervalle, int iIntervallbreite, int spalte, int zeile)
        {
            var kostra = new KOSTRA2020();
            RasterIndexLocation Location = new RasterIndexLocation(spalte, zeile);

            List<Dauer> Durations = new List<Dauer>();
            for (int i = 1; i <= iAnzahlIntervalle; i++)
            {
                // Durations are multiples of the width: 4 intervals of 5 give 5, 10, 15 and 20
                // minutes, with no clamping. A count below 1 yields an empty array.
                Durations.Add(Dauer.Create(i * iIntervallbreite));
            }

            List<double> Werte = new List<double>();

            // A failing duration passes its exception on, so the array always holds iAnzahlIntervalle values.
            foreach (var Duration in Durations)
            {
                Niederschlag N = kostra.GetNiederschlagEinzel(Duration, Wiederkehrzeit.Create(dJahr), Location, par);
                Werte.Add(N.HoeheFuerModellregen.Value);
            }


            return Werte.ToArray();
        }
    }
}
