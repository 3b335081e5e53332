/*
 * Holds a 2D model boundary as a model object: a multipolygon outline plus a segment class kept
 * both as name text and as a resolved SegmentklasseDO reference. The two Segmentklasse setters
 * keep name and reference in step, and after each resolution the reference rule runs again. This
 * also happens in CheckReferences and, through the name setter, in CopyFromOld. Persistence
 * follows the result/model split of ExecuteDbCommand and writes the reference as its Id or as
 * DBNull. Class validation requires that a referenced segment class has Typ Linie, Gebaeude or
 * Gebiet and that CheckGeometry passes.
 */
using System;
using System.ComponentModel;
using Evdania.Basestructures.Enums;
using System.Data.Common;


using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Gis.Interfaces;

using NetTopologySuite.Geometries;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using IMapObjekt = Evdania.Gis.Interfaces.IMapObjekt;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("2D-Modellgrenze")]
    [ResultOutput("Modellgrenze2D", true)]
    [DBModel("Modellgrenze2D", true)]
    public class Modellgrenze2DDO : ModellObjektDO, IMapObjekt, IGeometrieObjekt, IMultiPolygonGeometry, IProjectableGeometry, ISegmentklasse
    {
        /// <summary>
        /// The help id is fixed at 0 for every instance.
        /// </summary>
        public override int GetHelpId()
        {
            return (int)0;
        }

        /// <summary>
        /// Holds the segment class key as text. m_SegmentklasseRef is the object resolved from that
        /// key, and it has no Old copy.
        /// </summary>
        protected string m_Segmentklasse;
        protected string m_SegmentklasseOld;
        private SegmentklasseDO m_SegmentklasseRef;

        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("Modellgrenze2DDO_Segmentklasse", -1, true, true, false, false, true, 30, true)]
        public string Segmentklasse
        {
            get 
            {
                return m_Segmentklasse; 
            }
            set
            {
                bool notify = false;
                // Trailing whitespace is stripped before the comparison, and only when
                // evdaniaSystem exists and its TrimEnd flag is set. With trimming on, assigning
                // "A1  " over a stored "A1" counts as no change.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_Segmentklasse)
                {
                    SetModified();
                    m_Segmentklasse = value;
                    notify = true;
                }
                if (notify)
                {
                    NotifyPropertyChangedStarted("Segmentklasse");
                }

				 // Resolution and the reference rule run on every assignment, even an unchanged
				 // one, so setting the same name again still re-resolves the reference from the
				 // stored name.
				 SetReferenceName(ref m_SegmentklasseRef, m_Segmentklasse);
				 ruleModellgrenze2DSegmentklasseRef.IsValid(this);

                if (notify)
                {
                    NotifyPropertyChanged("Segmentklasse");
                    // A new name can bring a different reference, so listeners of SegmentklasseRef
                    // are notified as well.
                    NotifyPropertyChanged("SegmentklasseRef");
                    NotifyPropertyChangedFinished("Segmentklasse");
                }
            }
        }

        /// <summary>
        /// Liefert/setzt die Referenz.
        /// </summary>
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public SegmentklasseDO SegmentklasseRef
        {
            get
            {
                return m_SegmentklasseRef;
            }
            set
            {
                // notify compares the reference objects before SetReference runs. keyName keeps
                // the old name so that a changed key can be reported afterwards.
                bool notify = value != m_SegmentklasseRef;
                if (notify)
                {
                    NotifyPropertyChangedStarted("SegmentklasseRef");
                }
                
                string keyName = m_Segmentklasse;
                // SetReference receives both the reference field and the name field by ref, so the
                // name text can change together with the reference.
                SetReference<SegmentklasseDO>(ref m_SegmentklasseRef, ref m_Segmentklasse, value);
                ruleModellgrenze2DSegmentklasseRef.IsValid(this);

                if (notify)
                {
                    // Unlike the other setters, SetModified runs here after the fields are
                    // updated, and only when the reference object differs. Segmentklasse is
                    // announced only if its text actually changed, for example when it went from
                    // "A1" to "B2".
                    SetModified();
                    NotifyPropertyChanged("SegmentklasseRef");
                    NotifyPropertyChangedFinished("SegmentklasseRef");
                    if (keyName != m_Segmentklasse)
                    {
                        NotifyPropertyChanged("Segmentklasse");
                    }
                }
            }
        }

        /// <summary>
        /// This static reference rule checks m_SegmentklasseRef against one optional CheckReference
        /// for Segmentklasse, as an error in category Extran_2D. Both setters and CheckReferences
        /// call it and leave its bool result unused.
        /// </summary>
        public static ValidationRule<Modellgrenze2DDO> ruleModellgrenze2DSegmentklasseRef =
          new ValidationRule<Modellgrenze2DDO>(
              (Modellgrenze2DDO entity) => ruleModellgrenze2DSegmentklasseRef.Validate<SegmentklasseDO>(entity, entity.m_SegmentklasseRef)
            , new CheckElement[]
              {
                  new CheckReference
                  {
                      Reference = "Segmentklasse",
                      Typ = ValidationType.Error,
                      Optional = true,
                      Category = "Extran_2D",
                      ErrorNumber = ""
                  }
              }
            , "ruleModellgrenze2DSegmentklasseRef".GetHashCode()
            , "Segmentklasse"
          );

        /// <summary>
        /// Outline of the boundary, which may be null; the Old copy belongs to the
        /// Copy2Old/CopyFromOld pair.
        /// </summary>
        protected NetTopologySuite.Geometries.MultiPolygon m_Geometry;
        protected NetTopologySuite.Geometries.MultiPolygon m_GeometryOld;

        [ResultOutput("NetTopologySuite.Geometries.MultiPolygon")]
        [DBModel("NetTopologySuite.Geometries.MultiPolygon")]
        [Description("")]
        [EvdaniaMetaData("Modellgrenze2DDO_Geometry", -1, true, true, false, false, false, -1, true)]
        public NetTopologySuite.Geometries.MultiPolygon Geometry
        {
            get 
            {
                return m_Geometry; 
            }
            set
            {
                bool notify = false;
                // The same change test and notification order as the other plain setters: modified
                // before write, then started, changed and finished.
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

        /// <summary>
        /// Result and model output are both enabled, and ResultTable names the result table
        /// Modellgrenze2D.
        /// </summary>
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
                return "Modellgrenze2D";
            }
        }

        /// <summary>
        /// Writes the result row. The reference is stored as its Id next to the name text, and a
        /// missing reference becomes DBNull.Value. The colour fields are not written here.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Segmentklasse"].Value = Segmentklasse;            
            if(SegmentklasseRef != null)
            {
                command.Parameters["@SegmentklasseRef"].Value = SegmentklasseRef.Id;
            }
            else
            {
                command.Parameters["@SegmentklasseRef"].Value = DBNull.Value;
            }            
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB((NetTopologySuite.Geometries.Geometry)Geometry);               
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is filled only when the command declares that parameter.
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

        /// <summary>
        /// Writes the model row with the same reference handling as the result writer, plus Color,
        /// ColorIndex and ColorLayerName.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {        
            command.Parameters["@Segmentklasse"].Value = Segmentklasse;            
            if(SegmentklasseRef != null)
            {
                command.Parameters["@SegmentklasseRef"].Value = SegmentklasseRef.Id;
            }
            else
            {
                command.Parameters["@SegmentklasseRef"].Value = DBNull.Value;
            }            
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
        /// The snapshot keeps only the name text of the segment class, not the reference object.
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

        /// <summary>
        /// Restores through the setters, so changed values are marked modified and announced.
        /// Segmentklasse goes first, and its setter resolves and rechecks the reference from the
        /// restored name. Kommentar is set from sq, which Copy2Old fills from sp.
        /// </summary>
        protected override void CopyFromOld()
        {
            Segmentklasse = m_SegmentklasseOld;
            Geometry = m_GeometryOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq;
        }

        /// <summary>
        /// ResultOutputAttribute selects the result writer, and any other type argument uses the
        /// model writer.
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
        
        /// <summary>
        /// Überprüft dieses Objekt auf Gültigkeit. Dabei werden die Prüfregeln überprüft, denen das Objekt unterliegt.
        /// </summary>
        /// <returns>true, falls die Überprüfung keinen Fehler ergab</returns>
        public override bool Validate()
        {
            // `&` keeps the class rule running even when the base validation fails.
            bool b = base.Validate();
            b &= ruleModellgrenze2D.IsValid(this);
            return b;
        }

        /// <summary>
        /// Überprüft dieses Objekt auf Gültigkeit. Dabei werden die für die Klasse gültigen Prüfregeln überprüft.
        /// </summary>
        /// <returns>true, falls die Überprüfung keinen Fehler ergab</returns>
        public override bool ValidateClass()
        {
            bool b = base.ValidateClass();
            b &= ruleModellgrenze2D.IsValid(this);
            return b;
        }

        /// <summary>
        /// This class rule is shared by all instances and passes the entity and its Name to
        /// Validate. Both conditions are errors in Modellgenerierung: CheckSegmentklasse, defined
        /// below, and CheckGeometry.
        /// </summary>
        public static ValidationRule<Modellgrenze2DDO> ruleModellgrenze2D =
          new ValidationRule<Modellgrenze2DDO>(
              (Modellgrenze2DDO entity) => ruleModellgrenze2D.Validate<string>(entity, entity.Name)
            , new CheckElement[]
              {
                  new CheckCondition<Modellgrenze2DDO>
                  {
                      Condition = (Modellgrenze2DDO Me) => Me.CheckSegmentklasse(),
                      Message = GetResourceString("Modellgrenze2DDO_CV_ConditionClassValidator1"),
                      Typ = ValidationType.Error,
                      Category = "Modellgenerierung"
                  },
                  new CheckCondition<Modellgrenze2DDO>
                  {
                      Condition = (Modellgrenze2DDO Me) => Me.CheckGeometry(),
                      Message = GetResourceString("Modellgrenze2DDO_CV_ConditionClassValidator2"),
                      Typ = ValidationType.Error,
                      Category = "Modellgenerierung"
                  }
              }
            , "ruleModellgrenze2D".GetHashCode()
            , ""
          );

        /// <summary>
        /// After the base checks, it re-resolves the reference from the stored name and reruns the
        /// reference rule, the same two steps the Segmentklasse setter performs.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_SegmentklasseRef, m_Segmentklasse);
            ruleModellgrenze2DSegmentklasseRef.IsValid(this);
        }

        /// <summary>
        /// Only the exact Polygon type qualifies; MultiPolygon and subtypes are rejected by the
        /// type-equality test.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
           return geometryType == typeof(NetTopologySuite.Geometries.Polygon);
        }

        /// <summary>
        /// Passes the stored outline through GetValidGeometryOrNull; RequiresValidGeometry below
        /// returns true for this type.
        /// </summary>
        public NetTopologySuite.Geometries.Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(Geometry);
        }
                                    
        /// <summary>
        /// This explicit interface member forwards to the inherited Objektart.
        /// </summary>
        string IGeometrieObjekt.Objektart
        {
            get { return Objektart; }
        }

        /// <summary>
        /// Computes the reprojected outline now and returns an action that assigns it through the
        /// Geometry setter later. Null is returned when there is no geometry or the helper produces
        /// none.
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

        /// <summary>
        /// Passes when there is no reference or when its Typ is Linie, Gebaeude or Gebiet. A
        /// reference with Typ Gebiet passes, null passes, and any other ESegmentklasse value fails,
        /// so ruleModellgrenze2D reports its first condition as an error.
        /// </summary>
        public bool CheckSegmentklasse()
        {
            return SegmentklasseRef == null || SegmentklasseRef.Typ == ESegmentklasse.Linie || SegmentklasseRef.Typ == ESegmentklasse.Gebaeude || SegmentklasseRef.Typ == ESegmentklasse.Gebiet;
        }

        protected override bool RequiresValidGeometry { get { return true; } }

        /// <summary>
        /// The prefix is static and writable, and GetNewNamePrefix reads it on each call, so a
        /// change affects every instance.
        /// </summary>
        public static string NewNamePrefix = "2DMG";

        public override string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }       
    }
}
