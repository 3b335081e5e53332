using System.Data.OleDb;
using Evdania.Extran.Data.Net.Properties;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// ConnectionFactory
    /// </summary>
    public class ConnectionFactory
    {
        /// <summary>
        /// Erzeugt ein neues Verbindungsobjekt.
        /// </summary>
        /// <param name="strMdb">Pfad auf dich Zieldatenbank als <see cref="string"/></param>
        /// <returns>Verbindungsobjekt als <see cref="OleDbConnection"/></returns>
        public static OleDbConnection GetNewConnection(string strMdb)
        {
            // The template from the settings receives the path as its {0} argument; a template
            // without that placeholder ignores the path.
            var connection = new OleDbConnection(GetConnectionString(strMdb));
            // The connection is returned already open, so the caller owns it and must dispose it
            // to close it.
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Erstellt den vollständigen Verbindungsstring aus dem Pfad zur Access-Datenbank.
        /// </summary>
        /// <param name="strMdb">Pfad auf dich Zieldatenbank als <see cref="string"/></param>
        /// <returns>Vollständiger Verbindungsstring als <see cref="string"/></returns>
        private static string GetConnectionString(string strMdb)
        {
            return string.Format(Settings.Default.OleDbConStringTemplate, strMdb);
        }
    }
}
