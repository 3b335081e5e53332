/*
 * Maps LaengsschnittDefinition objects to rows of a definition table, and maps each one's
 * LaengsschnittPfad to numbered rows of a path table, through the DirectDatabase it is given. Load
 * reads every definition row and then runs one more query per definition to rebuild its path. It
 * returns the list sorted by name. Save and Delete write through insert, update and delete
 * commands whose parameters are filled by name, and both touch the path rows whose OBJECTID holds
 * the definition id. New ids for definitions and path rows come from one UpdateHelper, which
 * Commit asks to store its counter.
 */
using Evdania.Extran.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Evdania.Viewer.Core.LaengsschnittDefinitions
{
    internal sealed class GipsLaengsschnittRepository : ILaengsschnittDefinitionRepository
    {
        private const string DefinitionTable = "GIPSLAENGSSCHNITT";
        private const string PathTable = "GIPSLAENGSSCHNITTTEIL";
        private const string ResultTable = "GIPSRECHENLAUF";

        private readonly DirectDatabase _database;
        private readonly UpdateHelper _updateHelper;

        /// <summary>
        /// The update helper is fetched once here, so the id counter that Save and SavePath advance
        /// is the same one Commit later stores.
        /// </summary>
        internal GipsLaengsschnittRepository(DirectDatabase database)
        {
            _database = database ?? throw new ArgumentNullException("database");
            _updateHelper = _database.GetUpdateHelper();
        }

        /// <summary>
        /// Only the definition and path tables are required; the result table is optional, and
        /// Delete checks for it on each call.
        /// </summary>
        internal static bool IsSupported(DirectDatabase database)
        {
            return database != null
                && database.IsOpen
                && database.CheckTableExists(DefinitionTable)
                && database.CheckTableExists(PathTable);
        }

        public IList<LaengsschnittDefinition> Load()
        {
            DataTable definitions = _database.GetTable(DefinitionTable);
            List<LaengsschnittDefinition> result = new List<LaengsschnittDefinition>();
            // Column lookups ignore case and tolerate missing columns, so a row without USEMAXIMUM
            // still yields a definition with the default true.
            foreach (DataRow row in definitions.Rows)
            {
                LaengsschnittDefinition definition = new LaengsschnittDefinition
                {
                    Id = GetValue(row, "ID", -1),
                    Name = GetValue(row, "NAME", string.Empty),
                    Kommentar = GetNullableString(row, "KOMMENTAR"),
                    StartOfPositioning = GetValue(row, "STARTOFPOSITIONING", 0.0),
                    UseReferenzHeight = GetValue(row, "USEREFERENZHEIGHT", false),
                    ReferenceHeight = GetNullableDouble(row, "REFERENCEHEIGHT"),
                    ShowProfileCaption = GetValue(row, "SHOWPROFILECAPTION", false),
                    ShowComputingCaption = GetValue(row, "SHOWCOMPUTINGCAPTION", false),
                    ConnectHeights = GetValue(row, "CONNECTHEIGHTS", false),
                    ShowCrossings = GetValue(row, "SHOWCROSSINGS", false),
                    ShowConnections = GetValue(row, "SHOWCONNECTIONS", false),
                    UseMaximum = GetValue(row, "USEMAXIMUM", true),
                    HintergrundLSDefinition = GetNullableString(row, "HINTERGRUNDLSDEFINITION"),
                    HintergrundLSOffsetLinks = GetNullableDouble(row, "HINTERGRUNDLSOFFSETLINKS"),
                    HintergrundLSOffsetRechts = GetNullableDouble(row, "HINTERGRUNDLSOFFSETRECHTS"),
                    HgLSDrawVollLaenge = GetValue(row, "HGLSDRAWVOLLLAENGE", true),
                    LastModified = GetDateTime(row, "LASTMODIFIED")
                };
                // This is one extra query per definition, so n definitions cost n + 1 reads.
                definition.Pfad = LoadPath(definition.Id);
                result.Add(definition);
            }

            // Sorting happens after loading, by current culture and ignoring case, so the row
            // order the database returns does not reach callers.
            return result.OrderBy(d => d.Name, StringComparer.CurrentCultureIgnoreCase).ToList();
        }

        public void Save(LaengsschnittDefinition definition, bool insert)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            // An insert always takes a fresh id from the helper and overwrites any Id the caller
            // set; an update keeps the existing Id.
            if (insert)
            {
                definition.Id = GetNextId();
            }

            // The timestamp is written back into the object, so the caller holds the value that
            // was stored.
            definition.LastModified = DateTime.Now;

            // Both commands get the same full parameter set; SetParameter skips any name the
            // chosen command does not declare.
            DbCommand command = insert
                ? _database.GetInsertCommand(DefinitionTable)
                : _database.GetUpdateCommand(DefinitionTable);
            SetParameter(command, "@StartOfPositioning", definition.StartOfPositioning);
            SetParameter(command, "@UseReferenzHeight", definition.UseReferenzHeight);
            SetParameter(command, "@ReferenceHeight", definition.ReferenceHeight);
            SetParameter(command, "@ShowProfileCaption", definition.ShowProfileCaption);
            SetParameter(command, "@ShowComputingCaption", definition.ShowComputingCaption);
            SetParameter(command, "@ConnectHeights", definition.ConnectHeights);
            SetParameter(command, "@ShowCrossings", definition.ShowCrossings);
            SetParameter(command, "@ShowConnections", definition.ShowConnections);
            SetParameter(command, "@UseMaximum", definition.UseMaximum);
            SetParameter(command, "@HintergrundLSDefinition", definition.HintergrundLSDefinition);
            SetParameter(command, "@HintergrundLSOffsetLinks", definition.HintergrundLSOffsetLinks);
            SetParameter(command, "@HintergrundLSOffsetRechts", definition.HintergrundLSOffsetRechts);
            SetParameter(command, "@HgLSDrawVollLaenge", definition.HgLSDrawVollLaenge);
            SetParameter(command, "@HasBackgroundLS", definition.HasBackgroundLS);
            SetParameter(command, "@Name", definition.Name);
            SetParameter(command, "@Id", definition.Id);
            SetParameter(command, "@Kommentar", definition.Kommentar);
            // The date is converted together with the command before binding, rather than bound
            // directly as a DateTime.
            SetParameter(command, "@LastModified", EvdaniaDateTimeConverter.ToDbObject(command, definition.LastModified));
            SetParameter(command, "@Original_Id", definition.Id);
            command.ExecuteNonQuery();

            // Path rows are written after the definition row, so for an insert they carry the id
            // assigned above.
            SavePath(definition);
        }

        public void Delete(LaengsschnittDefinition definition)
        {
            if (definition == null)
            {
                throw new ArgumentNullException("definition");
            }

            // Rows that reference the definition through OBJECTID are removed first, then the
            // definition row itself.
            DeleteByObjectId(PathTable, definition.Id);
            if (_database.CheckTableExists(ResultTable))
            {
                DeleteByObjectId(ResultTable, definition.Id);
            }

            DbCommand command = _database.GetDeleteCommand(DefinitionTable);
            SetParameter(command, "@Id", definition.Id);
            SetParameter(command, "@Original_Id", definition.Id);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Only the id counter is stored and the database is flagged as changed; the row changes
        /// were already executed by Save and Delete.
        /// </summary>
        public void Commit()
        {
            _updateHelper.SaveNextId();
            _database.HasChanged = true;
        }

        public void Rollback()
        {
            _database.Rollback();
        }

        /// <summary>
        /// Rebuilds a path from rows ordered by NUMMER: each row adds its KNOTEN as a node and,
        /// when KANTE is non-empty, adds KANTE as a link. Rows written by SavePath end with an
        /// empty link, so stored nodes A,B,C with links x,y come back as three nodes and two links.
        /// </summary>
        private LaengsschnittPfad LoadPath(int definitionId)
        {
            LaengsschnittPfad path = new LaengsschnittPfad();
            using (DbCommand command = _database.NewCommand(
                "SELECT NUMMER, KNOTEN, KANTE FROM GIPSLAENGSSCHNITTTEIL "
                + "WHERE OBJECTID = @ObjectId ORDER BY NUMMER"))
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@ObjectId";
                parameter.Value = definitionId;
                command.Parameters.Add(parameter);
                using (DbDataReader reader = _database.ReadSelect(command))
                {
                    // A null reader gives an empty path instead of an exception.
                    if (reader == null)
                    {
                        return path;
                    }

                    while (reader.Read())
                    {
                        // A NULL node becomes an empty string, so the node list still gets one
                        // entry per row.
                        string node = reader.IsDBNull(1) ? string.Empty : reader.GetString(1);
                        path.AddNode(node);
                        string link = reader.IsDBNull(2) ? string.Empty : reader.GetString(2);
                        if (!string.IsNullOrEmpty(link))
                        {
                            path.AddLink(link);
                        }
                    }
                }
            }

            return path;
        }

        /// <summary>
        /// Replaces the stored path by deleting the old rows first, so a null or empty path leaves
        /// no rows at all.
        /// </summary>
        private void SavePath(LaengsschnittDefinition definition)
        {
            DeleteByObjectId(PathTable, definition.Id);
            if (definition.Pfad == null || definition.Pfad.Empty)
            {
                return;
            }

            // One insert command is reused, and each pass overwrites its parameter values before
            // executing.
            DbCommand command = _database.GetInsertCommand(PathTable);
            // There is one row per node, numbered from 0, and row i carries link i if it exists.
            // Example: nodes A,B,C with links x,y give rows (0,A,x), (1,B,y), (2,C,empty).
            for (int index = 0; index < definition.Pfad.Knotenliste.Count; index++)
            {
                string link = index < definition.Pfad.Kantenliste.Count
                    ? definition.Pfad.Kantenliste[index]
                    : string.Empty;
                // Each path row takes its own id from the same counter the definitions use.
                SetParameter(command, "@Id", GetNextId());
                SetParameter(command, "@ObjectId", definition.Id);
                SetParameter(command, "@Nummer", index);
                SetParameter(command, "@Knoten", definition.Pfad.Knotenliste[index]);
                SetParameter(command, "@Kante", link);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The table name is joined into the SQL text; callers here pass only PathTable or
        /// ResultTable.
        /// </summary>
        private void DeleteByObjectId(string table, int definitionId)
        {
            using (DbCommand command = _database.NewCommand(
                "DELETE FROM " + table + " WHERE OBJECTID = @ObjectId"))
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@ObjectId";
                parameter.Value = definitionId;
                command.Parameters.Add(parameter);
                command.ExecuteNonQuery();
            }
        }

        private int GetNextId()
        {
            return _updateHelper.GetNextId();
        }

        /// <summary>
        /// Binds a value by parameter name and does nothing when the command has no such parameter;
        /// null is bound as DBNull.
        /// </summary>
        private static void SetParameter(DbCommand command, string name, object value)
        {
            int index = command.Parameters.IndexOf(name);
            if (index >= 0)
            {
                command.Parameters[index].Value = value ?? DBNull.Value;
            }
        }

        /// <summary>
        /// Finds the column by name, ignoring case; a missing column and a DBNull cell both come
        /// back as null, which the typed readers turn into their defaults.
        /// </summary>
        private static object GetRawValue(DataRow row, string column)
        {
            DataColumn dataColumn = row.Table.Columns.Cast<DataColumn>()
                .FirstOrDefault(c => string.Equals(c.ColumnName, column, StringComparison.OrdinalIgnoreCase));
            if (dataColumn == null)
            {
                return null;
            }

            object value = row[dataColumn];
            return value == DBNull.Value ? null : value;
        }

        /// <summary>
        /// Returns the value as is when it already has type T; otherwise Convert.ChangeType
        /// converts it. For example, a stored integer 1 read as bool becomes true, and an
        /// impossible conversion throws.
        /// </summary>
        private static T GetValue<T>(DataRow row, string column, T defaultValue)
        {
            object value = GetRawValue(row, column);
            if (value == null)
            {
                return defaultValue;
            }

            if (value is T)
            {
                return (T)value;
            }

            return (T)Convert.ChangeType(value, typeof(T));
        }

        private static string GetNullableString(DataRow row, string column)
        {
            object value = GetRawValue(row, column);
            return value == null ? null : Convert.ToString(value);
        }

        private static double? GetNullableDouble(DataRow row, string column)
        {
            object value = GetRawValue(row, column);
            return value == null ? null : Convert.ToDouble(value);
        }

        /// <summary>
        /// A missing value gives DateTime.MinValue. If the converter throws for any reason,
        /// Convert.ToDateTime is tried on the same value, and an exception from that call is not
        /// caught.
        /// </summary>
        private static DateTime GetDateTime(DataRow row, string column)
        {
            object value = GetRawValue(row, column);
            if (value == null)
            {
                return DateTime.MinValue;
            }

            try
            {
                return EvdaniaDateTimeConverter.ToDateTime(value);
            }
            catch (Exception)
            {
                return Convert.ToDateTime(value);
            }
        }
    }
}
