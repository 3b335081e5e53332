/*
 * Reads parameter data from a model database file: names of Extran and long-term parameter sets,
 * pollutant names, and extended records with time ranges and result file names. Every reader
 * method opens the wrapped HEModelDatabase on first use and leaves it open for later calls until
 * Dispose closes it. None of the queries has an ORDER BY, so rows come back in the order SQLite
 * returns them.
 */
using System;
using System.Collections.Generic;

namespace evdania.Control.Core.HE_Model
{
    public class HEParameter : IDisposable
    {
        /// <summary>
        /// One database wrapper serves every call on this instance; a call after Dispose finds
        /// Connection null and reopens the file.
        /// </summary>
        private readonly HEModelDatabase _database = new HEModelDatabase();
        private readonly string _dateiname;

        public HEParameter(string datei)
        {
            _dateiname = datei;
        }

        /// <summary>
        /// Extranparemtersaetze in Reihenfolge der Simulation lesen
        /// </summary>
        /// <returns></returns>
        public List<string> GetExtranParameter()
        {
            var extran = new List<string>();
            if (_database.Connection == null)
            {
                // OpenDatabase throws ArgumentException if the file does not exist.
                _database.OpenDatabase(_dateiname);
            }

            using (var reader = _database.ReadSelect("SELECT NAME FROM EXTRANPARAMETERSATZ"))
            {
                while (reader.Read())
                {
                    extran.Add(reader.GetString(0));
                }
            }

            return extran;


        }

        public List<ExtranParameter> GetExtranParameterExtended()
        {
            var extran = new List<ExtranParameter>();
            if (_database.Connection == null)
            {
                _database.OpenDatabase(_dateiname);
            }

            using (var reader = _database.ReadSelect("SELECT NAME, SIMULATIONANFANG, SIMULATIONENDE, ErgebnisAusgabedatei, Guetesimulation FROM EXTRANPARAMETERSATZ"))
            {
                while (reader.Read())
                {
                    var extranParameter = new ExtranParameter();
                    extranParameter.Name = reader.GetString(0);
                    extranParameter.Start = reader.GetDateTime(1);
                    extranParameter.End = reader.GetDateTime(2);
                    extranParameter.Ergebnisdatenbank = reader.GetString(3);
                    // The Guetesimulation column fills MitSchmutzfrachtberechnung.
                    extranParameter.MitSchmutzfrachtberechnung = reader.GetBoolean(4);

                    extran.Add(extranParameter);
                }
            }

            return extran;
        }

        public List<string> GetLangzeitParameter()
        {
            var sims = new List<string>();
            if (_database.Connection == null)
            {
                _database.OpenDatabase(_dateiname);
            }

            var reader = _database.ReadSelect("SELECT NAME FROM LANGZEITPARAMETERSATZ");
            while (reader.Read())
            {
                sims.Add(reader.GetString(0));
            }
            return sims;
        }

        public List<string> GetPollutant()
        {
            var pollutants = new List<string>();
            if (_database.Connection == null)
            {
                _database.OpenDatabase(_dateiname);
            }

            var reader = _database.ReadSelect("SELECT NAME FROM STOFFGROESSE");
            while (reader.Read())
            {
                pollutants.Add(reader.GetString(0));
            }
            return pollutants;
        }

        public List<LangzeitParameter> GetLangzeitParameterExtended()
        {
            var sims = new List<LangzeitParameter>();
            if (_database.Connection == null)
            {
                _database.OpenDatabase(_dateiname);
            }

            // The inner join leaves out long-term sets whose EXTRAN value matches no Extran set.
            // The result file name comes from the linked Extran set.
            using (var reader = _database.ReadSelect("SELECT LZ.NAME, EX.ErgebnisAusgabedatei FROM LANGZEITPARAMETERSATZ LZ inner join EXTRANPARAMETERSATZ EX ON LZ.EXTRAN = EX.NAME"))
            {
                while (reader.Read())
                {
                    var name = reader.GetString(0);
                    var outputdb = reader.GetString(1);
                    // Runs a second query on the same connection while this reader is still open.
                    var ereignisse = GetLangzeitEventsExtended(name);
                    sims.Add(new LangzeitParameter
                    {
                        Name = name,
                        Events = ereignisse,
                        Ergebnisdatenbank = outputdb
                    });
                }
            }
            return sims;
        }

        private List<LangzeitEvent> GetLangzeitEventsExtended(string lzparam)
        {
            var events = new List<LangzeitEvent>();
            if (_database.Connection == null)
            {
                _database.OpenDatabase(_dateiname);
            }

            // Single quotes in the name are doubled, so A'B is sent as 'A''B'. A null name becomes
            // '' and matches only an empty name.
            using (var reader = _database.ReadSelect(@"SELECT Nr, Berechnen, Beginn, Dauer FROM LangzeitEreignisse where LangzeitParametersatz = '" + lzparam?.Replace("'", "''") + "'"))
            {
                while (reader.Read())
                {
                    var i = reader.GetInt32(0);
                    // Only events flagged Berechnen are kept. End is Beginn plus Dauer in minutes,
                    // so 08:00 with 90 gives 09:30.
                    if (reader.GetBoolean(1))
                    {
                        var start = reader.GetDateTime(2);
                        var duration = reader.GetDouble(3);
                        var end = start.AddMinutes(duration);
                        events.Add(new LangzeitEvent
                        {
                            Nr = i,
                            Start = start,
                            End = end,
                        });
                    }
                }

            }
            return events;
        }

        /// <summary>
        /// Same filter as the extended variant, but it returns only the event numbers.
        /// </summary>
        public List<int> GetLangzeitEvents(string lzparam)
        {
            var events = new List<int>();
            if (_database.Connection == null)
            {
                _database.OpenDatabase(_dateiname);
            }

            using (var reader = _database.ReadSelect(@"SELECT Nr, Berechnen FROM LangzeitEreignisse where LangzeitParametersatz = '" + lzparam?.Replace("'", "''") + "'"))
            {
                while (reader.Read())
                {
                    var i = reader.GetInt32(0);
                    if (reader.GetBoolean(1))
                    {
                        events.Add(i);
                    }
                }
            }

            return events;
        }

        #region IDisposable
        public void Dispose()
        {
            _database?.Dispose();
        }
        #endregion

        public class ExtranParameter
        {
            public string Name { get; set; }
            public DateTime Start { get; set; }

            public DateTime End { get; set; }

            public string Ergebnisdatenbank { get; set; }

            public bool MitSchmutzfrachtberechnung { get; set; }
        }

        /// <summary>
        /// End is derived from the stored start and duration; it is not read from a column.
        /// </summary>
        public class LangzeitEvent
        {
            public int Nr { get; set; }
            public DateTime Start { get; set; }

            public DateTime End { get; set; }
        }

        /// <summary>
        /// Ergebnisdatenbank is the result file name of the Extran set linked to this long-term
        /// set.
        /// </summary>
        public class LangzeitParameter
        {
            public string Name { get; set; }
            public List<LangzeitEvent> Events { get; set; }

            public string Ergebnisdatenbank { get; set; }
        }
    }
}
