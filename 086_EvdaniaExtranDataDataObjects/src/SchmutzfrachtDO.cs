/*
 * Declares an empty data object that has only a parameterless constructor.
 */
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    public class SchmutzfrachtDO
    {
        public SchmutzfrachtDO()
        {
            
        }
    }
}
