using Evdania.Libs.KOSTRA2020.Core;
using Evdania.Libs.KOSTRA2020.Core.Location;
using Evdania.Libs.KOSTRA2020.Properties;
using System;
using System.Collections.Generic;

namespace Evdania.Libs.KOSTRA2020
{
    /// <summary>
    /// Main class. Either those functions or <see cref="KOSTRAParameter"/> can be used
    /// to receive KOSTRA data.
    /// </summary>
    public class KOSTRA2020
    {
        /// <summary>
        /// The IsDemo helper variable is used byw the UI to force app to run in demo mode (e.g. all outputs are 99.0.).
        /// </summary>
        public static bool IsDemo { get; set; }

        /// <summary>
        /// This is static but assigned in every constructor, so all instances share the one
        /// database that was set last.
        /// </summary>
        internal static KOSTRA2020Database Database { get; set; }

        public KOSTRARaster Raster { get; private set; }

        RechenkernFactory RechenkernFactory { get; }

        public KOSTRA2020()
        {
            // Both lazy instances are read here, so the first construction opens the database file
            // and loads the raster.
            Database = KOSTRA2020Database.Instance.Value;
            Raster = KOSTRARaster.Instance.Value;
            RechenkernFactory = Evdania.Libs.KOSTRA2020.RechenkernFactory.Create(Database);
        }

        /// <summary>
        /// Calculates the Niederschlag for the given raster point.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when one or more arguments are outside the required range (raster feld).</exception>
        /// <param name="dauer">Length of time the precipitation occurred.</param>
        /// <param name="wiederkehrzeit">The time-span between happenings of that magnitude.</param>
        /// <param name="rasterfeld">The KOSTRA raster given as Lambert Azimuthal Equal Area (LAEA) [EPSG: 3035] integer values.</param>
        /// <returns>Niederschlag with information of precipitation.</returns>
        public Niederschlag GetNiederschlagEinzel(Dauer dauer, Wiederkehrzeit wiederkehrzeit, KOSTRALocationProvider rasterfeld, DIN1986Params din1986Params = null)
        {
            if (dauer == null)
                throw new ArgumentNullException(string.Format(Resources.ParameterMayNotBeNull, nameof(dauer)));
            if (wiederkehrzeit == null)
                throw new ArgumentNullException(string.Format(Resources.ParameterMayNotBeNull, nameof(wiederkehrzeit)));

            // The location is matched by dictionary key against the raster cells, so it must
            // compare equal to a stored RasterIndexLocation.
            if (!Raster.IsValidRasterfeld(rasterfeld))
                throw new ArgumentException(Resources.RasterfeldKoordinateInvalid);

            // Without DIN parameters the factory's default calculation core is used. Non-standard
            // durations and return periods are calculated from the distribution parameters, not
            // read from tables.
            return RechenkernFactory.Get(din1986Params).GetNiederschlag(rasterfeld, dauer, wiederkehrzeit);
        }

        /// <summary>
        /// Calculates the Niederschlag for the given raster point according to local standard DIN1986.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when one or more arguments are outside the required range (standard Dauer and Wiederkehrzeit values).</exception>
        /// <param name="rasterfeld">The KOSTRA raster given as Lambert Azimuthal Equal Area (LAEA) [EPSG: 3035] integer values.</param>
        /// <param name="din1986Params">Wether to calculate the niederschlag for low catchment areas.</param>
        public Niederschlag GetNiederschlagEinzelDIN(Dauer dauer, Wiederkehrzeit wiederkehrzeit, KOSTRALocationProvider rasterfeld, DIN1986Params din1986Params)
        {
            if (dauer == null)
                throw new ArgumentNullException(string.Format(Resources.ParameterMayNotBeNull, nameof(dauer)));
            if (wiederkehrzeit == null)
                throw new ArgumentNullException(string.Format(Resources.ParameterMayNotBeNull, nameof(wiederkehrzeit)));
            // The DIN path accepts only tabulated durations and return periods, unlike
            // GetNiederschlagEinzel.
            if (!Dauer.IsStandardDauer(dauer) || !Wiederkehrzeit.IsStandardWiederkehrzeit(wiederkehrzeit))
                throw new ArgumentException(string.Format(Resources.ParameterMussStandardWiederkehrzeitDauerstufeSein));
            if (!Raster.IsValidRasterfeld(rasterfeld))
                throw new ArgumentException(Resources.RasterfeldKoordinateInvalid);

            return RechenkernFactory.Get(din1986Params).GetNiederschlagDIN(rasterfeld, dauer, wiederkehrzeit);
        }

        /// <summary>
        /// Gets all Niederschlae for given <see cref="KOSTRALocationProvider"/> and wiederkehrzeit values.
        /// Dictionary key contains raster central x value in EPSG:3035 and y value in EPSG3035 separated by '_' ([XXXXXXX]_[YYYYYYY]).
        /// </summary>
        /// <param name="dauer">Length of time the precipitation occurred.</param>
        /// <param name="wiederkehrzeit">The time-span between happenings of that magnitude.</param>
        /// <returns><see cref="Niederschlag"/> value for each raster point.</returns>
        public Dictionary<string, Niederschlag> GetAlleNiederschlaege(Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            if (dauer == null)
                throw new ArgumentNullException(string.Format(Resources.ParameterMayNotBeNull, nameof(dauer)));
            if (wiederkehrzeit == null)
                throw new ArgumentNullException(string.Format(Resources.ParameterMayNotBeNull, nameof(wiederkehrzeit)));

            if (!Dauer.IsStandardDauer(dauer))
                throw new ArgumentException("Die Berechnung wird nur für Standard-Dauerstufen unterstützt.");
            if (!Wiederkehrzeit.IsStandardWiederkehrzeit(wiederkehrzeit))
                throw new ArgumentException("Die Berechnung wird nur für Standard-Wiederkehrzeiten unterstützt.");

            // Hack: calculation as parameter is not needed.
            return RechenkernFactory.Get(null).GetAlleNiederschlaege(dauer, wiederkehrzeit);
        }

        /// <summary>
        /// <para>Liefert die Niederschlagswert-Matrix für die standard Dauerstufen und Wiederkehrzeiten zurück.</para>
        /// <example>
        /// <para>Für einen <see cref="KOSTRALocationProvider"/> wird der Niederschlagswerte-Matrix für die Dauerstufen</para> 
        /// <list type="bullet">
        /// <item>5 Min</item> 
        /// <item>10 Min</item> 
        /// <item>15 Min</item> 
        /// <item>20 Min</item> 
        /// <item>30 Min</item> 
        /// <item>45 Min</item> 
        /// <item>60 Min</item> 
        /// <item>90 Min</item> 
        /// <item>2 Std.</item> 
        /// <item>3 Std.</item> 
        /// <item>4 Std.</item> 
        /// <item>6 Std.</item> 
        /// <item>9 Std.</item> 
        /// <item>12 Std.</item> 
        /// <item>18 Std.</item> 
        /// <item>24 Std.</item> 
        /// <item>30 Std.</item> 
        /// <item>48 Std.</item> 
        /// <item>72 Std.</item>
        /// </list> 
        /// <para>und Wiederkehrzeiten</para>
        /// <list type="bullet">
        /// <item>1 Jahr</item>
        /// <item>2 Jahre</item>
        /// <item>3 Jahre</item>
        /// <item>5 Jahre</item>
        /// <item>7 Jahre</item>
        /// <item>10 Jahre</item>
        /// <item>15 Jahre</item>
        /// <item>20 Jahre</item>
        /// <item>30 Jahre</item>
        /// <item>50 Jahre</item>
        /// <item>75 Jahre</item>
        /// <item>100 Jahre</item>
        /// </list>
        /// <para>zurückgegeben.</para>
        /// </example> 
        /// </summary>
        /// <param name="rasterfeld"><see cref="KOSTRALocationProvider"/> for which the matrix should be calculated.</param>
        /// <returns>Resulting matrix.</returns>
        public KOSTRATabelle GetNiederschlagsMatrixStandard(KOSTRALocationProvider rasterfeld)
        {
            return GetNiederschlagsMatrixCustom(Dauer.DEFAULT_DAUERSTUFEN_41, Wiederkehrzeit.DEFAULT_WIEDERKEHRZEITEN_41, rasterfeld);
        }

        /// <summary>
        /// Liefert die Niederschlagswert-Matrix für die gegebenen Dauerstufen und Wiederkehrzeiten.
        /// </summary>
        public KOSTRATabelle GetNiederschlagsMatrixCustom(IEnumerable<Dauer> dauerstufen, IEnumerable<Wiederkehrzeit> wiederkehrzeiten, KOSTRALocationProvider rasterfeld, DIN1986Params din1986Params = null)
        {
            // The table is created from the durations alone. The return periods are added cell by
            // cell below.
            var niederschlagswertMatrix = new KOSTRATabelle(dauerstufen);

            // Populate Dictionary with KOSTRA data
            int row = 0;
            int col = 0;
            // Each cell is a separate lookup or calculation, so the work grows with durations
            // times return periods. Every cell is validated again through GetNiederschlagEinzel.
            foreach (var dauer in dauerstufen)
            {
                col = 0;
                foreach (var wiederkehrzeit in wiederkehrzeiten)
                {
                    niederschlagswertMatrix.Add(dauer, wiederkehrzeit, GetNiederschlagEinzel(dauer, wiederkehrzeit, rasterfeld, din1986Params));
                    ++col;
                }
                ++row;
            }

            return niederschlagswertMatrix;
        }

        /// <summary>
        /// Gets the KOSTRA parameters for the rasterfield.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown when one or more arguments are outside the required range (raster feld)</exception>
        /// <param name="rasterfeld">Requested rasterfeld</param>
        /// <returns>Object with parameters ξ (xi), α (alpha), κ (kappa), θ (theta) and η (eta)</returns>
        public KOSTRAParameter GetParameter(KOSTRALocationProvider rasterfeld)
        {
            // This reads through the shared singleton, not the Database property, and does not
            // check that the raster cell is valid first.
            return KOSTRA2020Database.Instance.Value.GetParameter(rasterfeld);
        }

        /// <summary>
        /// Berechnet zu gegebener Dauerstufe D und Niederschlagshöhe hN die möglichst genaue Wiederkehrzeit in Jahren.
        /// </summary>
        /// <param name="rasterfeld">Raster-Index für den KOSTRA2020-Datensatz.</param>
        /// <param name="dauer">Dauerstufe der Niederschlagsdaten als <see cref="Dauer"/>.</param>
        /// <param name="hN">Niederschlagshöhe in Millimetern [mm].</param>
        /// <returns>Approximierte Wiederkehrzeit in Jahren.</returns>
        public Wiederkehrzeit GetWiederkehrzeit(KOSTRALocationProvider rasterfeld, Dauer dauer, double hN)
        {
            // The result is clamped to between 1 and 100 years by the calculation core.
            return RechenkernFactory.Get(null).GetWiederkehrzeit(rasterfeld, dauer, hN);
        }
    }
}
