/*
 * Holds the integer returned by CreateJunction when Simulation.Add(ISchacht) builds a node, and
 * returns it unchanged through the read-only ID property.
 */
namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class SchachtDTO : ISchachtDTO
    {
        #region Eigenschaften

        protected int schacht;

        #endregion

        #region ISchachtDTO Members

        public int ID
        {
            get
            {
                return schacht;
            }
        }
        #endregion

        #region Konstruktoren

        public SchachtDTO(int node)
        {
            schacht = node;
        }
        #endregion
    }
}
