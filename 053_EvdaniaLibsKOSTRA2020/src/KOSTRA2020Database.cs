/*
 * Loads KOSTRA2020 precipitation values, GEV parameters and raw query results from a SQLite file
 * through one lazily created instance. Each query is built with string.Format. The Dauer names the
 * table, the Wiederkehrzeit supplies the column suffix, and the raster key becomes a quoted
 * literal after its apostrophes are doubled. Columns are read by position and unboxed directly, so
 * the stored types must match the casts exactly.
 */
using Evdania.Libs.KOSTRA2020.Core;
using Evdania.Libs.KOSTRA2020.Core.Location;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;

namespace Evdania.Libs.KOSTRA2020
{
    internal class KOSTRA2020Database : System.IDisposable
    {
        /// <summary>
        /// Created on first access to Value and shared afterwards, so disposing it closes the
        /// connection for every user of Instance.
        /// </summary>
        internal static System.Lazy<KOSTRA2020Database> Instance = new System.Lazy<KOSTRA2020Database>(() =>
        {
            return new KOSTRA2020Database();
        });

        const string hNrNUCQuery = @"select HN_{0}, RN_{0}, UC_{0} from {1} where index_rc = '{2}'";
        const string paramQuery = @"select local_xi, scale_alpha, shape_kappa, kout_1_theta, kout_2_eta from params where index_rc = '{0}'";
        const string allhNQuery = @"select INDEX_RC, HN_{0}, UC_{0} from {1}";

        private readonly Sqlite _db;

        private KOSTRA2020Database()
        {
            // The path is built from the assembly's location, so the database must sit in a
            // Content folder beside the assembly file.
            var dbPath = Path.Combine(Path.GetDirectoryName(typeof(KOSTRA2020Database).Assembly.Location), @".\Content\kostra2020.db");
            _db = new Sqlite();
            _db.OpenConnection(dbPath);
        }

        private static string EscapeLiteral(string value)
        {
            // Doubling each apostrophe keeps it inside the quoted SQL literal. A null key stays
            // null.
            return value?.Replace("'", "''");
        }

        public Niederschlag GetNiederschlag(KOSTRALocationProvider location, Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            // The three columns share the Wiederkehrzeit suffix and come from the table named by
            // the Dauer, filtered to one raster key.
            string query = string.Format(hNrNUCQuery, wiederkehrzeit.ColumnName, dauer.TableName, EscapeLiteral(location.IndexRC));
            var reader = _db.ReadTable(query);
            // Only the first matching row is used. hN goes both to the constructor and to
            // HoeheFuerModellregen.
            reader.Read();
            double hN = (double)reader[0];
            double rN = (double)reader[1];
            long UC = (long)reader[2];
            return new Niederschlag(dauer, wiederkehrzeit, hN, rN, UC)
            {
                Location = location,
                HoeheFuerModellregen = hN,
            };
        }

        public int GetToleranz(KOSTRALocationProvider location, Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            return GetNiederschlag(location, dauer, wiederkehrzeit).ToleranzwertUC;
        }

        public KOSTRAParameter GetParameter(KOSTRALocationProvider location)
        {
            string query = string.Format(paramQuery, EscapeLiteral(location.IndexRC));
            using (var reader = _db.ReadTable(query))
            {
                reader.Read();
                return new KOSTRAParameter()
                {
                    xi = (double)reader[0],
                    alpha = (double)reader[1],
                    kappa = (double)reader[2],
                    theta = (double)reader[3],
                    eta = (double)reader[4]
                };
            }
        }

        public Dictionary<string, Niederschlag> GetAlleNiederschlaege(Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            Dictionary<string, Niederschlag> result = new Dictionary<string, Niederschlag>();
            string query = string.Format(allhNQuery, wiederkehrzeit.ColumnName, dauer.TableName);
            var reader = _db.ReadTable(query);
            while (reader.Read())
            {
                string idx = (string)reader[0];
                double hN = (double)reader[1];
                long UC = (long)reader[2];
                // rN nicht berechnen
                var niederschlag = new Niederschlag(dauer, wiederkehrzeit, hN, 0, UC);
                // Add throws ArgumentException if the table yields the same raster key twice.
                result.Add(idx, niederschlag);
            }
            return result;
        }

        /// <summary>
        /// Gives callers such as KOSTRARaster.InitRaster direct SQL access over the shared
        /// connection.
        /// </summary>
        public DbDataReader ReadTable(string sql)
        {
            return _db.ReadTable(sql);
        }

        public void Dispose()
        {
            _db.CloseConnection();
        }
    }
}
