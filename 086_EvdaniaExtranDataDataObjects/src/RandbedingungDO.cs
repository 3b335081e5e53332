/*
 * Represents a boundary-condition area as a model object that holds a NetTopologySuite
 * MultiPolygon and a segment-class reference. The reference is kept both as a name string and as a
 * resolved SegmentklasseDO. Setting either side updates the other through SetReferenceName or
 * SetReference and re-runs the optional reference warning rule; CheckReferences does the same
 * resolution from the stored name. ExecuteDbCommand chooses between result and model commands, and
 * both bind the reference as its Id or as DBNull. Copy2Old snapshots only the name, so CopyFromOld
 * rebuilds the reference through the Segmentklasse setter.
 */
using System;
using NetTopologySuite.Geometries;
using System.ComponentModel;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("Randbedingung")]
    [Extran.Database.DBModel("Randbedingung", true)]
    [Extran.Database.ResultOutput("Randbedingung", true)]
    public class RandbedingungDO : ModellObjektDO, Gis.Interfaces.IGeometrieObjekt, Gis.Interfaces.IMapObjekt,
                                   IMultiPolygonGeometry, IProjectableGeometry, ISegmentklasse
    {
        /// <summary>
        /// Name of the segment class, kept in step with m_SegmentklasseRef by both property setters
        /// and by CheckReferences.
        /// </summary>
        protected string m_Segmentklasse;
        protected string m_SegmentklasseOld;
        /// <summary>
        /// The resolved segment class is not part of the Old snapshot; it is rebuilt from the name
        /// whenever Segmentklasse is assigned.
        /// </summary>
        private SegmentklasseDO m_SegmentklasseRef;
        /// <summary>
        /// This warning rule is marked Optional and checks m_SegmentklasseRef under the Extran_2D
        /// category. As with the other rule, the lambda reads the static field only when it is
        /// invoked, after initialisation.
        /// </summary>
        public static ValidationRule<RandbedingungDO> ruleRandbedingungSegmentklasseRef = new ValidationRule<RandbedingungDO>(
            entity => ruleRandbedingungSegmentklasseRef.Validate(entity, entity.m_SegmentklasseRef),
            new CheckElement[]
            {
                new CheckReference
                {
                    Reference = "Segmentklasse",
                    Typ = ValidationType.Warning,
                    Optional = true,
                    Category = "Extran_2D",
                    ErrorNumber = ""
                }
            },
            "ruleRandbedingungSegmentklasseRef".GetHashCode(),
            "Segmentklasse");
        /// <summary>
        /// Geometriewert des Features
        /// </summary>
        protected MultiPolygon m_Geometry;

        /// <summary>
        /// Sicherungsvariable für Geometriewert des Features
        /// </summary>
        protected MultiPolygon m_GeometryOld;

        public override int GetHelpId()
        {
            return 0;
        }

        #region Attribute

        /// <summary>
        /// Gets/Sets the Segmentklasse of the Randbedingung object.
        /// </summary>
        /// <value></value>
        [Extran.Database.ResultOutput(30)] [Extran.Database.DBModel(30)]
        [Description("")]
        [Business.Framework.EvdaniaMetaData(categoryID = "RandbedingungDO_Segmentklasse", sortId = -1, isScalable = true, isSelectable = true, referenceTable = typeof (SegmentklasseDO), controlLength = 30, classType = typeof (SegmentklasseDO))]
        public string Segmentklasse
        {
            get { return m_Segmentklasse; }
            set
            {
                bool notify = false;
                // Trailing whitespace is trimmed only when the system object exists and its
                // TrimEnd flag is set. With the flag on, "Gras  " becomes "Gras", and if "Gras" is
                // already stored no events fire.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_Segmentklasse)
                {
                    SetModified();
                    m_Segmentklasse = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Segmentklasse");
                // This runs on every assignment, changed or not, so assigning the same name again
                // still re-resolves the reference and re-runs the rule.
                SetReferenceName(ref m_SegmentklasseRef, m_Segmentklasse);
                ruleRandbedingungSegmentklasseRef.IsValid(this);
                if (notify)
                {
                    // Both properties are announced because a new name can also replace the
                    // resolved reference.
                    NotifyPropertyChanged("Segmentklasse");
                    NotifyPropertyChanged("SegmentklasseRef");
                    NotifyPropertyChangedFinished("Segmentklasse");
                }
            }
        }
        
        /// <summary>
        /// Gets/Sets the Referenzsegmentklasse of the Randbedingung object.
        /// </summary>
        /// <value></value>
        [Extran.Database.ResultOutput("int?")] [Extran.Database.DBModel("int?")]
        [Description("Referenz")]
        public SegmentklasseDO SegmentklasseRef
        {
            get { return m_SegmentklasseRef; }
            set
            {
                // notify is computed before SetReference runs, because that call receives
                // m_SegmentklasseRef by ref and may change it.
                bool notify = (value != m_SegmentklasseRef);
                if (notify)
                {
                    NotifyPropertyChangedStarted("SegmentklasseRef");
                }
                // The previous name is kept so that a Segmentklasse event fires only when
                // SetReference has also changed the name string.
                string old = m_Segmentklasse;
                SetReference(ref m_SegmentklasseRef, ref m_Segmentklasse, value);
                ruleRandbedingungSegmentklasseRef.IsValid(this);
                if (notify)
                {
                    // Unlike the Segmentklasse setter, this one calls SetModified after the
                    // reference is set, and only when the reference object differed.
                    SetModified();
                    NotifyPropertyChanged("SegmentklasseRef");
                    NotifyPropertyChangedFinished("SegmentklasseRef");
                    if (old != m_Segmentklasse)
                    {
                        NotifyPropertyChanged("Segmentklasse");
                    }
                }
            }
        }
        #endregion

        #region Collections

        #endregion

        #region Geometry access

        /// <summary>
        /// Gets/Sets the geometry of the object instance.
        /// </summary>
        /// <value></value>
        [Extran.Database.ResultOutput("NetTopologySuite.Geometries.MultiPolygon")] [Extran.Database.DBModel("NetTopologySuite.Geometries.MultiPolygon")]
        [Description("")]
        [Business.Framework.EvdaniaMetaData(categoryID = "RandbedingungDO_Geometry", sortId = -1, isScalable = true, isSelectable = true, classType = typeof(NetTopologySuite.Geometries.MultiPolygon))]
        public MultiPolygon Geometry
        {
            get { return m_Geometry; }
            set
            {
                bool notify = false;
                if (value != m_Geometry)
                {
                    SetModified();
                    m_Geometry = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Geometry");
                if (notify)
                {
                    NotifyPropertyChanged("Geometry");
                    NotifyPropertyChangedFinished("Geometry");
                }
            }
        }

        #endregion
        #region Result

        protected override bool ResultOutput => true;
        protected override string ResultTable => "Randbedingung";
        
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Segmentklasse"].Value = Segmentklasse;
            // DBNull.Value is the ADO.NET marker for SQL NULL, used when no segment class is
            // resolved. Only the resolved object's Id is stored in this column, not the name.
            if (SegmentklasseRef != null)
            {
                command.Parameters["@SegmentklasseRef"].Value = SegmentklasseRef.Id;
            }
            else
            {
                command.Parameters["@SegmentklasseRef"].Value = DBNull.Value;
            }
            command.Parameters["@Geometry"].Value = Extran.Database.BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

            // The original-id parameter is filled only when the command declares it, so commands
            // with and without it can share this method.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }

        #endregion

        #region Model

        protected override bool ModelOutput => true;
        
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Segmentklasse"].Value = Segmentklasse;
            if (SegmentklasseRef != null)
            {
                command.Parameters["@SegmentklasseRef"].Value = SegmentklasseRef.Id;
            }
            else
            {
                command.Parameters["@SegmentklasseRef"].Value = DBNull.Value;
            }
            command.Parameters["@Geometry"].Value = Extran.Database.BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
        
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Only the segment-class name is snapshotted, not the resolved reference, and fields are
        /// assigned directly so no events fire.
        /// </summary>
        protected override void Copy2Old()
        {
            m_SegmentklasseOld = m_Segmentklasse;
            m_GeometryOld = m_Geometry;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            sq = sp;
        }

        protected override void CopyFromOld()
        {
            // Restoring the name through its setter also re-resolves SegmentklasseRef, so the
            // reference needs no separate restore. Each property that differs from its snapshot
            // marks the object modified.
            Segmentklasse = m_SegmentklasseOld;
            Geometry = m_GeometryOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq;
        }
        
        protected override void ExecuteDbCommand<DBAttributeTyp>(
            System.Data.Common.DbCommand command)
        {
            // ResultOutputAttribute selects the result command; any other type argument writes the
            // model row.
            if (typeof(DBAttributeTyp) == typeof(Extran.Database.ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

        #endregion

        #region Validation
        
        /// <summary>
        /// A single warning check on the geometry, with the entity's Name passed to Validate.
        /// </summary>
        public static ValidationRule<RandbedingungDO> ruleRandbedingung = new ValidationRule<RandbedingungDO>(
            entity => ruleRandbedingung.Validate(entity, entity.Name),
            new CheckElement[]
            {
                new CheckCondition<RandbedingungDO> { 
                    Condition = Me => Me.CheckGeometry(),
                    Message = GetResourceString("RandbedingungDO_CV_ConditionClassValidator1"),
                    Typ = ValidationType.Warning,
                    Category = "Modellgenerierung"
                }
            },
            "ruleRandbedingung".GetHashCode(),
            "");

        public override bool Validate()
        {
            var valid = base.Validate();
            // &= does not short-circuit, so this rule still runs and reports after a failed base
            // validation.
            valid &= ruleRandbedingung.IsValid(this);
            return valid;
        }

        public override bool ValidateClass()
        {
            var valid = base.ValidateClass();
            // Class validation combines the same way, so both paths always evaluate the geometry
            // rule.
            valid &= ruleRandbedingung.IsValid(this);
            return valid;
        }

        #endregion
        
        /// <summary>
        /// Base references are checked first. The segment class is then resolved again from the
        /// stored name, and the reference warning rule is re-evaluated.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_SegmentklasseRef, m_Segmentklasse);
            ruleRandbedingungSegmentklasseRef.IsValid(this);
        }

        public override string GetNewNamePrefix() => NewNamePrefix;

        /// <summary>
        /// This is public and mutable, and GetNewNamePrefix reads it on each call, so changing it
        /// affects every instance.
        /// </summary>
        public static string NewNamePrefix = "2DRB";
        
        #region IPolygonFeature
        
        /// <summary>
        /// Matches the type exactly, so typeof(Polygon) gives true while typeof(MultiPolygon), the
        /// stored geometry type, gives false.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            return geometryType == typeof(Polygon);
        }

        string Gis.Interfaces.IGeometrieObjekt.Objektart => Objektart;

        #endregion

        #region IProjectableGeometry Members
        
        public Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(Geometry);
        }

        /// <summary>
        /// Returns null when there is no geometry or the MultiPolygon helper yields none. Otherwise
        /// the returned action assigns the result later through the setter, which marks the object
        /// modified and raises events when applied.
        /// </summary>
        public Action ReprojectGeometry(DotSpatial.Projections.ProjectionInfo pSource, DotSpatial.Projections.ProjectionInfo pTarget, DotSpatial.Projections.DatumTransform dt,
            bool ignore0Coords)
        {
            if (Geometry == null)
                return null;

            var reprojectedGeometry = Gis.Base.ReprojectGeometryHelper.MultiPolygon(Geometry, pSource, pTarget, dt, ignore0Coords);
            if (reprojectedGeometry == null)
                return null;

            return () => Geometry = reprojectedGeometry;
        }

        protected override bool RequiresValidGeometry => true;

        #endregion

    }
}
