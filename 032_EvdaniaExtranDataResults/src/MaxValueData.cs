/*
 * Reads four fixed tables from a database file through the base GetTable, one method per table.
 * Each call also sets the name that GetSqlSelect returns, for example "SELECT * FROM LAU_MAX_EL".
 */
using System.Data;


namespace Evdania.Extran.Data.Results
{
    public class MaxValueData : DataFromResultDB
    {
        public DataTable GetMax_EL(string pathDB)
        {
            return GetTable(pathDB, "LAU_MAX_EL");
        }

        public DataTable GetMax_S(string pathDB)
        {
            return GetTable(pathDB, "LAU_MAX_S");
        }

        public DataTable GetMax_NodePollutant(string pathDB)
        {
            return GetTable(pathDB, "KNOTENSTOFFMAX");
        }

        public DataTable GetMax_LinkZebev(string pathDB)
        {
            return GetTable(pathDB, "KANTEMAXZEBEV");
        }
    }
}
