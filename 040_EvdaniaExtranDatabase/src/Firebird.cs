/*
 * Implements the IDatenbank operations for an embedded Firebird server. It builds connection
 * strings that load the client library from a "firebird25" folder beside the calling assembly and
 * creates database files. It produces insert, update and delete commands, either through an
 * FbCommandBuilder over a SELECT or by assembling the INSERT text directly. It also maps C# type
 * names to Firebird column types, reads table and view lists from the connection schema, and turns
 * Firebird error codes into EvdaniaDatabaseException or EExceptionAction values. Pooling is
 * switched off in the connection string, and ClearPool and CloseConnection do nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Reflection;
using FirebirdSql.Data.FirebirdClient;
using Evdania.Extran.Database.Properties;

namespace Evdania.Extran.Database
{
  internal class Firebird : IDatenbank
  {
    private const bool maxWritePerformance = true;

    /// <summary>
    /// The client library path depends on the assembly that calls this method, not on this one, so
    /// the "firebird25" folder must sit beside the caller's file.
    /// </summary>
    public virtual string ConnectionString(string datenbank)
    {
      string executablePath = Assembly.GetCallingAssembly().Location;

      var connectionString = new FbConnectionStringBuilder
      {
        Database = datenbank,
        ClientLibrary = Path.Combine(Path.GetDirectoryName(executablePath), "firebird25", "fbembed.dll"),
        ServerType = FbServerType.Embedded,
        UserID = "SYSDBA",
        Pooling = false
      }.ToString();

      return(connectionString);
    }

    /// <summary>
    /// Uses a page size of 4096 with forced writes off, and an existing file is not overwritten.
    /// </summary>
    public void CreateDatabase(string connectionString, string databaseName = null)
    {
      FbConnection.CreateDatabase(connectionString, 4096, false, false);

      // Ausfuehren der folgenden Umbenennungen zum
      // "Change File System Cache" im Windows Explorer
      if (!String.IsNullOrEmpty(databaseName) && System.IO.File.Exists(databaseName))
      {
        // The file is renamed to a temporary name and straight back, so it ends at its original
        // path. Without a name, or if the file is missing, nothing is renamed.
        File.Move(databaseName,databaseName+"72FDC65C-AB1E-49e5-A035-C787CAC4FD9E");
        File.Move(databaseName+"72FDC65C-AB1E-49e5-A035-C787CAC4FD9E",databaseName);
      }
    }

    public DbConnection CreateConnection(string connectionString)
    {
      return(new FbConnection(connectionString));
    }

    public void ClearPool()
    {
    }

    /// <summary>
    /// The SELECT is bound to the given transaction so that the commands the builder derives from
    /// it run inside that transaction; the builder uses the SELECT's result columns to build them.
    /// </summary>
    private FbCommandBuilder CreateCommandBuilder(FbConnection connection, FbTransaction transaction, string sql)
    {
      FbCommand cmd1 = connection.CreateCommand();
      cmd1.CommandText = sql;
      cmd1.Transaction = transaction;

      return(new FbCommandBuilder(new FbDataAdapter(cmd1)));
    }

    public DbCommand CreateInsertCommand(DbConnection connection,
                                             DbTransaction transaction, string sql)
    {
      // Passing true makes the generated parameters take the column names instead of positional
      // names.
      return(CreateCommandBuilder(connection as FbConnection,
                                      transaction as FbTransaction, sql).GetInsertCommand(true));
    }

    public DbCommand CreateInsertCommand(DbConnection connection, DbTransaction transacion,
                                             string tableName, string[] columnNames)
    {
      var command = ((FbConnection)connection).CreateCommand();
      var sqlInsert = new System.Text.StringBuilder();

      sqlInsert.Append("INSERT INTO " + tableName + " (");

      for (int i = 0; i < columnNames.Length; i++)
      {
        string columnPrefixed = columnNames[i];

        var parameter = new FbParameter();
        parameter.ParameterName = columnPrefixed;
        command.Parameters.Add(parameter);

        sqlInsert.Append(columnPrefixed);

        if (i < columnNames.Length - 1)
        {
          sqlInsert.Append(", ");
        }
      }

      sqlInsert.Append(") VALUES (");
      for (int i = 0; i < columnNames.Length; i++)
      {
        string columnPrefixed = columnNames[i];
        sqlInsert.Append("@" + columnPrefixed);

        if (i < columnNames.Length - 1)
        {
          sqlInsert.Append(", ");
        }
      }
      sqlInsert.Append(')');

      command.CommandText = sqlInsert.ToString();

      return command;
    }

    /// <summary>
    /// For a row in which every column takes its default value; the command has no parameters.
    /// </summary>
    public DbCommand CreateDefaultInsertCommand(DbConnection connection,
                                                    string tableName)
    {
      var command = ((FbConnection)connection).CreateCommand() as DbCommand;
      command.CommandText = "INSERT INTO " + tableName + " DEFAULT VALUES";

      return(command);
    }

    public DbCommand CreateUpdateCommand(DbConnection connection,
                                             DbTransaction transaction, string sql)
    {
      return(CreateCommandBuilder(connection as FbConnection,
                                      transaction as FbTransaction, sql).GetUpdateCommand(true));
    }

    public DbCommand CreateDeleteCommand(DbConnection connection,
                                             DbTransaction transaction, string sql)
    {
        return (CreateCommandBuilder(connection as FbConnection,
                                        transaction as FbTransaction, sql).GetDeleteCommand(true));
    }

    public DbParameter CreateParameter(string name)
    {
      return(new FbParameter {ParameterName = name});
    }

    public DbParameter CreateParameter(string name, object value)
    {
      return(new FbParameter(name, value));
    }

    /// <summary>
    /// Returns the Firebird type for a C# type name and may set nullable to true, but never back to
    /// false, so the caller's initial value stands for the other cases. For example, "string" with
    /// length 50 gives "VARCHAR(50)" and nullable true, while "int" gives "INT" and leaves nullable
    /// alone.
    /// </summary>
    public string GetColumnType(string attributeType, int stringLaenge, ref bool nullable)
    {
        switch (attributeType)
        {
            case "double":
            case "double?":
                return "DOUBLE PRECISION";
            case "int":
                return "INT";
            case "int?":
                nullable = true;
                return "INT";

            // "long?" maps like "long" and, like "int?", sets nullable.
            case "long":
                return "BIGINT";
            case "long?":
                nullable = true;
                return "BIGINT";

            // short, bool and byte all share SMALLINT; TimeSpan below is stored as a DOUBLE
            // PRECISION number.
            case "short":
                return "SMALLINT";

            case "bool":
                return "SMALLINT";

            case "byte":
            case "byte?":
                return "SMALLINT";

            case "string":
                nullable = true;
                return String.Format("VARCHAR({0})", stringLaenge);

            case "DateTime":
                nullable = true;
                return "TIMESTAMP";

            case "TimeSpan":
                nullable = true;
                return "DOUBLE PRECISION";

            // Lists, geometries, images and arrays are all stored as nullable BLOBs. The name must
            // match exactly, including the spacing inside generic arguments.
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

            // Any other name, for example "short?", becomes INT and leaves nullable unchanged.
            default:
                return "INT";
        }
    }

    public string GetIndexListSelect()
    {
        return "SELECT RDB$INDEX_NAME FROM RDB$INDICES";
    }

    /// <summary>
    /// Firebird errors are rethrown as EvdaniaDatabaseException with code ErrorOpeningDatabase. The
    /// invalid-format case gets its own resource message, and the rest carry the Firebird error
    /// code and message. Any other exception is rethrown with only its message.
    /// </summary>
    public void OpenConnection(DbConnection connection)
    {
      try
      {
        connection.Open();
      }
      catch (FbException e0)
      {
        if (e0.ErrorCode == 335544323) //Datenbankfile ungültig oder Datenbank-Typ nicht Firebird 2.5 bzw. IBExpert Firebird 2.5 Format
        {
          throw new EvdaniaDatabaseException(String.Format(Resources.InvalidFormat,
                connection.Database, Description),
                DatabaseExceptionCodes.ErrorOpeningDatabase);
        }
        else
        {
          throw new EvdaniaDatabaseException(String.Format(Resources.ErrorOpen,
             connection.Database) + " ErrorCode2=" + e0.ErrorCode + "\r\n" + e0.Message,
                DatabaseExceptionCodes.ErrorOpeningDatabase);
        }
      }
      catch (Exception e)
      {
        throw new EvdaniaDatabaseException(e.Message);
      }
    }

    /// <summary>
    /// Keeps only the schema rows whose TABLE_TYPE is "VIEW" and returns their names in upper case.
    /// </summary>
    public List<string> GetViewList(DbConnection connection)
    {
      var result = new List<string>(connection.GetSchema("Tables").AsEnumerable().Where(t => t.Field<string>("TABLE_TYPE") == "VIEW")
        .Select(t => t.Field<string>("TABLE_NAME").ToUpper()));

      return(result);
    }

    /// <summary>
    /// Appends one row per table or view to result, which must already have TABLE_NAME and
    /// TABLE_TYPE columns; existing rows are kept.
    /// </summary>
    public void GetTablesAndViews(DbConnection connection, DataTable result)
    {
      var dataTable = connection.GetSchema("Tables");

      foreach (DataRow dataRow in dataTable.Rows)
      {
        DataRow newRow = result.NewRow();

        newRow["TABLE_NAME"] = dataRow["TABLE_NAME"];
        newRow["TABLE_TYPE"] = dataRow["TABLE_TYPE"];

        result.Rows.Add(newRow);
      }
    }

    /// <summary>
    /// Builds a statement that clears the NOT NULL flag for one column in Firebird's system table.
    /// Table and column are inserted as given, e.g. ("ROHR","NAME") touches only the row with
    /// RDB$RELATION_NAME 'ROHR' and RDB$FIELD_NAME 'NAME' whose flag is 1.
    /// </summary>
    public string GetSQL4SetColumnNull(string table, string column)
    {
      return String.Format("UPDATE RDB$RELATION_FIELDS SET RDB$NULL_FLAG = NULL " +
                           "WHERE RDB$RELATION_NAME = '{0}' AND RDB$FIELD_NAME = '{1}' " +
                           "AND RDB$NULL_FLAG = 1",
                                                                table, column);
    }

    public string Description
    {
      get { return (Resources.Firebird25); }
    }

    /// <summary>
    /// Non-Firebird exceptions and unlisted error codes give NoSpecialException; each listed code
    /// selects the action named in its branch.
    /// </summary>
    public EExceptionAction HandleException(Exception ex0)
    {
        var ex = ex0 as FbException;
        if (ex != null)
        {
            if (ex.ErrorCode == 335544721 || ex.ErrorCode == 335544472)
            {
                return EExceptionAction.OpenTempDatabase;
            }
            if (ex.ErrorCode == 335544344)
            {
                return EExceptionAction.CannnotOpen;
            }
            if (ex.ErrorCode == 335544379)
            {
                return EExceptionAction.NewerVersion;
            }
            if (ex.ErrorCode == 335544323)
            {
                //Datenbankfile ungültig oder Datenbank-Typ nicht Firebird 2.5 bzw. IBExpert Firebird 2.5 Format
                return EExceptionAction.InvalidDatabase;
            }
        }
        return EExceptionAction.NoSpecialException;
    }

    public void CloseConnection(DbConnection connection)
    {
    }

    public virtual EnumDbManagerType DatabaseType
    {
        get { return EnumDbManagerType.Firebird; }
    }

    /// <summary>
    /// The command must be an FbCommand, otherwise the cast throws InvalidCastException.
    /// </summary>
    public DbDataAdapter  GetDbDataAdapter(DbCommand command)
    {
      return new FbDataAdapter((FbCommand)command);
    }
  }
}
