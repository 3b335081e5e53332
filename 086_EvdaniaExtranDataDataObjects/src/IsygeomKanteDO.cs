/*
 * Models one edge of a polygon: a record holding the polygon reference, a sequence number and the
 * ids of its start, end and optional middle point, plus in-memory point objects used for geometry.
 * Each data property setter detects a real change, marks the object modified and raises started,
 * changed and finished notifications. Copy2Old and CopyFromOld snapshot and restore those values.
 * Database writes come through ExecuteDbCommand, which picks a parameter-filling routine by
 * attribute type. Length, geometric comparison and the LineString export read only the Start,
 * Mitte and Ende objects, never the id fields.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    [DBModel("IsyGeomKante", true)]
    public class IsyGeomKanteDO :
        IsyGeomObjectDO
    {
        public enum ePunkte
        {
            Start,
            Ende,
            Mitte,
        }

        #region Attributes

        /// <summary>
        /// Each persisted value has an ...Old twin that holds the snapshot taken by Copy2Old and
        /// restored by CopyFromOld.
        /// </summary>
        protected Int32? m_PolygonId;
        protected Int32? m_PolygonIdOld;
        protected Int16? m_Num;
        protected Int16? m_NumOld;
        protected Int32? m_StartId;
        protected Int32? m_StartIdOld;
        protected Int32? m_EndeId;
        protected Int32? m_EndeIdOld;
        protected Int32? m_MitteId;
        protected Int32? m_MitteIdOld;

        /// <summary>
        /// Point objects for the edge are set only through Start, Mitte and Ende and are not kept
        /// in step with StartId, MitteId or EndeId, so code that changes one side must update the
        /// other itself.
        /// </summary>
        private IsyGeomPunktDO start;
        private IsyGeomPunktDO mitte;

        private IsyGeomPunktDO ende;
        #endregion

        #region Properties

        [Description("")]
        [DBModel("int")]
        [EvdaniaMetaData("IsyGeomKanteDO_PolygonId", -1, true, true, false, false, false, -1, false)]
        public Int32? PolygonId
        {
            get { return m_PolygonId; }
            set
            {
                Boolean notify = false;
                // Nullable.Equals treats two nulls as equal, so assigning null over null, or the
                // same number again, neither marks the object modified nor raises any
                // notification.
                if (!Nullable.Equals(value, m_PolygonId))
                {
                    // The modified flag is set before the field changes, and the three
                    // notifications fire only after the new value is stored, so listeners see the
                    // new value.
                    SetModified();
                    m_PolygonId = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("PolygonId");
                if (notify)
                {
                    NotifyPropertyChanged("PolygonId");
                    NotifyPropertyChangedFinished("PolygonId");
                }
            }
        }

        [Description("")]
        [DBModel("short")]
        [EvdaniaMetaData("IsyGeomKanteDO_Num", -1, true, true, false, false, false, -1, false)]
        public Int16? Num
        {
            get { return m_Num; }
            set
            {
                Boolean notify = false;
                if (!Nullable.Equals(value, m_Num))
                {
                    SetModified();
                    m_Num = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Num");
                if (notify)
                {
                    NotifyPropertyChanged("Num");
                    NotifyPropertyChangedFinished("Num");
                }
            }
        }

        [Description("")]
        [DBModel("int")]
        [EvdaniaMetaData("IsyGeomKanteDO_StartId", -1, true, true, false, false, false, -1, false)]
        public Int32? StartId
        {
            get { return m_StartId; }
            set
            {
                Boolean notify = false;
                if (!Nullable.Equals(value, m_StartId))
                {
                    SetModified();
                    m_StartId = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("StartId");
                if (notify)
                {
                    NotifyPropertyChanged("StartId");
                    NotifyPropertyChangedFinished("StartId");
                }
            }
        }

        [Description("")]
        [DBModel("int")]
        [EvdaniaMetaData("IsyGeomKanteDO_EndeId", -1, true, true, false, false, false, -1, false)]
        public Int32? EndeId
        {
            get { return m_EndeId; }
            set
            {
                Boolean notify = false;
                if (!Nullable.Equals(value, m_EndeId))
                {
                    SetModified();
                    m_EndeId = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("EndeId");
                if (notify)
                {
                    NotifyPropertyChanged("EndeId");
                    NotifyPropertyChangedFinished("EndeId");
                }
            }
        }

        [Description("")]
        [DBModel("int")]
        [EvdaniaMetaData("IsyGeomKanteDO_MitteId", -1, true, false, false, false, false, -1, false)]
        public Int32? MitteId
        {
            get { return m_MitteId; }
            set
            {
                Boolean notify = false;
                if (!Nullable.Equals(value, m_MitteId))
                {
                    SetModified();
                    m_MitteId = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("MitteId");
                if (notify)
                {
                    NotifyPropertyChanged("MitteId");
                    NotifyPropertyChangedFinished("MitteId");
                }
            }
        }

        protected override Boolean ResultOutput
        {
            get { return false; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
        }

        protected override Boolean ModelOutput
        {
            get { return true; }
        }

        protected override String ResultTable
        {
            get { return "IsyGeomKante"; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // Each parameter is looked up by name, so the command must already declare all of
            // them; the statement runs as soon as they are filled.
            command.Parameters["@PolygonId"].Value = this.PolygonId;
            command.Parameters["@Num"].Value = this.Num;
            command.Parameters["@StartId"].Value = this.StartId;
            command.Parameters["@EndeId"].Value = this.EndeId;
            command.Parameters["@MitteId"].Value = this.MitteId;
            command.Parameters["@GeometrieId"].Value = this.GeometrieId;
            command.Parameters["@Id"].Value = this.Id;
            // @Original_Id is optional: when the command declares it, it receives the same Id as
            // @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            (command).ExecuteNonQuery();
        }

        /// <summary>
        /// Snapshots the persisted values, including the inherited geometry id, for a later
        /// CopyFromOld.
        /// </summary>
        protected override void Copy2Old()
        {
            m_PolygonIdOld = m_PolygonId;
            m_NumOld = m_Num;
            m_StartIdOld = m_StartId;
            m_EndeIdOld = m_EndeId;
            m_MitteIdOld = m_MitteId;
            m_GeometrieIdOld = m_GeometrieId;
        }

        /// <summary>
        /// Restores through the public setters rather than the fields, so every value that differs
        /// from the snapshot marks the object modified and raises its change notifications.
        /// </summary>
        protected override void CopyFromOld()
        {
            this.PolygonId = m_PolygonIdOld;
            this.Num = m_NumOld;
            this.StartId = m_StartIdOld;
            this.EndeId = m_EndeIdOld;
            this.MitteId = m_MitteIdOld;
            this.GeometrieId = m_GeometrieIdOld;
        }

        /// <summary>
        /// The path is chosen by the attribute type argument: ResultOutputAttribute goes to the
        /// result routine, and any other type fills and executes the full parameter set.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// These are plain setters: unlike the id properties, replacing a point does not mark the
        /// edge modified or raise notifications.
        /// </summary>
        public IsyGeomPunktDO Start
        {
            get { return start; }
            set { start = value; }
        }

        public IsyGeomPunktDO Mitte
        {
            get { return mitte; }
            set { mitte = value; }
        }

        public IsyGeomPunktDO Ende
        {
            get { return ende; }
            set { ende = value; }
        }

        /// <summary>
        /// Sums the distances through the middle point when one is set and otherwise measures start
        /// to end directly; for example, Start to Mitte 5 and Mitte to Ende 4 gives 9. Returns null
        /// when Start or Ende is missing.
        /// </summary>
        public Double? Laenge2d
        {
            get
            {
                Double? ret = null;
                if (Start != null && Ende != null)
                {
                    if (Mitte != null)
                        ret = Start.Abstand2d(Mitte) + Mitte.Abstand2d(Ende);
                    else
                        ret = Start.Abstand2d(Ende);
                }
                return ret;
            }
        }

        /// <summary>
        /// Follows the same rule as Laenge2d but with Abstand3d, so a missing start or end again
        /// yields null.
        /// </summary>
        public Double? Laenge3d
        {
            get
            {
                Double? ret = null;
                if (Start != null && Ende != null)
                {
                    if (Mitte != null)
                        ret = Start.Abstand3d(Mitte) + Mitte.Abstand3d(Ende);
                    else
                        ret = Start.Abstand3d(Ende);
                }
                return ret;
            }
        }

        /// <returns>true, wenn geometrisch gleich</returns>
        public bool GleicheGeometrie(IsyGeomKanteDO kante)
        {
            // Direction matters: start is compared with start and end with end, so the same edge
            // stored reversed is not equal. Both edges need Start and Ende set, since these are
            // dereferenced without checks.
            if (!kante.Start.GleicheGeometrie(this.Start))
                return false;
            if (!kante.Ende.GleicheGeometrie(this.Ende))
                return false;
            // Middle points must agree: both absent counts as equal, while one present and one
            // absent counts as different.
            if (kante.Mitte == null && this.Mitte == null)
                return true;
            if (kante.Mitte != null && this.Mitte != null && kante.Mitte.GleicheGeometrie(this.Mitte))
                return true;
            return false;
        }

        #endregion

        #region internal

        #endregion

        #region public

        /// <param name="aSystem">System des Servers</param>
        /// <returns>false im Fehlerfall</returns>
        public override Boolean DeleteDb(ExtranSystem aSystem)
        {
            return true;
        }

        /// <param name="aSystem">System</param>
        /// <returns>false im Fehlerfall</returns>
        public override Boolean InsertDb(ExtranSystem aSystem, Int32 iId)
        {
            return true;
        }

        #endregion

        public override int GetHelpId()
        {
             return 0;
           
        }

        #region Methods

        #region Actions

        /// <summary>
        /// Initializes a new instance of the <see cref="IsyGeomKanteDO"/> class.
        /// </summary>
        public IsyGeomKanteDO()
        {
        }

        #endregion

        #region Queries

        /// <summary>
        /// Builds a two-point line from Start and Ende only; Mitte is not included.
        /// </summary>
        public LineString ToLinestring() {
            LineString geometry = null;
            if (Start != null && Ende != null)
            {
                // Any exception thrown while building the coordinates or the line is swallowed,
                // leaving the result null.
                try
                {
                    // Both planar coordinates of both points are required; if any is null the
                    // method returns null rather than a partial line.
                    if (start.Rechtswert != null)
                        if (start.Hochwert != null)
                            if (ende.Rechtswert != null)
                                if (ende.Hochwert != null)
                                {
                                    CoordinateList coords = new CoordinateList();
                                    // A missing Punkthoehe becomes NaN as the Z value, so the line
                                    // is still built without a height.
                                    coords.Add(new CoordinateZ((double)start.Rechtswert, (double)start.Hochwert, Convert.ToDouble(start.Punkthoehe.GetValueOrDefault(double.NaN))));
                                    coords.Add(new CoordinateZ((double)ende.Rechtswert, (double)ende.Hochwert, Convert.ToDouble(ende.Punkthoehe.GetValueOrDefault(double.NaN))));
                                    geometry = Gis.Base.GeometryUtils.CreateLineString(coords.ToArray());
                                }
                }
                catch (Exception )
                {
                }
            }

            return geometry;
        }

        #endregion

        #endregion
    }
}
