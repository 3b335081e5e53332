/*
 * Wraps a read-only SQLite connection to an existing model file. OpenDatabase checks the file,
 * opens it without pooling, loads the mod_spatialite extension and records whether the
 * spatial_ref_sys table exists. Connection stays null until opening succeeds. Dispose closes the
 * connection and sets it back to null, so callers that check for null will open it again.
 */
using System;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using evdania.Control.Core.Properties;
using Serilog;

namespace evdania.Control.Core.HE_Model
{
    public class HEModelDatabase: IDisposable
    {
        /// <summary>
        /// SQLite-Erweiterung mod_spatialite geladen?
        /// </summary>
        public bool HasModSpatialLite { get; set; }

        public SQLiteConnection Connection
        {
            get;
            private set;
        }

        /// <summary>
        /// Öffnen der SQLite-Datenbank
        /// </summary>
        /// <param name="dbName">Pfad und DB-Name</param>
        /// <exception cref="ArgumentException"></exception>
        public void OpenDatabase(string dbName)
        {
            // Any failure of the existence check, including the throw just above, is reported as
            // the same ArgumentException.
            try
            {
                if (!System.IO.File.Exists(dbName))
                {
                    throw new ArgumentException(string.Format(Resources.ErrorModelldatenbank, dbName));
                }
            }
            catch
            {
                throw new ArgumentException(string.Format(Resources.ErrorModelldatenbank, dbName));
            }

            try
            {
                var strCon = new SQLiteConnectionStringBuilder();
                strCon.DataSource = dbName;
                // Without pooling, closing the connection releases the file; DefaultTimeout is in
                // seconds.
                strCon.Pooling = false;
                strCon.DefaultTimeout = 5;
                strCon.ReadOnly = true;
                Connection = new SQLiteConnection(strCon.ConnectionString);
                Connection.Open();
                LoadModSpatiaLite(Connection);
                HasModSpatialLite = CheckExistsSpatialMetadata(Connection);
            }
            catch (Exception e)
            {
                // Only the original exception's message is carried into the new exception,
                // together with the file name.
                Log.Logger.Information("Aktuelles Verzeichnis {0}", Environment.CurrentDirectory);
                throw new InvalidOperationException(string.Format("Fehler beim Öffnen der HE-Modelldatenbank {1}: {0}", e.Message, dbName));
            }
        }

        /// <summary>
        /// Pruefen ob es sich um eine HE-Modelldatenbank handelt
        /// </summary>
        /// <returns></returns>
        public bool IsHEModelDatabase()
        {
            // Pruefung
            using (var myCommand = Connection.CreateCommand())
            {
                // Returns true when at least one row in EVDANIA$PROGINFO names the program
                // HE-Modell.
                myCommand.CommandText = "select programm from EVDANIA$PROGINFO where programm = \"HE-Modell\"";
                using (var reader = myCommand.ExecuteReader())
                {
                    return reader.HasRows;
                }
            }
        }

        /// <summary>
        /// SQL-Select-Statement ausführen
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public SQLiteDataReader ReadSelect(string sql)
        {
            // The command is disposed on return while the reader stays open, so the caller owns
            // the reader and must dispose it.
            using (var myCommand = Connection.CreateCommand())
            {
                myCommand.CommandText = sql;
                var reader = myCommand.ExecuteReader();
                return reader;
            }
        }

        #region Private Methode

        /// <summary>
        /// Puts the native library folder runtimes\win-x64\native, beside the assembly, at the
        /// front of the process PATH so that LoadExtension can find mod_spatialite. The previous
        /// PATH is restored afterwards.
        /// </summary>
        private void LoadModSpatiaLite(SQLiteConnection connection)
        {
            connection.EnableExtensions(true);
            var currentAssemblyDirectoryName = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            var libDir = System.IO.Path.Combine(currentAssemblyDirectoryName, @"runtimes\win-x64\native\");
            var path = Environment.GetEnvironmentVariable("Path", EnvironmentVariableTarget.Process);
            // Problem für .net 3.1: die mod_spatialite.dll muss im PATH gefunden werden
            var needsPath = false;
            // The folder is also added when a PATH entry only contains it as part of a longer
            // entry.
            var paths = path.Split(';');
            foreach (var s in paths)
            {
                if (s.Contains(libDir) && s != libDir)
                {
                    needsPath = true;
                }
            }

            // It is added as well when it is missing from PATH entirely. An entry exactly equal to
            // it leaves PATH unchanged.
            if (!path.Contains(libDir))
            {
                needsPath = true;
            }

            if (needsPath)
            {
                // Prepended so this folder is searched before any other copy on the PATH.
                var newPath = libDir + ";" + path;
                Environment.SetEnvironmentVariable("Path", newPath, EnvironmentVariableTarget.Process);
            }

            connection.LoadExtension("mod_spatialite");

            // alten Pfad wiederherstellen
            Environment.SetEnvironmentVariable("Path", path, EnvironmentVariableTarget.Process);
        }

        /// <summary>
        /// Returns true when the spatial_ref_sys table exists in the file.
        /// </summary>
        private bool CheckExistsSpatialMetadata(SQLiteConnection connection)
        {
            // Pruefung
            using (var myCommand = connection.CreateCommand())
            {
                myCommand.CommandText = "SELECT name FROM sqlite_master WHERE type = 'table' AND name = 'spatial_ref_sys'";
                using (var reader = myCommand.ExecuteReader())
                {
                    return reader.HasRows;
                }
            }
        }

        #endregion

        /// <summary>
        /// A second call does nothing, because Connection is then null.
        /// </summary>
        public void Dispose()
        {
            if (Connection != null)
            {
                Connection.Close();
                Connection = null;
            }
        }
    }
}
