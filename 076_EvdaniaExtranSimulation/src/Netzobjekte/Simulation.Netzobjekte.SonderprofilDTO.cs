/*
 * Holds the integer from CreateIrregularProfile or CreateRegularProfile, whichever
 * Simulation.Add(ISonderprofil) chose, and returns it through ID. There is no setter, so the value
 * stays fixed after construction.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class SonderprofilDTO : ISonderprofilDTO
    {
        #region Eigenschaften

        protected int sonderprofil;

        #endregion

        #region ISonderprofilDTO Members

        public int ID
        {
            get
            {
                return sonderprofil;
            }
        }

        #endregion

        #region Konstruktoren

        public SonderprofilDTO(int irregular)
        {
            sonderprofil = irregular;
        }
        #endregion
    }
}
