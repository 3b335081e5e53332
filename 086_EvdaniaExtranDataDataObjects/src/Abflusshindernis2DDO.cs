/*
 * Represents a 2D flow obstacle as a MultiPolygon model object with change tracking, validation,
 * reprojection and database output. Validation combines the base checks with a static rule that
 * requires a name without whitespace and a passing geometry check. Reprojection computes the new
 * geometry up front but returns a deferred assignment, so nothing changes until the caller runs
 * it. ExecuteDbCommand picks the result-table or master-table parameter set from its type
 * argument. Copy2Old and CopyFromOld snapshot and restore the editable fields.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using DotSpatial.Projections;

namespace Evdania.Extran.Data.DataObjects
{
	[Serializable]
	[Description("2D Abflusshindernis (neuer Name für FOG 2D Gebäude) (Polygon)")]
	[ResultOutput("Abflusshindernis2D", true)]
	[DBModel("Abflusshindernis2D", true)]
	public class Abflusshindernis2DDO : ModellObjektDO, IMultiPolygonGeometry, IProjectableGeometry
	{
		protected MultiPolygon m_Geometry;
		protected MultiPolygon m_GeometryOld;

        /// <summary>
        /// Shared by all instances. The delegate refers to this same field; that works because it
        /// runs only after the static initialiser has assigned it.
        /// </summary>
        public static ValidationRule<Abflusshindernis2DDO> ruleAbflusshindernis2D = new ValidationRule<Abflusshindernis2DDO>(
            delegate(Abflusshindernis2DDO entity)
            {
                return ruleAbflusshindernis2D.Validate(entity, entity.Name);
            }
            , new[]
                  {
                  new CheckCondition<Abflusshindernis2DDO>
                  {
                        Condition = delegate(Abflusshindernis2DDO Me)
                                    {
                                     return Me.CheckNameContainsNoWhitespace();
                                    }
                        , Message
                           =
                              GetResourceString("Abflusshindernis2DDO_CV_ConditionClassValidator1")
                        , Typ = ValidationType.Error
                        , Category = "Modellgenerierung"
                  },
                  new CheckCondition<Abflusshindernis2DDO>
                  {
                        Condition =
                           delegate(Abflusshindernis2DDO Me) { return Me.CheckGeometry(); }
                        , Message
                           =
                              GetResourceString("Abflusshindernis2DDO_CV_ConditionClassValidator2")
                        , Typ = ValidationType.Error
                        , Category = "Modellgenerierung"
                  }
                  }, "ruleAbflusshindernis2D".GetHashCode(), "");

        /// <summary>
        /// This compares exact types: a Polygon qualifies, but a MultiPolygon or a Polygon subclass
        /// returns false, even though the stored geometry is a MultiPolygon.
        /// </summary>
        public override bool CanBeCreatedFrom(Type geometryType)
        {
            return geometryType == typeof(Polygon);
        }
		
		public Geometry GetGeometry()
		{
			return GetValidGeometryOrNull(Geometry);
		}

        /// <summary>
        /// Returns null when there is no geometry or the helper yields none, so null means there is
        /// nothing to apply. Otherwise the projected geometry is already computed, and the action
        /// only assigns it through the Geometry setter, which marks the object modified and raises
        /// the change events when run.
        /// </summary>
        public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
        {
            if ((Geometry == null))
            {
                return null;
            }
            var geometryNeu =
                ReprojectGeometryHelper.MultiPolygon((MultiPolygon)Geometry, pSource, pTarget, dt,
                    ignore0Coords);
            if ((geometryNeu == null))
            {
                return null;
            }
            return
            delegate()
                {
                    Geometry = geometryNeu;
                };
        }

		
 	protected override Boolean WhiteSpaceInNameAllowed { get { return false; } }
 	protected override Boolean RequiresValidGeometry { get { return true; } }

		public override Int32 GetHelpId()
		{
			return 0;
		}

		/// <summary>
		/// Geometrie
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("Abflusshindernis2DDO_Geometry", globalizable: true, isEditable: false, isPartOfGenericKey: false)]
		[DBModel("NetTopologySuite.Geometries.MultiPolygon")]
		[ResultOutput("NetTopologySuite.Geometries.MultiPolygon")]
		public new MultiPolygon Geometry
		{
			get
			{
				return m_Geometry;
			}
			// Hides the base Geometry with a MultiPolygon-typed property. For a differing value,
			// the object is marked modified before the field changes, and then the started,
			// changed and finished notifications fire in that order. Assigning the same value
			// raises nothing.
			set
			{
				var changed = false;
				if ((value != m_Geometry))
				{
					SetModified();
					m_Geometry = value;
					changed = true;
				}
				if (changed) { NotifyPropertyChangedStarted("Geometry"); }
					if (changed) { NotifyPropertyChanged("Geometry"); NotifyPropertyChangedFinished("Geometry");}
			}
		}




		protected override Boolean ResultOutput { get { return true; } }

		protected override string ResultTable { get { return "Abflusshindernis2D"; } }

		private void ExecuteDbCommandResult(DbCommand command)
		{
			command.Parameters["@Geometry"].Value = Geometry.ToBLOB();
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if ((command.Parameters.IndexOf("@Original_Id") >= 0))
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}



		protected override Boolean ModelOutput { get { return true; } }

		/// <summary>
		/// Same as the result write, plus Color, ColorIndex and ColorLayerName.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
			command.Parameters["@Geometry"].Value = Geometry.ToBLOB();
			command.Parameters["@Color"].Value = Color;
			command.Parameters["@ColorIndex"].Value = ColorIndex;
			command.Parameters["@ColorLayerName"].Value = ColorLayerName;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if ((command.Parameters.IndexOf("@Original_Id") >= 0))
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}


		/// <summary>
		/// Writes straight into the backing fields, so taking the snapshot raises no notifications
		/// and does not mark the object modified. Id and LastModified are not part of the snapshot.
		/// </summary>
		protected override void Copy2Old()
		{
			m_GeometryOld = m_Geometry;
			m_ColorOld = m_Color;
			m_ColorIndexOld = m_ColorIndex;
			m_ColorLayerNameOld = m_ColorLayerName;
			m_NameOld = m_Name;
			m_KommentarOld = m_Kommentar;
		}

		/// <summary>
		/// Restores through the property setters, so a restored Geometry that differs from the
		/// current one marks the object modified and raises its change events.
		/// </summary>
		protected override void CopyFromOld()
		{
			Geometry = m_GeometryOld;
			Color = m_ColorOld;
			ColorIndex = m_ColorIndexOld;
			ColorLayerName = m_ColorLayerNameOld;
			Name = m_NameOld;
			Kommentar = m_KommentarOld;
		}


		/// <summary>
		/// Only ResultOutputAttribute selects the result write; every other type argument falls to
		/// the master-table write.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			if ((typeof(DBAttributeTyp) == typeof(ResultOutputAttribute)))
			{
				ExecuteDbCommandResult(command);
			}
			else
			{
				ExecuteDbCommandStamm(command);
			}

		}

		/// <summary>
		/// The &amp;= operator does not short-circuit, so the class rule still runs and can report
		/// its messages after base validation has failed. ValidateClass below behaves the same way.
		/// </summary>
		public override Boolean Validate()
		{
			var ret = base.Validate();
			ret &= ruleAbflusshindernis2D.IsValid(this);
			return ret;
		}

		public override Boolean ValidateClass()
		{
			var ret = base.ValidateClass();
			ret &= ruleAbflusshindernis2D.IsValid(this);
			return ret;
		}

        /// <summary>
        /// This is a public mutable static, so reassigning it changes the prefix returned for every
        /// instance.
        /// </summary>
        public static string NewNamePrefix = "2DA";
        public override string GetNewNamePrefix()
        {
            return NewNamePrefix;
        }
    }
}
