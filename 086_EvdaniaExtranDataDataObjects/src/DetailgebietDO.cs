/*
 * DetailgebietDO is a persisted model object that holds a multipolygon area and three numeric
 * parameters: GewuenschteZellgroesse, Generalisierungslaenge and AbstandStuetzpunkte. Each
 * property setter acts only when the new value differs from the stored one; it then calls
 * SetModified and raises a started/changed/finished notification triple. Copy2Old snapshots the
 * current values into the *Old fields, and CopyFromOld writes them back through the setters.
 * ExecuteDbCommand picks one of two parameter-filling routines by its generic attribute type.
 * Validation combines the base checks with a static rule whose single check calls CheckGeometry.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

using DotSpatial.Projections;
using NetTopologySuite.Geometries;

using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("Detailgebiet")]
    [ResultOutput("Detailgebiet", true)]
    [DBModel("Detailgebiet", true)]
    public class DetailgebietDO : ModellObjektDO, IMultiPolygonGeometry, IProjectableGeometry, IGeometrieObjekt, IMapObjekt
    {
        /// <summary>
        /// Defaults are 50 for GewuenschteZellgroesse (its Unit attribute says square metres), 1
        /// for Generalisierungslaenge and 5 for AbstandStuetzpunkte (metres). Each *Old field holds
        /// only what Copy2Old last copied into it.
        /// </summary>
        protected double m_GewuenschteZellgroesse = 50d;
        protected double m_GewuenschteZellgroesseOld;
        protected double m_Generalisierungslaenge = 1d;
        protected double m_GeneralisierungslaengeOld;
        protected double m_AbstandStuetzpunkte = 5d;
        protected double m_AbstandStuetzpunkteOld;
        protected MultiPolygon m_Geometry;
        protected MultiPolygon m_GeometryOld;

        public static ValidationRule<DetailgebietDO> ruleDetailgebiet;
        public static string NewNamePrefix;

        static DetailgebietDO()
        {
            // The first lambda refers to ruleDetailgebiet itself. That works because the lambda
            // runs only when the rule is evaluated, after this assignment has finished. The check
            // array has one error-level condition, which fails whenever CheckGeometry returns
            // false.
            ruleDetailgebiet = new ValidationRule<DetailgebietDO>(
                entity => ruleDetailgebiet.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<DetailgebietDO>
                    {
                        Condition = me => me.CheckGeometry(),
                        Message = EvdaniaObjektDO.GetResourceString("DetailgebietDO_CV_ConditionClassValidator1"),
                        Typ = ValidationType.Error,
                        Category = "Modellgenerierung"
                    }
                },
                "ruleDetailgebiet".GetHashCode(),
                "");
            // GetNewNamePrefix returns this value.
            NewNamePrefix = "2DDE";
        }

        public DetailgebietDO()
        {
        }

        /// <summary>
        /// The check is an exact type comparison, so only Polygon qualifies: a MultiPolygon or a
        /// subclass of Polygon returns false.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            return geometryType == typeof(Polygon);
        }

        public Geometry GetGeometry()
        {
            return EvdaniaObjektDO.GetValidGeometryOrNull(Geometry);
        }

        /// <summary>
        /// The reprojection is computed now, but the assignment is deferred into the returned
        /// Action, so nothing changes until the caller invokes it. Because the Action assigns
        /// through the Geometry setter, invoking it marks the object modified and raises
        /// notifications. It returns null when there is no geometry or when the helper yields null,
        /// so callers must check for null before invoking.
        /// </summary>
        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            if (Geometry == null)
            {
                return null;
            }
            MultiPolygon polygon = ReprojectGeometryHelper.MultiPolygon(Geometry, pSource, pTarget, dt, ignore0Coords);
            if (polygon == null)
            {
                return null;
            }
            return () =>
            {
                Geometry = polygon;
            };
        }

        protected override bool RequiresValidGeometry
        {
            get { return true; }
        }

        public override int GetHelpId()
        {
            return 0;
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Gewünschte Dreiecksgröße")]
        [Unit("qm", "qm", "Quadratmeter")]
        [EvdaniaMetaData("DetailgebietDO_GewuenschteZellgroesse", -1, false, true, false, false, false, -1, true)]
        public double GewuenschteZellgroesse
        {
            get { return m_GewuenschteZellgroesse; }
            // The comparison is exact double inequality, so assigning the stored value again does
            // nothing. SetModified runs before the field is overwritten, and the notifications
            // follow only after a real change.
            set
            {
                bool changed = false;
                if (value != m_GewuenschteZellgroesse)
                {
                    SetModified();
                    m_GewuenschteZellgroesse = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("GewuenschteZellgroesse");
                    NotifyPropertyChanged("GewuenschteZellgroesse");
                    NotifyPropertyChangedFinished("GewuenschteZellgroesse");
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Generalisierungslänge")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("DetailgebietDO_Generalisierungslaenge", -1, false, true, false, false, false, -1, true)]
        public double Generalisierungslaenge
        {
            get { return m_Generalisierungslaenge; }
            set
            {
                bool changed = false;
                if (value != m_Generalisierungslaenge)
                {
                    SetModified();
                    m_Generalisierungslaenge = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Generalisierungslaenge");
                    NotifyPropertyChanged("Generalisierungslaenge");
                    NotifyPropertyChangedFinished("Generalisierungslaenge");
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Abstand interpolierte Stützpunkte")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("DetailgebietDO_AbstandStuetzpunkte", -1, false, true, false, false, false, -1, true)]
        public double AbstandStuetzpunkte
        {
            get { return m_AbstandStuetzpunkte; }
            set
            {
                bool changed = false;
                if (value != m_AbstandStuetzpunkte)
                {
                    SetModified();
                    m_AbstandStuetzpunkte = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("AbstandStuetzpunkte");
                    NotifyPropertyChanged("AbstandStuetzpunkte");
                    NotifyPropertyChangedFinished("AbstandStuetzpunkte");
                }
            }
        }

        [ResultOutput("NetTopologySuite.Geometries.MultiPolygon")]
        [DBModel("NetTopologySuite.Geometries.MultiPolygon")]
        [Description("")]
        [EvdaniaMetaData("DetailgebietDO_Geometry", -1, true, true, false, false, false, -1, true)]
        public MultiPolygon Geometry
        {
            get { return m_Geometry; }
            // Assigning null over a stored geometry, or a geometry over null, counts as a change
            // and marks the object modified.
            set
            {
                bool changed = false;
                if (value != m_Geometry)
                {
                    SetModified();
                    m_Geometry = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Geometry");
                    NotifyPropertyChanged("Geometry");
                    NotifyPropertyChangedFinished("Geometry");
                }
            }
        }

        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "Detailgebiet"; }
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@GewuenschteZellgroesse"].Value = GewuenschteZellgroesse;
            command.Parameters["@Generalisierungslaenge"].Value = Generalisierungslaenge;
            command.Parameters["@AbstandStuetzpunkte"].Value = AbstandStuetzpunkte;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// This routine fills the same parameters as ExecuteDbCommandResult, plus Color, ColorIndex
        /// and ColorLayerName.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@GewuenschteZellgroesse"].Value = GewuenschteZellgroesse;
            command.Parameters["@Generalisierungslaenge"].Value = Generalisierungslaenge;
            command.Parameters["@AbstandStuetzpunkte"].Value = AbstandStuetzpunkte;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Fields are copied directly, so no notifications fire. The geometry is copied by
        /// reference, so a later in-place change to that same MultiPolygon instance is not undone
        /// by CopyFromOld. Id and LastModified are not snapshotted.
        /// </summary>
        protected override void Copy2Old()
        {
            m_GewuenschteZellgroesseOld = m_GewuenschteZellgroesse;
            m_GeneralisierungslaengeOld = m_Generalisierungslaenge;
            m_AbstandStuetzpunkteOld = m_AbstandStuetzpunkte;
            m_GeometryOld = m_Geometry;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restoring goes through the setters, so each value that differs from its snapshot marks
        /// the object modified and raises its notifications.
        /// </summary>
        protected override void CopyFromOld()
        {
            GewuenschteZellgroesse = m_GewuenschteZellgroesseOld;
            Generalisierungslaenge = m_GeneralisierungslaengeOld;
            AbstandStuetzpunkte = m_AbstandStuetzpunkteOld;
            Geometry = m_GeometryOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// The generic type argument alone selects the routine: ResultOutputAttribute goes to the
        /// result variant, and any other type goes to the Stamm variant.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

        public override bool Validate()
        {
            bool valid = base.Validate();
            // &= does not short-circuit, so the rule is still evaluated after the base validation
            // has failed.
            valid &= ruleDetailgebiet.IsValid(this);
            return valid;
        }

        public override bool ValidateClass()
        {
            bool valid = base.ValidateClass();
            valid &= ruleDetailgebiet.IsValid(this);
            return valid;
        }

        public override string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }

        /// <summary>
        /// This explicit interface implementation exposes the base class's Objektart through
        /// IGeometrieObjekt.
        /// </summary>
        string IGeometrieObjekt.Objektart
        {
            get { return base.Objektart; }
        }
    }
}
