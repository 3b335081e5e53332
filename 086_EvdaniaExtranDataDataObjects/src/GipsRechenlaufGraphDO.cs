/*
 * Stores the graph settings of calculation runs (Nummer, ColorIndex, LinienTyp) per ObjectId in
 * the GipsRechenlaufGraph table. Property setters mark the entity modified and raise notifications
 * only on a real change. Copy2Old and CopyFromOld snapshot and restore the four fields. ReadFromDB
 * loads all rows of one ObjectId into a dictionary keyed by Nummer. UpdateDB replaces them by
 * deleting every row of the ObjectId through RemoveFromDB and then inserting each dictionary entry
 * with one reused insert command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.ComponentModel;

using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Entity for one graph row. Both class attributes carry the name GipsRechenlaufGraph, the same
    /// name that ResultTable returns below.
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("GipsRechenlaufGraph", true)]
    [DBModel   ("GipsRechenlaufGraph", true)]
    public class GipsRechenlaufGraphDO : DatabaseEntity
    {
        #region Attribute

        /// <summary>
        /// Id des Rechenlaufs in der Datenbank
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("")]
        [EvdaniaMetaData("GipsRechenlaufGraphDO_ObjectId", -1, false, true, false, false, false, -1, true)]
        public int ObjectId
        {
            get
            {
                return m_ObjectId;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                // An equal value is ignored. Only a real change calls SetModified, stores the
                // value and then raises the started, changed and finished notifications in that
                // order.
                if (value != this.m_ObjectId)
                {
                    SetModified();
                    this.m_ObjectId = value;
                    bEvdaniaNotifyPropertyChange = true;
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChangedStarted("ObjectId");
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChanged("ObjectId");
                    NotifyPropertyChangedFinished("ObjectId");
                }
            }
        }
        protected int m_ObjectId;
        protected int m_ObjectIdOld;

        /// <summary>
        /// Nummer
        /// </summary>
        [ResultOutput("short")]
        [DBModel("short")]
        [Description("")]
        [EvdaniaMetaData("GipsRechenlaufGraphDO_Nummer", -1, false, true, false, false, false, -1, true)]
        public short Nummer
        {
            get
            {
                return m_Nummer;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                if (value != this.m_Nummer)
                {
                    SetModified();
                    this.m_Nummer = value;
                    bEvdaniaNotifyPropertyChange = true;
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChangedStarted("Nummer");
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChanged("Nummer");
                    NotifyPropertyChangedFinished("Nummer");
                }
            }
        }
        protected short m_Nummer;
        protected short m_NummerOld;

        /// <summary>
        /// ColorIndex
        /// </summary>
        [ResultOutput("short")]
        [DBModel("short")]
        [Description("")]
        [EvdaniaMetaData("GipsRechenlaufGraphDO_ColorIndex", -1, false, true, false, false, false, -1, true)]
        public short ColorIndex
        {
            get
            {
                return m_ColorIndex;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                if (value != this.m_ColorIndex)
                {
                    SetModified();
                    this.m_ColorIndex = value;
                    bEvdaniaNotifyPropertyChange = true;
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChangedStarted("ColorIndex");
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChanged("ColorIndex");
                    NotifyPropertyChangedFinished("ColorIndex");
                }
            }
        }
        protected short m_ColorIndex;
        protected short m_ColorIndexOld;

        /// <summary>
        /// LinienTyp
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("GipsRechenlaufGraphDO_LinienTyp", -1, false, true, false, false, false, -1, true)]
        public string LinienTyp
        {
            get
            {
                return m_LinienTyp;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                // LinienTyp is compared by string value, so reassigning equal text or null over
                // null raises nothing.
                if (value != this.m_LinienTyp)
                {
                    SetModified();
                    this.m_LinienTyp = value;
                    bEvdaniaNotifyPropertyChange = true;
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChangedStarted("LinienTyp");
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChanged("LinienTyp");
                    NotifyPropertyChangedFinished("LinienTyp");
                }
            }
        }
        protected string m_LinienTyp;
        protected string m_LinienTypOld;

        #endregion

        #region Methoden

        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// Ausgabe in Ergebnisdaten
        /// </summary>
        protected override bool ResultOutput { get { return true; } }

        /// <summary>
        /// Ausgabe in Ergebnistabelle
        /// </summary>
        protected override string ResultTable
        {
            get { return "GipsRechenlaufGraph"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@ObjectId"].Value = this.ObjectId;
            command.Parameters["@Nummer"].Value = this.Nummer;
            command.Parameters["@ColorIndex"].Value = this.ColorIndex;
            command.Parameters["@LinienTyp"].Value = this.LinienTyp;
            command.Parameters["@Id"].Value = this.Id;
            // @Original_Id is set only when present (IndexOf returns -1 otherwise), and it
            // receives the same Id as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Ausgabe in Stammdaten
        /// </summary>
        protected override bool ModelOutput { get { return true; } }

        /// <summary>
        /// Same binding as the result variant. UpdateDB calls it directly for every dictionary
        /// entry.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@ObjectId"].Value = this.ObjectId;
            command.Parameters["@Nummer"].Value = this.Nummer;
            command.Parameters["@ColorIndex"].Value = this.ColorIndex;
            command.Parameters["@LinienTyp"].Value = this.LinienTyp;
            command.Parameters["@Id"].Value = this.Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// transfer the current data into the old data fields
        /// </summary>
        protected override void Copy2Old()
        {
            // Writes the snapshot fields directly, without notifications or the modified flag.
            this.m_ObjectIdOld = this.m_ObjectId;
            this.m_NummerOld = this.m_Nummer;
            this.m_ColorIndexOld = this.m_ColorIndex;
            this.m_LinienTypOld = this.m_LinienTyp;
        }
        protected override void CopyFromOld()
        {
            // Goes through the setters, so only values that differ from the snapshot raise
            // notifications and mark the entity modified.
            this.ObjectId = this.m_ObjectIdOld;
            this.Nummer = this.m_NummerOld;
            this.ColorIndex = this.m_ColorIndexOld;
            this.LinienTyp = this.m_LinienTypOld;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Only ResultOutputAttribute selects the result binding; all other type arguments use
            // the master-data binding.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }
        #endregion // Methoden

        #region DB-Zugriff

        /// <summary>
        /// Returns null when no row is read or the query fails before the first row; all exceptions
        /// are swallowed. After the first row, the dictionary exists even if every row fails to
        /// convert, so callers must handle null, empty and filled results.
        /// </summary>
        public static Dictionary<short, GipsRechenlaufGraphDO> ReadFromDB(DirectDatabase db, int objectId)
        {
            Dictionary<short, GipsRechenlaufGraphDO> dictRechenlaufGraph = null;
            DbCommand command = null;
            DbDataReader reader = null;
            try
            {
                // Values are read by position, so ID, OBJECTID, NUMMER, COLORINDEX and LINIENTYP
                // must keep ordinals 0 to 4. Rows arrive in ascending Nummer.
                command = db.NewCommand("SELECT ID, OBJECTID, NUMMER, COLORINDEX, LINIENTYP FROM GIPSRECHENLAUFGRAPH WHERE ObjectId = " + objectId.ToString() + " ORDER BY NUMMER");
                reader = command.ExecuteReader();

                // Collect Rechenlaufgraphobjects
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        if (dictRechenlaufGraph == null)
                        {
                            dictRechenlaufGraph = new Dictionary<short, GipsRechenlaufGraphDO>();
                        }
                        GipsRechenlaufGraphDO rlg = new GipsRechenlaufGraphDO();
                        // A conversion failure, such as a NULL LINIENTYP making GetString throw,
                        // skips only that row.
                        try
                        {
                            rlg.Id = reader.GetInt32(0);
                            rlg.ObjectId = reader.GetInt32(1);
                            rlg.Nummer = reader.GetInt16(2);
                            rlg.ColorIndex = reader.GetInt16(3);
                            rlg.LinienTyp = reader.GetString(4);
                            // For a duplicate Nummer, the first row read is kept and later rows
                            // are dropped silently.
                            if (!dictRechenlaufGraph.ContainsKey(rlg.Nummer))
                            {
                                dictRechenlaufGraph.Add(rlg.Nummer, rlg);
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Closing and disposing happens in finally, on success, failure or an empty result
                // alike.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                if (command != null)
                {
                    command.Dispose();
                }
            }
            return dictRechenlaufGraph;
        }

        /// <summary>
        /// The return value reports only whether the delete succeeded, because insert failures
        /// below are swallowed without touching ok. Unlike the run update, entries are not
        /// filtered. A null dictionary leaves the ObjectId with no graph rows and still returns
        /// true.
        /// </summary>
        public static bool UpdateDB(DirectDatabase db, int objectId, Dictionary<short, GipsRechenlaufGraphDO> dictRechenlaufGraphen)
        {
            bool ok = false;
            if (RemoveFromDB(db, objectId))
            {
                ok = true;
                if (dictRechenlaufGraphen != null)
                {
                    // One insert command serves all entries; each call to ExecuteDbCommandStamm
                    // rebinds every parameter before executing.
                    DbCommand DbCommandRechenlaufGraphInsert = db.GetInsertCommand("gipsrechenlaufgraph");
                    foreach (KeyValuePair<short, GipsRechenlaufGraphDO> pair in dictRechenlaufGraphen)
                    {
                        // Each entry is written with its own Id, and a failure on one entry does
                        // not stop the remaining ones.
                        try { pair.Value.ExecuteDbCommandStamm(DbCommandRechenlaufGraphInsert); }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return ok;
        }

        private static bool RemoveFromDB(DirectDatabase db, int objectId)
        {
            bool ok = true;
            try
            {
                // objectId is an int, so the statement contains only its digits: 7 gives "WHERE
                // ObjectId = 7". Any exception returns false, and UpdateDB then inserts nothing.
                db.ExecuteDirectNonQuery("DELETE FROM GIPSRECHENLAUFGRAPH WHERE ObjectId = " + objectId.ToString());
            }
            catch (Exception)
            {
                ok = false;
            }
            return ok;
        }

        #endregion
    } // GipsRechenlaufGraphDO
}
