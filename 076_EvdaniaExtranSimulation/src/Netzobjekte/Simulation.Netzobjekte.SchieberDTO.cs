/*
 * Stores the integer that CreateSlide returns in Simulation.Add(ISchieber). The constructor sets
 * it once, and the ID getter returns that same value afterwards.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class SchieberDTO : ISchieberDTO
    {
        #region Eigenschaften

        protected int schieber;

        #endregion

        #region ISchieberDTO Members

        public int ID
        {
            get
            {
                return schieber;
            }
        }

        #endregion

        #region Konstruktoren

        public SchieberDTO(int slide)
        {
            schieber = slide;
        }

        #endregion
    }
}
