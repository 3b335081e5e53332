/*
 * Keeps the integer result of CreatePollutant, produced when Simulation.Add(ISchmutzfracht)
 * registers a pollutant with its decay value, and exposes it only through the read-only ID
 * property.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class SchmutzfrachtDTO : ISchmutzfrachtDTO
    {
        #region Eigenschaften

        protected int schmutzfracht;

        #endregion

        #region ISchmutzfrachtDTO Members

        public int ID
        {
            get
            {
                return schmutzfracht;
            }
        }

        #endregion

        #region Konstruktoren

        public SchmutzfrachtDTO(int Pollutant)
        {
            schmutzfracht = Pollutant;
        }

        #endregion
    }
}
