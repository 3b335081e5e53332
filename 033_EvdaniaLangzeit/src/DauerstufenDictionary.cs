/*
 * Converts a precipitation depth hN for a duration into a return period, using the KOSTRA-2020
 * parameters of the raster cell given by the KostraDO's column and row. The cell and its
 * parameters are kept in static fields shared by every call. They are reloaded only when a call
 * names a different cell than the one before, and a missing column or row counts as 0.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Libs.KOSTRA2020;
using Evdania.Libs.KOSTRA2020.Core;
using Evdania.Libs.KOSTRA2020.Core.Location;

namespace Evdania.Langzeit
{
    internal class DauerstufenDictionary
    {
        #region Private Felder
        private static KOSTRAParameter _kostraParameter;
        private static RasterIndexLocation _ril;
        #endregion

        #region Private Methoden
        /// <summary>
        /// Stellt in _ril den aktuellen Index ein und in _kostraParameter die KOSTRA-Parameter zu dieser Position
        /// </summary>
        /// <param name="kostra">KOSTRA-Objekt</param>
        private static void SetRasterIndex(KostraDO kostra)
        {
            KOSTRA2020 kostra2020 = new KOSTRA2020();
            _ril = new RasterIndexLocation(kostra.Spalte.GetValueOrDefault(), kostra.Zeile.GetValueOrDefault());
            _kostraParameter = kostra2020.GetParameter(_ril);
        }
        #endregion

        #region Methoden
        internal static double GetWiederkehrzeit(KostraDO kostra, Evdania.Libs.KOSTRA2020.Core.Dauer dauer, double hN)
        {
            if (_ril != null)
            {
                if (_ril.SpaltenIndex != kostra.Spalte.GetValueOrDefault() || _ril.ZeilenIndex != kostra.Zeile.GetValueOrDefault())
                    SetRasterIndex(kostra);
            }
            else
                SetRasterIndex(kostra);
            KOSTRAParameter p = _kostraParameter;
            double tp = Math.Pow(dauer.DauerStunden + p.theta, p.eta);
            double hu = hN * tp / dauer.DauerStunden;
            // hu is hN scaled by (D+theta)^eta/D, with D the duration in hours, and T = 1/(1-irn).
            double irn = Math.Exp(-Math.Exp(1d / p.kappa * Math.Log(1d - p.kappa * (hu - p.xi) / p.alpha)));
            double T = 1 / (1 - irn);
            double value = T;
            // Below 11, T is replaced by -1/ln(1-1/T). For example, T=2 gives 1/ln 2 ≈ 1.44, which
            // the rounding below turns into 1.4.
            if (T < 11)
                value = -(1 / Math.Log(1 - 1 / T));
            value = Math.Round(value, 1);
            return value;
        }
        #endregion
    }
}
