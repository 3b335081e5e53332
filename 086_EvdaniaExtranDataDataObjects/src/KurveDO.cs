/*
 * Stores a curve as a table of double pairs, a table name and a time series, and writes its row to
 * one of two databases. Each property setter ignores an unchanged value and otherwise raises
 * started, changed and finished notifications in that order; only the table-name setter also calls
 * SetModified. ExecuteDbCommand chooses by its type argument whether the command gets the result
 * parameter set, which includes NameTabelle, or the model set, which does not. Copy2Old and
 * CopyFromOld snapshot and restore the name.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Kurve
    /// </summary>
    [Serializable(), Description()]
    [ResultOutput("Kurve", true)]
    [DBModel("Kurve", true)]
    public class KurveDO : EvdaniaObjektDO, IKurve, ITabelle
    {
        #region variable declarations

        /// <summary>
        /// Tabelle
        /// </summary>
        protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_Tabelle;

        /// <summary>
        /// Tabellenname
        /// </summary>
        protected string m_NameTabelle;

        /// <summary>
        /// Zeitreihe
        /// </summary>
        protected List<EvdaniaKeyValuePair<TimeSpan, double>> m_Zeitreihe;
        #endregion

        /// <summary>
        /// Liefert die ID der Hilfedatei.
        /// </summary>
        /// <returns>die ID der Hilfedatei</returns>
        public override int GetHelpId()
        {
            // Returns 0 as the help ID.
            return 0;
        }

        #region properties

        /// <summary>
        /// Liste
        /// </summary>
        [Description()]
        [EvdaniaMetaData("KurveDO_Tabelle", -1, true, true, false, false, false, -1, true)]
        public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle
        {
            get
            {
                return m_Tabelle;
            }
            set
            {
                // This compares references, so assigning the same collection instance raises
                // nothing, and edits made inside the collection never pass through this setter.
                if (value != m_Tabelle)
                {
                    // Unlike NameTabelle, replacing the table does not call SetModified.
                    m_Tabelle = value;
                    // The field is set before the three notifications, so handlers already read
                    // the new table.
                    NotifyPropertyChangedStarted("Tabelle");
                    NotifyPropertyChanged("Tabelle");
                    NotifyPropertyChangedFinished("Tabelle");
                }
            }
        }

        /// <summary>
        /// Tabellenname
        /// </summary>
        [ResultOutput("string")]
        [Description()]
        [EvdaniaMetaData("KurveDO_NameTabelle", -1, false, true, false, false, false, -1, true)]
        public string NameTabelle
        {
            get
            {
                return m_NameTabelle;
            }
            set
            {
                // String != compares contents, so assigning equal text raises no notifications and
                // does not call SetModified.
                if (value != m_NameTabelle)
                {
                    // SetModified runs before the new value is stored and before any handler is
                    // notified.
                    SetModified();
                    m_NameTabelle = value;
                    NotifyPropertyChangedStarted("NameTabelle");
                    NotifyPropertyChanged("NameTabelle");
                    NotifyPropertyChangedFinished("NameTabelle");
                }
            }
        }

        /// <summary>
        /// Zeitreihe
        /// </summary>
        [Description()]
        [EvdaniaMetaData("KurveDO_Zeitreihe", -1, true, true, false, false, false, -1, true)]
        public List<EvdaniaKeyValuePair<TimeSpan, double>> Zeitreihe
        {
            get
            {
                return m_Zeitreihe;
            }
            set
            {
                // Only a different list instance counts as a change; adding to or removing from
                // the current list goes unnoticed here.
                if (value != m_Zeitreihe)
                {
                    m_Zeitreihe = value;
                    NotifyPropertyChangedStarted("Zeitreihe");
                    NotifyPropertyChanged("Zeitreihe");
                    NotifyPropertyChangedFinished("Zeitreihe");
                }
            }
        }
        #endregion

        #region database oriented methods

        /// <summary>
        /// Output to the result db is enabled
        /// </summary>
        protected override bool ResultOutput
        {
            // Returning true enables output of this object to the result database.
            get { return true; }
        }

        /// <summary>
        /// TableName for insert/update
        /// </summary>
        protected override string ResultTable
        {
            // Names the result table that insert and update commands target.
            get { return "Kurve"; }
        }

        /// <summary>
        /// Executes the <c>command</c> object for stam or result db.
        /// </summary>
        /// <param name="command">The command object.</param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            //insert values into database table
            command.Parameters["@NameTabelle"].Value = NameTabelle;
            // Each named parameter must already be defined on the command; this method only fills
            // in values.
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified is converted by EvdaniaDateTimeConverter, which is also given the
            // command.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is filled only when the command declares it, so one method serves
            // commands with and without it; it always receives the current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
            // Runs the statement; the affected-row count is discarded.
            command.ExecuteNonQuery();
        }

        #endregion

        #region generic methods
        
        /// <summary>
        /// Output to the model db is enabled
        /// </summary>
        protected override bool ModelOutput
        {
            // Returning true enables output of this object to the model database.
            get { return true; }
        }


        /// <summary>
        /// Executes the <c>command</c> object for stam or result db.
        /// </summary>
        /// <param name="command">The command object.</param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // Same values as the result variant except that @NameTabelle is not set, so the model
            // command need not declare it.
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; }
            command.ExecuteNonQuery();
        }

        #endregion

        #region base class methods
        #region Copies

        /// <summary>
        /// Copies App.Name to Old
        /// </summary>
        protected override void Copy2Old()
        {
            // Keeps the current name in m_NameOld so that CopyFromOld can restore it later.
            m_NameOld = m_Name;
            sq = sp;
        }

        /// <summary>
        /// Copies Old to App.Name
        /// </summary>
        protected override void CopyFromOld()
        {
            // Assigns through the Name and Kommentar properties rather than straight to their
            // fields.
            Name = m_NameOld;
            Kommentar = sq;
        }

        /// <summary>
        /// Execute a database command for the <code>Kurve</code> table.
        /// </summary>
        /// <param name="command">The database command.</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Only ResultOutputAttribute selects the result variant; any other type argument,
            // DBModelAttribute included, falls through to the model variant.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute)) { ExecuteDbCommandResult(command); return; }
            ExecuteDbCommandStamm(command);
        }

        #endregion
        #endregion
    }
}
