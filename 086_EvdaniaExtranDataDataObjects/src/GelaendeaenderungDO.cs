using System;
using System.ComponentModel;
using Evdania.Basestructures.Enums;
using System.Data.Common;

using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Gis.Interfaces;

using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// DataObject für Gelaendeaenderung.
    /// </summary>
    [Serializable()]
    [Description("Geländeänderung (neuer Name für FOG Maßnahme)")]
    [ResultOutput("Gelaendeaenderung", true)]
    [DBModel("Gelaendeaenderung", true)]
    public class GelaendeaenderungDO : ModellObjektDO, IMapObjekt, IMultiPolygonGeometry, IProjectableGeometry
    {
        /// <summary>
        /// Liefert die Hilfe-ID zu diesem Objekt.
        /// </summary>
        /// <returns>Die zugehörige Hilfe-ID</returns>
        public override int GetHelpId()
        {
            return (int)0;
        }

        /// <summary>
        /// Hoehenaenderung is in metres; Absolut decides how it is read, and the two must always be
        /// stored together.
        /// </summary>
        protected double m_Hoehenaenderung;
        protected double m_HoehenaenderungOld;
        protected bool m_Absolut;
        protected bool m_AbsolutOld;

        /// <summary>
        /// Liefert/setzt die hoehenaenderung.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Höhenänderung")]
        [Unit("m", "m", "Meter ") ]
        [EvdaniaMetaData("GelaendeaenderungDO_Hoehenaenderung", -1, false, true, false, false, false, -1, true)]
        public double Hoehenaenderung
        {
            get 
            {
                return m_Hoehenaenderung; 
            }
            set
            {
                bool notify = false;
                // Exact double comparison: even the smallest difference, such as 0.1 against
                // 0.1000001, counts as a change and marks the object modified.
                if (value != m_Hoehenaenderung)
                {
                    SetModified();
                    m_Hoehenaenderung = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted("Hoehenaenderung");
                }

                if (notify)
                {
                    NotifyPropertyChanged("Hoehenaenderung");
                    NotifyPropertyChangedFinished("Hoehenaenderung");
                }
            }
        }

        /// <summary>
        /// Liefert/setzt die absolut.
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GelaendeaenderungDO_Absolut", -1, false, true, false, false, false, -1, true)]
        public bool Absolut
        {
            get 
            {
                return m_Absolut; 
            }
            set
            {
                bool notify = false;
                // Switching Absolut keeps the stored height value, so the same number is then read
                // the other way.
                if (value != m_Absolut)
                {
                    SetModified();
                    m_Absolut = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted("Absolut");
                }

                if (notify)
                {
                    NotifyPropertyChanged("Absolut");
                    NotifyPropertyChangedFinished("Absolut");
                }
            }
        }

        protected NetTopologySuite.Geometries.MultiPolygon m_Geometry;
        protected NetTopologySuite.Geometries.MultiPolygon m_GeometryOld;

        [ResultOutput("NetTopologySuite.Geometries.MultiPolygon")]
        [DBModel("NetTopologySuite.Geometries.MultiPolygon")]
        [Description("")]
        [EvdaniaMetaData("GelaendeaenderungDO_Geometry", -1, true, true, false, false, false, -1, true)]
        public NetTopologySuite.Geometries.MultiPolygon Geometry
        {
            get 
            {
                return m_Geometry; 
            }
            set
            {
                bool notify = false;
                // Reference comparison only; an in-place edit of the same MultiPolygon instance is
                // not detected and does not mark the object modified.
                if (value != m_Geometry)
                {
                    SetModified();
                    m_Geometry = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted("Geometry");
                }

                if (notify)
                {
                    NotifyPropertyChanged("Geometry");
                    NotifyPropertyChangedFinished("Geometry");
                }
            }
        }

        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        protected override string ResultTable
        {
            get
            {
                return "Gelaendeaenderung";
            }
        }

        /// <summary>
        /// Result-table write without colour fields; the model path below adds them, so keep both
        /// parameter lists in step with their commands.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Hoehenaenderung"].Value = Hoehenaenderung;            
            command.Parameters["@Absolut"].Value = Absolut;            
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB((NetTopologySuite.Geometries.Geometry)Geometry);               
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id exists only on update commands, so inserts skip it.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {        
            command.Parameters["@Hoehenaenderung"].Value = Hoehenaenderung;            
            command.Parameters["@Absolut"].Value = Absolut;            
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB((NetTopologySuite.Geometries.Geometry)Geometry);               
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
        /// Snapshots the state for a later CopyFromOld; every field set here must also be restored
        /// there, or undo will miss it.
        /// </summary>
        protected override void Copy2Old()
        {
            m_HoehenaenderungOld = m_Hoehenaenderung;
            m_AbsolutOld = m_Absolut;
            m_GeometryOld = m_Geometry;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            sq = sp;
        }

        protected override void CopyFromOld()
        {
            // Restores through the setters so that undo triggers modification tracking and change
            // notifications.
            Hoehenaenderung = m_HoehenaenderungOld;
            Absolut = m_AbsolutOld;
            Geometry = m_GeometryOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }
        
        /// <summary>
        /// Überprüft dieses Objekt auf Gültigkeit. Dabei werden die Prüfregeln überprüft, denen das Objekt unterliegt.
        /// </summary>
        /// <returns>true, falls die Überprüfung keinen Fehler ergab</returns>
        public override bool Validate()
        {
            bool b = base.Validate();
            // &= makes the class rule run even after a base failure, so all messages are
            // collected.
            b &= ruleGelaendeaenderung.IsValid(this);
            return b;
        }

        /// <summary>
        /// Überprüft dieses Objekt auf Gültigkeit. Dabei werden die für die Klasse gültigen Prüfregeln überprüft.
        /// </summary>
        /// <returns>true, falls die Überprüfung keinen Fehler ergab</returns>
        public override bool ValidateClass()
        {
            bool b = base.ValidateClass();
            b &= ruleGelaendeaenderung.IsValid(this);
            return b;
        }

        public static ValidationRule<GelaendeaenderungDO> ruleGelaendeaenderung =
          new ValidationRule<GelaendeaenderungDO>(
              (GelaendeaenderungDO entity) => ruleGelaendeaenderung.Validate<string>(entity, entity.Name)
            , new CheckElement[]
              {
                  new CheckCondition<GelaendeaenderungDO>
                  {
                      // The name must contain no whitespace, and the geometry must pass the
                      // geometry check; both are errors that block model generation.
                      Condition = (GelaendeaenderungDO Me) => Me.CheckNameContainsNoWhitespace(),
                      Message = GetResourceString("GelaendeaenderungDO_CV_ConditionClassValidator1"),
                      Typ = ValidationType.Error,
                      Category = "Modellgenerierung"
                  },
                  new CheckCondition<GelaendeaenderungDO>
                  {
                      Condition = (GelaendeaenderungDO Me) => Me.CheckGeometry(),
                      Message = GetResourceString("GelaendeaenderungDO_CV_ConditionClassValidator2"),
                      Typ = ValidationType.Error,
                      Category = "Modellgenerierung"
                  }
              }
            , "ruleGelaendeaenderung".GetHashCode()
            , ""
          );

        public override bool CanBeCreatedFrom(Type geometryType)
        {
           // Creatable only from a single Polygon, although the stored geometry is a MultiPolygon.
           return geometryType == typeof(NetTopologySuite.Geometries.Polygon);
        }

        protected override bool RequiresValidGeometry { get { return true; } }

        public NetTopologySuite.Geometries.Geometry GetGeometry()
        {
            // Returns null for invalid geometry, since RequiresValidGeometry is true for this
            // type.
            return GetValidGeometryOrNull(Geometry);
        }
                                    
        string IGeometrieObjekt.Objektart
        {
            get { return Objektart; }
        }

        /// <summary>
        /// Returns a deferred assignment so many objects can be reprojected before any is changed;
        /// null means nothing was changed.
        /// </summary>
        public Action ReprojectGeometry(DotSpatial.Projections.ProjectionInfo pSource, DotSpatial.Projections.ProjectionInfo pTarget, DotSpatial.Projections.DatumTransform dt, bool ignore0Coords)
        {
            if (Geometry == null)
            {
                return null;
            }
            var geometry = Evdania.Gis.Base.ReprojectGeometryHelper.MultiPolygon(Geometry, pSource, pTarget, dt, ignore0Coords);
            if (geometry == null)
            {
                return null;
            }
            return () => Geometry = geometry;
        }

        public static string NewNamePrefix = "2DG";

        public override string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }
    }
}
