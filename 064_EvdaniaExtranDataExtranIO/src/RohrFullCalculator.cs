using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary> RohrFullCalculator zur Berechnung des Füllungsverhältnisses von Rohren</summary>
    public class RohrFullCalculator : IRohrFullCalculator
    {
        /// <summary> Berechnung des Füllungsverhältnis für Rohre </summary>
        public void CalcFull(RohrDO rohr)
        {
            // A new simulation manager is used for each pipe and is closed after the check.
            ExtranSimulationManager simMan = new ExtranSimulationManager();
            // The cross-section error is cleared first, so after the check only an error from this
            // run remains.
            rohr.ClearError(RohrDO.ruleRohrQuerschnitt.HashCodeRule);
            try
            {
                simMan.CheckRohr(rohr);
            }
            catch
            {
            }
            simMan.Close();
        }

    }
}
