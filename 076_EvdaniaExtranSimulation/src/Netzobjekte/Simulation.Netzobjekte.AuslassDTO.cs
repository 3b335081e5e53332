namespace Evdania.Extran.Simulation.Netzobjekte
{
    /// <summary>
    /// Mögliche Typen des ausgelagerten Objekts.
    /// </summary>
    internal enum ExtOutletType
    {
        /// <summary>
        ///     ForceMain
        /// </summary>
        ForceMain = 1,

        /// <summary>
        ///     FreeOutfall
        /// </summary>
        FreeOutfall = 2,

        /// <summary>
        ///     NormalOutfall
        /// </summary>
        NormalOutfall = 3,

        /// <summary>
        ///     FixedStage
        /// </summary>
        FixedStage = 4,

        /// <summary>
        ///     Curve
        /// </summary>
        Curve = 5,

        /// <summary>
        ///     TimeSeries
        /// </summary>
        TimeSeries = 6
    }

    /// <summary>
    /// Wraps the engine id returned for an outfall.
    /// </summary>
    internal class AuslassDTO : IAuslassDTO
    {
        #region Eigenschaften

        protected int auslass;

        #endregion

        #region Methode

        /// <summary>
        ///     Setzt die maximal zulässige Anzahl von Kurvenstützpunkten für Abflussmengen.
        /// </summary>
        /// <returns></returns>
        protected static int maxKurve()
        {
            return 50;
        }

        /// <summary>
        ///     Setzt die maximal zulässige Anzahl von Stützpunkten von Abflussmengenzeitreihen
        /// </summary>
        /// <returns></returns>
        protected static int maxKalendarium()
        {
            return 200;
        }

        #endregion

        #region IAuslassDTO Members

        public int ID
        {
            get
            {
                return auslass;
            }
        }

        #endregion

        #region Konstruktoren

        public AuslassDTO(int outlet)
        {
            auslass = outlet;
        }

        #endregion
    }
}
