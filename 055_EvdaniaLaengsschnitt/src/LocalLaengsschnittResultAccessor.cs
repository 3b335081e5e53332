/*
 * Reads longitudinal-section results directly from local result database files. Each Get method
 * opens the file named by resultDb and runs the given query. It then maps the rows by column
 * position into result objects stamped with the run number, and closes reader and database in a
 * finally block. A missing file yields null instead of a list. SetLaengsschnitt has to be called
 * before GetWasserstandResultsAsync, which looks up the shafts of each edge in that section.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Laengsschnitt.Drawing;

namespace Evdania.Laengsschnitt
{
    public class LocalLaengsschnittResultAccessor : ISqlLaengsschnittResultAccessor
    {
        private GipsLaengsschnittDOWrapper Laengsschnitt;

        /// <summary>
        /// Returns null when the file does not exist, and the Get methods then pass back null
        /// without opening anything.
        /// </summary>
        private ResultDatabase OpenResultDatabase(string resultDatabase)
        {
            if (!File.Exists(resultDatabase))
            {
                return null;
            }

            var db = new DirectDatabase();
            db.Open(resultDatabase);
            var resultDatab = new ResultDatabase()
            {
                DataBase = db
            };

            return resultDatab;

        }


        public void SetLaengsschnitt(GipsLaengsschnittDOWrapper laengsschnitt)
        {
            this.Laengsschnitt = laengsschnitt;
        }

        /// <summary>
        /// Reads columns by index, so they must arrive as the eight columns of the pipe query: id,
        /// vMax, qMax, vTrocken, qTrocken, name, tVollEinzel, tTrockenEinzel; tVoll and tTrocken
        /// stay 0 here.
        /// </summary>
        public async Task<EvdaniaLaengsschnittKantenResults> GetRohrResultsAsync(int rlNum, string resultDb, string query)
        {
            var resultDatab = OpenResultDatabase(resultDb);
            if (resultDatab == null)
            {
                return null;
            }

            var db = resultDatab.DataBase;
            var reader = db.ReadSelect(query);
            try
            {

            var results = new EvdaniaLaengsschnittKantenResults();
            while (await reader.ReadAsync())
            {
                results.Add(new EvdaniaLaengsschnittKanteResult()
                {
                    Id = reader.GetInt32(0),
                    RechenlaufNr = rlNum,
                    vMax = reader.GetDouble(1),
                    qMax = reader.GetDouble(2),
                    vTrocken = reader.GetDouble(3),
                    qTrocken = reader.GetDouble(4),
                    Name = reader.GetString(5),
                    tVollEinzel = reader.GetDouble(6),
                    tTrockenEinzel = reader.GetDouble(7),
                });
            }

            return results;
            }
            finally
            {
                // Runs on a normal return and on an exception alike, so the database is closed
                // even when a row fails to convert.
                reader?.Dispose();
                db.Close();
            }
        }

        public async Task<List<EvdaniaLaengsschnittKnotenResult>> GetWasserstandResultsAsync(int rlNum, string resultDb, string query)
        {
            var resultDatab = OpenResultDatabase(resultDb);
            if (resultDatab == null)
            {
                return null;
            }

            var db = resultDatab.DataBase;
            var reader = db.ReadSelect(query);
            try
            {

            var results = new List<EvdaniaLaengsschnittKnotenResult>();

            while (await reader.ReadAsync())
            {
                // Columns 1 to 4 hold levels and relative levels at the two ends of the edge, and
                // column 5 holds the edge name.
                var wobName = reader.GetDouble(1);
                var wuntName = reader.GetDouble(2);
                var rahName = reader.GetDouble(3);
                var raoName = reader.GetDouble(4);
                var name = reader.GetString(5);
                // double.MinValue marks values that could not be read.
                double rotName = double.MinValue;
                double ruoName = double.MinValue;
                double wuotName = double.MinValue;
                double wuotNaem = double.MinValue;
                // If a read throws InvalidCastException, that column and the ones after it keep
                // double.MinValue, while earlier columns keep their read values.
                try
                {
                    rotName = reader.GetDouble(6);
                    ruoName = reader.GetDouble(7);
                    wuotName = reader.GetDouble(8);
                    wuotNaem = reader.GetDouble(9);
                }
                catch (InvalidCastException)
                {
                    
                }

                // First throws InvalidOperationException when the edge name is missing from
                // KantenRefs, which ends the whole read.
                var rohr = Laengsschnitt.KantenRefs.First(el => el.Name == name);
                // Upper end: column 1 gives the absolute level, column 3 the relative level, and
                // columns 8 and 6 the Trocken values.
                results.Add(new EvdaniaLaengsschnittKnotenResult()
                {
                    Name = rohr.SchachtOben,
                    RechenlaufNr = rlNum,
                    WasserstandAbsolut = wobName,
                    WasserstandRelativ = rahName,
                    WasserstandTrockenAbsolut = wuotName,
                    WasserstandTrockenRelativ = rotName
                });
                // Lower end: columns 2, 4, 9 and 7; a shaft shared by two consecutive edges
                // therefore appears twice per run.
                results.Add(new EvdaniaLaengsschnittKnotenResult()
                {
                    Name = rohr.SchachtUnten,
                    RechenlaufNr = rlNum,
                    WasserstandAbsolut = wuntName,
                    WasserstandRelativ = raoName,
                    WasserstandTrockenAbsolut = wuotNaem,
                    WasserstandTrockenRelativ = ruoName
                });
            }

            return results;
            }
            finally
            {
                reader?.Dispose();
                db.Close();
            }
        }

        /// <summary>
        /// Only id, velocity, flow and name are read, so all time fields stay 0.
        /// </summary>
        public async Task<EvdaniaLaengsschnittKantenResults> GetSonderbauwerkResultsAsync(int rlNum, string resultDb, string query)
        {
            var resultDatab = OpenResultDatabase(resultDb);
            if (resultDatab == null)
            {
                return null;
            }

            var db = resultDatab.DataBase;
            var reader = db.ReadSelect(query);
            try
            {

            var results = new EvdaniaLaengsschnittKantenResults();
            while (await reader.ReadAsync())
            {
                results.Add(new EvdaniaLaengsschnittKanteResult()
                {
                    Id = reader.GetInt32(0),
                    RechenlaufNr = rlNum,
                    vMax = reader.GetDouble(1),
                    qMax = reader.GetDouble(2),
                    Name = reader.GetString(3),
                });
            }

            return results;
            }
            finally
            {
                reader?.Dispose();
                db.Close();
            }
        }

        /// <summary>
        /// Reports true when any program info entry of the database starts with "EXTRAN".
        /// </summary>
        public async Task<bool> ContainsExtranResult(string resultDatabase)
        {
            var db = new DirectDatabase();
            db.Open(resultDatabase);

            var info = db.GetProgInfos();
            var does = info.Any(info => info.Programm.StartsWith("EXTRAN"));

            db.Close();

            // The work itself is synchronous; awaiting a completed task only satisfies the async
            // signature.
            await Task.CompletedTask;
            return does;
        }
    }

}
