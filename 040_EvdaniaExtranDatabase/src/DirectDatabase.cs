using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Xml;
using Evdania.Basestructures;
using Evdania.Extran.Database.Properties;

namespace Evdania.Extran.Database
{
    public class DirectDatabase:IDirectDatabase
    {
        public const string TempFileString = "tempFile=";
        public DirectDatabase()
        {
            dbManager = CreateDbManager(_defaultBbManagerType);
        }

        public DirectDatabase(EnumDbManagerType dbManagerType)
        {
            dbManager = CreateDbManager(dbManagerType);
        }

        static EnumDbManagerType _defaultBbManagerType = GetDbManagerType();

        /// <summary>
        /// Ermittelt den zu verwendenden DatenbankManager
        /// </summary>
        /// <returns>Sqlite</returns>
        private static EnumDbManagerType GetDbManagerType()
        {
            return EnumDbManagerType.Sqlite;
        }

        /// <summary>
        /// Gibt den default Datenbankmanagertype zurück (Sqlite).
        /// </summary>
        public static EnumDbManagerType DefaultDbManagerType
        {
            get
            {
                return _defaultBbManagerType;
            }
        }

        /// <summary>
        /// Ermittelt den Datenbank Manager Type
        /// </summary>
        /// <value>Der aktuelle econ Datenbankmanager Type</value>
        public EnumDbManagerType DbManagerType
        {
            get { return dbManager.DatabaseType; }
        }

        /// <summary>
        /// Erzeugt den Datenbankmanager
        /// </summary>
        /// <param name="dbType"></param>
        private static IDatenbank CreateDbManager(EnumDbManagerType dbType)
        {
            IDatenbank manager = null;
            switch (dbType)
            {
                case EnumDbManagerType.Firebird:
                    manager = new Firebird();
                    break;
                case EnumDbManagerType.Sqlite:
                    manager = new Sqlite();
                    break;
            }
            // An unknown manager type falls back to SQLite, so this never returns null.
            return manager ?? new Sqlite();
        }

        string m_DatabaseName;

        /// <summary>
        /// Ermittelt den Pfadnamen der geöffneten Datenbankdatei.
        /// </summary>
        /// <value>Der voll qualifizierte Name mit Pfad der mit Create() oder
        ///      Open() geöffneten Datei.</value>
        public string DatabaseName
        {
            get { return m_DatabaseName; }
            set { SetDatabaseName(value); }
        }


        /// <summary>
        /// Liefert den reinen Dateinamen ohne Pfad der geöffneten Datenbankdatei.
        /// </summary>
        /// <value>Der Name der geöffneten Datenbank.</value>
        public string Basename
        {
            get { return Path.GetFileName(m_DatabaseName); }
        }

        public UpdateHelper GetUpdateHelper()
        {
            if (updateHelper == null)
            {
                updateHelper = new UpdateHelper(this);
            }
            return updateHelper;
        }

        /// <summary>
        /// Ermittelt das Verzeichnis mit den Datenbankdateien
        /// </summary>
        public string DatabaseDirectory
        {
            get
            {
                if (String.IsNullOrEmpty(m_DatabaseName))
                    return "";
                FileInfo fi = new FileInfo(m_DatabaseName);
                return fi.DirectoryName;
            }
        }

        DbConnection connection;

        DbTransaction transaction;

        /// <summary>
        /// Stellt fest, ob eine Datenbank geöffnet ist.
        /// </summary>
        /// <value>BOOL OK</value>
        public bool IsOpen
        {
            get { return connection != null && connection.State == ConnectionState.Open; }
        }

        /// <summary>
        /// Ist gültiger Datenbankname und Test auf Existenz des Datenbankordners -
        /// setzt m_DatabaseName.
        /// </summary>
        /// <param name="database">The database.</param>
        void SetDatabaseName(string database)
        {
            FileInfo fi = new FileInfo(database);
            // The stored name may get an extension added, while the folder check uses the name as
            // passed in.
            m_DatabaseName = HelperClass.TryFindFileExtension(database, false);
            // Only the folder must exist; a missing file is handled by Open.
            if (!fi.Directory.Exists)
            {
                throw new EvdaniaDatabaseException(String.Format(Resources.DirectoryExistiertNicht, fi.DirectoryName, database));
            }
        }

        /// <summary>
        /// Erzeugt eine einfache Datenbank; löscht ggf. die alte
        /// </summary>
        /// <param name="database">path and name of database file</param>
        public void Create(String database)
        {
            SetDatabaseName(database);
            // Create always starts empty; a file that cannot be deleted is reported as error 1.
            if (File.Exists(m_DatabaseName))
            {
                try
                {
                    File.Delete(m_DatabaseName);
                }
                catch (Exception e)
                {
                    throw new EvdaniaDatabaseException(String.Format(Resources.ErrorDelete, m_DatabaseName, e.Message), 1, e);
                }
            }
            Open(m_DatabaseName);
        }

        bool kopie = false;

        /// <summary>
        /// Liest die Datenbank in eine Kopie im lokalen Temp-Verzeichnis und stellt fest,
        /// ob mit einer Kopie gearbeitet wird.
        /// </summary>
        /// <value><c>true</c> if [kopiert]; otherwise, <c>false</c>.</value>
        public bool DateiAufNetzwerk
        {
            get { return kopie; }
        }

        string tempFile;

        bool hasChanged = false;
        /// <summary>
        /// Stellt fest, ob Änderungen an der Datenbank vorgenommen wurden.
        /// </summary>
        /// <value><c>true</c> wenn Datenbank geändert; otherwise, <c>false</c>.</value>
        public bool HasChanged
        {
            get { return hasChanged; }
            set { hasChanged = value; }
        }

        bool isNew = false;
        /// <summary>
        /// Stellt fest, ob die Datenbank neu ist.
        /// </summary>
        /// <value><c>True</c> wenn die Datenbank neu geöffnet wurde; otherwise, <c>False</c>.</value>
        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

        private bool allowNew = true;

        /// <summary>
        /// Setzen des Freigabe-Flags für Mutationen in der Datenbank
        /// </summary>
        /// <value><c>false</c> wenn Mutationen nicht zugelassen sind; ansonsten <c>true</c>.</value>
        public bool AllowNew
        {
            get { return allowNew; }
            set { allowNew = value; }
        }

        /// <summary>
        /// Liefert den ConnectionString zum Manager der aktuellen Datenbanktype
        /// </summary>
        /// <param name="datenbank">Datei</param>
        /// <returns>Auf den Datenbankmanager abgestimmter Connectionstring</returns>
        public string ConnectionString(string datenbank)
        {
            return dbManager.ConnectionString(datenbank);
        }


        /// <summary>
        /// Ist das Datenbank File auf einem Netzlaufwerk ?
        /// </summary>
        /// <param name="database">Datenbank File</param>
        /// <returns>Result</returns>
        private bool IsOnNetwork(string database)
        {
            // Auf UNC Pfad prüfen
            database = Path.GetFullPath(database);
            // A UNC path counts as network without asking the drive.
            if (database.StartsWith("\\\\")) //bei GetFullPath scheint es nicht mehr zu funktionieren !!
                return true;

            DriveInfo drv = new DriveInfo(Path.GetPathRoot(database));
            return drv.DriveType == DriveType.Network;
        }

        /// <summary>
        /// Öffnet die bestehende Datenbank.
        /// </summary>
        /// <param name="database">Voll qualifizierter Datenbankname</param>
        public void Open(String database)
        {
            // The schema file is controlled by the EVDANIA_CREATESCHEMA environment variable; a
            // non-empty value turns schema writing on and gives the file name.
            m_SchemaFileName = Environment.GetEnvironmentVariable("EVDANIA_CREATESCHEMA");
            m_CreateSchemaFile = m_SchemaFileName != null && m_SchemaFileName.Length > 0;

            // Open first closes any current database, which commits a pending network copy back
            // and rolls back uncommitted work.
            Close();

            SetDatabaseName(database);

            // The lock is set before any file access, and SetLock throws if the file is already
            // locked.
            if (withLock)
                SetLock();

            kopie = false;

            string connectionString = ConnectionString(m_DatabaseName);

            hasChanged = false;

            try
            {
                // The original path, not the one with the extension added, decides whether the
                // file is on a network drive.
                if (IsOnNetwork(database))
                {
                    // On a network drive a missing file is accepted only when new databases are
                    // allowed; it is then created in the temp copy.
                    if (!File.Exists(m_DatabaseName) && !allowNew)
                        throw new EvdaniaDatabaseException(String.Format(Resources.DateiExistiertNicht, database), 2);

                    OpenTempDataBase(connectionString);
                }
                else
                {
                    // A missing local file is created directly when allowed and marks the database
                    // as new; otherwise error 2 is thrown.
                    if (!File.Exists(m_DatabaseName))
                        if (allowNew)
                        {
                            dbManager.CreateDatabase(connectionString, m_DatabaseName);
                            isNew = true;
                        }
                        else
                            throw new EvdaniaDatabaseException(String.Format(Resources.DateiExistiertNicht, m_DatabaseName), 2);

                    connection = dbManager.CreateConnection(connectionString);
                    dbManager.OpenConnection(connection);
                }
            }
            catch (EvdaniaDatabaseException)
            {
                // Own exceptions pass through unchanged so their error codes are kept.
                throw;
            }
            catch (Exception exc)
            {
                // The manager decides how an open error is handled; one case retries with a temp
                // working copy, the others become errors with code 3 or a format message.
                EExceptionAction message = dbManager.HandleException(exc);
                switch (message)
                {
                    case EExceptionAction.OpenTempDatabase:
                        OpenTempDataBase(connectionString);
                        break;
                    case EExceptionAction.NewerVersion:
                        throw new EvdaniaDatabaseException(String.Format(Resources.NeuereVersion, m_DatabaseName), 3, exc);
                    case EExceptionAction.CannnotOpen:
                        throw new EvdaniaDatabaseException(String.Format(Resources.ErrorOpen, m_DatabaseName), 3, exc);
                    case EExceptionAction.InvalidDatabase:
                        throw new EvdaniaDatabaseException(String.Format(Resources.InvalidFormat, m_DatabaseName, dbManager.Description), exc);
                    default:
                        throw new Exception(String.Format(Resources.FatalErrorOpen, m_DatabaseName, exc.Message), exc);
                }
            }

            // Every open database always has a running ReadCommitted transaction; Commit and
            // Rollback begin the next one at once.
            transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        private void OpenTempDataBase(string connectionString)
        {
            kopie = true;
            // GetTempFileName creates an empty file, so it is either overwritten by the copy or
            // deleted, so that a missing database is created fresh.
            tempFile = Path.GetTempFileName();

            // Check for temp-File of older save-copy or some process that was brutally killed.
            // In this case this file will block the copy of ordinary Datebase-file.
            // We ignore any error during the deletion of the orphaned temp-File, because the copy-process may still work fine.
            if (File.Exists(this.m_DatabaseName + ".saving"))
            {
                try
                {
                    File.Delete(this.m_DatabaseName + ".saving");
                }
                catch
                { }
            }

            if (File.Exists(m_DatabaseName))
            {
                File.Copy(m_DatabaseName, tempFile, true);
            }
            else
            {
                File.Delete(tempFile);
            }

            connectionString = ConnectionString(tempFile);
            connection = dbManager.CreateConnection(connectionString);

            // The database is created only if there was nothing to copy and new databases are
            // allowed; otherwise the open below fails on the missing file.
            if (!File.Exists(tempFile) && allowNew)
            {
                dbManager.CreateDatabase(connectionString, null);
                isNew = true;
            }

            dbManager.OpenConnection(connection);
        }

        /// <summary>
        /// Ermittelt den INSERT command für die angegebene Tabelle 
        /// und öffnet dabei automatisch die Transaktion
        /// </summary>
        /// <param name="table">Tabelle</param>
        /// <returns>The <see cref="DbCommand">SqlCommand</see> die Datensätze einfügt.</returns>
        public DbCommand GetInsertCommand(string table)
        {
            hasChanged = true;
            DbCommand result;
            if (!insertCommands.TryGetValue(table, out result))
            {
                result = dbManager.CreateInsertCommand(connection, transaction, "select * from " + table);
                insertCommands.Add(table, result);
            }
            // The cached command is rebound every time, because Commit and Rollback replace the
            // transaction.
            result.Transaction = transaction;
            return result;
        }

        /// <summary>
        /// Ermittelt den INSERT command für die angegebene Tabelle 
        /// und öffnet dabei automatisch die Transaktion
        /// </summary>
        /// <param name="table">Tabelle</param>
        /// <param name="columns">Spalten. Werden keine Spalten angegeben,
        /// wird der INSERT command für alle Spalten der Tabelle erzeugt</param>
        /// <returns>The <see cref="DbCommand">SqlCommand</see> die Datensätze einfügt.</returns>
        public DbCommand GetInsertCommand(string table, string[] columns)
        {
            hasChanged = true;
            DbCommand result;
            // The cache key joins the table and column names with no separator, so ("AB", ["C"])
            // and ("A", ["BC"]) share the key "ABC".
            string keyString = table + String.Join("", columns);
            if (insertCommands.ContainsKey(keyString))
            {
                result = insertCommands[keyString];
            }
            else
            {
                // An array of only null or empty names counts as no columns and gives an insert
                // command for all columns.
                if (!string.IsNullOrEmpty(GetCommaSeparatedList(columns)))
                {
                    result = dbManager.CreateInsertCommand(connection, transaction, table, columns);
                }
                else
                {
                    result = dbManager.CreateDefaultInsertCommand(connection, table);
                }
                insertCommands[keyString] = result;
            }
            result.Transaction = transaction;
            return result;
        }

        /// <summary>
        /// Creates the comma separated list.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns></returns>
        string GetCommaSeparatedList(string[] values)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                if (!string.IsNullOrEmpty(values[i]))
                {
                    if (result.Length > 0)
                    {
                        result.Append(", ");
                    }
                    result.Append(values[i]);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Ermittelt den UPDATE command für die angegebene Tabelle 
        /// und öffnet dabei automatisch die Transaktion
        /// </summary>
        /// <param name="table">Tabelle</param>
        /// <returns>The <see cref="DbCommand">SqlCommand</see> die die Werte der Datensätze ändert.</returns>
        public DbCommand GetUpdateCommand(string table)
        {
            hasChanged = true;
            DbCommand result;
            if (!updateCommands.TryGetValue(table, out result))
            {
                // Tables with an OID column, as built by CreateTable for SQLite with a primary
                // key, get a handwritten update keyed on Id.
                List<string> keys = new List<string>(GetColumnNames(table).Values);
                if (keys.Contains("OID"))
                {
                    result = GetUpdateCommandForTableWithId(table, keys);
                }
                else
                {
                    string strSelect = "select * from " + table;
                    result = dbManager.CreateUpdateCommand(connection, transaction, strSelect);
                }
                updateCommands.Add(table, result);
            }

            result.Transaction = transaction;

            return result;
        }

        /// <summary>
        /// Ermittelt den UPDATE command für die angegebene Tabelle 
        /// und öffnet dabei automatisch die Transaktion
        /// </summary>
        /// <param name="table">Tabelle</param>
        /// <param name="updateSpalten">Spalten die aktualisiert werden sollen.</param>
        /// <returns>The <see cref="DbCommand">SqlCommand</see> die die Werte der Datensätze ändert.</returns>
        public DbCommand GetUpdateCommand(string table, string[] updateSpalten)
        {
            hasChanged = true;
            List<string> result = new List<string>(updateSpalten);
            return GetUpdateCommandForTableWithId(table, result);
        }

        /// <summary>
        /// UPDATE der Spalten setSpalten in den Zeilen, deren Schlüsselspalten keySpalten die Werte der gleichnamigen
        /// Parameter (@Spalte) haben.
        /// </summary>
        public DbCommand GetUpdateCommandFromKey(string table, string[] setSpalten, string[] keySpalten)
        {
            hasChanged = true;
            DbCommand ret = connection.CreateCommand();
            ret.CommandText = "UPDATE " + table + " SET " + string.Join(", ", setSpalten.Select(s => s + " = @" + s))
                + " WHERE " + string.Join(" AND ", keySpalten.Select(s => s + " = @" + s));
            foreach (string spalte in setSpalten.Concat(keySpalten).Distinct())
            {
                ret.Parameters.Add(dbManager.CreateParameter("@" + spalte));
            }
            ret.Transaction = transaction;
            return ret;
        }

        private DbCommand GetUpdateCommandForTableWithId(string table, List<string> spalten)
        {
            hasChanged = true;

            // add column ID to all table with Id
            if (spalten.All(v => v.ToLower() != "id"))
            {
                spalten.Add("Id");
            }

            DbCommand ret;
            string keyString = table + String.Join("", spalten);
            if (updateCommands.ContainsKey(keyString))
            {
                ret = updateCommands[keyString];
            }
            else
            {
                ret = connection.CreateCommand();
                StringBuilder setExpr = new StringBuilder();
                string update = "UPDATE " + table + " SET ";
                string sql;

                for (int i = 0; i < spalten.Count; i++)
                {
                    // OID is never set, because it is the SQLite auto-increment key.
                    if (!string.IsNullOrEmpty(spalten[i]) && spalten[i] != "OID")
                    {
                        if (setExpr.Length > 0)
                        {
                            setExpr.Append(", ");
                        }
                        setExpr.Append(spalten[i] + " = @" + spalten[i]);
                        DbParameter param = dbManager.CreateParameter("@" + spalten[i]);
                        ret.Parameters.Add(param);
                    }
                }

                sql = update + setExpr;
                // The WHERE clause is added only for the exact spelling "Id"; a list with "ID" or
                // "id" gives an update without a filter.
                if (spalten.Contains("Id"))
                {
                    sql += " WHERE Id = @Original_Id";
                    DbParameter param = dbManager.CreateParameter("@Original_Id");
                    ret.Parameters.Add(param);
                }

                ret.CommandText = sql;
                updateCommands[keyString] = ret;
            }

            ret.Transaction = transaction;
            return ret;
        }

        /// <summary>
        /// Ermittelt den DELETE command für die angegebene Tabelle 
        /// und öffnet dabei automatisch die Transaktion
        /// </summary>
        /// <param name="table">Tabelle</param>
        /// <returns>The <see cref="DbCommand">SqlCommand</see> die die Datensätze löscht.</returns>
        public DbCommand GetDeleteCommand(string table)
        {
            hasChanged = true;
            DbCommand result;
            if (!deleteCommands.TryGetValue(table, out result))
            {
                List<string> keys = new List<string>(GetColumnNames(table).Values);
                // Tables with OID are deleted by Id, through the @Original_Id parameter.
                if (keys.Contains("OID"))
                {
                    result = connection.CreateCommand();
                    result.CommandText = "DELETE FROM " + table + " WHERE Id = @Original_Id";

                    DbParameter param = dbManager.CreateParameter("@Original_Id");
                    result.Parameters.Add(param);
                }
                else
                {
                    string strSelect = "select * from " + table;
                    result = dbManager.CreateDeleteCommand(connection, transaction, strSelect);
                }
                deleteCommands[table] = result;
            }

            result.Transaction = transaction;
            return result;
        }

        public DataTable GetTable(string tabelle, string key, object keyValue)
        {
            // Only the key value is a parameter; the table and column names go straight into the
            // SQL.
            string strSql = "select * from " + tabelle + " WHERE " + key + " = @value";
            DbCommand command = NewCommand(strSql);
            DbParameter param = dbManager.CreateParameter("@value", keyValue);
            command.Parameters.Add(param);
            DbDataReader reader = command.ExecuteReader();
            DataTable result = new DataTable(tabelle);
            result.Load(reader);
            reader.Close();
            return result;
        }

        public DataTable GetTable(string tabelle)
        {
            DataTable result = new DataTable(tabelle);
            try
            {
                DbDataReader reader = ReadTable(tabelle);
                result.Load(reader);
                reader.Close();
            }
            catch (EvdaniaDatabaseException)
            {
                throw;
            }
            catch (Exception exc)
            {
                throw new EvdaniaDatabaseException(String.Format(Resources.FehlerTabelleLesen, tabelle, exc.Message), exc);
            }
            return result;
        }

        public DbDataReader Read(string strSQL)
        {
            DbCommand command = NewCommand(strSQL);
            return command.ExecuteReader();
        }

        public DataTable GetDataTable(string tablename)
        {
            string sqlSelect = "SELECT * FROM " + tablename;
            DbCommand selectCommand = NewCommand(sqlSelect);
            DbDataAdapter adapter = dbManager.GetDbDataAdapter(selectCommand);
            DataTable table = new DataTable(tablename);
            adapter.Fill(table);
            return table;
        }

        public bool UpdateTable(DataTable table, string tablename)
        {
            // The table is renamed to the target table, the changes are written with the cached
            // update command, and then committed.
            table.TableName = tablename;
            string sqlSelect = "SELECT * FROM " + table.TableName;
            DbCommand selectCommand = NewCommand(sqlSelect);
            DbDataAdapter adapter = dbManager.GetDbDataAdapter(selectCommand);
            DbCommand updateCommand = GetUpdateCommand(tablename);
            adapter.UpdateCommand = updateCommand;
            adapter.Update(table);
            Commit();
            return true;
        }

        /// <summary>
        /// Holt die Tabelle mit allen Spalten, die das selectStatement liefert.
        /// </summary>
        /// <param name="selectStatement">Das Statement, um die Tabelle zu bekommen. Die
        /// Klasse TableDefinitions enthält einige Statements als Konstanten (vor allem
        /// die original vorgegebenen Regeln).
        /// </param>
        /// <returns>as the rule</returns>
        public DataTable GetTableBySQL(string selectStatement)
        {
            DbCommand cmd = NewCommand(selectStatement);
            DataTable table = new DataTable(cmd.CommandText);
            DbDataAdapter adapter = dbManager.GetDbDataAdapter(cmd);
            adapter.Fill(table);
            adapter.Dispose();
            return table;
        }

        /// <summary>
        /// Holt die Hierarchie-Daten des angegebenen Daten Views.
        /// HINWEIS: Ein Datasatz eines Views dessen Kind Datensätze die wir betrachten wollen.
        /// </summary>
        /// <returns>dataset term data of the hierarchy view</returns>
        public DataSet GetHierarchieDataset(string masterView, string masterJoinColumn,
            string detailView, string detailJoinColumn)
        {
            DataSet result = new DataSet();
            string sql =
                "SELECT " + detailView + ".* FROM " + detailView +
                " INNER JOIN " + masterView + " ON " + detailView + "." + detailJoinColumn + " = " +
                masterView + "." + masterJoinColumn;
            DataTable masterTable = GetTable(masterView);
            masterTable.TableName = masterView;
            DataTable detailTable = GetTableBySQL(sql);
            detailTable.TableName = detailView;

            result.Tables.Add(masterTable);
            result.Tables.Add(detailTable);
            DataColumn masterColumn = masterTable.Columns[masterJoinColumn];
            DataColumn detailColumn = detailTable.Columns[detailJoinColumn];

            DataRelation relation = new DataRelation("Relation", masterColumn, detailColumn);
            result.Relations.Add(relation);
            return result;
        }

        public DataTable GetMasterDetailTable(string masterView, string masterJoinColumn,
            string detailView, string detailJoinColumn, string detailMergeColumn, string mergeView,
            string mergeKey)
        {
            // First read merge keys
            List<string> listMergeKeyValues = new List<string>();

            // The merge keys are read sorted, which fixes the order of the detail columns and of
            // their slots in each result row.
            string mergeSql = "SELECT " + mergeKey + " FROM " + mergeView + " ORDER BY " + mergeKey;
            DbDataReader dataReader = ReadSelect(mergeSql);
            // ReadSelect returns null when a query fails for a reason other than a dropped view,
            // so a missing merge view ends the method with null.
            if (dataReader == null)
            {
                return null;
            }
            while (dataReader.Read())
            {
                listMergeKeyValues.Add(dataReader.GetString(0));
            }
            dataReader.Close();

            // Without merge keys there are no detail columns to spread out, so the plain master
            // view is returned.
            if (listMergeKeyValues.Count == 0) //no merge, only masterView!
            {
                return GetDataTable(masterView);
            }

            //Werte der MergeSpalte:
            Debug.Print("Merge-Spalten-Werte: " + listMergeKeyValues.Select(s => s.ToString()).Aggregate((s1, s2) => s1 + ", " + s2));

            // Then read master table
            string masterSql = "SELECT * FROM " + masterView;
            dataReader = ReadSelect(masterSql);
            DataTable masterSchemaTable = dataReader.GetSchemaTable();
            DataTable ret = new DataTable();
            int masterJoinIdx = -1;
            int i = 0;
            int iMasterColumns = 0;
            foreach (DataRow row in masterSchemaTable.Rows)
            {
                DataColumn dc = new DataColumn(row["ColumnName"].ToString(), (Type)row["DataType"]);
                ret.Columns.Add(dc);
                if (masterJoinColumn.Equals(dc.ColumnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    masterJoinIdx = i;
                }
                i++;
            }
            iMasterColumns = i;

            dataReader.Close();
            // If the master join column is not found, the method returns null instead of building
            // a table that cannot be joined.
            if (masterJoinIdx == -1) //not found
            {
                return null;
            }

            // Then read detail table
            string detailSql = "SELECT * FROM " + detailView;
            dataReader = ReadSelect(detailSql);
            DataTable detailSchemaTable = dataReader.GetSchemaTable();
            int detailJoinIdx = -1;
            int mergeIdx = -1;
            // The counter starts at -1 because it is incremented at the top of the loop, so the
            // first schema row has index 0.
            i = -1;
            string strSelect = detailView + "." + detailMergeColumn;
            int iDetailColDataLength = 0;
            foreach (DataRow row in detailSchemaTable.Rows)
            {
                i++;

                string name = row["ColumnName"].ToString();
                if (name.Equals(detailJoinColumn, StringComparison.CurrentCultureIgnoreCase))
                {
                    detailJoinIdx = i;
                }
                else if (name.Equals(detailMergeColumn, StringComparison.CurrentCultureIgnoreCase))
                {
                    mergeIdx = i;
                }
                else
                {
                    // Only columns other than the join and merge columns are copied; they follow
                    // the merge column in the join select, in schema order.
                    strSelect += ", " + detailView + "." + name;

                    iDetailColDataLength++;
                    foreach (var oneMergeKeyValue in listMergeKeyValues)
                    {
                        // One result column is added per merge key and detail column, named by
                        // merge key, underscore and column name. Keys "A" and "B" with detail
                        // column "Wert" give "A_Wert" and "B_Wert".
                        DataColumn dc = new DataColumn(oneMergeKeyValue + "_" + name, (Type)row["DataType"]);
                        ret.Columns.Add(dc);
                    }
                }
            }
            dataReader.Close();
            // Both the detail join column and the merge column must exist; otherwise the method
            // returns null.
            if ((mergeIdx == -1) || (detailJoinIdx == -1)) //not found
            {
                return null;
            }

            // Now read join of master detail table and compile data table
            string joinSql = "SELECT " + masterView + ".*, " + strSelect + " FROM " + masterView +
                " INNER JOIN " + detailView +
                " ON " + masterView + "." + masterJoinColumn + " = " + detailView + "." + detailJoinColumn +
                " ORDER BY " + masterView + "." + masterJoinColumn + "," + detailView + "." + detailMergeColumn;

            dataReader = ReadSelect(joinSql);

            int mergeKeyIndex = GetColumnIdxFromSchema(dataReader, detailMergeColumn);
            string lastFilter = "";
            DataRow retRow = null;
            int i1 = 0;
            int mrgCnt = listMergeKeyValues.Count;

            // Compile joined table. Iterate all record of Master/Detail join and 
            // create a new record in the result data table

            List<Tuple<string, string>> listChecker = new List<Tuple<string, string>>();
            while (dataReader.Read())
            {
                string masterJoin = dataReader.GetValue(masterJoinIdx).ToString();
                // If the merge column is not found in the join result, the merge value stays null
                // and every row counts as new.
                string mergeVal = mergeKeyIndex == -1 ? null : dataReader.GetValue(mergeKeyIndex).ToString();
                Tuple<string, string> readVal = new Tuple<string, string>(masterJoin, mergeVal);
                // A repeated pair of master key and merge value is skipped so a duplicate join row
                // cannot shift later values into the wrong merge slot. Rows with an empty merge
                // value are never treated as duplicates.
                if (!string.IsNullOrEmpty(readVal.Item2) && listChecker.Contains(readVal))
                {
                    continue;
                }

                listChecker.Add(readVal);

                // The join is ordered by the master join column, so a change of this value marks
                // the start of a new master row; the first row never matches the empty start value
                // unless the join value itself is empty.
                if (masterJoin != lastFilter)
                {
                    retRow = ret.NewRow();
                    ret.Rows.Add(retRow);
                    for (int v = 0; v < iMasterColumns; v++)
                    {
                        retRow[v] = dataReader.GetValue(v);
                    }

                    i1 = 0;
                    lastFilter = masterJoin;
                }
                if (mergeVal != null)
                {
                    i1 = listMergeKeyValues.IndexOf(mergeVal);
                    if (i1 < 0)
                    {
                        continue;
                    }
                }
                for (int j = 0; j < iDetailColDataLength; j++)
                {
                    // Each master row holds, per detail column j, one slot for every merge key in
                    // turn, so the slot is iMasterColumns + j * mrgCnt + i1, where i1 is the
                    // position of the row's merge value among the merge keys. With 3 master
                    // columns and 2 merge keys, detail column 1 for the second merge key lands at
                    // 3 + 1*2 + 1 = 6. The
                    // source index skips the join and merge columns, so it relies on both sitting
                    // at the front of strSelect.
                    retRow[i1 + iMasterColumns + j * mrgCnt] = dataReader.GetValue(j + iMasterColumns + 1);
                }
                i1++;
            }

            dataReader.Close();

            return ret;
        }

        //Funktion liefert den Index der Spalte 'columnName' 
        //Wenn die Spalte nicht gefunden wird, wird -1 geliefert
        private int GetColumnIdxFromSchema(DbDataReader dataReader, string columnName)
        {
            var indexReader = -1;

            var schemaTableReader = dataReader.GetSchemaTable();
            for (var i = 0; i < schemaTableReader.Rows.Count; i++)
            {
                var item = schemaTableReader.Rows[i]["ColumnName"];
                if (item.ToString().Equals(columnName, StringComparison.CurrentCultureIgnoreCase))
                {
                    indexReader = i;
                    break;
                }
            }
            return indexReader;
        }

        /// <summary>
        /// Löscht alle Datensätze in einer Tabelle
        /// (verwendet werden sollte aber die gleichnamige Methode in SQLDatabase.)
        /// </summary>
        /// <param name="tabelle">Tabellenname</param>
        public void ClearTable(string tabelle)
        {
            string sql = "delete from " + tabelle;
            DbCommand command = NewCommand(sql);
            command.ExecuteNonQuery();
            hasChanged = true;
        }

        public void Commit()
        {
            if (transaction != null)
            {
                transaction.Commit();
                transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
            }
        }

        public void Rollback()
        {
            transaction.Rollback();
            transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
        }

        string m_SchemaFileName;

        bool m_CreateSchemaFile;

        StreamWriter m_SchemaFile = null;

        /// <summary>
        /// Schließt Connection und Transaktion und hebt das Lock auf.
        /// </summary>
        public void Close()
        {
            // The schema file stays open across all CreateTable calls and is closed only here.
            if (m_CreateSchemaFile && m_SchemaFile != null)
            {
                m_SchemaFile.Close();
                m_SchemaFile.Dispose();
                m_SchemaFile = null;
            }

            if (this.connection != null)
            {
                // The next id is saved while the connection is still open, because the helper
                // writes through this database.
                if (updateHelper != null)
                {
                    updateHelper.SaveNextId();
                    updateHelper = null;
                }
                // The cached commands are bound to this connection and transaction, so they are
                // dropped before the connection goes away.
                insertCommands.Clear();
                updateCommands.Clear();
                deleteCommands.Clear();
                fillByIdCommands.Clear();

                // An open transaction is rolled back, so anything not committed before Close is
                // lost.
                if (this.transaction != null)
                {
                    if (this.transaction.Connection != null && this.transaction.Connection.State != System.Data.ConnectionState.Closed)
                    {
                        this.transaction.Rollback();
                    }
                    this.transaction.Dispose();
                    this.transaction = null;
                }
                this.connection.Close();
                dbManager.CloseConnection(connection);
                connection.Dispose();

                // Wait some time and clear pool, that the copy function to netshare may work
                dbManager.ClearPool();

                // With a working copy, the changes are written first to a ".saving" file beside
                // the original and then renamed over it, so a failed copy leaves the original
                // untouched. Unchanged copies are only deleted.
                if (kopie)
                {
                    if (hasChanged)
                    {
                        string tempFileName = m_DatabaseName + ".saving";
                        NativeFileOperations.CopyFileWithRetry(tempFile, tempFileName);
                        NativeFileOperations.ReplaceFileByRename(tempFileName, m_DatabaseName);
                    }
                    // The temp file is deleted afterwards; an IOException here is ignored, so a
                    // locked temp file can remain but does not stop the close.
                    try
                    {
                        File.Delete(tempFile);
                    }
                    catch (IOException)
                    { }
                }

                connection = null;
            }

            // The cached index and view lists belong to the closed database and are reloaded on
            // the next access.
            listIndex = null;
            listView = null;
            ReleaseLock();
        }

        DatabaseLock myLock;

        bool withLock;

        private HashSet<string> listIndex = null;
        private List<string> listView = null;
        private UpdateHelper updateHelper = null;
        private readonly IDatenbank dbManager;

        /// <summary>
        /// Gibt die Datei nach Abschluss der Arbeit wieder frei.
        /// </summary>
        public void ReleaseLock()
        {
            if (myLock != null)
            {
                myLock.Release();
                myLock = null;
            }
        }

        /// <summary>
        /// Belegt die Datei zur Verhinderung des gleichzeitigen Zugriffs.
        /// </summary>
        public void SetLock()
        {
            myLock = new DatabaseLock(m_DatabaseName);
            if (!myLock.Set())
            {
                throw new EvdaniaDatabaseException(myLock.GetMessage(), 17);
            }
        }

        /// <summary>
        /// Aendern eines Datatypes von Integer auf Blob
        /// </summary>
        /// <typeparam name="DBAttributeTyp"></typeparam>
        /// <param name="propInfo">Property</param>
        /// <param name="rowColumnSchema">Zu veraendernden Zeilen</param>
        public void ChangeIntToBlob<DBAttributeTyp>(PropertyInfo propInfo, DataRow rowColumnSchema)
            where DBAttributeTyp : DBAttribute
        {
            // Index 4 of the schema row is read as the data type name; only Bitmap properties
            // stored as "integer" are changed.
            if (propInfo.PropertyType == typeof(Bitmap) && rowColumnSchema[4].ToString() == "integer")
            {
                string sTableName = (string)rowColumnSchema["TABLE_NAME"];
                // The column is dropped and added again, so its old values are lost.
                string sql = "ALTER TABLE " + sTableName + " DROP " + propInfo.Name;
                ExecuteDirectNonQuery(sql);

                foreach (var attribute in propInfo.GetCustomAttributes(typeof(DBAttributeTyp), false))
                {
                    DBAttributeTyp attr = attribute as DBAttributeTyp;
                    string typeName;
                    bool nullable;
                    string datatype, defaultValue;

                    PrepareColumn(propInfo, attr, out typeName, out nullable,
                        out datatype, out defaultValue, DbManagerType);

                    sql = "ALTER TABLE " + sTableName + " ADD " + propInfo.Name + " " + datatype;
                    if (!nullable)
                    {
                        sql += " NOT NULL";
                        // Defaults are added only for SQLite, where a NOT NULL column added to a
                        // table with rows needs one.
                        if (DbManagerType == EnumDbManagerType.Sqlite)
                        {
                            if (defaultValue != null)
                            {
                                sql += " DEFAULT " + defaultValue;
                            }
                        }
                    }
                    ExecuteDirectNonQuery(sql);

                    Commit();
                }
            }
        }

        /// <summary>
        /// Prueft auf Vorhandenseein einer Tabelle
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public bool CheckTableExists(string tableName)
        {
            object result = ReadSingleValueParameter("SELECT count(*) FROM sqlite_master WHERE type='table' AND name = @par COLLATE NOCASE", tableName ?? string.Empty);
            int? count = result == null ? null : Convert.ToInt32(result);
            // A null count compares as false, so a missing result means the table does not exist.
            return count > 0;
        }

        /// <summary>
        /// Prueft auf Aenderung der Stringlaenge und gegebenfalls Erweiterung
        /// </summary>
        /// <typeparam name="DBAttributeTyp"></typeparam>
        /// <param name="propInfo">Property</param>
        /// <param name="rowColumnSchema">Zu veraendernden Zeilen</param>
        public void CheckExtendColumnStringSize<DBAttributeTyp>(PropertyInfo propInfo, DataRow rowColumnSchema)
            where DBAttributeTyp : DBAttribute
        {
            if (propInfo.PropertyType == typeof(string))
            {
                foreach (var attribute in propInfo.GetCustomAttributes(typeof(DBAttributeTyp), false))
                {
                    DBAttributeTyp attr = attribute as DBAttributeTyp;
                    // For SQLite the method returns at the first attribute, because no string
                    // length is written in SQLite column types.
                    if (dbManager.DatabaseType == EnumDbManagerType.Sqlite)
                    {
                        //Sqlite ist aktuell nicht erforderlich, da die Stringlaenge im generierten Skript derzeit keine Angabe enthaelt
                        //Bei Bedarf muesste das so angepasst werden wie derzeit bei den evtl anderen DBType (z.B. Firebird)
                        return;
                    }

                    // Only growth is handled; a shorter attribute length leaves the column as it
                    // is.
                    if (attr.StringLaenge > Convert.ToInt32(rowColumnSchema["COLUMN_SIZE"]))
                    {
                        string typeName;
                        bool nullable;
                        string datatype, defaultValue;
                        string sTableName = (string)rowColumnSchema["TABLE_NAME"];
                        PrepareColumn(propInfo, attr, out typeName, out nullable,
                            out datatype, out defaultValue, DbManagerType);
                        string sql = "ALTER TABLE " + sTableName + " ALTER COLUMN " + propInfo.Name + " TYPE " + datatype;
                        if (!nullable)
                        {
                            sql += " NOT NULL";
                            if (DbManagerType == EnumDbManagerType.Sqlite)
                            {
                                if (defaultValue != null)
                                {
                                    sql += " DEFAULT " + defaultValue;
                                }
                            }
                        }
                        ExecuteDirectNonQuery(sql);

                        Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Legt eine Spalte an. 
        /// Keine Transaktion !
        /// </summary>
        /// <typeparam name="DBAttributeTyp">Typ des Attributes</typeparam>
        /// <param name="propInfo">Property</param>
        /// <param name="tabelle">Tabelle</param>
        public void AddColumn<DBAttributeTyp>(PropertyInfo propInfo, string tabelle)
            where DBAttributeTyp : DBAttribute
        {
            foreach (var attribute in propInfo.GetCustomAttributes(typeof(DBAttributeTyp), false))
            {
                DBAttributeTyp attr = attribute as DBAttributeTyp;
                string typeName;
                bool nullable;
                string datatype, defaultValue;

                PrepareColumn(propInfo, attr, out typeName, out nullable,
                    out datatype, out defaultValue, DbManagerType);

                string sql = string.Empty;
                // SpatiaLite geometry columns are made with AddGeometryColumn with SRID -1, XY
                // dimension and nullable, not with ALTER TABLE.
                if (DbManagerType == EnumDbManagerType.Sqlite && IsSpatiaLiteGeom(propInfo.PropertyType.FullName))
                {
                    sql = "SELECT AddGeometryColumn('" + tabelle + "', '" + propInfo.Name + "', -1, '" 
                        + MapNTSToSpatiaLiteTypeName(propInfo.PropertyType.FullName) + "', 2, 0);";
                }
                else
                {
                    sql = "ALTER TABLE " + tabelle + " ADD " + propInfo.Name + " " + datatype;
                    if (!nullable)
                    {
                        sql += " NOT NULL";
                        if (DbManagerType == EnumDbManagerType.Sqlite)
                        {
                            if (defaultValue != null)
                            {
                                sql += " DEFAULT " + defaultValue;
                            }
                        }
                    }
                }                

                ExecuteDirectNonQuery(sql);
            }
        }

        private bool IsSpatiaLiteGeom(string propertyTypeName)
        {
            if (propertyTypeName == "NetTopologySuite.Geometries.Point" 
                || propertyTypeName == "NetTopologySuite.Geometries.LineString"
                || propertyTypeName == "NetTopologySuite.Geometries.MultiPolygon")
            {
                return true;
            }
            return false;
        }

        private string MapNTSToSpatiaLiteTypeName(string propertyTypeName)
        {
            if (propertyTypeName == "NetTopologySuite.Geometries.Point")
            {
                return "POINT";
            }
            else if (propertyTypeName == "NetTopologySuite.Geometries.LineString")
            {
                return "LINESTRING";
            }
            else if (propertyTypeName == "NetTopologySuite.Geometries.MultiPolygon")
            {
                return "MULTIPOLYGON";
            }
            // Any type other than the three geometry types gives an empty name; callers pass only
            // types that IsSpatiaLiteGeom accepts.
            return string.Empty;
        }

        /// <summary>
        /// Der Typname, den die Spalte bekommt: der Hinweis des Attributs; nennt er keinen Typ (sondern etwa die
        /// Eigenschaft, wie DBModel("Haltung", 30, false, true)), bestimmt bei Text, Zahl und Wahrheitswert der Typ der
        /// Eigenschaft die Spalte, bei einer Referenz die Id des Objekts.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> Typnamen = new System.Collections.Generic.HashSet<string>
        {
            "double", "int", "int?", "long", "long?", "short", "bool", "byte", "byte?", "string", "DateTime", "TimeSpan",
            "Polygon", "MultiPolygon", "LineString", "Bitmap"
        };

        private static string SpaltenHinweis(PropertyInfo propInfo, string hinweis)
        {
            if (hinweis != null && (Typnamen.Contains(hinweis) || hinweis.StartsWith("List<") || hinweis.EndsWith("[]")))
                return hinweis;
            Type typ = propInfo.PropertyType;
            if (typ == typeof(string)) return "string";
            if (typ == typeof(double)) return "double";
            if (typ == typeof(double?)) return "double";
            if (typ == typeof(int)) return "int";
            if (typ == typeof(int?)) return "int?";
            if (typ == typeof(bool) || typ == typeof(bool?)) return "bool";
            if (typ == typeof(DateTime) || typ == typeof(DateTime?)) return "DateTime";
            // Eine Referenz auf ein anderes Objekt, deren Attribut nur ihren Namen nennt (DBModel("HaltungRef", false, false)), speichert dessen Id.
            if (hinweis == propInfo.Name && typ.IsClass) return "int?";
            return hinweis;
        }

        /// <summary>
        /// Nullable value types turn into their base type name and are nullable; non-nullable
        /// numbers, bools and enums get a default of zero or false. The manager's GetColumnType
        /// decides the final SQL type and may change the nullable flag.
        /// </summary>
        private static void PrepareColumn<DBAttributeTyp>(PropertyInfo propInfo, DBAttributeTyp attr,
            out string typeName, out bool nullable,
            out string datatype, out string defaultValue, EnumDbManagerType dbManagerType)
            where DBAttributeTyp : DBAttribute
        {
            typeName = propInfo.PropertyType.Name;
            nullable = false;
            defaultValue = null;
            if (propInfo.PropertyType == typeof(bool?))
            {
                typeName = "bool";
                nullable = true;
            }
            else if (propInfo.PropertyType == typeof(double?))
            {
                typeName = "double";
                nullable = true;
            }
            else if (propInfo.PropertyType == typeof(int?))
            {
                typeName = "int";
                nullable = true;
            }
            else if (propInfo.PropertyType == typeof(long?))
            {
                typeName = "long";
                nullable = true;
            }
            else if (propInfo.PropertyType == typeof(short?))
            {
                typeName = "short";
                nullable = true;
            }
            else if (propInfo.PropertyType == typeof(byte?))
            {
                typeName = "byte";
                nullable = true;
            }
            else if (propInfo.PropertyType == typeof(bool))
            {
                defaultValue = "false";
            }
            else if (propInfo.PropertyType == typeof(double))
            {
                defaultValue = "0.0";
            }
            else if (propInfo.PropertyType == typeof(int))
            {
                defaultValue = "0";
            }
            else if (propInfo.PropertyType == typeof(long))
            {
                defaultValue = "0";
            }
            else if (propInfo.PropertyType == typeof(short))
            {
                defaultValue = "0";
            }
            else if (propInfo.PropertyType == typeof(byte))
            {
                defaultValue = "0";
            }
            else if (propInfo.PropertyType.IsEnum)
            {
                defaultValue = "0";
            }
            // The hint "int?" or "long?" marks the type name as nullable in the comment even for a
            // non-nullable property, but does not change the nullable flag itself.
            if (nullable || attr.Hinweis == "int?" || attr.Hinweis == "long?")
            {
                typeName += " (NULL) ";
            }

            Debug.WriteLine($"Spalte: {propInfo.Name}");

            // A new manager is built for the given type, so the static schema export can work
            // without an open database.
            datatype = CreateDbManager(dbManagerType).GetColumnType(SpaltenHinweis(propInfo, attr.Hinweis), attr.StringLaenge, ref nullable);

            Debug.WriteLine("nullable: " + nullable);
            Debug.WriteLine("datatype: " + datatype);
        }

        /// <summary>
        /// Anlegen einer Tabelle auf Basis der Attribute der übergebenen Klasse
        /// </summary>
        /// <typeparam name="DBAttributeTyp">Typ des Attributes</typeparam>
        /// <param name="typ">Klasse</param>
        /// <param name="tabelle">Tabellenname</param>
        /// <param name="createPrimaryKey">Anlage PrimaryKey</param>
        public void CreateTable<DBAttributeTyp>(Type typ, string tabelle, bool createPrimaryKey)
            where DBAttributeTyp : DBAttribute
        {
            StringBuilder sql = new StringBuilder();
            object[] attributes = typ.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes != null && attributes.Any())
            {
                DescriptionAttribute descattr =
                    attributes.First() as DescriptionAttribute;
                if (descattr.Description.Trim().Length > 0)
                {
                    sql.Append("/* ");
                    sql.Append(descattr.Description.Trim());
                    sql.Append(" */\r\n");
                }
            }
            sql.AppendFormat("CREATE TABLE {0} (\r\n", tabelle);
            bool first = true;

            bool hasId = false;

            var spatialiteGeoms = new List<PropertyInfo>();

            foreach (var propInfo in typ.GetProperties())
            {
                foreach (var attribute in propInfo.GetCustomAttributes(typeof(DBAttributeTyp), false))
                {
                    // Geometry columns are kept back and added after the table exists, because
                    // AddGeometryColumn needs the table to be in place.
                    if (IsSpatiaLiteGeom(propInfo.PropertyType.FullName))
                    {
                        // Spatialite-Geometry-Spalten dürfen erst nach der Angabe eines Bezugssystems
                        // erzeugt werden, ansonsten funktioniert die Funktion zur Erzeugung der 
                        // Tabellenspalte nicht.
                        // Speichern der Spalte, diese wird in einem nachgelagerten Schritt mit 
                        // Angabe des Bezugssystems angelegt.
                        spatialiteGeoms.Add(propInfo);
                        continue;
                    }

                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        sql.Append(",\r\n");
                    }
                    DBAttributeTyp attr = attribute as DBAttributeTyp;
                    string typeName;
                    bool nullable;
                    string datatype, defaultValue;

                    PrepareColumn(propInfo, attr, out typeName, out nullable,
                        out datatype, out defaultValue, DbManagerType);

                    string comment = typeName + (propInfo.PropertyType.IsEnum ? " (Enum)" : "") + " : ";
                    object[] desc = propInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);
                    if (desc != null && desc.Any())
                    {
                        DescriptionAttribute descAttr = desc.First() as DescriptionAttribute;
                        comment += "\t" + descAttr.Description.Trim();
                    }

                    object[] unit = propInfo.GetCustomAttributes(typeof(UnitAttribute), false);
                    if (unit != null && unit.Any())
                    {
                        UnitAttribute unitAttr = unit.First() as UnitAttribute;
                        comment += "  ";
                        comment += "(Einheit: '";
                        comment += unitAttr.Text.Trim();
                        comment += "'  ";
                        comment += unitAttr.Description.Trim();
                        comment += ")";
                    }

                    if (comment.Length > 0)
                    {
                        sql.Append("\t\t/* ");
                        sql.Append(comment);
                        sql.Append(" */\r\n");
                    }

                    sql.Append("\t");
                    sql.Append(propInfo.Name);
                    sql.Append(" ");
                    sql.Append(datatype);
                    // The Id column never gets NOT NULL; on Firebird it becomes the primary key.
                    if (propInfo.Name == "Id")
                    {
                        hasId = true;
                        if (createPrimaryKey && DbManagerType == EnumDbManagerType.Firebird)
                        {
                            sql.Append(" PRIMARY KEY");
                        }
                    }
                    else if (!nullable)
                    {
                        sql.Append(" NOT NULL ");
                        if (DbManagerType == EnumDbManagerType.Sqlite)
                        {
                            if (defaultValue != null)
                            {
                                sql.Append(" DEFAULT " + defaultValue);
                            }
                        }
                    }
                    // Only the first matching attribute of a property makes a column.
                    break;
                }
            }

            // On SQLite the key is a separate OID auto-increment column, and Id gets an ordinary
            // index below.
            if (DbManagerType == EnumDbManagerType.Sqlite & createPrimaryKey)
            {
                sql.Append(",\r\n OID INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL");
            }
            sql.Append("\r\n)");

            if (m_CreateSchemaFile)
            {
                if (m_SchemaFile == null)
                {
                    try
                    {
                        m_SchemaFile = File.CreateText(m_SchemaFileName);

                        String title = "Datenbank";
                        // The title follows the attribute type; when the second check also
                        // matches, it wins over the first.
                        if (typeof(DBAttributeTyp) == typeof(DBModelAttribute))
                        {
                            title = "Modelldatenbank";
                        }
                        if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                        {
                            title = "Ergebnisdatenbank";
                        }

                        m_SchemaFile.WriteLine("Schemabeschreibung der " + title);
                        m_SchemaFile.WriteLine("Stand: " + DateTime.Now);
                        m_SchemaFile.WriteLine();
                        m_SchemaFile.WriteLine();
                    }
                    catch (Exception)
                    {
                        // If the schema file cannot be created, schema writing is turned off for
                        // the rest of this open database.
                        m_CreateSchemaFile = false;
                    }
                }


                if (m_CreateSchemaFile)
                {
                    m_SchemaFile.Write(sql);
                    m_SchemaFile.WriteLine(";");
                    m_SchemaFile.WriteLine();
                    m_SchemaFile.WriteLine();
                }
            }

            ExecuteDirectNonQuery(sql.ToString());
            if (DbManagerType == EnumDbManagerType.Sqlite & hasId)
            {
                ExecuteDirectNonQuery("CREATE INDEX " + tabelle + "_Id ON " + tabelle + " (Id)");
            }

            foreach (var spatialiteGeom in spatialiteGeoms)
            {
                this.AddColumn<DBAttributeTyp>(spatialiteGeom, tabelle);
            }
        }

        /// <summary>
        /// Legt im vorhandenen Tabellen Element für eine Datenbankschema die XSD-
        /// Elemente an.
        /// </summary>
        /// <typeparam name="DBAttributeTyp">Attribut-Typ</typeparam>
        /// <param name="typ">Klasse</param>
        /// <param name="createPrimaryKey">Anlage PrimaryKey</param>
        /// <param name="tableElement">XML Tabellen Element</param>
        public static void CreateTableSchema<DBAttributeTyp>(Type typ, bool createPrimaryKey, XmlElement tableElement)
            where DBAttributeTyp : DBAttribute
        {
            XmlDocument doc = tableElement.OwnerDocument;
            XmlElement fieldsElement = doc.CreateElement("Fields");
            // Properties (einschließlich Vererbung) holen
            var propifs = typ.GetProperties();

            // The fields are sorted by property name; a name that appears twice throws in Add.
            SortedDictionary<string, XmlElement> fieldElements = new SortedDictionary<string, XmlElement>();
            foreach (var propInfo in propifs)
            {
                object[] attrs = propInfo.GetCustomAttributes(typeof(DBAttributeTyp), false);
                for (int i = 0; i < attrs.Length; i++)
                {
                    DBAttributeTyp attr = attrs[i] as DBAttributeTyp;
                    string typeName;
                    bool nullable;
                    string datatype, defaultValue;

                    PrepareColumn(propInfo, attr, out typeName, out nullable,
                        out datatype, out defaultValue, DefaultDbManagerType);

                    object[] desc = propInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);

                    XmlElement fElement = doc.CreateElement("Field");

                    XmlElement nameElement = doc.CreateElement("Name");
                    nameElement.InnerText = propInfo.Name;
                    fElement.AppendChild(nameElement);

                    XmlElement typeElement = doc.CreateElement("Type");
                    // Any casing of "ID" gets PRIMARY KEY here, while CreateTable only checks
                    // "Id".
                    typeElement.InnerText = datatype
                        + (((propInfo.Name.ToUpper() == "ID") & createPrimaryKey) ? " PRIMARY KEY" : "");
                    fElement.AppendChild(typeElement);

                    XmlElement nullableElement = doc.CreateElement("IsNullable");
                    nullableElement.InnerText = nullable ? "True" : "False";
                    fElement.AppendChild(nullableElement);

                    fieldElements.Add(propInfo.Name, fElement);

                    break;
                }
            }

            foreach (var fe in fieldElements)
            {
                fieldsElement.AppendChild(fe.Value);
            }
            tableElement.AppendChild(fieldsElement);
        }

        /// <summary>
        /// Aendert das Null-Flag eines Feldes pruefen
        /// </summary>
        /// <param name="table">Tabelle</param>
        /// <param name="column">Spalte</param>
        public void SetColumnNull(string table, string column)
        {
            string sql = dbManager.GetSQL4SetColumnNull(table, column);
            if (!string.IsNullOrEmpty(sql))
            {
                ExecuteDirectNonQuery(sql);
            }
        }

        /// <summary>
        /// The index list is read once per open database and updated by CreateIndex and
        /// DeleteIndex.
        /// </summary>
        private HashSet<string> ListIndex
        {
            get
            {
                if (listIndex == null)
                {
                    listIndex = new HashSet<string>();

                    var select = dbManager.GetIndexListSelect();
                    DbDataReader r = ReadSelect(select);
                    while (r.Read())
                    {
                        listIndex.Add(r.GetString(0).Trim());
                    }
                    r.Close();
                }
                return listIndex;
            }
        }

        /// <summary>
        /// Legt einen Datenbank-Index an, falls in der Datenbank bisher nicht vorhanden
        /// </summary>
        /// <param name="indexName">Indexname eindeutig (bei Tabellen a.n. Tabellenname!)</param>
        /// <param name="tabelle">Tabelle</param>
        /// <param name="spalten">Spalten im Index (mit ',' trennen)</param>
        /// <param name="primaryKey">Primarykey ?</param>
        public void CreateIndex(string indexName, string tabelle, string spalten, bool primaryKey)
        {
            // An index already in the cached list is skipped, so a second call with the same name
            // does nothing.
            if (!ListIndex.Contains(indexName))
            {
                string sql;
                if (primaryKey)
                {
                    sql = "ALTER TABLE " + tabelle + " ADD CONSTRAINT " + indexName + " PRIMARY KEY (" + spalten + ")";
                }
                else
                {
                    sql = "CREATE INDEX " + indexName + " ON " + tabelle + "(" + spalten + ")";
                }
                ExecuteDirectNonQuery(sql);
                // Wichtig: insbesondere für die Datenbank.geändert=true
                // denn die ListIndex wird im Pgmnet als statisch geladen, also im gleichen Progr-Durchlauf
                // kann es zu Index-Dopplungen kommen, wenn das Datenbank-änderung-Interpretationsverfahren
                // nicht funktioniert!
                Commit();
                HasChanged = true;
                ListIndex.Add(indexName);
            }
        }

        /// <summary>
        /// Löscht einen vorhanden Datenbank-Index (muss also vorher geprüft werden!)
        /// </summary>
        /// <param name="indexName">Indexname eindeutig (bei Tabellen a.n. Tabellenname!)</param>
        /// <param name="tabelle">Tabelle</param>
        /// <param name="spalten">Spalten im Index (mit ',' trennen)</param>
        /// <param name="primaryKey">Primarykey ?</param>
        public void DeleteIndex(string indexName, string tabelle, string spalten, bool primaryKey)
        {
            if (ListIndex.Contains(indexName))
            {
                string sql;
                if (primaryKey)
                {
                    sql = "ALTER TABLE " + tabelle + " DROP CONSTRAINT " + indexName;
                }
                else
                {
                    sql = "DROP INDEX " + indexName;
                }
                ExecuteDirectNonQuery(sql);
                // Wichtig: insbesondere für die Datenbank.geändert=true
                // denn die ListIndex wird im Pgmnet als statisch geladen, also im gleichen Progr-Durchlauf
                // kann es zu Index-Dopplungen kommen, wenn das Datenbank-änderung-Interpretationsverfahren
                // nicht funktioniert!
                Commit();
                HasChanged = true;
                ListIndex.Remove(indexName);
            }
        }

        public void CreateView(string nameView, String sql)
        {
            if (listView == null)
            {
                listView = dbManager.GetViewList(connection);
            }
            if (!listView.Contains(nameView))
            {
                ExecuteDirectNonQuery(sql);
                Commit();
                HasChanged = true;
                listView.Add(nameView);
            }
        }

        public void DeleteAllViews()
        {
            if (listView == null)
            {
                listView = dbManager.GetViewList(connection);
            }
            // A null view list from the manager means there is nothing to drop.
            if (listView == null || listView.Count == 0)
            {
                return;
            }
            foreach (string v in listView)
            {
                ExecuteDirectNonQuery("DROP VIEW " + v);
            }

            Commit();
            listView.Clear();
            HasChanged = true;
        }


        /// <summary>
        /// Executes Non-Query statements.
        /// The string will be optimized. This means that all LineFeeds und Tabs will be
        /// removed and tabs will be replaced be spaces.
        /// </summary>
        public void ExecuteDirectNonQuery(string text)
        {
            // Remove all LineFeeds on the first and last character.
            text = text.Trim(new char[] { '\r', '\n', ' ', '\t' });

            if (text.Length == 0)
            {
                return;
            }

            // Firebird kann keine Tabs verarbeiten, deswegen ersetzen wir die 
            // tabs durch Spazes.
            text = text.Replace("\t", " ");

            DbCommand command = NewCommand(text);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                // The SQL text is put into the message to show which statement failed.
                throw new Exception(text + "  - " + exc.Message, exc);
            }
        }

        public void ExecuteDirectNonQueryWithParam(string text, object value)
        {
            // Remove all LineFeeds on the first and last character.
            text = text.Trim(new char[] { '\r', '\n', ' ', '\t' });

            if (text.Length == 0)
            {
                return;
            }

            // Firebird kann keine Tabs verarbeiten, deswegen ersetzen wir die 
            // tabs durch Spazes.
            text = text.Replace("\t", " ");

            DbCommand command = NewCommand(text);
            DbParameter pararameter = command.CreateParameter();
            // The value is always sent as binary data, so this suits blob columns.
            pararameter.DbType = DbType.Binary;
            pararameter.ParameterName = "@value";
            pararameter.Value = value;
            command.Parameters.Add(pararameter);
            try
            {
                command.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                throw new Exception(text + "  - " + exc.Message, exc);
            }
        }

        /// <summary>
        /// Liefert die Beschreibung der Datenbank.
        /// </summary>
        /// <value>Schema der Datenbank</value>
        public DataTable GetSchema()
        {
            return connection.GetSchema();
        }

        /// <summary>
        /// Liefert das Schema der Datenbank.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns>
        /// Schema der Datenbank
        /// </returns>
        public System.Data.DataTable GetSchema(string collection)
        {
            return connection.GetSchema(collection);
        }

        /// <summary>
        /// Liefert die Beschreibung der Datenbank.
        /// </summary>
        /// <value>Schema der Datenbank</value>
        public DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            return connection.GetSchema(collectionName, restrictionValues);
        }

        /// <summary>
        ///  Ermittelt die Tabellen- und View-Namen.
        /// </summary>
        /// <returns>Collection der Namen</returns>
        public DataTable GetTablesAndViews()
        {
            DataTable dataTable = new DataTable("Tables");
            dataTable.Columns.Add("TABLE_NAME",typeof(string));
            dataTable.Columns.Add("TABLE_TYPE", typeof(string));
            dbManager.GetTablesAndViews(connection, dataTable);
            return dataTable;
        }

        /// <summary>
        /// Liest die Tabelle Tabelle.
        /// </summary>
        /// <param name="tabelle">Name der Tabelle</param>
        /// <returns>SqlDataReader des Ergebnisses</returns>
        public DbDataReader ReadTable(string tabelle)
        {
            return NewCommand("SELECT * FROM " + tabelle).ExecuteReader();
        }

        /// <summary>
        /// Ermittelt die in der Datenbank angegebene Datenbankversion
        /// </summary>
        /// <value>Versionsnummer</value>
        public int DBVersion
        {
            get
            {
                DbDataReader reader;
                int dbVersion = 0;
                // The highest version over all rows wins; an empty table gives 0.
                using (reader = ReadSelect("SELECT DBVERSION FROM EVDANIA$PROGINFO"))
                {
                    while (reader.Read())
                    {
                        int infoDbVersion = reader.GetInt32(0);
                        if (infoDbVersion > dbVersion)
                        {
                            dbVersion = infoDbVersion;
                        }
                    }
                    reader.Close();
                }
                return dbVersion;
            }
        }

        /// <summary>
        /// Ermittelt die in der Datenbank angegebene Version des Programmsystems.
        /// </summary>
        /// <value>Versionsnummer</value>
        public string ProgrammVersion
        {
            get
            {
                DbDataReader reader;
                string version = string.Empty;
                using (reader = ReadSelect("SELECT VERSION FROM EVDANIA$PROGINFO"))
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                        {
                            version = reader.GetString(0);
                        }
                    }
                    reader.Close();
                }
                // An empty or missing version falls back to the fixed default version.
                if (version == string.Empty)
                {
                    version = "7.1.10";
                }
                return version;
            }
        }

        /// <summary>
        /// true: es gibt keine Ergebnisse und entsprechend keine Ergebnisdatenbithien.
        /// </summary>
        /// <returns>BOOL OK</returns>
        public bool GetHasNoModelData()
        {
            return ReadBoolFromDb("SELECT Inhalt FROM EVDANIA$VARIABLEN WHERE Name = 'NoModelOutput'");
        }

        /// <summary>
        /// Ermittelt, ob in der Datenbank für das angegebene Programm Laufzeit-Info-Daten stehen
        /// </summary>
        /// <param name="program">Programm</param>
        /// <returns> nullable m_Info</returns>
        public IEvdaniaProgInfo GetEvdaniaProgInfo(string program)
        {
            return this.GetProgInfo(program);
        }

        /// <summary>
        /// Liest alle Laufzeit-Info-Daten in der Datenbank
        /// </summary>
        /// <returns> Result Liste</returns>
        public List<IEvdaniaProgInfo> GetIProgInfos()
        {
            return this.GetProgInfos().Cast<IEvdaniaProgInfo>().ToList();
        }

        /// <summary>
        /// Liest alle Laufzeit-Info-Daten in der Datenbank
        /// </summary>
        /// <returns></returns>
        public List<EvdaniaProgInfo> GetProgInfos()
        {
            List<EvdaniaProgInfo> progInfos = new List<EvdaniaProgInfo>();
            try
            {
                DbDataReader reader;
                List<EvdaniaProgInfo> updateProgInfos = new List<EvdaniaProgInfo>();
                using (reader = ReadSelect("SELECT * FROM EVDANIA$PROGINFO"))
                {
                    while (reader.Read())
                    {
                        EvdaniaProgInfo info = new EvdaniaProgInfo();
                        info.Programm = reader.GetString(0);
                        if (reader.IsDBNull(1))
                        {
                            info.Version = string.Empty;
                        }
                        else
                        {
                            info.Version = reader.GetString(1);
                        }
                        try
                        {
                            info.Rechenzeit = reader.GetDouble(2);
                        }
                        catch
                        {
                            info.Rechenzeit = 0;
                        }
                        try
                        {
                            info.DBVersion = reader.GetInt32(3);
                        }
                        catch
                        {
                            info.DBVersion = 0;
                        }
                        try
                        {
                            info.Projekt = reader.GetString(4);
                        }
                        catch
                        {
                            info.Projekt = string.Empty;
                        }
                        try
                        {
                            info.NextId = reader.GetInt32(5);
                        }
                        catch
                        {
                            info.NextId = 1;
                        }
                        try
                        {
                            info.LastModified = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 6);
                        }
                        catch
                        {
                            info.LastModified = DateTime.MinValue;
                        }
                        // A row without a readable NextRunningId is stored with -2 and written
                        // back after the reader is closed, because the update cannot run while the
                        // reader is open.
                        try
                        {
                            info.NextRunningId = reader.GetInt32(7);
                        }
                        catch
                        {
                            updateProgInfos.Add(info);
                            info.NextRunningId = -2;
                        }
                        progInfos.Add(info);
                    }
                    reader.Close();
                }
                foreach (EvdaniaProgInfo info in updateProgInfos)
                {
                    UpdateNextRunningId(info.NextRunningId, info.Programm);
                }
            }
            catch (Exception)
            {
                // Hier kommen wir ggf. rein, wenn die Tabelle noch gar nicht existiert!
            }
            return progInfos;
        }

        /// <summary>
        /// Sucht die Laufzeit-Info-Daten des angegebenen Programms.
        /// </summary>
        /// <param name="programm">Programm</param>
        /// <returns>Interface des gesuchten Eintrages oder null, wenn nicht vorhanden.</returns>
        public IEvdaniaProgInfo GetIProgInfo(string programm)
        {
            return this.GetProgInfo(programm);
        }

        /// <summary>
        /// Sucht die Laufzeit-Info-Daten des angegebenen Programms.
        /// </summary>
        /// <param name="programm">Programm</param>
        /// <returns>Der gesuchte Eintrag oder NULL</returns>
        public EvdaniaProgInfo GetProgInfo(string programm)
        {
            List<IEvdaniaProgInfo> infos = GetIProgInfos();
            foreach (EvdaniaProgInfo info in infos)
            {
                if (info.Programm == programm)
                {
                    return info;
                }
            }
            return null;
        }

        /// <summary>
        /// Ermittelt aus den Datenbankeinträgen die letzte aktive Generierungsfunktion
        /// hinter der der Text " (der Funktion)" steht.
        /// </summary>
        /// <returns>Text</returns>
        public String GetFunction()
        {
            if (connection == null)
            {
                return null;
            }
            object function = ReadSingleValue("SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'Function'");
            if (function != null)
            {
                return function.ToString();
            }
            return null;
        }

        /// <summary>
        /// Ermittelt die Generierungsfunktion verkuerzt
        /// </summary>
        /// <returns>Das Kuerzel, oder null</returns>
        public string GetFunctionKuerzel()
        {
            string result = GetFunction();
            if (result == null)
            {
                return result;
            }
            // Unknown function names are returned as they are.
            switch (result)
            {
                case "Maximum":
                    result = "-MAX";
                    break;
                case "Minimum":
                    result = "-MIN";
                    break;
                case "Summe":
                    result = "-SUM";
                    break;
                case "Differenz":
                    result = "-DIFF";
                    break;
                case "OTTKOE":
                    result = "-OTTKOE";
                    break;
            }
            return result;
        }

        public void UpdateNextId(int id, string programm)
        {
            // The id is formatted straight into the SQL as an integer; only the program name is a
            // parameter.
            DbCommand command = NewCommand(String.Format(
                     "UPDATE EVDANIA$PROGINFO SET NEXTID = {0} WHERE PROGRAMM = @programm", id));
            command.Parameters.Add(dbManager.CreateParameter("@programm", programm ?? string.Empty));
            command.ExecuteNonQuery();
        }

        public void UpdateNextRunningId(int id, string programm)
        {
            DbCommand command = NewCommand(String.Format(
                     "UPDATE EVDANIA$PROGINFO SET NEXTRUNNINGID = {0} WHERE PROGRAMM = @programm", id));
            command.Parameters.Add(dbManager.CreateParameter("@programm", programm ?? string.Empty));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Setzt das aktuelle Projekt im Info-Eintrag
        /// </summary>
        /// <param name="projekt">BOOL, Projekt Name</param>
        /// <param name="programm">BOOL, Programm</param>
        public void UpdateProjekt(String projekt, String programm)
        {
            DbCommand command = NewCommand("UPDATE EVDANIA$PROGINFO SET PROJEKT = @projekt WHERE PROGRAMM = @programm");
            command.Parameters.Add(dbManager.CreateParameter("@projekt", projekt ?? string.Empty));
            command.Parameters.Add(dbManager.CreateParameter("@programm", programm ?? string.Empty));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Setzt das last modified Datum mit Uhrzeit im Info-Eintrag
        /// </summary>
        /// <param name="lastModified">Last modified Datum mit Uhrzeit</param>
        /// <param name="programm">BOOL, Programm</param>
        public void UpdateLastModified(DateTime lastModified, String programm)
        {
            try
            {
            DbCommand command = NewCommand("UPDATE EVDANIA$PROGINFO SET LASTMODIFIED = @lm WHERE PROGRAMM = @programm");
            command.Parameters.Add(
                 dbManager.CreateParameter("@lm", lastModified));
            command.Parameters.Add(
                 dbManager.CreateParameter("@programm", programm ?? string.Empty));
            command.ExecuteNonQuery();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Setzt die Datenbankversions-Nummer
        /// </summary>
        /// <param name="version">Datenbankversions-Nummer</param>
        /// <param name="program">Programmname</param>
        /// <param name="negate">Negation des Programmnamens</param>
        public void UpdateDBVersion(Int32 version, String program, bool negate = false)
        {
            DbCommand command = null;
            if (negate)
            {
                // With negate, every row whose program does not match the pattern gets the
                // version.
                command = NewCommand(String.Format(
                    "UPDATE EVDANIA$PROGINFO SET DBVERSION = {0} WHERE PROGRAMM " +
                    "NOT LIKE @program ", version));
            }
            else
            {
                command = NewCommand(String.Format(
                    "UPDATE EVDANIA$PROGINFO SET DBVERSION = {0} WHERE PROGRAMM = @program ", version));
            }
            command.Parameters.Add(dbManager.CreateParameter("@program", program ?? string.Empty));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Setzt die Programm-Version
        /// </summary>
        public void UpdateProgrammVersion(string programmVersion)
        {
            // Without a WHERE clause this sets the version on every row.
            DbCommand command = NewCommand("UPDATE EVDANIA$PROGINFO SET VERSION = @version ");
            command.Parameters.Add(dbManager.CreateParameter("@version", programmVersion ?? string.Empty));
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Liest die minimale ID auf der Meldungen-Tabelle
        /// </summary>
        /// <returns>id oder -1</returns>
        public int GetMinIdMeldungen()
        {
            int result = -1;
            DbDataReader reader = ReadSelect("SELECT MIN(id) FROM Meldungen");
            // An empty table gives a NULL minimum; GetInt32 then fails and the result stays -1.
            try
            {
                reader.Read();
                result = reader.GetInt32(0);
            }
            catch (Exception)
            { }
            finally
            {
                reader.Close();
            }

            return result;
        }

        /// <summary>
        /// Ermittelt die DataTable in der der Datetime-Wert 'Zeitpunkt' richtig
        /// gelesen wird.
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDataTableWithDateTime(string sql)
        {
            DbDataReader dataReader = ReadSelect(sql);

            //
            //Anlegen einer neuen DataTable mit dem Datetime-Wert 'Zeitpunkt'
            //(ohne diese Abänderung der Daten wird dieser Wert nicht richtig aus der Datenbank gelesen)
            //
            DataTable schemaTableOrig = dataReader.GetSchemaTable();
            DataTable dTable = new DataTable();
            foreach (DataRow strRow in schemaTableOrig.Rows)
            {
                Type t = null;
                var columnName = (string)strRow[0];
                //'Zeit' ist evtl. in dieser Form im EcoPlus enthalten...
                if (columnName == "Zeitpunkt" || columnName == "Zeit")
                {
                    t = typeof(DateTime);
                }
                else
                {
                    t = Type.GetType(strRow["DataType"].ToString());
                }

                DataColumn col = new DataColumn(columnName, t);
                dTable.Columns.Add(col);
                if (strRow["BaseTableName"] != DBNull.Value)
                {
                    // The table name is taken from the last column that has a base table.
                    dTable.TableName = (string)strRow["BaseTableName"];
                }
            }

            while (dataReader.Read())
            {
                DataRow row = dTable.NewRow();
                for (int i = 0; i < dTable.Columns.Count; i++)
                {
                    row[i] = dataReader.GetValue(i);
                }

                dTable.Rows.Add(row);
            }

            return dTable;
        }

        /// <summary>
        /// Liest Daten mit einem SELECT-SQL-Befehl.
        /// (benutzt die letzte aktive Transaction)
        /// </summary>
        /// <param name="sql">Der gültige SQL-Befehl (stmt.setString(x);)</param>
        /// <returns>SqlDataReader des Ergebnisses</returns>
        public DbDataReader ReadSelect(string sql)
        {
            DbDataReader result = null;

            //Hier ist noch ein Sonderfall, der primär bei Change-View-Zugriffen vorkommen kann, 
            //wenn die Datenbank bspw. in einem 'alten' Zustand geöffnet war, 
            //danach sich aber die Nutzer-View geändert hat (->Ursache bisher unbekannt...)
            try
            {
                result = NewCommand(sql).ExecuteReader();
            }
            catch (Exception e)
            {
                // 'Column unknown' check may fail for language different from english.
                if (e.Message.Contains("Column unknown"))
                {
                    // The view name is the word after the first FROM, split on single spaces, in
                    // upper case.
                    string[] keywords = sql.Split(' ');
                    string viewName = null;
                    for (int k = 0; k < keywords.Length; k++)
                    {
                        if (keywords[k].Trim().ToUpper().Equals("FROM") && k < keywords.Length - 1)
                        {
                            viewName = keywords[k + 1].Trim().ToUpper();
                            break;
                        }
                    }

                    //Nur wenn es sich um eine View handelt - dann löschen wir die View hier
                    if (!string.IsNullOrEmpty(viewName) && listView != null && listView.Contains(viewName))
                    {
                        ExecuteDirectNonQuery("DROP VIEW " + viewName);
                        Commit();
                        listView.Remove(viewName);
                        HasChanged = true;

                        // After the view is dropped and committed, the error is thrown again so
                        // the caller can build the view anew.
                        throw new Exception("View '" + viewName + "' deleted because: " + e.Message, e.InnerException);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Executes a select command
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns></returns>
        public DbDataReader ReadSelect(DbCommand command)
        {
            // A command without a transaction gets the current one; a command with its own keeps
            // it.
            if (command.Transaction == null)
            {
                command.Transaction = transaction;
            }
            DbDataReader result = command.ExecuteReader();
            return result;
        }

        /// <summary>
        /// Holt ein freies Command-Objekt.
        /// </summary>
        /// <param name="sql">Der SQL-Code</param>
        /// <returns>Command-Objekt</returns>
        public DbCommand NewCommand(string sql)
        {
            DbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            command.CommandType = CommandType.Text;
            command.Transaction = transaction;
            // Every command may run up to 120 seconds.
            command.CommandTimeout = 120;
            return command;
        }

        /// <summary>
        /// Führt den Command aus und prüft, ob das Ergebnis dem Begriff true entspricht.
        /// (benutzt die letzte aktive Transaction)
        /// </summary>
        /// <param name="sql">Ein gültiger Datenbankbefehl.</param>
        /// <returns>Boolean TRUE wenn das Result des Befehls TRUE ergibt.</returns>
        public bool ReadBoolFromDb(string sql)
        {
            try
            {
                // A null or unconvertible value gives false.
                return Convert.ToBoolean(ReadSingleValue(sql));
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Führt den Command aus und liefert den einzelnen Wert
        /// </summary>
        /// <param name="sql">Ein gültiger Datenbankbefehl.</param>
        /// <returns>bool</returns>
        public object ReadSingleValue(string sql)
        {
            return NewCommand(sql).ExecuteScalar();
        }

        public int? ReadInt(string sql)
        {
            object result = ReadSingleValue(sql);
            if (result == null)
            {
                return null;
            }
            try
            {
                // A value that cannot be turned into an int gives null.
                return Convert.ToInt32(result);
            }
            catch
            {
                return null;
            }
            finally
            {
                result = null;
            }
        }

        /// <summary>
        /// Führt den Command aus und liefert den einzelnen Wert
        /// </summary>
        /// <param name="sql">Ein gültiger Datenbankbefehl.</param>
        /// <param name="par">Parameter</param>
        /// <returns>bool</returns>
        public object ReadSingleValueParameter(string sql, object par)
        {
            DbCommand command = NewCommand(sql);
            command.Parameters.Add(
                dbManager.CreateParameter("@par", par));
            return command.ExecuteScalar();
        }

        /// <summary>
        /// Liefert die Anzahl der Datensätze in der Tabelle.
        /// (benutzt die letzte aktive Transaction)
        /// </summary>
        /// <param name="tabelle">BOOL, Tabellenname</param>
        /// <returns>BOOL</returns>
        public int RowCountTable(string tabelle)
        {
            // A count already stored is used as it is; otherwise it is counted, stored and
            // committed.
            object old = GetRowCountTable(tabelle);
            if (old != null)
            {
                return Convert.ToInt32(old);
            }
            DbCommand insert = GetInsertCommand("EVDANIA$ROWCOUNT");
            int anzahl = RowCountEntry(insert, tabelle);
            Commit();
            return anzahl;
        }

        /// <summary>
        /// Liefert die Anzahl der Datensätze in der ein Select-SQl-Statement.
        /// (benutzt die letzte aktive Transaction)
        /// </summary>
        /// <param name="tabelle">Name zur Speicherung in der EVDANIA$ROWCOUNT-Tabelle</param>
        /// <param name="sql">BOOL, SQL-Select-Statement</param>
        /// <param name="isAdHocNode">True, wenn es sich um einen Adhoc-Auswertungsknoten handelt</param>
        /// <returns>BOOL</returns>
        public int RowCountSql(string tabelle, string sql,bool isAdHocNode = false)
        {
            object old = GetRowCountTable(tabelle);
            // Ad-hoc nodes are always counted again and never stored.
            if (old != null && !isAdHocNode)
            {
                return Convert.ToInt32(old);
            }
            DbCommand insert = GetInsertCommand("EVDANIA$ROWCOUNT");
            // The select is put in brackets so it can be counted as a subquery.
            int anzahl = GetRowCountFromSelectCount("(" + sql + ")", isAdHocNode);
            if(!isAdHocNode)
                AddRowCountEntry(anzahl, insert, tabelle);
            return anzahl;
        }

        /// <summary>
        /// Liest die aktuell abgelegte Anzahl der Datensätze einer Tabelle oder null, wenn es noch
        /// keine Werte für die zu prüfende Tabelle gibt.
        /// </summary>
        /// <param name="tabelle">Tabellenname</param>
        /// <returns>Anzahl oder null</returns>
        private object GetRowCountTable(string tabelle)
        {
            object result;

            String st = "SELECT ANZAHL FROM EVDANIA$ROWCOUNT WHERE TABLE_NAME = @table";
            DbCommand command = NewCommand(st);
            command.Parameters.Add(dbManager.CreateParameter("@table", tabelle ?? string.Empty));
            result = command.ExecuteScalar();
            return result;
        }

        public int GetRowCountFromSelectCount(string tabelle)
        {
            return GetRowCountFromSelectCount(tabelle, false);
        }

        public int GetRowCountFromSelectCount(string tabelle, bool isAdHocNode)
        {
            int n = 0;

            //0. Wenn die aktuelle Tabelle einen '$' im Namen hat, ist es eine temporäre Erweiterung - hier
            //   raus -> kommt zu oft / lange vor
            if (tabelle.Contains('$'))
            {
                return n;
            }

            //1. Prüfen, ob Tabelle / View überhaupt vorhanden ist (nur für Nicht-AdHoc-Nodes)
            if (!isAdHocNode && !this.ContainsTableOrView(tabelle))
            {
                return n;
            }

            try
            {
                // Any failure while counting, such as a missing table, gives 0.
                n = Convert.ToInt32(
                    NewCommand("SELECT COUNT(*) FROM " + (isAdHocNode ? tabelle : tabelle.ToUpper())).ExecuteScalar());
            }
            catch (Exception ex)
            {
                //wenn wir hier rein kommen, gibt es die Tabelle wohl gar nicht!!
                Debug.WriteLine("Tabelle '" + tabelle + "' nicht vorhanden (bzw. nicht auf Anhieb auswertbar).");
                Debug.WriteLine($"Fehler: {ex.Message}");
            }

            return n;
        }

        private bool ContainsTableOrView(string tableName)
        {
            foreach (DataRow row in this.GetTablesAndViews().Rows)
            {
                if (Convert.ToString(row["TABLE_NAME"]).ToUpper() == tableName.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Setzt die aktuelle Anzahl der Datensätze in die EvdaNia$ROWCOUNT-Tabelle
        /// </summary>
        /// <param name="tabelle">Tabellenname</param>
        /// <param name="rowCount">Anzahl</param>
        public void SetRowCountTable(string tabelle, int rowCount)
        {
            if (GetRowCountTable(tabelle) == null)
            {
                DbCommand insertCommand = GetInsertCommand("EVDANIA$ROWCOUNT");
                // The parameter names depend on the generated commands for this table having
                // @TABLE_NAME and @ANZAHL.
                insertCommand.Parameters["@TABLE_NAME"].Value = tabelle;
                insertCommand.Parameters["@ANZAHL"].Value = rowCount;
                insertCommand.ExecuteNonQuery();
                HasChanged = true;
            }
            else
            {
                DbCommand updateCommand = GetUpdateCommand("EVDANIA$ROWCOUNT");
                updateCommand.Parameters["@TABLE_NAME"].Value = tabelle;
                updateCommand.Parameters["@ANZAHL"].Value = rowCount;
                // Some generated update commands have no @Original_TABLE_NAME, so it is set only
                // when present.
                if (updateCommand.Parameters.IndexOf("@Original_TABLE_NAME") >= 0)
                {
                    updateCommand.Parameters["@Original_TABLE_NAME"].Value = tabelle;
                }
                updateCommand.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Berechnet die Anzahl und legt sie in die EvdaNia$ROWCOUNT-Tabelle ab
        /// </summary>
        /// <param name="insert">Command zum Einfügen</param>
        /// <param name="tabelle">Tabellenname</param>
        /// <returns>Ergebnis</returns>
        private int RowCountEntry(DbCommand insert, String tabelle)
        {
            int anzahl = GetRowCountFromSelectCount(tabelle);
            AddRowCountEntry(anzahl, insert, tabelle);
            return anzahl;
        }

        /// <summary>
        /// Legt die Anzahl in die EvdaNia$ROWCOUNT-Tabelle ab
        /// </summary>
        /// <param name="anzahl">Anzahl</param>
        /// <param name="insert">Command zum Einfügen</param>
        /// <param name="tabelle">Tabellenname</param>
        private void AddRowCountEntry(int anzahl, DbCommand insert, String tabelle)
        {
            insert.Parameters["@TABLE_NAME"].Value = tabelle;
            insert.Parameters["@ANZAHL"].Value = anzahl;
            insert.ExecuteNonQuery();
        }

        /// <summary>
        /// wenn die Datenbank-Rowcount-Info-Tabelle gewünscht wurde, wird sie je in der Transaktion mit gemacht.
        /// (benutzt die letzte aktive Transaction)
        /// Erst aber wird geprüft, ob sie vorhanden ist.
        /// </summary>
        public void InitRowCountTable()
        {
            CreateRowCountTable();

            DataTable tablenames = GetSchema("Tables");

            //nun alle anderen tabellen holen...
            DataRowCollection rows = tablenames.Rows;
            // Each table is counted only if no count is stored yet.
            foreach (DataRow row in rows)
            {
                string name = row["TABLE_NAME"].ToString().Trim();
                RowCountTable(name);
            }
        }

        /// <summary>
        /// Prüft, ob die Datenbank die Info-Row-Count-Tabelle hat. Wenn nicht wird sie angelegt.
        /// (benutzt die letzte aktive Transaction)
        /// </summary>
        public void CreateRowCountTable()
        {
            //ist ROWCount enthalten?
            DataTable tablenames = GetSchema("Tables");

            IEnumerable<DataRow> rows = tablenames.AsEnumerable().Where(v => v["TABLE_NAME"].ToString().Trim() == "EVDANIA$ROWCOUNT");

            //...wenn in der obigen Schleife das ROWCOUNT nicht auftauchte, müssen wir die Tabelle hier erst anlegen!
            if (rows.Count() == 0)
            {
                // The table is committed right away so it exists for the following inserts in the
                // same run.
                string sql = "CREATE TABLE EVDANIA$ROWCOUNT (TABLE_NAME VARCHAR(31) PRIMARY KEY, ANZAHL INT)";
                ExecuteDirectNonQuery(sql);
                //hier machen wir bereits ein commit, um die tabelle auf jeden Fall anzulegen!
                Commit();
                HasChanged = true;
            }
        }

        /// <summary>
        /// Sucht, ob fatale Fehler aufgetreten sind, die den Zustand der Datenbank ungültig machen.
        /// </summary>
        /// <returns>Boolean OK</returns>
        public bool Check4FataleFehler()
        {
            bool result = false;
            DbDataReader reader = ReadSelect("SELECT TYP FROM MELDUNGEN");
            while (reader.Read())
            {
                // Type 3 marks a fatal message.
                if (reader.GetInt16(0) == 3)
                {
                    result = true;
                    break;
                }
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// Sucht fatale Fehlermeldungen auf der Datenbank.
        /// </summary>
        /// <returns>Collection mit den fatalen Meldungen.</returns>
        public List<string> FataleFehlermeldungen()
        {
            List<string> result = new List<string>();
            using (DbDataReader reader = ReadSelect("SELECT Message FROM MELDUNGEN WHERE TYP = 3"))
            {
                while (reader.Read())
                {
                    string meldung = reader.GetString(0);
                    result.Add(meldung);
                }
            }
            return result;
        }

        private GruppenHelper gruppen;

        public GruppenHelper Gruppen
        {
            get
            {
                if (gruppen == null)
                {
                    gruppen = new GruppenHelper(this);
                }
                return gruppen;
            }
        }

        Dictionary<string, DbCommand> insertCommands = new Dictionary<string, DbCommand>();
        Dictionary<string, DbCommand> updateCommands = new Dictionary<string, DbCommand>();
        Dictionary<string, DbCommand> deleteCommands = new Dictionary<string, DbCommand>();
        Dictionary<string, DbCommand> fillByIdCommands = new Dictionary<string, DbCommand>();

        /// <summary>
        /// Setzt das Lock, wenn False setzt wird das Lock gelöst, wenn True ein Lock gesetzt.
        /// </summary>
        /// <value>Lock, wenn TRUE</value>
        public bool WithLock
        {
            get { return withLock; }
            set
            {
                withLock = value;
            }
        }

        public DbConnection Connection
        {
            get { return connection; }
        }

        public DbTransaction Transaction
        {
            get { return transaction; }
        }

        /// <summary>
        /// Ermittelt die in der Datenbank vorhandenen Tabellennamen
        /// </summary>
        /// <returns>Menge der ermittelten Tabellennamen.</returns>
        public HashSet<string> GetTableNames()
        {
            HashSet<string> result = new HashSet<string>();
            foreach (DataRow row in this.GetSchema("Tables").Rows)
            {
                string tableName = row["TABLE_NAME"].ToString().Trim();
                // Tables with '$' are left out unless they start with EVDANIA; only the type
                // "TABLE" is kept, and names are returned in upper case.
                if (tableName.Contains("$") && !tableName.ToUpper().StartsWith("EVDANIA"))
                {
                    continue;
                }
                if (row["TABLE_TYPE"].ToString().ToUpper() != "TABLE")
                {
                    continue;
                }
                result.Add(tableName.ToUpper());
            }
            return result;
        }

        /// <summary>
        /// Ermittelt die Spaltennamen einer Tabelle
        /// </summary>
        /// <param name="tableName">Name der Tabelle</param>
        /// <returns>Dictionary, Key ist der Spaltenname in Grossbuchstaben, Value der Spaltenname</returns>
        public Dictionary<string, string> GetColumnNames(string tableName)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            // WHERE 1 = 0 reads no rows and only the column schema.
            string sql = "SELECT * FROM " + tableName + " WHERE 1 = 0";
            DataTable dt = null;
            using (DbDataReader reader = this.Read(sql))
            {
                dt = reader.GetSchemaTable();
                reader.Close();
            }
            if (dt == null)
            {
                return result;
            }

            foreach (DataRow row in dt.Rows)
            {
                string value = (string)row["ColumnName"];
                // Two columns that differ only by case throw here, because the key is upper case.
                result.Add(value.ToUpper(), value);
            }

            return result;
        }
    }
}
