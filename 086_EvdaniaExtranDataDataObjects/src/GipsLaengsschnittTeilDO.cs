/*
 * Holds one Laengsschnitt part row (ObjectId, Knoten, Kante, Nummer) as a DatabaseEntity and
 * writes it to the GipsLaengsschnittTeil table. Each property setter marks the entity modified and
 * raises the started, changed and finished notifications only when the value really differs.
 * ExecuteDbCommand uses its type argument to choose between the result binding and the master-data
 * binding; both bind the same fields to named parameters and then execute the command. The static
 * SaveTeilInDB writes a single part through an insert command supplied by the caller.
 * RemoveTeileFromDB deletes all parts of an ObjectId. Both report failure as false instead of
 * throwing.
 */
using System;
using System.Data.Common;
using System.ComponentModel;

using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Klasse zur Verwaltung von Laengsschnitt-Teilen fuer das Datenbankobjekt Gips-Rechenlaeufe.
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("GipsLaengsschnittTeil", true)]
    [DBModel   ("GipsLaengsschnittTeil", true)]
    public class GipsLaengsschnittTeilDO : DatabaseEntity
    {
        #region Attribute

        /// <summary>
        /// Id des Rechenlaufs in der Datenbank
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittTeilDO_ObjectId", -1, false, true, false, false, false, -1, true)]
        public int ObjectId
        {
            get
            {
                return m_ObjectId;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                // The comparison guards everything below it. Assigning an equal value leaves the
                // modified flag unchanged and raises no notifications. Nothing else in the setter
                // checks for a real change.
                if (value != this.m_ObjectId)
                {
                    SetModified();
                    this.m_ObjectId = value;
                    bEvdaniaNotifyPropertyChange = true;
                }
                // The started notification is raised after the new value is already stored in the
                // field. All three notifications fire only when the comparison above found a
                // difference.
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
        /// <summary>
        /// The Old fields hold the snapshot that Copy2Old takes and CopyFromOld restores. The
        /// setters never touch them.
        /// </summary>
        protected int m_ObjectIdOld;

        /// <summary>
        /// Knoten
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittTeilDO_Knoten", -1, false, true, false, false, false, -1, true)]
        public string Knoten
        {
            get
            {
                return m_Knoten;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                if (value != this.m_Knoten)
                {
                    SetModified();
                    this.m_Knoten = value;
                    bEvdaniaNotifyPropertyChange = true;
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChangedStarted("Knoten");
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChanged("Knoten");
                    NotifyPropertyChangedFinished("Knoten");
                }
            }
        }
        /// <summary>
        /// For strings the setter compares by value, so setting null over null or the same text
        /// over equal text counts as no change.
        /// </summary>
        protected string m_Knoten;
        protected string m_KnotenOld;

        /// <summary>
        /// Kante
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittTeilDO_Kante", -1, true, true, false, false, false, -1, true)]
        public string Kante
        {
            get
            {
                return m_Kante;
            }
            set
            {
                bool bEvdaniaNotifyPropertyChange = false;
                if (value != this.m_Kante)
                {
                    SetModified();
                    this.m_Kante = value;
                    bEvdaniaNotifyPropertyChange = true;
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChangedStarted("Kante");
                }
                if (bEvdaniaNotifyPropertyChange)
                {
                    NotifyPropertyChanged("Kante");
                    NotifyPropertyChangedFinished("Kante");
                }
            }
        }
        protected string m_Kante;
        protected string m_KanteOld;

        /// <summary>
        /// Nummer
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittTeilDO_Nummer", -1, false, true, false, false, false, -1, true)]
        public int Nummer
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
        protected int m_Nummer;
        protected int m_NummerOld;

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
            get { return "GipsLaengsschnittTeil"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@ObjectId"].Value = this.ObjectId;
            command.Parameters["@Knoten"].Value = this.Knoten;
            command.Parameters["@Kante"].Value = this.Kante;
            command.Parameters["@Nummer"].Value = this.Nummer;
            command.Parameters["@Id"].Value = this.Id;
            // @Original_Id is optional. IndexOf gives -1 when the command has no such parameter,
            // so a command without it still runs. A command that has it receives the same value as
            // @Id.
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
        /// Binds exactly the same parameters as ExecuteDbCommandResult. SaveTeilInDB takes this
        /// path, and so does ExecuteDbCommand for every type argument other than
        /// ResultOutputAttribute.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@ObjectId"].Value = this.ObjectId;
            command.Parameters["@Knoten"].Value = this.Knoten;
            command.Parameters["@Kante"].Value = this.Kante;
            command.Parameters["@Nummer"].Value = this.Nummer;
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
            // Copies the backing fields directly, so taking the snapshot raises no notifications
            // and does not mark the entity modified.
            this.m_ObjectIdOld = this.m_ObjectId;
            this.m_KnotenOld = this.m_Knoten;
            this.m_KanteOld = this.m_Kante;
            this.m_NummerOld = this.m_Nummer;
        }
        protected override void CopyFromOld()
        {
            // Restores through the public setters. Each field that differs from its snapshot is
            // therefore marked modified and raises its notifications, while fields equal to the
            // snapshot stay silent.
            this.ObjectId = this.m_ObjectIdOld;
            this.Knoten = this.m_KnotenOld;
            this.Kante = this.m_KanteOld;
            this.Nummer = this.m_NummerOld;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Only ResultOutputAttribute selects the result binding; every other type argument
            // takes the master-data binding.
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

        public static bool SaveTeilInDB(DbCommand command, int id, int objectId, int nummer, string node, string link)
        {
            bool ok = true;
            GipsLaengsschnittTeilDO lst = new GipsLaengsschnittTeilDO();
            lst.Id = id;
            lst.ObjectId = objectId;
            lst.Nummer = nummer;
            lst.Knoten = node;
            lst.Kante = link;
            try
            {
                lst.ExecuteDbCommandStamm(command);
            }
            catch (Exception)
            {
                ok = false;
            }

            return ok;
        }

        public static bool RemoveTeileFromDB(DirectDatabase db, int objectId)
        {
            bool ok = true;
            try
            {
                // objectId is an int, so the concatenated text contains only its digits: 42 gives
                // "WHERE ObjectId = 42" and -5 gives "= -5". Every part row of that ObjectId is
                // deleted, and matching no rows still counts as success.
                db.ExecuteDirectNonQuery("DELETE FROM GIPSLAENGSSCHNITTTEIL WHERE ObjectId = " + objectId.ToString());
            }
            catch (Exception)
            {
                ok = false;
            }
            return ok;
        }
    } // GipsLaengsschnittTeilDO
}
