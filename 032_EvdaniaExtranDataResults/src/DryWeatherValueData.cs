/*
 * Runs fixed UNION queries that gather Name, two value columns and Id from several element tables
 * of a database file, one combined table per group of element tables. Each query puts a literal
 * type label in the first column, so a caller can tell which table each row came from. The queries
 * are read through a private method.
 */
using Evdania.IO.Logger;

using System.Data;


namespace Evdania.Extran.Data.Results
{
    public class DryWeatherValueData : DataFromResultDB
    {
        #region Private
        /// <summary>
        /// Follows the same open, read and close steps as the base GetTableBySQL but leaves the
        /// base table name unchanged, so GetSqlSelect keeps reporting whatever table the previous
        /// base read used. Returns null with an empty message when the file is missing.
        /// </summary>
        private DataTable GetTableBySql(string pathDB, string sql)
        {
            message = "";

            DataTable tab = null;
            if (System.IO.File.Exists(pathDB))
            {
                try
                {
                    db.Open(pathDB);
                    tab = db.GetTableBySQL(sql);
                }
                catch (System.Exception ex)
                {
                    Log.Message(ex);
                    message = ex.Message;
                }
                finally
                {
                    db.Close();
                }
            }

            return tab;
        }
        #endregion


        /// <summary>
        /// get sql for EL
        /// </summary>
        public string GetSqlDryWeather_EL()
        {
            // The column names come from the first select: Elementtype, Name, DurchflussTrocken,
            // GeschwindigkeitTrocken and Id. Tables without GeschwindigkeitTrocken fill the fourth
            // column with null, so a Pumpe row reads 'Pumpe', name, flow, null, id. UNION also
            // drops rows that are fully identical.
            return "select 'Rohr' as Elementtype, Name, DurchflussTrocken, GeschwindigkeitTrocken, Id from Rohr union select 'QRegler', Name, DurchflussTrocken, GeschwindigkeitTrocken, Id from QRegler union select 'HRegler', Name, DurchflussTrocken, GeschwindigkeitTrocken, Id from HRegler union select 'GrundSeitenauslass', Name, DurchflussTrocken, null, Id from GrundSeitenauslass union select 'Pumpe', Name, DurchflussTrocken, null, Id from Pumpe union select 'Drossel', Name, DurchflussTrocken, null, Id from Drossel union select 'Wehr', Name, DurchflussTrocken, null, Id from Wehr union select 'Schieber', Name, DurchflussTrocken, null, Id from Schieber";
        }

        /// <summary>
        /// get table for EL
        /// </summary>
        public DataTable GetDryWeather_EL(string pathDB)
        {
            return GetTableBySql(pathDB, GetSqlDryWeather_EL());
        }

        /// <summary>
        /// get sql for S
        /// </summary>
        public string GetSqlDryWeather_S()
        {
            // Only Speicherschacht supplies a fourth value, VolumenTrocken. Schacht, Auslass and
            // Abzweig rows carry null there, under the first select's column names.
            return "select 'Speicherschacht' as Elementtype, Name, WasserstandTrocken, VolumenTrocken, Id from Speicherschacht union select 'Schacht', Name, WasserstandTrocken, null, Id from Schacht union select 'Auslass', Name, WasserstandTrocken, null, Id from Auslass union select 'Abzweig', Name, WasserstandTrocken, null, Id from Abzweig";
        }

        /// <summary>
        /// get table for S
        /// </summary>
        public DataTable GetDryWeather_S(string pathDB)
        {
            return GetTableBySql(pathDB, GetSqlDryWeather_S());
        }

        /// <summary>
        /// get sql for Stoff
        /// </summary>
        public string GetSqlDryWeather_Pollutant()
        {
            // This query reads a single table, so it needs no union or null padding. The literal
            // type column keeps the same layout as the other two queries.
            return "select 'Stoffgroesse' as Elementtype, Name, Trockenwetterkonzentration, Trockenwetterzuflussmasse, Id from Stoffgroesse";
        }

        /// <summary>
        /// get table for Stoff
        /// </summary>
        public DataTable GetDryWeather_Pollutant(string pathDB)
        {
            return GetTableBySql(pathDB, GetSqlDryWeather_Pollutant());
        }
    }
}
