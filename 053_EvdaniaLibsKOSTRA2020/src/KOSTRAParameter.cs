namespace Evdania.Libs.KOSTRA2020
{
    /// <summary>
    /// KOSTRA parameters for a given raster point can be found in a KOSTRA database file:
    /// https://opendata.dwd.de/climate_environment/CDC/regional_averages_DE/Extrapolation_KOSTRA-2020_eintagige_Dauerstufen/Parameter_der_GEV-Verteilung/
    /// </summary>
    public class KOSTRAParameter
    {
        /// <summary>
        /// Lower threshold of the distribution <=> location parameter
        /// </summary>
        public double xi { get; set; }

        /// <summary>
        /// Scale parameter
        /// </summary>
        public double alpha;

        /// <summary>
        /// Shape parameter
        /// </summary>
        public double kappa;

        /// <summary>
        /// Associated with short-term Dauerstufen
        /// </summary>
        public double theta;

        /// <summary>
        /// Associated with long-term Dauerstufen
        /// </summary>
        public double eta;
    }
}
