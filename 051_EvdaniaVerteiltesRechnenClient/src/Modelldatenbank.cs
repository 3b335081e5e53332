/*
 * Wraps one model database file opened through DirectDatabase and answers the client's questions
 * about parameter sets: their names, result files, event numbers and the extra input files a
 * calculation needs. Most queries pick their table from EParameterTyp. Long-term and OtterKoeniger
 * sets are often first resolved to the Extran parameter set they reference, and the file lookups
 * then read that Extran row. File lists come back as (tag, path) pairs, and AdjustPathsToRelative
 * takes such a tag to rewrite the stored paths to "./" plus the bare file name, committing each
 * changed row. Query methods such as GetParametersaetze call the idempotent Open first, while the
 * file and path methods rely on the connection already being open.
 */
using Evdania.Extran.Database;
using Evdania.VerteiltesRechnen.Core;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace Evdania.VerteiltesRechnen.Client
{
    public class Modelldatenbank
    {
        /// <summary>
        /// Path of the database file, handed to DirectDatabase.Open on first use.
        /// </summary>
        private string filename;
        /// <summary>
        /// Single connection used by every method here and by callers of GetDirectDatabase.
        /// </summary>
        private DirectDatabase db;

        /// <summary>
        /// Only stores the path; the file is not opened until Open or a query method that calls it
        /// runs.
        /// </summary>
        public Modelldatenbank(string idbf)
        {
            filename = idbf;
            db = new DirectDatabase();
        }

        /// <summary>
        /// Doubles every single quote so a value stays inside the quoted SQL literal it is spliced
        /// into, e.g. A'B becomes A''B; null passes through as null.
        /// </summary>
        private static string Escape(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Opens only when not already open, so a query method can call it first without checking
        /// state.
        /// </summary>
        public void Open()
        {
            if (!(db.IsOpen))
            {
                db.Open(filename);
            }
        }

        /// <summary>
        /// Returns the live connection itself, so closing or committing on it affects this object
        /// too.
        /// </summary>
        public Evdania.Extran.Database.DirectDatabase GetDirectDatabase()
        {
            return db;
        }

        /// <summary>
        /// Returns the names of the parameter sets of the given kind, sorted by name; each Control
        /// variant reads the same table as its plain counterpart.
        /// </summary>
        public List<String> GetParametersaetze(EParameterTyp typ)
        {
            Open();
            string selectQuery = "";
            List<string> names = new List<string>();
            switch (typ)
            {
                case EParameterTyp.Extran:
                    selectQuery = "SELECT NAME FROM EXTRANPARAMETERSATZ ORDER BY NAME";
                    
                    break;
                case EParameterTyp.Zebev:
                    selectQuery = "SELECT NAME FROM ZEBEVPARAMETERSATZ ORDER BY NAME";
                    break;
                case EParameterTyp.Hystem:
                    // UNION merges current and old Hystem sets and drops a name present in both;
                    // ORDER BY 1 sorts the merged result by its only column.
                    selectQuery = "SELECT NAME FROM HYSTEMPARAMETER UNION SELECT NAME FROM ALTEHYSTEMPARAMETER ORDER BY 1";
                    break;
                case EParameterTyp.Langzeit:
                    selectQuery = "SELECT NAME FROM LANGZEITPARAMETERSATZ ORDER BY NAME";
                    break;
                case EParameterTyp.ControlExtran:
                    selectQuery = "SELECT NAME FROM EXTRANPARAMETERSATZ ORDER BY NAME";
                    break;
                case EParameterTyp.ControlLangzeit:
                    selectQuery = "SELECT NAME FROM LANGZEITPARAMETERSATZ ORDER BY NAME";
                    break;
                case EParameterTyp.OtterKoeniger:
                    selectQuery = "SELECT NAME FROM OTTERKOENIGERPARAMETERSATZ ORDER BY NAME";
                    break;
                case EParameterTyp.ControlOtterKoeniger:
                    selectQuery = "SELECT NAME FROM OTTERKOENIGERPARAMETERSATZ ORDER BY NAME";
                    break;
            }
            // The reader is disposed after the loop, so the connection is free for the next query.
            using (DbDataReader Reader = db.Read(selectQuery))
            {
                while (Reader.Read() == true)
                {
                    names.Add(Reader.GetString(0));
                }
            }
            return names;
        }

        /// <summary>
        /// Looks up the result output file of a long-term or OtterKoeniger set directly from its
        /// own row; any other type returns an empty string without querying.
        /// </summary>
        public string GetLzResultIdbf(string parametersatz, EParameterTyp typ)
        {
            Open();
            String selectQuery = "";
            switch (typ)
            {
                case EParameterTyp.Langzeit:
                    selectQuery = String.Format("SELECT ERGEBNISAUSGABEDATEI FROM LANGZEITPARAMETERSATZ WHERE NAME = '{0}'", Escape(parametersatz));
                    break;
                case EParameterTyp.ControlLangzeit:
                    selectQuery = String.Format("SELECT ERGEBNISAUSGABEDATEI FROM LANGZEITPARAMETERSATZ WHERE NAME = '{0}'", Escape(parametersatz));
                    break;
                case EParameterTyp.OtterKoeniger:
                    selectQuery = String.Format("SELECT ERGEBNISAUSGABEDATEI FROM OTTERKOENIGERPARAMETERSATZ WHERE NAME = '{0}'", Escape(parametersatz));
                    break;
                case EParameterTyp.ControlOtterKoeniger:
                    selectQuery = String.Format("SELECT ERGEBNISAUSGABEDATEI FROM OTTERKOENIGERPARAMETERSATZ WHERE NAME = '{0}'", Escape(parametersatz));
                    break;
                default:
                    return string.Empty;
            }
            return db.ReadSingleValue(selectQuery).ToString();
        }

        /// <summary>
        /// Returns the result file for the given set. Extran, ControlExtran, Zebev and Hystem read
        /// their own row; ControlLangzeit and both OtterKoeniger kinds follow the EXTRAN column to
        /// the referenced Extran set and return that set's result file.
        /// </summary>
        public string GetResultIdbf(String parametersatz, EParameterTyp typ)
        {
            Open();
            String selectQuery = "";
            switch (typ)
            {
                case EParameterTyp.Extran:
                    selectQuery = String.Format("SELECT ERGEBNISAUSGABEDATEI FROM EXTRANPARAMETERSATZ WHERE NAME = '{0}'", Escape(parametersatz));
                    break;
                case EParameterTyp.Zebev:
                    selectQuery = String.Format("SELECT ERGEBNISAUSGABEDATEI FROM ZEBEVPARAMETERSATZ WHERE NAME = '{0}'", Escape(parametersatz));
                    break;
                case EParameterTyp.Hystem:
                    // The same name is looked up in the current and the old Hystem table, so a set
                    // stored in either one is found.
                    selectQuery = String.Format("SELECT ERGEBNISAUSGABEDATEI FROM HYSTEMPARAMETER WHERE NAME = '{0}' UNION SELECT ERGEBNISAUSGABEDATEI FROM ALTEHYSTEMPARAMETER WHERE NAME = '{0}'", Escape(parametersatz));
                    break;
                case EParameterTyp.Langzeit:
                    selectQuery = String.Format("SELECT ES.ERGEBNISAUSGABEDATEI, 0 AS RANG FROM LANGZEITPARAMETERSATZ LZ INNER JOIN EXTRANPARAMETERSATZ ES ON LZ.EXTRAN = ES.NAME WHERE LZ.NAME = '{0}'", Escape(parametersatz));
                    // The UNION lists both the EXTRAN and the ZEBEV result file, ranked so that the
                    // EXTRAN file is the first value returned.
                    selectQuery += " UNION " + String.Format("SELECT ZB.ERGEBNISAUSGABEDATEI, 1 AS RANG FROM LANGZEITPARAMETERSATZ LZ INNER JOIN ZEBEVPARAMETERSATZ ZB ON LZ.ZEBEV = ZB.NAME WHERE LZ.NAME = '{0}' ORDER BY 2", Escape(parametersatz));
                    break;
                case EParameterTyp.ControlExtran:
                    selectQuery = String.Format("SELECT ERGEBNISAUSGABEDATEI FROM EXTRANPARAMETERSATZ WHERE NAME = '{0}'", Escape(parametersatz));
                    break;
                case EParameterTyp.ControlLangzeit:
                    selectQuery = String.Format("SELECT ES.ERGEBNISAUSGABEDATEI FROM LANGZEITPARAMETERSATZ LZ  INNER JOIN EXTRANPARAMETERSATZ ES ON LZ.EXTRAN = ES.NAME WHERE LZ.NAME = '{0}'", Escape(parametersatz));
                    break;
                case EParameterTyp.OtterKoeniger:
                    selectQuery = String.Format("SELECT ES.ERGEBNISAUSGABEDATEI FROM OTTERKOENIGERPARAMETERSATZ LZ  INNER JOIN EXTRANPARAMETERSATZ ES ON LZ.EXTRAN = ES.NAME WHERE LZ.NAME = '{0}'", Escape(parametersatz));
                    break;
                case EParameterTyp.ControlOtterKoeniger:
                    selectQuery = String.Format("SELECT ES.ERGEBNISAUSGABEDATEI FROM OTTERKOENIGERPARAMETERSATZ LZ  INNER JOIN EXTRANPARAMETERSATZ ES ON LZ.EXTRAN = ES.NAME WHERE LZ.NAME = '{0}'", Escape(parametersatz));
                    break;
            }
            return db.ReadSingleValue(selectQuery).ToString();
        }

        /// <summary>
        /// Appends the Dauerstufe of each event with BERECHNEN = 1 to the caller's list, which is
        /// not cleared first, and returns the set's Wiederkehrzeit. Sorting by DAUER DESC, NR
        /// matches the OtterKoeniger branch of GetLangzeitEreignisse, so the i-th entry here
        /// belongs to the i-th event number there.
        /// </summary>
        public double GetOKDauerstufe(string lzParameter, List<int> dauerstufe)
        {
            Open();
            string selectQuery;
            // Stays 0 when no parameter set row matches the name.
            double wiederkehrzeit = 0;
            selectQuery = String.Format("SELECT DAUERSTUFE FROM OTTERKOENIGEREREIGNIS WHERE OTTERKOENIGERPARAMETERSATZ = '{0}' AND BERECHNEN = 1 ORDER BY DAUER DESC, NR", Escape(lzParameter));
            using (DbDataReader Reader = db.Read(selectQuery))
            {
                while (Reader.Read() == true)
                {
                    dauerstufe.Add(Reader.GetInt32(0));

                }
            }

            selectQuery= String.Format("SELECT WIEDERKEHRZEIT FROM OTTERKOENIGERPARAMETERSATZ WHERE NAME = '{0}'", Escape(lzParameter));
            using (DbDataReader Reader = db.Read(selectQuery))
            {
                // If several rows matched, the value of the last row read is returned.
                while (Reader.Read() == true)
                {
                    wiederkehrzeit = Reader.GetDouble(0);

                }
            }
            return wiederkehrzeit;

        }
        /// <summary>
        /// Returns the numbers of the events to calculate, longest DAUER first. Only Langzeit and
        /// ControlLangzeit read LANGZEITEREIGNISSE; every other type, Extran included, reads the
        /// OtterKoeniger events.
        /// </summary>
        public List<int> GetLangzeitEreignisse(string lzParameter, EParameterTyp typ = EParameterTyp.Langzeit)
        {
            Open();
            string selectQuery;
            if (typ == EParameterTyp.Langzeit || typ == EParameterTyp.ControlLangzeit)
            {
                // There is no tie-breaker here, so events with equal DAUER come in whatever order
                // the database delivers.
                selectQuery = String.Format("SELECT NR FROM LANGZEITEREIGNISSE WHERE LANGZEITPARAMETERSATZ = '{0}' AND BERECHNEN = 1 ORDER BY DAUER DESC", Escape(lzParameter));
            }
            else
            {
                selectQuery = String.Format("SELECT NR FROM OTTERKOENIGEREREIGNIS WHERE OTTERKOENIGERPARAMETERSATZ = '{0}' AND BERECHNEN = 1 ORDER BY DAUER DESC, NR", Escape(lzParameter));
            }
            List<int> nr = new List<int>();
            using (DbDataReader Reader = db.Read(selectQuery))
            {
                while (Reader.Read() == true)
                {
                    nr.Add(Reader.GetInt32(0));

                }
            }
            return nr;
        }

        /// <summary>
        /// Resolves the long-term or OtterKoeniger set to its Extran set and returns that set's
        /// extra input files via GetMoreFiles.
        /// </summary>
        public List<(string, string)> GetLangzeitMoreFiles(string parametersatz, EParameterTyp typ = EParameterTyp.Langzeit)
        {
            string selectQuery;
            if (typ == EParameterTyp.Langzeit || typ == EParameterTyp.ControlLangzeit)
            {
                selectQuery = "SELECT EXTRAN FROM LANGZEITPARAMETERSATZ WHERE NAME = '" + Escape(parametersatz) + "'";
            }
            else
            {
                selectQuery = "SELECT EXTRAN FROM OTTERKOENIGERPARAMETERSATZ WHERE NAME = '" + Escape(parametersatz) + "'";
            }
            var extran = db.ReadSingleValue(selectQuery);
            // A missing row or a NULL EXTRAN reference both give an empty list.
            if (extran == null || extran == DBNull.Value)
            {
                return new List<(string, string)>();
            }
            return GetMoreFiles(extran.ToString());
        }
        /// <summary>
        /// WELLENDATEI holds a BLOB that BLOBConverter decodes into a list of paths; each one is
        /// appended to the caller's list tagged "WELLE", and nothing is added when the column is
        /// NULL.
        /// </summary>
        private void GetWellendateien(string parametersatz, List<(string, string)> liste)
        {
            string selectQuery;
            selectQuery = "SELECT WELLENDATEI FROM EXTRANPARAMETERSATZ WHERE NAME = '" + Escape(parametersatz) + "'";
            var wellendateieBytes = db.ReadSingleValue(selectQuery);
            if (wellendateieBytes != null && wellendateieBytes != DBNull.Value)
            {
                var wellendateien = BLOBConverter.BLOB2ListString(wellendateieBytes as byte[]);
                foreach (var wellendatei in wellendateien)
                {
                    liste.Add(("WELLE", wellendatei));
                }

            }
        }

        /// <summary>
        /// Collects the extra input files of an Extran set as tagged pairs: the dry-weather file
        /// first under "TROCKENWETTER", then the wave files. These tags are names
        /// AdjustPathsToRelative switches on.
        /// </summary>
        public List<(string, string)> GetMoreFiles(string parametersatz)
        {
            string selectQuery = "SELECT TROCKENWETTEREINGABEDATEI FROM EXTRANPARAMETERSATZ WHERE NAME = '" + Escape(parametersatz) + "'";
            List<(string, string)> lst = new List<(string, string)>();
            var troFile = db.ReadSingleValue(selectQuery).ToString();
            // Wenn Trockenwetter vorhanden.
            if (!string.IsNullOrEmpty(troFile))
            {
                lst.Add(("TROCKENWETTER", troFile));
            }
            GetWellendateien(parametersatz, lst);
            return lst;
        }

        /// <summary>
        /// Finds the variant files linked to an Extran set's group. Long-term and OtterKoeniger
        /// sets are first replaced by the Extran set they reference; for other types parametersatz
        /// is taken as an Extran name directly.
        /// </summary>
        public List<(string, string)> GetVarianteFiles(string parametersatz, EParameterTyp typ, string modelDir = null)
        {
            List<(string, string)> liste = new List<(string, string)>();
            string selectQuery = string.Empty;
            if (typ == EParameterTyp.Langzeit || typ == EParameterTyp.ControlLangzeit)
            {
                selectQuery = "SELECT Extran FROM LANGZEITPARAMETERSATZ WHERE NAME = '" + Escape(parametersatz) + "'";
            }
            else if (typ == EParameterTyp.OtterKoeniger || typ == EParameterTyp.ControlOtterKoeniger)
            {
                selectQuery = "SELECT Extran FROM OTTERKOENIGERPARAMETERSATZ WHERE NAME = '" + Escape(parametersatz) + "'";
            }
            if (selectQuery != string.Empty)
            {
                try
                {
                    // A failed or empty lookup of the referenced Extran set ends in an empty list
                    // instead of an exception.
                    var extran = db.ReadSingleValue(selectQuery).ToString();
                    if (extran != null && !String.IsNullOrEmpty(extran))
                    {
                        parametersatz = extran;
                    }
                    else
                    {
                        return liste;
                    }
                }
                catch(Exception)
                {
                    return liste;
                }
            }
            //Gruppeninfo holen
            selectQuery = "SELECT Gruppe FROM EXTRANPARAMETERSATZ WHERE NAME = '" + Escape(parametersatz) + "'";
            var gruppenzuordnung = db.ReadSingleValue(selectQuery).ToString();
            // Only a group written in braces counts as a metagroup reference: "{Nord}" is trimmed
            // to "Nord" and looked up, while "Nord" without braces yields no variants.
            if(!string.IsNullOrEmpty(gruppenzuordnung) && gruppenzuordnung.StartsWith("{") && gruppenzuordnung.EndsWith("}"))
            {
                var gruppe = gruppenzuordnung.TrimStart('{').TrimEnd('}');
                //Wohin verlinkt die Gruppe
                selectQuery = "SELECT Dateiname FROM METAGRUPPENZUORDNUNG WHERE Metagruppe = '" + Escape(gruppe) + "'";
                // Each Dateiname row of the metagroup becomes a pair tagged "VARIANTE"; no rows
                // gives an empty list.
                using (DbDataReader Reader = db.ReadSelect(selectQuery))
                {
                    if (Reader == null || !Reader.HasRows)
                    {
                        return liste;
                    }
                    while (Reader.Read() == true)
                    {
                        liste.Add(("VARIANTE", Reader.GetString(0)));
                    }
                    Reader.Close();
                    return liste;
                }
            }
            return liste;
        }

        /// <summary>
        /// Rewrites each non-empty Dateiname in METAGRUPPENZUORDNUNG to "./" plus its file name,
        /// e.g. "modelle/v1.idbf" becomes "./v1.idbf". Rows with NULL or empty names are left
        /// alone, and each update is committed at once while the reader stays open.
        /// </summary>
        public void AdjustVariantePaths()
        {
            string structureName = "METAGRUPPENZUORDNUNG";
            string query = $"SELECT Id, Dateiname FROM {structureName}";
            var read = db.ReadSelect(query);
            if(read == null || !read.HasRows)
            {
                return;
            }
            while (read.Read())
            {
                int id = read.GetInt32(0);
                if (!read.IsDBNull(1))
                {
                    var path = read.GetString(1);
                    if (!String.IsNullOrEmpty(path))
                    {
                        string filename = System.IO.Path.GetFileName(path);
                        // The id is numeric and appended unquoted; only the file name goes through
                        // Escape.
                        db.ExecuteDirectNonQuery("UPDATE METAGRUPPENZUORDNUNG SET DATEINAME = './" + Escape(filename) + "' WHERE ID = " + id.ToString() + " ");
                        db.Commit();
                    }
                }

            }
            read.Close();
        }
        private void AdjustPathToRelative(string selectQuery, string updateQuery)
        {
            var read = db.ReadSelect(selectQuery);
            if (read == null || !read.HasRows)
            {
                return;
            }
            while (read.Read())
            {
                int id = read.GetInt32(0);
                if (!read.IsDBNull(1))
                {
                    var val = read.GetValue(1);
                    if (val is string path)
                    {
                        string filename = System.IO.Path.GetFileName(path);
                        if (String.IsNullOrEmpty(path))
                        {
                            continue;
                        }
                        db.ExecuteDirectNonQuery(string.Format(updateQuery, Escape(filename), id));
                    }
                    else if (val is byte[] data)
                    {
                        var pathList = BLOBConverter.BLOB2ListString(data);
                        if(!pathList.Any())
                        {
                            continue;
                        }
                        for(int i=0; i < pathList.Count; i++)
                        {
                            // Each list entry is cut to its file name, e.g. "a/b/w1.dat" becomes
                            // "w1.dat", without the "./" prefix used for text columns, and the
                            // list is written back as a whole.
                            pathList[i] = System.IO.Path.GetFileName(pathList[i]);
                        }
                        var formatedQuery = string.Format(updateQuery, id);
                        db.ExecuteDirectNonQueryWithParam(formatedQuery, BLOBConverter.ToBLOB(pathList));

                    }
                    // Committed once per row, whichever branch ran.
                    db.Commit();
                }
            }
            read.Close();
        }

        /// <summary>
        /// Makes the stored paths of one file kind relative, chosen by the tag of moreFile as
        /// produced by GetMoreFiles and GetVarianteFiles. Long-term and OtterKoeniger sets are
        /// resolved to their Extran set first, because the file columns queried below are in
        /// EXTRANPARAMETERSATZ.
        /// </summary>
        public void AdjustPathsToRelative(EParameterTyp typ, string parametersatz, (string name,string path) moreFile)
        {
            string selectQuery = null;
            string updateQuery = null;
            string paraSatzOfExtran = parametersatz;
            if (typ == EParameterTyp.Langzeit || typ == EParameterTyp.ControlLangzeit)
            {
                string extransQuery = "SELECT EXTRAN FROM LANGZEITPARAMETERSATZ WHERE NAME = '" + Escape(parametersatz) + "'";
                paraSatzOfExtran = db.ReadSingleValue(extransQuery) as string;
            }
            else if (typ == EParameterTyp.OtterKoeniger || typ == EParameterTyp.ControlOtterKoeniger)
            {
                string extransQuery = "SELECT EXTRAN FROM OTTERKOENIGERPARAMETERSATZ WHERE NAME = '" + Escape(parametersatz) + "'";
                paraSatzOfExtran = db.ReadSingleValue(extransQuery) as string;
            }
            // "VARIANTE" rewrites every row of METAGRUPPENZUORDNUNG, not only those of this set's
            // group; a tag not listed leaves both queries null, so nothing is changed.
            switch (moreFile.name)
            {
                case "VARIANTE":
                    selectQuery = $"SELECT Id, Dateiname FROM METAGRUPPENZUORDNUNG";
                    updateQuery = "UPDATE METAGRUPPENZUORDNUNG SET DATEINAME = './{0}' WHERE ID = {1}";
                    break;
                case "TROCKENWETTER":
                    selectQuery = "SELECT Id, TROCKENWETTEREINGABEDATEI FROM EXTRANPARAMETERSATZ WHERE NAME = '" + Escape(paraSatzOfExtran) + "'";
                    updateQuery = "UPDATE EXTRANPARAMETERSATZ SET TROCKENWETTEREINGABEDATEI = './{0}' WHERE ID = {1}";
                    break;
                case "TROCKENWETTERAUSGABE":
                    selectQuery = "SELECT Id, TROCKENWETTERAUSGABEDATEI FROM EXTRANPARAMETERSATZ WHERE NAME = '" + Escape(paraSatzOfExtran) + "'";
                    updateQuery = "UPDATE EXTRANPARAMETERSATZ SET TROCKENWETTERAUSGABEDATEI = './{0}' WHERE ID = {1}";
                    break;
                case "WELLE":
                    selectQuery = "SELECT Id, WELLENDATEI  FROM EXTRANPARAMETERSATZ WHERE NAME = '" + Escape(paraSatzOfExtran) + "'";
                    // The wave list is a BLOB, so it is passed as a parameter and only the id is
                    // formatted into the query.
                    updateQuery = "UPDATE EXTRANPARAMETERSATZ  SET WELLENDATEI = @value WHERE ID = {0}";
                    break;
            }

            if (!string.IsNullOrEmpty(selectQuery) && !string.IsNullOrEmpty(updateQuery))
            {
                AdjustPathToRelative(selectQuery, updateQuery);
            }
        }

        /// <summary>
        /// Treats the file as a model database when the program info table has at least one row
        /// with the expected PROGRAMM entry.
        /// </summary>
        public bool IsModelDatabase()
        {
            Open();
            string selectQuery = "SELECT COUNT(*) FROM EVDANIA$PROGINFO WHERE PROGRAMM = 'HE-Modell'";
            // Convert.ToInt32 accepts whichever numeric type the provider returns for COUNT(*).
            int count = Convert.ToInt32(db.ReadSingleValue(selectQuery));
            return (count != 0);
        }

        /// <summary>
        /// Like Open, does nothing when the connection is already in the wanted state, so calling
        /// it twice is harmless.
        /// </summary>
        public void Close()
        {
            if (db.IsOpen)
            {
                db.Close();
            }
        }
    }
}
