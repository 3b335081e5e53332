/*
 * Represents a control cross-section as a model object that holds one NetTopologySuite LineString
 * and writes it to two database targets. ExecuteDbCommand uses its type argument to choose between
 * two commands. The result command binds geometry, name, id, comment and timestamp, and the model
 * command binds the colour fields as well. Copy2Old snapshots fields into the Old backing fields
 * without notifications, and CopyFromOld restores them later through the property setters. One
 * static rule adds three warning checks on name and geometry to both validation paths, and
 * ReprojectGeometry returns a deferred assignment instead of changing the geometry at once.
 */
using System;
using System.ComponentModel;
using NetTopologySuite.Geometries;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("Kontrollquerschnitt")]
    [Extran.Database.DBModel("Kontrollquerschnitt", true)]
    [Extran.Database.ResultOutput("Kontrollquerschnitt", true)]
    public class KontrollquerschnittDO : ModellObjektDO, Gis.Interfaces.IGeometrieObjekt, Gis.Interfaces.IMapObjekt,
                                         ILineGeometry, IProjectableGeometry
    {
        /// <summary>
        /// Geometriewert des Features
        /// </summary>
        protected LineString m_Geometry;

        /// <summary>
        /// Sicherungsvariable für Geometriewert des Features
        /// </summary>
        protected LineString m_GeometryOld;
        
        public override int GetHelpId()
        {
            return 0;
        }

        #region Attribute

        #endregion

        #region Geometry access

        /// <summary>
        /// Gets/Sets the geometry of the object instance.
        /// </summary>
        /// <value></value>
        [Extran.Database.ResultOutput("NetTopologySuite.Geometries.LineString")] [Extran.Database.DBModel("NetTopologySuite.Geometries.LineString")]
        [Description("")]
        [Business.Framework.EvdaniaMetaData(categoryID = "KontrollquerschnittDO_Geometry", sortId = -1, isScalable = true, isSelectable = true, classType = typeof(NetTopologySuite.Geometries.LineString))]
        public LineString Geometry
        {
            get { return m_Geometry; }
            // Nothing happens unless the new value differs under !=. SetModified and the store run
            // first, then Started, Changed and Finished fire in that order, so listeners already
            // see the new value. Assigning the stored value again raises no events and leaves the
            // modified state alone.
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
        protected override string ResultTable => "Kontrollquerschnitt";
        
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // The LineString is converted to a BLOB before binding, so the column receives bytes
            // rather than the geometry object.
            command.Parameters["@Geometry"].Value = Extran.Database.BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
        
            // @Original_Id is optional: it is bound to the current Id only when the command
            // declares it, so commands with and without that parameter can both be filled here.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            // The command runs at once and the affected-row count is discarded.
            command.ExecuteNonQuery();
        }

        #endregion

        #region Model

        protected override bool ModelOutput => true;
        
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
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
        /// Assigns the backing fields directly, so taking the snapshot raises no change events and
        /// does not mark the object modified.
        /// </summary>
        protected override void Copy2Old()
        {
            m_GeometryOld = m_Geometry;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            sq = sp;
        }

        /// <summary>
        /// Restores through the public setters, so each property that differs from its snapshot
        /// marks the object modified and raises its own notifications; properties equal to their
        /// snapshot stay silent.
        /// </summary>
        protected override void CopyFromOld()
        {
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
            // Only ResultOutputAttribute selects the result command. Every other type argument,
            // including the DBModel attribute type, falls through to the model command.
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
        /// The lambda refers to the static field it initialises. That works because the lambda runs
        /// only when the rule is invoked, after the field has been assigned. All three checks are
        /// warnings in the Modellgenerierung category, and the entity's Name is passed to Validate.
        /// </summary>
        public static ValidationRule<KontrollquerschnittDO> ruleKontrollquerschnitt = new ValidationRule<KontrollquerschnittDO>(
            entity => ruleKontrollquerschnitt.Validate(entity, entity.Name),
            new CheckElement[]
            {
                new CheckCondition<KontrollquerschnittDO> { 
                    Condition = Me => Me.CheckNameContainsNoWhitespace(),
                    Message = GetResourceString("KontrollquerschnittDO_CV_ConditionClassValidator1"),
                    Typ = ValidationType.Warning,
                    Category = "Modellgenerierung"
                }, 
                new CheckCondition<KontrollquerschnittDO> { 
                    Condition = Me => Me.CheckKontrollquerschnittNameCharacters(),
                    Message = GetResourceString("KontrollquerschnittDO_CV_ConditionClassValidator2"),
                    Typ = ValidationType.Warning,
                    Category = "Modellgenerierung"
                }, 
                new CheckCondition<KontrollquerschnittDO> { 
                    Condition = Me => Me.CheckGeometry(),
                    Message = GetResourceString("KontrollquerschnittDO_CV_ConditionClassValidator3"),
                    Typ = ValidationType.Warning,
                    Category = "Modellgenerierung"
                }
            },
            "ruleKontrollquerschnitt".GetHashCode(),
            "");

        public override bool Validate()
        {
            var valid = base.Validate();
            // &= does not short-circuit, so the rule is evaluated and its messages produced even
            // when base validation already failed.
            valid &= ruleKontrollquerschnitt.IsValid(this);
            return valid;
        }

        public override bool ValidateClass()
        {
            var valid = base.ValidateClass();
            // The same non-short-circuit combination applies here, so class validation also always
            // runs this rule.
            valid &= ruleKontrollquerschnitt.IsValid(this);
            return valid;
        }
        

        #endregion

        /// <summary>
        /// Compares types exactly: typeof(LineString) gives true, while typeof(LinearRing) gives
        /// false even though it is a LineString subtype in NetTopologySuite.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            return geometryType == typeof(LineString);
        }

        string Gis.Interfaces.IGeometrieObjekt.Objektart => Objektart;

        #region IProjectableGeometry Members
        
        public Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(Geometry);
        }

        /// <summary>
        /// Returns null when there is no geometry or the helper yields none. Otherwise it returns
        /// an action that assigns the reprojected line later, so the caller decides when to apply
        /// it. The assignment then goes through the setter, marking the object modified and raising
        /// events.
        /// </summary>
        public Action ReprojectGeometry(DotSpatial.Projections.ProjectionInfo pSource, DotSpatial.Projections.ProjectionInfo pTarget, DotSpatial.Projections.DatumTransform dt,
            bool ignore0Coords)
        {
            if (Geometry == null)
                return null;

            var reprojectedGeometry = Gis.Base.ReprojectGeometryHelper.LineString(Geometry, pSource, pTarget, dt, ignore0Coords);
            if (reprojectedGeometry == null)
                return null;

            return () => Geometry = reprojectedGeometry;
        }

        #endregion

        protected override bool WhiteSpaceInNameAllowed => false;

        /// <summary>
        /// A null or empty name passes. Otherwise every character must be an ASCII letter, digit or
        /// underscore: "KQ_01" passes, "KQ-01" fails at '-', and "Straße" fails at 'ß'. Spaces also
        /// fail here, independently of the whitespace check.
        /// </summary>
        public bool CheckKontrollquerschnittNameCharacters()
        {
            if (string.IsNullOrEmpty(Name))
                return true;
            return System.Linq.Enumerable.All<char>(Name, this.CharacterValidForTableName);
        }
        
        private bool CharacterValidForTableName(char x)
        {
            if (x == '_' || x >= 'a' && x <= 'z' || x >= 'A' && x <= 'Z' || x >= '0' && x <= '9')
                return true;
            return false;
        }

        protected override bool RequiresValidGeometry => true;

        public override string GetNewNamePrefix() => NewNamePrefix;

        /// <summary>
        /// This is public and mutable, and GetNewNamePrefix reads it on each call, so reassigning
        /// it changes the prefix for every instance.
        /// </summary>
        public static string NewNamePrefix = "2DKQ";
    }
}
