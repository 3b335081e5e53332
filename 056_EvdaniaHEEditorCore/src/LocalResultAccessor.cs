/*
 * Reads simulation results from a local SQLite result database into DTO lists. OpenDb must run
 * first: it creates the connection held in _resultDatabase and only accepts files registered for
 * the configured program. Each Get method then runs one query on that stored connection and maps
 * every row into a new DTO, appended in reader order. CloseDb closes the connection again.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.IO.Logger;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Liest Daten aus einer lokalen Sqlite Ergebnisdatenbank
    /// </summary>
    internal class LocalResultAccessor : ISqlResultAccessor
    {
        /// <summary>
        /// Program name compared with the Programm column of Evdania$ProgInfo when a file is
        /// opened.
        /// </summary>
        private readonly string _progInfo;
        /// <summary>
        /// Null until OpenDb runs, so calling a Get method first throws NullReferenceException.
        /// Each OpenDb call assigns a new instance.
        /// </summary>
        private DirectDatabase _resultDatabase;

        public LocalResultAccessor(string progInfo)
        {
            _progInfo = progInfo;
        }

        /// <summary>
        /// Opens the SQLite file and accepts it only if Evdania$ProgInfo has a row for this
        /// program; otherwise the database is closed again and an exception is thrown. Runs
        /// synchronously despite the async signature.
        /// </summary>
        public async Task OpenDb(string dateiname)
        {
            _resultDatabase = new DirectDatabase(EnumDbManagerType.Sqlite);
            _resultDatabase.Open(dateiname);
            // Single quotes are doubled so the name stays one SQL literal, e.g. A'B becomes
            // 'A''B'.
            if (!_resultDatabase.ReadSelect("SELECT * FROM Evdania$ProgInfo WHERE Programm = '"+_progInfo?.Replace("'", "''")+"'").HasRows)
            {
                // The connection is closed before throwing, so a rejected file leaves
                // _resultDatabase holding a closed database.
                _resultDatabase.Close();
                throw new EvdaniaDatabaseException(string.Format(Resources.KeineErgebnisdatenbank, dateiname, _progInfo));
            }
            await Task.CompletedTask;
        }

        public async Task<List<ZebevRohrDTO>> GetZebevDataAsync(string dateiname)
        {
            var results = new List<ZebevRohrDTO>();

            DbDataReader readerHaltungen = _resultDatabase.ReadSelect("SELECT Name, Profiltyp, Geometrie1, Planungsstatus FROM Rohr");
            while (await readerHaltungen.ReadAsync())
            {
                var item = new ZebevRohrDTO
                {
                    Name = readerHaltungen["Name"].ToString(),
                    Profiltyp = (EProfiltyp)Enum.Parse(typeof(EProfiltyp), readerHaltungen["Profiltyp"].ToString()),
                    Geometrie1 = Convert.ToDouble(readerHaltungen["Geometrie1"]),
                    Planungsstatus = (EPlanungsstatus)Enum.Parse(typeof(EPlanungsstatus), readerHaltungen["Planungsstatus"].ToString())
                };
                results.Add(item);
            }
            return results;
        }

        public async Task<List<ExtranTransportelementDTO>> GetTransportelementDataAsync(string dateiname)
        {
            var results = new List<ExtranTransportelementDTO>();

            // UNION drops duplicate (Name, DurchflussTrocken) rows across the eight element
            // tables. A name with two different values yields two DTOs, while the same pair in two
            // tables yields one.
            DbDataReader readerTransportelemente = _resultDatabase.ReadSelect("SELECT Name, DurchflussTrocken FROM Rohr " +
                                        "UNION " +
                                        "SELECT Name, DurchflussTrocken FROM Pumpe " +
                                        "UNION " +
                                        "SELECT Name, DurchflussTrocken FROM Wehr " +
                                        "UNION " +
                                        "SELECT Name, DurchflussTrocken FROM Schieber " +
                                        "UNION " +
                                        "SELECT Name, DurchflussTrocken FROM Drossel " +
                                        "UNION " +
                                        "SELECT Name, DurchflussTrocken FROM GrundSeitenauslass " +
                                        "UNION " +
                                        "SELECT Name, DurchflussTrocken FROM QRegler " +
                                        "UNION " +
                                        "SELECT Name, DurchflussTrocken FROM HRegler");
            while (await readerTransportelemente.ReadAsync())
            {
                var item = new ExtranTransportelementDTO
                {
                    Name = readerTransportelemente["Name"].ToString(),
                    DurchflussTrocken = Convert.ToDouble(readerTransportelemente["DurchflussTrocken"])
                };
                results.Add(item);
            }
            return results;
        }

        public async Task<List<ExtranTransportelementMaximalwerteDTO>> GetTransportelementMaximalwerteDataAsync(string dateiname)
        {
            var results = new List<ExtranTransportelementMaximalwerteDTO>();

            // One DTO is made per LAU_MAX_EL row with no grouping, so repeated Kante values give
            // repeated DTOs.
            DbDataReader reader = _resultDatabase.ReadSelect("SELECT Kante, GanglinieVolumen FROM LAU_MAX_EL");
            while (await reader.ReadAsync())
            {
                var item = new ExtranTransportelementMaximalwerteDTO
                {
                    Name = reader["Kante"].ToString(),
                    GanglinieVolumen = Convert.ToDouble(reader["GanglinieVolumen"])
                };
                results.Add(item);
            }
            return results;
        }

        public async Task<List<ExtranTransportelementDurchlussMinMaxDTO>> GetTransportelementDurchflussMinMaxDataAsync(string dateiname)
        {
            var results = new List<ExtranTransportelementDurchlussMinMaxDTO>();

            // GROUP BY yields one row per Kante with its extreme flows, e.g. flows 0.2, 1.5 and
            // 0.7 give DurchflussMin 0.2 and DurchflussMax 1.5.
            DbDataReader reader = _resultDatabase.ReadSelect("SELECT Kante, MAX(Durchfluss) as DurchflussMax, MIN(Durchfluss) as DurchflussMin FROM LAU_GL_EL GROUP BY Kante");
            while (await reader.ReadAsync())
            {
                var item = new ExtranTransportelementDurchlussMinMaxDTO
                {
                    Name = reader["Kante"].ToString(),
                    DurchflussMin = Convert.ToDouble(reader["DurchflussMin"]),
                    DurchflussMax = Convert.ToDouble(reader["DurchflussMax"])
                };
                results.Add(item);
            }
            return results;
        }

        public async Task CloseDb(string dateiname)
        {
            // The null check lets CloseDb run before any OpenDb without throwing.
            _resultDatabase?.Close();
            await Task.CompletedTask;
        }
    }
}
