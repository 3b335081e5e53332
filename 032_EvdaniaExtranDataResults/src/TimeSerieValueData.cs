/*
 * Reads four fixed tables (LAU_GL_EL, LAU_GL_S, KNOTENSTOFFLAUFEND and KANTESTOFFLAUFEND) through
 * the base GetTable. A missing file or a failed read returns null, and GetMessage holds any error
 * text.
 */
using System.Data;


namespace Evdania.Extran.Data.Results
{
    public class TimeSerieValueData : DataFromResultDB
    {
        public DataTable GetTimeSerie_EL(string pathDB)
        {
            return GetTable(pathDB, "LAU_GL_EL");
        }

        public DataTable GetTimeSerie_S(string pathDB)
        {
            return GetTable(pathDB, "LAU_GL_S");
        }

        public DataTable GetTimeSerie_NodePollutant(string pathDB)
        {
            return GetTable(pathDB, "KNOTENSTOFFLAUFEND");
        }

        public DataTable GetTimeSerie_LinkPollutant(string pathDB)
        {
            return GetTable(pathDB, "KANTESTOFFLAUFEND");
        }
    }
}
