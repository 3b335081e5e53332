/*
 * Wraps the integer that CreateConduit returns in Simulation.Add(IRohr) and hands it back
 * unchanged through the read-only ID property.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class RohrDTO : IRohrDTO
    {
        #region Eigenschaften

        protected int rohr;

        #endregion

        #region IRohrDTO Members

        public int ID
        {
            get
            {
                return rohr;
            }
        }
        #endregion

        #region Konstruktoren

        public RohrDTO(int pipe)
        {
            rohr = pipe;
        }
        #endregion
    }
}
