/*
 * Holds one persisted GipsFreistellung row: an object id, BeschriftungsNr, ZusatzNr, an X/Y
 * position, drawing and relative flags, an optional rotation and an MText attachment. Each
 * property setter does nothing when given its current value; otherwise it marks the entity
 * modified and raises started, changed and finished notifications. Copy2Old snapshots every field
 * into its Old twin, and CopyFromOld writes the snapshot back through the setters.
 * ExecuteDbCommand sends writes to the model path, which binds all fields to a prepared command
 * and executes it. Static helpers delete rows in size-limited batches or save a whole collection,
 * and ReprojectGeometry computes new coordinates now but applies them only when its returned
 * action runs.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using DotSpatial.Projections;
using Gips.Interface;
using ComponentModel = System.ComponentModel;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Stored under the table name GipsFreistellung, which is also what ResultTable returns.
    /// </summary>
    [Serializable]
    [ComponentModel.Description("Speichern die Freistellungsinfos ab")]
    [DBModel("GipsFreistellung", true)]
    public class GipsFreistellungDO : DatabaseEntity, IGipsDataModelObject, IProjectableGeometry
    {
        #region Members
        
        /// <summary>
        /// Every value field has an Old twin that only Copy2Old fills and CopyFromOld reads. A new
        /// persisted field needs both twins, entries in both methods, and a parameter in
        /// ExecuteDbCommandStamm.
        /// </summary>
        protected Int32 m_ObjectId;
        
        protected Int32 m_ObjectIdOld;
        
        protected Int16 m_BeschriftungsNr;
        
        protected Int16 m_BeschriftungsNrOld;
        
        protected Int16 m_ZusatzNr;
        
        protected Int16 m_ZusatzNrOld;
        
        protected Double m_XPosition;
        
        protected Double m_XPositionOld;
        
        protected Double m_YPosition;
        
        protected Double m_YPositionOld;

        protected Boolean m_NichtZeichnen;

        protected Boolean m_NichtZeichnenOld;

        protected Boolean m_Relativ;

        protected Boolean m_RelativOld;

        /// <summary>
        /// Null means no rotation and is written to the database as DBNull.
        /// </summary>
        protected Double? m_Rotation;

        protected Double? m_RotationOld;

        /// <summary>
        /// Starts as true, unlike the other flags. Its Old twin starts as false, so calling
        /// CopyFromOld before any Copy2Old sets this to false.
        /// </summary>
        protected bool m_UpdatePositionRelativ = true;

        protected bool m_UpdatePositionRelativOld;

        protected EGipsMTextAttachment m_MTextAttachment;

        protected EGipsMTextAttachment m_MTextAttachmentOld;
        #endregion

        #region System.Object

        /// <summary>
        /// Returns 0 for every instance.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }
        #endregion

        #region Properties
        
        [DBModel("int")]
        [ComponentModel.Description("")]
        [EvdaniaMetaData("GipsFreistellungDO_ObjectId")]
        public Int32 ObjectId
        {
            get { return m_ObjectId; }
            // Setting the current value is a no-op: no SetModified and no notifications. The field
            // is assigned before NotifyPropertyChangedStarted, so handlers of all three
            // notifications already read the new value. The other setters follow the same pattern.
            set
            {
                Boolean wasModified = false;
                if (value != m_ObjectId)
                {
                    SetModified();
                    m_ObjectId = value;
                    wasModified = true;
                }
                if (wasModified)
                {
                    NotifyPropertyChangedStarted("ObjectId");
                }
                if (wasModified)
                {
                    NotifyPropertyChanged("ObjectId");
                    NotifyPropertyChangedFinished("ObjectId");
                }
            }
        }

        [DBModel("short")]
        [ComponentModel.Description("")]
        [EvdaniaMetaData("GipsFreistellungDO_BeschriftungsNr")]
        public Int16 BeschriftungsNr
        {
            get { return m_BeschriftungsNr; }
            set
            {
                Boolean wasModified = false;
                if (value != m_BeschriftungsNr)
                {
                    SetModified();
                    m_BeschriftungsNr = value;
                    wasModified = true;
                }
                if (wasModified)
                {
                    NotifyPropertyChangedStarted("BeschriftungsNr");
                }
                if (wasModified)
                {
                    NotifyPropertyChanged("BeschriftungsNr");
                    NotifyPropertyChangedFinished("BeschriftungsNr");
                }
            }
        }

        [DBModel("short")]
        [ComponentModel.Description("")]
        [EvdaniaMetaData("GipsFreistellungDO_ZusatzNr")]
        public Int16 ZusatzNr
        {
            get { return m_ZusatzNr; }
            set
            {
                Boolean wasModified = false;
                if (value != m_ZusatzNr)
                {
                    SetModified();
                    m_ZusatzNr = value;
                    wasModified = true;
                }
                if (wasModified)
                {
                    NotifyPropertyChangedStarted("ZusatzNr");
                }
                if (wasModified)
                {
                    NotifyPropertyChanged("ZusatzNr");
                    NotifyPropertyChangedFinished("ZusatzNr");
                }
            }
        }

        [DBModel("double")]
        [ComponentModel.Description("")]
        [EvdaniaMetaData("GipsFreistellungDO_XPosition")]
        public Double XPosition
        {
            get { return m_XPosition; }
            set
            {
                Boolean wasModified = false;
                // Double inequality treats NaN as different from itself, so assigning NaN while
                // the field is already NaN still marks the entity modified and notifies.
                if (value != m_XPosition)
                {
                    SetModified();
                    m_XPosition = value;
                    wasModified = true;
                }
                if (wasModified)
                {
                    NotifyPropertyChangedStarted("XPosition");
                }
                if (wasModified)
                {
                    NotifyPropertyChanged("XPosition");
                    NotifyPropertyChangedFinished("XPosition");
                }
            }
        }

        [DBModel("double")]
        [ComponentModel.Description("")]
        [EvdaniaMetaData("GipsFreistellungDO_YPosition")]
        public Double YPosition
        {
            get { return m_YPosition; }
            set
            {
                Boolean wasModified = false;
                if (value != m_YPosition)
                {
                    SetModified();
                    m_YPosition = value;
                    wasModified = true;
                }
                if (wasModified)
                {
                    NotifyPropertyChangedStarted("YPosition");
                }
                if (wasModified)
                {
                    NotifyPropertyChanged("YPosition");
                    NotifyPropertyChangedFinished("YPosition");
                }
            }
        }

        [DBModel("bool")]
        [ComponentModel.Description("")]
        [EvdaniaMetaData("GipsFreistellungDO_NichtZeichnen")]
        public Boolean NichtZeichnen
        {
            get { return m_NichtZeichnen; }
            set
            {
                Boolean wasModified = false;
                if (value != m_NichtZeichnen)
                {
                    SetModified();
                    m_NichtZeichnen = value;
                    wasModified = true;
                }
                if (wasModified)
                {
                    NotifyPropertyChangedStarted("NichtZeichnen");
                }
                if (wasModified)
                {
                    NotifyPropertyChanged("NichtZeichnen");
                    NotifyPropertyChangedFinished("NichtZeichnen");
                }
            }
        }

        [DBModel("bool")]
        [ComponentModel.Description("")]
        [EvdaniaMetaData("GipsFreistellungDO_Relativ")]
        public Boolean Relativ
        {
            get { return m_Relativ; }
            set
            {
                Boolean wasModified = false;
                if (value != m_Relativ)
                {
                    SetModified();
                    m_Relativ = value;
                    wasModified = true;
                }
                if (wasModified)
                {
                    NotifyPropertyChangedStarted("Relativ");
                }
                if (wasModified)
                {
                    NotifyPropertyChanged("Relativ");
                    NotifyPropertyChangedFinished("Relativ");
                }
            }
        }

        [DBModel("double")]
        [ComponentModel.Description("")]
        [EvdaniaMetaData("GipsFreistellungDO_Rotation", -1, true, true, false, false, false, -1, false)]
        public Double? Rotation
        {
            get { return m_Rotation; }
            set
            {
                Boolean wasModified = false;
                // Lifted nullable comparison: null to null counts as unchanged, null to any number
                // counts as a change.
                if (value != m_Rotation)
                {
                    SetModified();
                    m_Rotation = value;
                    wasModified = true;
                }
                if (wasModified)
                {
                    NotifyPropertyChangedStarted("Rotation");
                }
                if (wasModified)
                {
                    NotifyPropertyChanged("Rotation");
                    NotifyPropertyChangedFinished("Rotation");
                }
            }
        }

        [DBModel("bool")]
        [ComponentModel.Description("")]
        [EvdaniaMetaData("GipsFreistellungDO_UpdatePositionRelativ")]
        public bool UpdatePositionRelativ
        {
            get { return m_UpdatePositionRelativ; }
            set
            {
                bool wasModified = false;
                if (value != m_UpdatePositionRelativ)
                {
                    SetModified();
                    m_UpdatePositionRelativ = value;
                    wasModified = true;
                }
                if (wasModified)
                {
                    NotifyPropertyChangedStarted("UpdatePositionRelativ");
                }
                if (wasModified)
                {
                    NotifyPropertyChanged("UpdatePositionRelativ");
                    NotifyPropertyChangedFinished("UpdatePositionRelativ");
                }
            }
        }

        [DBModel("EGipsMTextAttachment")]
        [ComponentModel.Description("")]
        [EvdaniaMetaData("GipsFreistellungDO_MTextAttachment")]
        public EGipsMTextAttachment MTextAttachment
        {
            get { return m_MTextAttachment; }
            set
            {
                bool wasModified = false;
                // Compares enum values, so only a different attachment value triggers SetModified
                // and the notifications.
                if (value != m_MTextAttachment)
                {
                    SetModified();
                    m_MTextAttachment = value;
                    wasModified = true;
                }
                if (wasModified)
                {
                    NotifyPropertyChangedStarted("MTextAttachment");
                }
                if (wasModified)
                {
                    NotifyPropertyChanged("MTextAttachment");
                    NotifyPropertyChangedFinished("MTextAttachment");
                }
            }
        }

        #endregion

        #region DatabaseEntity spezifisch

        #region Ergebnis-Output

        /// <summary>
        /// The entity reports no result output, so only the model path in ExecuteDbCommand writes
        /// data.
        /// </summary>
        protected override Boolean ResultOutput
        {
            get 
            {
                // Nicht implementiert
                return false;
            }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {

        }
        #endregion

        #region Stammdaten-Output

        protected override Boolean ModelOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Same name as the table in the class attribute.
        /// </summary>
        protected override String ResultTable
        {
            get
            {
                return "GipsFreistellung";
            }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@ObjectId"].Value = ObjectId;
            command.Parameters["@BeschriftungsNr"].Value = BeschriftungsNr;
            command.Parameters["@ZusatzNr"].Value = ZusatzNr;
            command.Parameters["@XPosition"].Value = XPosition;
            command.Parameters["@YPosition"].Value = YPosition;
            command.Parameters["@NichtZeichnen"].Value = NichtZeichnen;
            command.Parameters["@Relativ"].Value = Relativ;
            // A null Rotation is passed as DBNull here.
            command.Parameters["@Rotation"].Value = (object)Rotation ?? DBNull.Value;
            command.Parameters["@UpdatePositionRelativ"].Value = UpdatePositionRelativ;
            command.Parameters["@MTextAttachment"].Value = MTextAttachment;
            command.Parameters["@Id"].Value = Id;
            // @Original_Id is optional, so commands with and without it can both use this method;
            // when it is present, it gets the same Id as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }
        #endregion


        #region Old-Values-Callback

        /// <summary>
        /// Assigns fields directly, so taking the snapshot neither marks the entity modified nor
        /// raises notifications.
        /// </summary>
        protected override void Copy2Old()
        {
            m_ObjectIdOld = m_ObjectId;
            m_BeschriftungsNrOld = m_BeschriftungsNr;
            m_ZusatzNrOld = m_ZusatzNr;
            m_XPositionOld = m_XPosition;
            m_YPositionOld = m_YPosition;
            m_NichtZeichnenOld = m_NichtZeichnen;
            m_RelativOld = m_Relativ;
            m_RotationOld = m_Rotation;
            m_UpdatePositionRelativOld = m_UpdatePositionRelativ;
            m_MTextAttachmentOld = m_MTextAttachment;
        }
        #endregion

        #region Abort-Revert-Callback

        /// <summary>
        /// Goes through the setters, so each value that differs from the snapshot calls SetModified
        /// and raises notifications, while values equal to the snapshot stay silent.
        /// </summary>
        protected override void CopyFromOld()
        {
            ObjectId = m_ObjectIdOld;
            BeschriftungsNr = m_BeschriftungsNrOld;
            ZusatzNr = m_ZusatzNrOld;
            XPosition = m_XPositionOld;
            YPosition = m_YPositionOld;
            NichtZeichnen = m_NichtZeichnenOld;
            Relativ = m_RelativOld;
            Rotation = m_RotationOld;
            UpdatePositionRelativ = m_UpdatePositionRelativOld;
            MTextAttachment = m_MTextAttachmentOld;
        }
        #endregion

        #region Zielqueueausgabe

        /// <summary>
        /// The generic argument only selects the path. ResultOutputAttribute goes to the empty
        /// result writer, and every other attribute type goes to the model write.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Alle Freistellungen aus der DB löschen
        /// </summary>
        public static bool RemoveAllFromDB(DirectDatabase db)
        {
            // Any exception from the delete is swallowed and reported only as false.
            bool result = true;
            try
            {
                db.ExecuteDirectNonQuery("DELETE FROM GIPSFREISTELLUNG");
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Angegebene Freistellung aus der DB löschen
        /// </summary>
        public static bool RemoveAllFromDB(DirectDatabase db, List<int> lstOids)
        {
            bool bResult = true;
            // Works on a copy because CreateSQLInString removes the ids it consumes; the caller's
            // list stays unchanged.
            List<int> lstTempOids = new List<int>(lstOids);
            String sqlCommand = "DELETE FROM GIPSFREISTELLUNG WHERE OBJECTID IN (";
            // Budget for the id list, leaving room for the 48-character prefix and the closing
            // parenthesis so that each statement stays below 5000 characters. Here that is 5000 -
            // 48 - 1 = 4951.
            var maxlength = 5000 - sqlCommand.Length - 1;
            try
            {
                // Each pass sends one DELETE for as many ids as fit and removes them from the
                // copy. An int prints as at most 11 characters, far below the budget, so every
                // pass removes at least one id and the loop ends. An empty list runs no statement
                // and returns true. A failure stops the loop: batches already sent stay deleted,
                // and the method returns false.
                while (lstTempOids.Count > 0)
                {
                    string cmdStr = sqlCommand;
                    cmdStr += CreateSQLInString(lstTempOids, maxlength);
                    cmdStr += ")";
                    db.ExecuteDirectNonQuery(cmdStr);
                }
            }
            catch (Exception)
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Aufruf im Rahmen der großen Profil-Schreibroutine
        /// </summary>
        public static bool SaveInDb(DirectDatabase db, DbCommand command, GipsFreistellungen freistellungen)
        {
            bool result = true;

            var enumerator = freistellungen.GetEnumerator();
            // The loop stops after the first item that throws. Items written before it stay
            // written, and the rest are skipped. An empty collection returns true.
            while (enumerator.MoveNext() & result)
            {
                try
                {
                    // All items share the same command, with their values rebound each time by
                    // ExecuteDbCommandStamm.
                    enumerator.Current.Value.ExecuteDbCommandStamm(command);
                }
                catch (Exception)
                {
                    // Error occured
                    result = false;
                }
            }        
            return result;
        }

        /// <summary>
        /// Builds one comma-separated batch from the end of the list and removes each id it takes.
        /// Walking backwards keeps RemoveAt(i) from shifting ids not yet visited. Example: with [4,
        /// 17, 250] and a large limit, the result is "250 ,17 ,4" and the list is left empty.
        /// </summary>
        private static string CreateSQLInString(List<int> lstOids, int maxlength)
        {
            StringBuilder sb = new StringBuilder();
            bool bFirst = true;
            for (int i = lstOids.Count - 1; i > -1; i--)
            {   
                var oidStr = lstOids[i].ToString();
                // At the first id that would reach the limit, the batch ends; that id and every id
                // before it remain for the next call.
                if (sb.Length + oidStr.Length + 1 >= maxlength)
                {
                    break;
                }
                if (bFirst)
                {
                    bFirst = false;                    
                }
                else
                {                    
                    sb.Append(" ,");
                }
                sb.Append(oidStr);
                lstOids.RemoveAt(i);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Has three outcomes. Relative positions are never reprojected and get an action that does
        /// nothing. When ignore0Coords is set and either coordinate is exactly 0, the method
        /// returns null, so callers must check before invoking. Otherwise the point is transformed
        /// at once into a local array, and the object itself is unchanged until the returned action
        /// runs.
        /// </summary>
        public Action ReprojectGeometry(ProjectionInfo pSource,
            ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            if (Relativ)
            {
                return () => { };
            }

            if (ignore0Coords)
            {
                if (XPosition.Equals(0.0) || YPosition.Equals(0.0))
                {
                    return null;
                }
            }
            double[] xyCoords = new double[] { XPosition, YPosition };
            // Transforms the single point at index 0, with a one-element z array.
            Reproject.ReprojectPoints(xyCoords, new double[1],
                                      pSource, 0.0, pTarget, 0.0, dt, 0, 1);
            // The closure writes the captured results through the setters, so SetModified and the
            // notifications fire only at that point and only for coordinates that actually
            // changed.
            return () => {  this.XPosition = xyCoords[0];
                            this.YPosition = xyCoords[1];};
        }
    }
}
