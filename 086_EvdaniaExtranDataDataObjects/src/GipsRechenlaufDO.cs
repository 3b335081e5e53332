/*
 * Represents one calculation run of an object (ObjectId, Nummer, Rechenlauf text, Schriftband
 * flag, GanglinienTyp) and stores the runs of an ObjectId in the GipsRechenlauf table. The setters
 * follow a change-only pattern: SetModified and the notifications fire only when a value differs.
 * ReadFromDB loads all runs of one ObjectId into a dictionary keyed by Nummer. UpdateDB rewrites
 * them by first deleting every row of that ObjectId through RemoveFromDB and then inserting the
 * surviving entries with a single insert command. GipsGanglinienTyp exposes the stored short as an
 * EGipsGanglinienTyp and falls back to a fixed member when the value is out of range.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.ComponentModel;
using System.Linq;

using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Datenbankobjekt fuer Gips-Rechenlaeufe
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("GipsRechenlauf", true)]
    [DBModel   ("GipsRechenlauf", true)]
    public class GipsRechenlaufDO : DatabaseEntity
    {
        #region Attribute

        /// <summary>
        /// Id des Rechenlaufs in der Datenbank
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("")]
        [EvdaniaMetaData("GipsRechenlaufDO_ObjectId", -1, false, true, false, false, false, -1, true)]
        public int ObjectId
        {
            get
            {
                return m_ObjectId;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                // An equal value is ignored completely. Only a real change calls SetModified and
                // then raises the started, changed and finished notifications, in that order,
                // after the field is updated.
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
        [EvdaniaMetaData("GipsRechenlaufDO_Nummer", -1, false, true, false, false, false, -1, true)]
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
        /// Rechenlauf
        /// </summary>
        [ResultOutput(1024)]
        [DBModel(1024)]
        [Description("")]
        [EvdaniaMetaData("GipsRechenlaufDO_Rechenlauf", -1, false, true, false, false, false, 1024, true)]
        public string Rechenlauf
        {
            get
            {
                return m_Rechenlauf;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                // Rechenlauf is compared by string value. An empty or null name is kept here but
                // removed later by UpdateDB before writing.
                if (value != this.m_Rechenlauf)
                {
                    SetModified();
                    this.m_Rechenlauf = value;
                    bEvdaniaNotifyPropertyChange = true;
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChangedStarted("Rechenlauf");
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChanged("Rechenlauf");
                    NotifyPropertyChangedFinished("Rechenlauf");
                }
            }
        }
        protected string m_Rechenlauf;
        protected string m_RechenlaufOld;

        /// <summary>
        /// Schriftband
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsRechenlaufDO_Schriftband", -1, false, true, false, false, false, -1, true)]
        public bool Schriftband
        {
            get
            {
                return m_Schriftband;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                if (value != this.m_Schriftband)
                {
                    SetModified();
                    this.m_Schriftband = value;
                    bEvdaniaNotifyPropertyChange = true;
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChangedStarted("Schriftband");
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChanged("Schriftband");
                    NotifyPropertyChangedFinished("Schriftband");
                }
            }
        }
        protected bool m_Schriftband;
        protected bool m_SchriftbandOld;

        /// <summary>
        /// GanglinienTyp
        /// </summary>
        [ResultOutput("short")]
        [DBModel("short")]
        [Description("")]
        [EvdaniaMetaData("GipsRechenlaufDO_GanglinienTyp", -1, false, true, false, false, false, -1, true)]
        public short GanglinienTyp
        {
            get
            {
                return m_GanglinienTyp;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                if (value != this.m_GanglinienTyp)
                {
                    SetModified();
                    this.m_GanglinienTyp = value;
                    bEvdaniaNotifyPropertyChange = true;
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChangedStarted("GanglinienTyp");
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChanged("GanglinienTyp");
                    NotifyPropertyChangedFinished("GanglinienTyp");
                }
            }
        }
        /// <summary>
        /// New instances start with GanglinienTyp 1, while m_GanglinienTypOld starts at 0. Calling
        /// CopyFromOld before any Copy2Old therefore sets the type to 0.
        /// </summary>
        protected short m_GanglinienTyp = 1;
        protected short m_GanglinienTypOld;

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
            get { return "GipsRechenlauf"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@ObjectId"].Value = this.ObjectId;
            command.Parameters["@Nummer"].Value = this.Nummer;
            command.Parameters["@Rechenlauf"].Value = this.Rechenlauf;
            command.Parameters["@Schriftband"].Value = this.Schriftband;
            command.Parameters["@GanglinienTyp"].Value = this.GanglinienTyp;
            command.Parameters["@Id"].Value = this.Id;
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
        /// Master-data binding, identical to the result variant. UpdateDB calls it directly for
        /// each run left after the empty names are removed.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@ObjectId"].Value = this.ObjectId;
            command.Parameters["@Nummer"].Value = this.Nummer;
            command.Parameters["@Rechenlauf"].Value = this.Rechenlauf;
            command.Parameters["@Schriftband"].Value = this.Schriftband;
            command.Parameters["@GanglinienTyp"].Value = this.GanglinienTyp;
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
            // Writes the snapshot fields directly, so no notification or modified flag is
            // triggered.
            this.m_ObjectIdOld = this.m_ObjectId;
            this.m_NummerOld = this.m_Nummer;
            this.m_RechenlaufOld = this.m_Rechenlauf;
            this.m_SchriftbandOld = this.m_Schriftband;
            this.m_GanglinienTypOld = this.m_GanglinienTyp;
        }
        protected override void CopyFromOld()
        {
            // Restores through the setters, so each restored value that differs raises
            // notifications and marks the entity modified.
            this.ObjectId = this.m_ObjectIdOld;
            this.Nummer = this.m_NummerOld;
            this.Rechenlauf = this.m_RechenlaufOld;
            this.Schriftband = this.m_SchriftbandOld;
            this.GanglinienTyp = m_GanglinienTypOld;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // ResultOutputAttribute selects the result binding; any other type argument falls to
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

        #region Bereit zu stellen fuer Datenbankverwaltung

        public static List<string> ViewerDatabaseList { get; set; }

        /// <summary>
        /// Maps the stored short onto the enum by position. A value from 0 up to one less than the
        /// number of enum names is cast directly. Anything else, such as -1 or a value equal to the
        /// name count, yields EGipsGanglinienTyp.Max. The setter stores the enum's numeric value,
        /// so setting Max stores Max's own number.
        /// </summary>
        public EGipsGanglinienTyp GipsGanglinienTyp
        {
            get
            {
                // The range test counts enum names, not values, so the cast matches the intended
                // member only while the members are numbered consecutively from 0.
                if (GanglinienTyp < Enum.GetNames(typeof(EGipsGanglinienTyp)).Count() && GanglinienTyp > -1)
                {
                    return (EGipsGanglinienTyp)GanglinienTyp;
                }
                else
                {
                    return EGipsGanglinienTyp.Max;
                }
            }
            set
            {
                GanglinienTyp = (short)value;
            }
        }

        #endregion

        #region DB-Zugriff

        /// <summary>
        /// Returns null when the query yields no rows or fails before the first row, because the
        /// dictionary is created only on the first row read. Once a row has been read, the result
        /// is non-null even if every row fails to convert. All exceptions are swallowed.
        /// </summary>
        public static Dictionary<short, GipsRechenlaufDO> ReadFromDB(DirectDatabase db, int objectId)
        {
            Dictionary<short, GipsRechenlaufDO> dictRechenlauf = null;
            DbCommand command = null;
            DbDataReader reader = null;
            try
            {
                // Columns are read by position, so the order in this SELECT must match ordinals 0
                // to 5 used below. ORDER BY NUMMER delivers runs in ascending Nummer.
                command = db.NewCommand("SELECT ID, OBJECTID, NUMMER, RECHENLAUF, SCHRIFTBAND, GANGLINIENTYP FROM GIPSRECHENLAUF WHERE ObjectId = " + objectId.ToString() + " ORDER BY NUMMER");
                reader = command.ExecuteReader();

                // Collect Rechenlaufobjects
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        if (dictRechenlauf == null)
                        {
                            dictRechenlauf = new Dictionary<short, GipsRechenlaufDO>();
                        }
                        GipsRechenlaufDO rl = new GipsRechenlaufDO();
                        // A row that fails to convert is skipped on its own and the loop
                        // continues. For example, a NULL RECHENLAUF makes GetString throw.
                        try
                        {
                            rl.Id = reader.GetInt32(0);
                            rl.ObjectId = reader.GetInt32(1);
                            rl.Nummer = reader.GetInt16(2);
                            rl.Rechenlauf = reader.GetString(3);
                            rl.Schriftband = reader.GetBoolean(4);
                            rl.GanglinienTyp = reader.GetInt16(5);
                            // When two rows share a Nummer, the first row read is kept and later
                            // ones are dropped without notice.
                            if (!dictRechenlauf.ContainsKey(rl.Nummer))
                            {
                                dictRechenlauf.Add(rl.Nummer, rl);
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
                // Reader and command are released in finally, whether the query succeeded, failed
                // or returned nothing.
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
            return dictRechenlauf;
        }

        /// <summary>
        /// Replaces all runs of objectId. RemoveFromDB must succeed first; otherwise nothing is
        /// inserted and false is returned. With deleted set to true or a null dictionary, the call
        /// stops after the delete and returns true, leaving no runs stored.
        /// </summary>
        public static bool UpdateDB(DirectDatabase db, int objectId, bool deleted, Dictionary<short, GipsRechenlaufDO> dictRechenlaeufe)
        {
            bool ok = false;
            if (RemoveFromDB(db, objectId))
            {
                ok = true;
                if (!deleted &&
                        dictRechenlaeufe != null)
                {
                    // One insert command is reused for every run. Each ExecuteDbCommandStamm call
                    // rebinds all its parameters before executing.
                    DbCommand DbCommandRechenlaufInsert = db.GetInsertCommand("gipsrechenlauf");
                    // Remove all runs that have no name
                    var keys = dictRechenlaeufe.Keys.ToList();
                    // Keys are copied to a list first because removing entries while enumerating
                    // the dictionary itself would throw. The removal changes the caller's
                    // dictionary: for {1: "A", 2: "", 3: null}, only key 1 remains afterward and
                    // only it is inserted.
                    keys.ForEach(ent =>
                    {
                        if (string.IsNullOrEmpty(dictRechenlaeufe[ent].Rechenlauf))
                        {
                            dictRechenlaeufe.Remove(ent);
                        }
                    });


                    foreach (KeyValuePair<short, GipsRechenlaufDO> pair in dictRechenlaeufe)
                    {
                        if (!string.IsNullOrEmpty(pair.Value.Rechenlauf))
                        {
                            // A failed insert of a single run makes the call return false; the
                            // remaining runs are still written. Each run is written
                            // with its own Id.
                            try { pair.Value.ExecuteDbCommandStamm(DbCommandRechenlaufInsert); }
                            catch (Exception)
                            {
                                ok = false;
                            }
                        }
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Deletes every run row of objectId using a statement built from the integer alone. Any
        /// exception becomes false, which makes UpdateDB skip all inserts and return false.
        /// </summary>
        private static bool RemoveFromDB(DirectDatabase db, int objectId)
        {
            bool ok = true;
            try
            {
                db.ExecuteDirectNonQuery("DELETE FROM GIPSRECHENLAUF WHERE ObjectId = " + objectId.ToString());
            }
            catch (Exception)
            {
                ok = false;
            }
            return ok;
        }

        #endregion
    } // GipsRechenlaufDO
}
