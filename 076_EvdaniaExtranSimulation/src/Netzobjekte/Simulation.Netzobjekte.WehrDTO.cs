/*
 * Wraps the integer that CreateWeir returns in Simulation.Add(IWehr). The constructor stores it,
 * and the ID property returns that same value.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class WehrDTO : IWehrDTO
    {
        #region Eigenschaften

        protected int wehr;

        #endregion

        #region IWehrDTO

        public int ID
        {
            get
            {
                return wehr;
            }
        }

        #endregion

        #region Konstruktoren

        public WehrDTO(int weir)
        {
            wehr = weir;
        }
        #endregion
    }
}
