using System.Collections.Generic;
using Evdania.Basestructures;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Interface to specify the needed methods from the CrosssectionLibDataAccess for the cross section chart
    /// </summary>
    public interface ICrossSectionDataAccess
    {
        /// <summary>
        /// Get the parameters of a given zProfil/sonderprofil from the given sonderprofil id
        /// </summary>
        /// <param name="sonderprofilId">profile id</param>
        /// <returns>SonderprofilParameters</returns>
        ISonderprofilParameters GetSonderprofilParameters(int sonderprofilId);

        /// <summary>
        /// Get the Gerinnetabelle values from a given gerinneId
        /// </summary>
        /// <param name="gerinneId">gerinne Id</param>
        /// <returns>Gerinnetabelle values</returns>
        List<EvdaniaKeyValuePair<double, double>> GetGerinneTabelle(int gerinneId);

        /// <summary>
        /// Get the table values from a given table id (queries the database for a link='Tabelle')
        /// </summary>
        /// <param name="id">csvnr</param>
        /// <returns>returns the table values from a given tabid</returns>
        List<EvdaniaKeyValuePair<double, double>> GetTabelle(int id);
    }
}
