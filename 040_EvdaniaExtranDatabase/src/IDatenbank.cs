using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Evdania.Extran.Database 
{
    /// <summary>
    /// Provides general functionalities of DbManager classes.
    /// </summary>
    internal interface IDatenbank
    {
        #region Public Properties

        /// <summary>
        /// Simple description of the database type
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Particular type of database
        /// </summary>
        EnumDbManagerType DatabaseType { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Builds the provider connection string for the given database.
        /// </summary>
        string ConnectionString(string datenbank);

        /// <summary>
        /// Creates a database
        /// </summary>
        /// <param name="connectionString">Database connection string</param>
        /// <param name="databaseName">Database name to be created</param>
        void CreateDatabase(string connectionString, string databaseName = null);

        /// <summary>
        /// Maps a provider-specific exception to one of the EExceptionAction outcomes so callers
        /// can react without knowing the database type.
        /// </summary>
        EExceptionAction HandleException(System.Exception ex);

        /// <summary>
        /// Creates a provider-specific connection from a string built by ConnectionString.
        /// </summary>
        DbConnection CreateConnection(string connectionString);

        DbCommand CreateInsertCommand(DbConnection connection, DbTransaction transacion, string sql);

        /// <summary>
        /// Prepares insert command
        /// </summary>
        /// <param name="connection">Current database connection</param>
        /// <param name="tableName">Table name</param>
        /// <param name="columnNames">Names of columns</param>
        DbCommand CreateInsertCommand(DbConnection connection, DbTransaction transacion, string tableName, string[] columnNames);

        /// <summary>
        /// Builds an insert command for the given table that takes no column list.
        /// </summary>
        DbCommand CreateDefaultInsertCommand(DbConnection connection, string tableName);

        DbCommand CreateUpdateCommand(DbConnection connection, DbTransaction transacion,string sql);

        DbCommand CreateDeleteCommand(DbConnection connection, DbTransaction transacion, string sql);

        /// <summary>
        /// Creates a provider-specific parameter so commands stay independent of the database type.
        /// </summary>
        DbParameter CreateParameter(string name);

        DbParameter CreateParameter(string name, object value);

        /// <summary>
        /// Clears the provider's connection pool.
        /// </summary>
        void ClearPool();

        void CloseConnection(DbConnection connection);
        #endregion

        #region Methods

        /// <summary>
        /// Returns the name of Database column type.
        /// </summary>
        /// <param name="attributeType">IDM column type</param>
        /// <param name="stringLaenge">Size of string</param>
        /// <param name="nullable">Flag indicating that datafield is nullable</param>
        /// <returns>Database column type</returns>
        string GetColumnType(string attributeType, int stringLaenge, ref bool nullable);

        /// <summary>
        /// Returns the provider-specific SQL that lists indexes.
        /// </summary>
        string GetIndexListSelect();

        void OpenConnection(DbConnection connection);

        List<string> GetViewList(DbConnection connection);
        /// <summary>
        /// Fills the caller-supplied result table with the tables and views of the connected
        /// database.
        /// </summary>
        void GetTablesAndViews(DbConnection connection, DataTable result);
        #endregion

        /// <summary>
        /// Returns provider-specific SQL that sets the given column to null.
        /// </summary>
        string GetSQL4SetColumnNull(string table, string column);

        DbDataAdapter GetDbDataAdapter(DbCommand command);
    }
}
