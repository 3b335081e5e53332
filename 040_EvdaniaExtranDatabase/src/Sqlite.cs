using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using Evdania.Extran.Database.Properties;

namespace Evdania.Extran.Database
{
  /// <summary>
  /// SQLite implementation of IDatenbank, the default database type: connection strings, command
  /// building, column type mapping and error classification. Every connection loads SpatiaLite
  /// (mod_spatialite), because geometry columns are made with AddGeometryColumn.
  /// </summary>
  internal class Sqlite : IDatenbank
  {
    public string ConnectionString(string datenbank)
    {
      return new SQLiteConnectionStringBuilder
      {
        DataSource = datenbank,
        Version = 3,
        Pooling = false
      }.ToString();
    }

    /// <summary>
    /// Creates the file and its SpatiaLite metadata tables; databaseName is null for a temp copy,
    /// so the file is taken from the connection string.
    /// </summary>
    public void CreateDatabase(string connectionString, string databaseName = null)
    {
      string file = new SQLiteConnectionStringBuilder(connectionString).DataSource;
      SQLiteConnection.CreateFile(file);
      using (var connection = new SQLiteConnection(connectionString))
      {
        OpenConnection(connection);
        using (var command = connection.CreateCommand())
        {
          command.CommandText = "SELECT InitSpatialMetadata(1)";
          command.ExecuteNonQuery();
        }
      }
    }

    public DbConnection CreateConnection(string connectionString)
    {
      return new SQLiteConnection(connectionString);
    }

    public void ClearPool()
    {
      SQLiteConnection.ClearAllPools();
    }

    /// <summary>
    /// The builder derives insert, update and delete statements from the SELECT in sql, so that
    /// query must name a single table including its key columns.
    /// </summary>
    private SQLiteCommandBuilder CreateCommandBuilder(SQLiteConnection connection, SQLiteTransaction transaction, string sql)
    {
      SQLiteCommand command = connection.CreateCommand();
      command.CommandText = sql;
      command.Transaction = transaction;

      return new SQLiteCommandBuilder(new SQLiteDataAdapter(command));
    }

    public DbCommand CreateInsertCommand(DbConnection connection, DbTransaction transaction, string sql)
    {
      return CreateCommandBuilder(connection as SQLiteConnection, transaction as SQLiteTransaction, sql).GetInsertCommand(true);
    }

    /// <summary>
    /// The parameters are named "@" plus the column name.
    /// </summary>
    public DbCommand CreateInsertCommand(DbConnection connection, DbTransaction transacion, string tableName, string[] columnNames)
    {
      var command = ((SQLiteConnection)connection).CreateCommand();
      var columns = new List<string>();
      var values = new List<string>();
      foreach (string column in columnNames)
      {
        command.Parameters.Add(new SQLiteParameter("@" + column));
        columns.Add("[" + column + "]");
        values.Add("@" + column);
      }
      command.CommandText = "INSERT INTO " + tableName + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", values) + ")";
      return command;
    }

    public DbCommand CreateDefaultInsertCommand(DbConnection connection, string tableName)
    {
      var command = ((SQLiteConnection)connection).CreateCommand();
      command.CommandText = "INSERT INTO " + tableName + " DEFAULT VALUES";
      return command;
    }

    public DbCommand CreateUpdateCommand(DbConnection connection, DbTransaction transaction, string sql)
    {
      return CreateCommandBuilder(connection as SQLiteConnection, transaction as SQLiteTransaction, sql).GetUpdateCommand(true);
    }

    public DbCommand CreateDeleteCommand(DbConnection connection, DbTransaction transaction, string sql)
    {
      return CreateCommandBuilder(connection as SQLiteConnection, transaction as SQLiteTransaction, sql).GetDeleteCommand(true);
    }

    public DbParameter CreateParameter(string name)
    {
      return new SQLiteParameter(name);
    }

    public DbParameter CreateParameter(string name, object value)
    {
      return new SQLiteParameter(name, value);
    }

    /// <summary>
    /// Maps a C# type name to a SQLite column type. Strings carry no length; the nullable flag is
    /// only ever set to true, as in the Firebird mapping.
    /// </summary>
    public string GetColumnType(string attributeType, int stringLaenge, ref bool nullable)
    {
      switch (attributeType)
      {
        case "double":
        case "double?":
          return "DOUBLE";
        case "int":
          return "INT";
        case "int?":
          nullable = true;
          return "INT";
        case "long":
          return "BIGINT";
        case "long?":
          nullable = true;
          return "BIGINT";
        case "short":
          return "SMALLINT";
        case "bool":
          return "BOOLEAN";
        case "byte":
        case "byte?":
          return "SMALLINT";
        case "string":
          nullable = true;
          return "TEXT";
        case "DateTime":
          nullable = true;
          return "DATETIME";
        case "TimeSpan":
          nullable = true;
          return "DOUBLE";
        case "byte[]":
        case "List<string>":
        case "List<double>":
        case "List<int>":
        case "List<EvdaniaKeyValuePair<TimeSpan, double>>":
        case "FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>>":
        case "Polygon":
        case "MultiPolygon":
        case "LineString":
        case "Bitmap":
        case "char[]":
          nullable = true;
          return "BLOB";
        default:
          return "INT";
      }
    }

    public string GetIndexListSelect()
    {
      return "SELECT name FROM sqlite_master WHERE type = 'index'";
    }

    public void OpenConnection(DbConnection connection)
    {
      try
      {
        connection.Open();
        var sqlite = (SQLiteConnection)connection;
        sqlite.EnableExtensions(true);
        sqlite.LoadExtension("mod_spatialite");
        // SQLite reads the file only on first use; this read makes a file that is no database
        // fail here, as it does when Firebird opens it.
        using (var command = sqlite.CreateCommand())
        {
          command.CommandText = "PRAGMA schema_version";
          command.ExecuteScalar();
        }
      }
      catch (SQLiteException e0)
      {
        string file = new SQLiteConnectionStringBuilder(connection.ConnectionString).DataSource;
        if (e0.ResultCode == SQLiteErrorCode.NotADb)
        {
          throw new EvdaniaDatabaseException(String.Format(Resources.InvalidFormat, file, Description),
            DatabaseExceptionCodes.ErrorOpeningDatabase);
        }
        throw new EvdaniaDatabaseException(String.Format(Resources.ErrorOpen, file) + "\r\n" + e0.Message,
          DatabaseExceptionCodes.ErrorOpeningDatabase);
      }
      catch (Exception e)
      {
        throw new EvdaniaDatabaseException(e.Message);
      }
    }

    public List<string> GetViewList(DbConnection connection)
    {
      var result = new List<string>();
      using (var command = connection.CreateCommand())
      {
        command.CommandText = "SELECT name FROM sqlite_master WHERE type = 'view'";
        using (var reader = command.ExecuteReader())
        {
          while (reader.Read())
          {
            result.Add(reader.GetString(0).ToUpper());
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Tables come with the type "table" or "SYSTEM_TABLE"; views, which SQLite lists apart, get
    /// the type "VIEW".
    /// </summary>
    public void GetTablesAndViews(DbConnection connection, DataTable result)
    {
      foreach (DataRow dataRow in connection.GetSchema("Tables").Rows)
      {
        result.Rows.Add(dataRow["TABLE_NAME"], dataRow["TABLE_TYPE"]);
      }
      foreach (DataRow dataRow in connection.GetSchema("Views").Rows)
      {
        result.Rows.Add(dataRow["TABLE_NAME"], "VIEW");
      }
    }

    /// <summary>
    /// SQLite cannot drop a NOT NULL constraint in place, so there is no statement for it.
    /// </summary>
    public string GetSQL4SetColumnNull(string table, string column)
    {
      return null;
    }

    public string Description
    {
      get { return Resources.Sqlite; }
    }

    /// <summary>
    /// A file that is no SQLite database is invalid, one that cannot be opened gives CannnotOpen;
    /// every other exception needs no special handling.
    /// </summary>
    public EExceptionAction HandleException(Exception ex0)
    {
      if (ex0 is SQLiteException ex)
      {
        if (ex.ResultCode == SQLiteErrorCode.NotADb)
        {
          return EExceptionAction.InvalidDatabase;
        }
        if (ex.ResultCode == SQLiteErrorCode.CantOpen)
        {
          return EExceptionAction.CannnotOpen;
        }
      }
      return EExceptionAction.NoSpecialException;
    }

    public void CloseConnection(DbConnection connection)
    {
    }

    public EnumDbManagerType DatabaseType
    {
      get { return EnumDbManagerType.Sqlite; }
    }

    public DbDataAdapter GetDbDataAdapter(DbCommand command)
    {
      return new SQLiteDataAdapter((SQLiteCommand)command);
    }
  }
}
