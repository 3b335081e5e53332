using System.Data.Common;
using System.Data.SQLite;
using System.IO;

namespace Evdania.Libs.KOSTRA2020
{
    /// <summary>
    /// Read-only access to the KOSTRA SQLite file through System.Data.SQLite.
    /// </summary>
    internal class Sqlite
    {
        private SQLiteConnection _connection;

        internal void OpenConnection(string dbPath)
        {
            // The path is built with Windows separators; the native library needs this system's.
            string path = Path.GetFullPath(dbPath.Replace('\\', Path.DirectorySeparatorChar));
            _connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = path, ReadOnly = true }.ToString());
            _connection.Open();
        }

        internal DbDataReader ReadTable(string sql)
        {
            return new SQLiteCommand(sql, _connection).ExecuteReader();
        }

        internal void CloseConnection()
        {
            _connection?.Close();
        }
    }
}
