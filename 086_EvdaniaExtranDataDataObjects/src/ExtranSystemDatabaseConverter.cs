/*
 * Converts one database file from the source manager type to the target manager type by creating a
 * new model or report database and copying into it every table that both databases contain, row by
 * row. ConvertDatabase drives the process: it optionally writes a backup named after the source's
 * version, opens the source, creates the target through an ExtranSystem, calls ReadTable for each
 * shared table and then InitializeEdgeGeometries. ReadTable renames columns and turns X/Y
 * coordinate pairs into point blobs. InitializeEdgeGeometries needs those points to build line
 * geometries for the edge tables. After the source file is deleted, a model database is reopened
 * once more through the same ExtranSystem. The static mapping tables are only read; an instance
 * holds just the two manager types and the backup flag.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.IO;
using Evdania.IO.Logger;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Evdania.Gis.Base;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Each ConvertDatabase call opens and closes its own source and target, so the readonly fields
    /// are the only state kept between calls.
    /// </summary>
    internal class ExtranSystemDatabaseConverter
    {
        /// <summary>
        /// Names the two coordinate columns of a source table and the target column that receives a
        /// point blob built from them.
        /// </summary>
        private class PointGeometryColumnMapping
        {
            public string XColumnOld { get; set; }
            public string YColumnOld { get; set; }
            public string GeometryColumnNew { get; set; }
        }

        /// <summary>
        /// Outer key is the table name and inner key the source column name; both are upper case
        /// because they are matched against upper-cased reader names. For example, DROSSEL.OFFSET
        /// is written to SOHLABSTAND, but only when the target has no OFFSET column.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, string>> m_columnRenamings = new Dictionary<string, Dictionary<string, string>>()
        {
            { "DROSSEL", new Dictionary<string, string>() { { "OFFSET", "SOHLABSTAND" }  } },
        };

        /// <summary>
        /// One shared instance used by every point table below.
        /// </summary>
        private static readonly PointGeometryColumnMapping m_knotenPunktMapping = new PointGeometryColumnMapping()
        {
            XColumnOld = "XKOORDINATE",
            YColumnOld = "YKOORDINATE",
            GeometryColumnNew = "GEOMETRY"
        };

        /// <summary>
        /// Tables whose rows get a GEOMETRY point from XKOORDINATE and YKOORDINATE. Only the first
        /// five also appear in m_nodeTableNames, so the points of the other four are stored but
        /// never used for edges.
        /// </summary>
        private static readonly Dictionary<string, PointGeometryColumnMapping> m_pointGeometryConversions = new Dictionary<string, PointGeometryColumnMapping>()
        {
            { "SCHACHT", m_knotenPunktMapping },
            { "SPEICHERSCHACHT", m_knotenPunktMapping },
            { "AUSLASS", m_knotenPunktMapping },
            { "ABZWEIG", m_knotenPunktMapping },
            { "VERSICKERUNGSELEMENT", m_knotenPunktMapping },
            { "EINZELEINLEITER", m_knotenPunktMapping },
            { "REGENSCHREIBER", m_knotenPunktMapping },
            { "BAUWERK", m_knotenPunktMapping },
            { "AUSSENGEBIET", m_knotenPunktMapping },
        };

        /// <summary>
        /// Node IDs from all five tables go into one dictionary in InitializeEdgeGeometries, so an
        /// ID must not occur in two of these tables, or Dictionary.Add throws.
        /// </summary>
        private static readonly HashSet<string> m_nodeTableNames = new HashSet<string> { "SCHACHT", "SPEICHERSCHACHT", "AUSLASS", "ABZWEIG", "VERSICKERUNGSELEMENT" };
        /// <summary>
        /// Each of these tables must have ID, SCHACHTOBENREF, SCHACHTUNTENREF and GEOMETRY columns,
        /// because InitializeEdgeGeometries selects and updates them by name.
        /// </summary>
        private static readonly HashSet<string> m_edgeTableNames = new HashSet<string> { "ROHR", "DROSSEL", "PUMPE", "GRUNDSEITENAUSLASS", "WEHR", "SCHIEBER", "QREGLER", "HREGLER" };
        /// <summary>
        /// m_quelle opens the source and is used for the backup's version lookup; m_ziel is the
        /// type of the ExtranSystem that creates the target.
        /// </summary>
        private readonly EnumDbManagerType m_quelle;
        private readonly EnumDbManagerType m_ziel;
        private readonly bool m_createBackup;


        public ExtranSystemDatabaseConverter(EnumDbManagerType quelle, EnumDbManagerType ziel, bool createBackup)
        {
            m_quelle = quelle;
            m_ziel = ziel;
            m_createBackup = createBackup;
        }

        /// <summary>
        /// Converts the file at the given path and deletes the source file afterwards; when
        /// conversion fails, it is deleted only if a backup was made.
        /// </summary>
        public void ConvertDatabase(string database, bool isModelDatabase)
        {
            // targetSystem stays alive until UpdateModelDatabase has run, because that step
            // reopens the new file through the same system.
            using (var targetSystem = new ExtranSystem(m_ziel))
            {
                // The target path is the source path with this extension; for example, net.idb
                // becomes net.idbm for a model database.
                var targetExtension = isModelDatabase ? ".idbm" : ".idbr";

                if (m_createBackup)
                {
                    // GetBackupPath opens the source file to read its version, so the backup is
                    // taken before anything else touches the file. An older backup with the same
                    // name is replaced.
                    var backupPath = GetBackupPath(database, m_quelle);

                    if (File.Exists(backupPath))
                    {
                        File.Delete(backupPath);
                    }

                    File.Copy(database, backupPath);
                }

                DirectDatabase sourceDatabase = new DirectDatabase(m_quelle);
                DirectDatabase targetDatabase = null;

                var pathWithCorrectExtension = Path.ChangeExtension(database, targetExtension);

                // Thrown before the try block, so no file is deleted. A backup already made stays
                // in place.
                if (pathWithCorrectExtension != database && File.Exists(pathWithCorrectExtension))
                {
                    throw new EvdaniaDatabaseException(string.Format(Resources.DieDatenbankExistiertBereits, pathWithCorrectExtension));
                }

                // If the source already has the target extension, the new database would overwrite
                // it. The source is therefore moved to a GUID name with the same extension in the
                // same folder, for example C:\x\net.idbm to C:\x\<guid>.idbm. From here on,
                // database refers to that moved file, which the finally block deletes.
                if (pathWithCorrectExtension == database)
                {
                    var extension = Path.GetExtension(database);
                    var inputPath = Path.Combine(Path.GetDirectoryName(database), Guid.NewGuid().ToString() + extension);
                    File.Move(database, inputPath);
                    database = inputPath;
                }

                // Set only after every step below succeeds; the finally block uses it to decide
                // whether to delete the source.
                bool converted = false;

                try
                {
                    sourceDatabase.Open(database);
                    // Read before copying, then passed to UpdateDBVersion for model databases.
                    var oldVersion = sourceDatabase.DBVersion;

                    if (isModelDatabase)
                    {
                        targetSystem.CreateModelDatabase(pathWithCorrectExtension, string.Empty);
                        targetDatabase = targetSystem.ModelDatabase;
                    }
                    else
                    {
                        targetSystem.CreateReportDatabase(pathWithCorrectExtension, string.Empty);
                        targetDatabase = targetSystem.ReportDatabase;
                    }

                    var sourceTableNames = sourceDatabase.GetTableNames();
                    var targetTableNames = targetDatabase.GetTableNames();

                    // Tables found only in the source are dropped. Tables found only in the target
                    // are not touched here.
                    foreach (var tableName in sourceTableNames)
                    {
                        if (!targetTableNames.Contains(tableName)) continue;
                        ReadTable(sourceDatabase, targetDatabase, tableName);
                    }

                    // Must run after all tables are copied, because the node GEOMETRY values it
                    // reads are written by ReadTable's point conversion.
                    InitializeEdgeGeometries(targetDatabase);

                    // A model database gets its version updated and is committed and closed
                    // directly. A report database is closed through targetSystem.
                    if (isModelDatabase)
                    {
                        targetDatabase.UpdateDBVersion(oldVersion, "HE-Modell", false);
                        targetDatabase.Commit();
                        targetDatabase.Close();
                    }
                    else
                    {
                        targetSystem.CloseReportDatabase();
                    }

                    converted = true;
                }
                finally
                {
                    // Runs on success and on failure. Any exception propagates after cleanup, so
                    // the model update below is skipped.
                    if (sourceDatabase.IsOpen)
                    {
                        sourceDatabase.Close();
                    }

                    if (targetDatabase != null && targetDatabase.IsOpen)
                    {
                        targetDatabase.Close();
                    }

                    // Removes the source, or its renamed copy, after both databases are closed,
                    // if conversion succeeded or a backup exists.
                    if (converted || m_createBackup)
                    {
                        File.Delete(database);
                    }
                }

                // Reached only if no exception occurred, and only after the target file has been
                // closed above.
                if (isModelDatabase)
                {
                    // Wird am Ende aufgerufen und erstellt die neue Geometrie!
                    UpdateModelDatabase(targetSystem, pathWithCorrectExtension);
                }
            }
        }

        /// <summary>
        /// Clears the target table and then inserts every source row through a parameterized insert
        /// built per row from the columns that have values. Null source values are left out, so the
        /// target's column defaults apply. A row that throws is reported with its 1-based number
        /// and skipped, and the loop goes on to the next row.
        /// </summary>
        private void ReadTable(DirectDatabase sourceDatabase, DirectDatabase targetDatabase, string tableName)
        {
            targetDatabase.ClearTable(tableName);
            // Keys are matched against upper-cased source names; the values are the column names
            // used as insert parameters. A null value becomes an empty name.
            var targetColumnNameDictionary = targetDatabase.GetColumnNames(tableName);

            // A table without target columns keeps its cleared state and receives no rows.
            if (!targetColumnNameDictionary.Any()) return;

            var command = "SELECT * FROM " + tableName;

            using (var reader = sourceDatabase.Read(command))
            {
                var schema = reader.GetSchemaTable();
                var sourceColumns = new Dictionary<int, string>();

                // Column names are taken once from the schema table by ordinal and reused for
                // every row.
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    sourceColumns[i] = (string)schema.Rows[i]["ColumnName"];
                }

                int lineNumber = 0;

                while (reader.Read())
                {
                    try
                    {
                        lineNumber++;
                        double? xCoordinate = null;
                        double? yCoordinate = null;
                        PointGeometryColumnMapping mapping = null;

                        if (m_pointGeometryConversions.ContainsKey(tableName))
                        {
                            mapping = m_pointGeometryConversions[tableName];
                        }

                        var sourceValues = new Dictionary<string, object>();

                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            var columnName = sourceColumns[i];
                            // Upper-casing makes the match case-insensitive against the mapping,
                            // the renaming keys and the target dictionary.
                            columnName = columnName.ToUpper();

                            if (mapping != null)
                            {
                                if (mapping.XColumnOld == columnName)
                                {
                                    if (!reader.IsDBNull(i))
                                    {
                                        // The cast only succeeds for a boxed double; any other
                                        // type throws, and the catch below skips the whole row.
                                        xCoordinate = (double?)reader.GetValue(i);
                                    }
                                }

                                if (mapping.YColumnOld == columnName)
                                {
                                    if (!reader.IsDBNull(i))
                                    {
                                        yCoordinate = (double?)reader.GetValue(i);
                                    }
                                }
                            }

                            string mappedColumnName = columnName;

                            // A renaming is used only as a fallback when the target has no column
                            // with the source name itself.
                            if (!targetColumnNameDictionary.ContainsKey(mappedColumnName)
                                && m_columnRenamings.ContainsKey(tableName)
                                && m_columnRenamings[tableName.ToUpper()].ContainsKey(columnName.ToUpper()))
                            {
                                mappedColumnName = m_columnRenamings[tableName][columnName];
                            }

                            if (targetColumnNameDictionary.ContainsKey(mappedColumnName))
                            {
                                string targetColColumnName = targetColumnNameDictionary[mappedColumnName] ?? "";

                                if (!reader.IsDBNull(i))
                                {
                                    var valueObject = reader.GetValue(i);

                                    if (valueObject != null && valueObject != DBNull.Value)
                                    {
                                        sourceValues.Add(targetColColumnName, valueObject);
                                    }
                                }
                            }
                        }

                        // Coordinates are set only when a mapping exists, so mapping is not null
                        // here. For example, XKOORDINATE 3500.0 and YKOORDINATE 5800.0 become a
                        // point (3500, 5800) stored as a blob in GEOMETRY.
                        if (xCoordinate != null && yCoordinate != null && targetColumnNameDictionary.ContainsKey(mapping.GeometryColumnNew))
                        {
                            var geometry = GeometryUtils.CreatePoint(xCoordinate.Value, yCoordinate.Value);
                            sourceValues.Add(mapping.GeometryColumnNew, BLOBConverter.ToBLOB(geometry));
                        }

                        var insertCommand = targetDatabase.GetInsertCommand(tableName, sourceValues.Keys.ToArray());

                        foreach (var pair in sourceValues)
                        {
                            // The insert command's parameters are named "@" plus the target column
                            // name.
                            insertCommand.Parameters["@" + pair.Key].Value = pair.Value;
                        }

                        insertCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // The failing row is only written to the console and the log; it is not
                        // retried.
                        Console.WriteLine(Resources.FehlerBeimKopierenVonZeileInTabelle, lineNumber, tableName);
                        Console.WriteLine(ex.Message);

                        Logger.Log.Message(string.Format(Resources.FehlerBeimKopierenVonZeileInTabelle, lineNumber, tableName));
                        Logger.Log.Message(ex.Message);
                    }
                }

                reader.Close();
            }
        }

        /// <summary>
        /// Works in two passes. The first loads node points by ID from the node tables, skipping
        /// rows with a null ID or geometry. The second builds, for each edge whose two references
        /// are both non-null and both found, a line from the SCHACHTOBENREF point to the
        /// SCHACHTUNTENREF point and writes it into the edge's GEOMETRY. Edges that reference a
        /// missing node keep their current GEOMETRY.
        /// </summary>
        private void InitializeEdgeGeometries(DirectDatabase database)
        {
            var nodes = new Dictionary<int, Point>();
            foreach (var tableName in m_nodeTableNames)
            {
                // ID, GEOMETRY
                var getNodesCommand = "SELECT ID, GEOMETRY FROM " + tableName;
                using (var reader = database.Read(getNodesCommand))
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0) && !reader.IsDBNull(1))
                        {
                            int id = reader.GetInt32(0);
                            var geometry = BLOBConverter.BLOB2Point((byte[])reader.GetValue(1));
                            nodes.Add(id, geometry);
                        }
                    }
                }
            }

            foreach (var tableName in m_edgeTableNames)
            {
                // ID, SCHACHTOBENREF, SCHACHTUNTENREF
                var getEdgesCommand = "SELECT ID, SCHACHTOBENREF, SCHACHTUNTENREF FROM " + tableName;
                using (var reader = database.Read(getEdgesCommand))
                {
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0) && !reader.IsDBNull(1) && !reader.IsDBNull(2))
                        {
                            int id = reader.GetInt32(0);
                            int nodeIdA = reader.GetInt32(1);
                            int nodeIdB = reader.GetInt32(2);

                            if (nodes.ContainsKey(nodeIdB) && nodes.ContainsKey(nodeIdA))
                            {
                                var nodeGeometryA = nodes[nodeIdA];
                                var nodeGeometryB = nodes[nodeIdB];

                                var geometry = GeometryUtils.CreateLineString(nodeGeometryA.Coordinate, nodeGeometryB.Coordinate);
                                var geometryBlob = BLOBConverter.ToBLOB(geometry);

                                // The blob is embedded as an SQL hex literal. For example, bytes
                                // 01 AB give "01-AB", which becomes "01AB" after the dashes are
                                // removed, and is written as x'01AB'.
                                var blobInHex = BitConverter.ToString(geometryBlob);
                                blobInHex = blobInHex.Replace("-", "");

                                var setCommand = $"UPDATE {tableName} SET GEOMETRY = x'{blobInHex}' WHERE ID = {id}";
                                // Each edge is updated with its own statement.
                                database.ExecuteDirectNonQuery(setCommand);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reopens the finished model file and fills the system's data from it. Reopening requires
        /// the target to have been closed by ConvertDatabase first.
        /// </summary>
        private void UpdateModelDatabase(EvdaniaSystem system, string databaseName)
        {
            system.OpenModelDatabase(databaseName, false, false);
            system.FillFromModelDatabase();
            system.CloseModelDatabase();
        }

        /// <summary>
        /// For example, C:\data\net.idb with version V gives C:\data\net_V.bak; if the version
        /// lookup fails, the result is C:\data\net_.bak.
        /// </summary>
        private string GetBackupPath(string databasePath, EnumDbManagerType dbManagerType)
        {
            var versionString = "_" + GetDatabaseVersionString(databasePath, dbManagerType) + ".bak";
            return Path.Combine(Path.GetDirectoryName(databasePath), Path.GetFileNameWithoutExtension(databasePath)) + versionString;
        }

        /// <summary>
        /// Uses its own DirectDatabase, separate from the one ConvertDatabase opens later. Only the
        /// first ProgInfos entry counts. An empty list, or an error, which is logged, gives an
        /// empty string, and the database is closed in every case.
        /// </summary>
        private string GetDatabaseVersionString(string databasePath, EnumDbManagerType dbManagerType)
        {
            DirectDatabase database = new DirectDatabase(dbManagerType);

            try
            {
                database.Open(databasePath);
                var dbVersions = database.GetProgInfos();

                if (dbVersions.Any())
                {
                    return dbVersions[0].Version;
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            finally
            {
                database.Close();
            }

            return "";
        }

    }
}
