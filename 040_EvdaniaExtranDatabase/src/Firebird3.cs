using FirebirdSql.Data.FirebirdClient;
using Evdania.Extran.Database.Properties;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Derived from the Firebird database class with a modified connection string.
    /// </summary>
    /// <seealso cref="Evdania.Extran.Database.Firebird" />
    internal class Firebird3 : Firebird
    {
        /// <inheritdoc />
        public override string ConnectionString(string datenbank)
        {
           // Embedded mode loads the engine in-process from the relative client library path, so
           // that DLL must sit under firebird30 beside the process. Pooling is off, so each
           // connection opens and closes the file itself.
           return new FbConnectionStringBuilder {
                Database = datenbank,
                ServerType = FbServerType.Embedded,
                UserID = "SYSDBA",
                Pooling = false,
                ClientLibrary = @"firebird30\fbclient.dll",
            }.ToString();
        }

        /// <summary>
        /// Gets the beschreibung.
        /// </summary>
        /// <value>
        /// The beschreibung.
        /// </value>
        public string Description => Resources.Firebird3;

        /// <summary>
        /// The data layer selects the Firebird 3 setup by this value.
        /// </summary>
        public override EnumDbManagerType DatabaseType => EnumDbManagerType.Firebird3;
    }
}
