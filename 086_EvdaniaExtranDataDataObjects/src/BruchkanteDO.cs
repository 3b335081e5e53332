using System;
using System.ComponentModel;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Gis.Interfaces;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;
using DbCommand = System.Data.Common.DbCommand;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Bruchkante
	/// </summary>
	[ResultOutput("Bruchkante", auto: true)]
	[DBModel("Bruchkante", inStamm: true)]
	[Serializable]
	[Description("Bruchkante")]
	public class BruchkanteDO
		: ModellObjektDO, ILineGeometry, ISegmentklasse, IGeometrieObjekt
	{
		#region Properties

		#region /// properties - Segmentklasse

		protected string m_Segmentklasse;

		/// <summary>
		/// Alter Cache Wert der Eigenschaft <see cref="Segmentklasse"/>
		/// </summary>
		protected string m_SegmentklasseOld;

		[ResultOutput(30)]
		[DBModel(30)]
		[Description("")]
		[EvdaniaMetaData("BruchkanteDO_Segmentklasse", -1, true, true, false, false, true, 30, true)]
		public string Segmentklasse
		{
			get { return m_Segmentklasse; }
			set
			{
				bool hasChanged = false;

				// Wenn EVDANIASystem TrimEnd = True dann Werte trimmen
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
					value = value.TrimEnd();

				// The comparison runs after trimming, so a value that differs from the stored one
				// only by trailing whitespace counts as unchanged when trimming is on and raises
				// no notifications.
				if (value != m_Segmentklasse)
				{
					this.SetModified();
					m_Segmentklasse = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("Segmentklasse");
				// The reference is re-resolved from the name on every assignment, even when the
				// name is unchanged, so a reference can be picked up after the referenced objects
				// became available.
				SetReferenceName(ref m_SegmentklasseRef, m_Segmentklasse);
				// The reference rule is evaluated on every set, also without a change, so its
				// validation state tracks the current reference.
				ruleBruchkanteSegmentklasseRef.IsValid(this);
				if (hasChanged)
				{
					NotifyPropertyChanged("Segmentklasse");
					// SegmentklasseRef is announced as changed as well, because setting the name
					// may have moved the resolved reference.
					NotifyPropertyChanged("SegmentklasseRef");
					NotifyPropertyChangedFinished("Segmentklasse");
				}
			}
		}

		#endregion

		#region /// property - SegmentklasseRef
		/// <summary>
		/// Referenz auf referenziertes Objekt der Typs <see cref="SegmentklasseDO"/>
		/// </summary>
		private SegmentklasseDO m_SegmentklasseRef;
		/// <summary>
		/// Validierungsregel fuer die Referenz auf <see cref="SegmentklasseDO"/>
		/// </summary>
		public static ValidationRule<BruchkanteDO> ruleBruchkanteSegmentklasseRef = new ValidationRule<BruchkanteDO>(
			entity => ruleBruchkanteSegmentklasseRef.Validate(entity, entity.m_SegmentklasseRef),
			new[] {
				new CheckReference
				{	Reference = "Segmentklasse",
					Typ = ValidationType.Error,
					Optional = true,
					Category = "Extran_2D",
					ErrorNumber = ""
				}
			}, "ruleBruchkanteSegmentklasseRef".GetHashCode(), "Segmentklasse");
		/// <summary>
		/// Setzt die Referenz auf das referenzierte Objekt oder NULL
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
				// Reference equality decides the change; assigning the same instance again still
				// re-syncs the name and re-runs the rule, but raises no notifications.
				bool hasChanged = value != m_SegmentklasseRef;
				if (hasChanged) NotifyPropertyChangedStarted("SegmentklasseRef");
				// The old name is captured before SetReference, which may rewrite m_Segmentklasse,
				// so a name change can be reported separately afterwards.
				var oldStr = m_Segmentklasse;
				SetReference(ref m_SegmentklasseRef, ref m_Segmentklasse, value);
				ruleBruchkanteSegmentklasseRef.IsValid(this);
				if (hasChanged)
				{
					this.SetModified();
					NotifyPropertyChanged("SegmentklasseRef");
					NotifyPropertyChangedFinished("SegmentklasseRef");
					// The name notification is raised only if the name really differs; a new
					// reference whose name equals the old one raises no Segmentklasse event.
					if (oldStr != m_Segmentklasse) NotifyPropertyChanged("Segmentklasse");
				}
			}
		}
		#endregion

		#region /// properties - Geometry

		protected LineString m_Geometry;

		/// <summary>
		/// Alter Cache Wert der Eigenschaft <see cref="Geometry"/>
		/// </summary>
		protected LineString m_GeometryOld;

		[ResultOutput("NetTopologySuite.Geometries.LineString")]
		[DBModel("NetTopologySuite.Geometries.LineString")]
		[Description("")]
		[EvdaniaMetaData("BruchkanteDO_Geometry", referenceStammOutput: true, resultOutput: true, modelGeneration: true)]
		public LineString Geometry
		{
			get { return m_Geometry; }
			set
			{
				bool hasChanged = false;
				// Reference comparison on the LineString: an equal geometry given as a new
				// instance still counts as a change and marks the object modified.
				if (value != m_Geometry)
				{
					this.SetModified();
					m_Geometry = value;
					hasChanged = true;
				}
				if (hasChanged) NotifyPropertyChangedStarted("Geometry");
				if (hasChanged)
				{
					NotifyPropertyChanged("Geometry");
					NotifyPropertyChangedFinished("Geometry");
				}
			}
		}

		#endregion


		#endregion

		#region /// ruleBruchkante
		/// <summary>
		/// Object-level rule; each check contributes its resource message under the model
		/// generation category when its condition fails.
		/// </summary>
		public static ValidationRule<BruchkanteDO> ruleBruchkante = new ValidationRule<BruchkanteDO>(
		entity => ruleBruchkante.Validate(entity, entity.Name),
		new[] {
				new CheckCondition<BruchkanteDO>
				{	Condition = Me => Me.CheckSegmentklasse(),
					Message = GetResourceString("BruchkanteDO_CV_ConditionClassValidator1"),
					Typ = ValidationType.Error,
					Category = "Modellgenerierung"
				},
				new CheckCondition<BruchkanteDO>
				{	Condition = Me => Me.CheckGeometry(),
					Message = GetResourceString("BruchkanteDO_CV_ConditionClassValidator2"),
					Typ = ValidationType.Error,
					Category = "Modellgenerierung"
				}
		}, "ruleBruchkante".GetHashCode(), "");
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BruchkanteDO"/> class.
		/// </summary>
		public BruchkanteDO() { }

		#region Nested Class Properties

		/// <summary>
		/// Gets a value indicating whether requires valid geometry.
		/// </summary>
		protected override sealed bool RequiresValidGeometry
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether result output.
		/// </summary>
		protected override sealed bool ResultOutput
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets the result table.
		/// </summary>
		protected override sealed string ResultTable
		{
			get
			{
				return "Bruchkante";
			}
		}

		/// <summary>
		/// Gets a value indicating whether model output.
		/// </summary>
		protected override sealed bool ModelOutput
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region Methods

		public override int GetHelpId()
		{
			return 0;
		}

		public override bool CanBeCreatedFrom(Type geometryType)
		{
			return geometryType == typeof(LineString);
		}

		/// <summary>
		/// An invalid or missing line yields null instead of the stored geometry.
		/// </summary>
		public Geometry GetGeometry()
		{
			return GetValidGeometryOrNull(Geometry);
		}

		/// <summary>
		/// Reprojection is computed immediately, but the assignment is deferred into the returned
		/// action so the caller decides when to apply it; null means there is nothing to apply.
		/// </summary>
		public Action ReprojectGeometry(
			ProjectionInfo pSource,
			ProjectionInfo pTarget,
			DatumTransform dt,
			bool ignore0Coords)
		{
			// Without a geometry there is nothing to reproject, and no action is returned.
			if (Geometry == null)
			{
				return null;
			}

			var geom = Gis.Base.ReprojectGeometryHelper.LineString(
				Geometry,
				pSource,
				pTarget,
				dt,
				ignore0Coords);
			// A failed reprojection leaves the current geometry in place, because no action is
			// returned.
			if (geom == null)
			{
				return null;
			}
			return new Action(() => { Geometry = geom; });
		}

		/// <summary>
		/// Prüft, ob keine gültige Segmentklasse zugewiesen ist
		/// </summary>
		/// <returns>true, wenn keine Segmentklasse referenziert ist oder ihr Typ undefiniert ist, sonst false</returns>
		public bool CheckSegmentklasse()
		{
			// Returns true both when no class is referenced and when the referenced class has an
			// undefined type; the class reference itself is optional.
			if ((SegmentklasseRef == null) || (SegmentklasseRef.Typ == ESegmentklasse.undef))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Hole das IGeometrieObjekt.Objektart-interface
		/// </summary>
		string IGeometrieObjekt.Objektart
		{
			get
			{
				return Objektart;
			}
		}

		/// <summary>
		/// Restablish the old values from the cached ones.
		/// </summary>
		protected override void CopyFromOld()
		{
			// Restoring runs through the property setters, so a rollback raises change
			// notifications, re-resolves the segment class reference and marks the object
			// modified.
			Segmentklasse = m_SegmentklasseOld;
			Geometry = m_GeometryOld;
			Color = m_ColorOld;
			ColorIndex = m_ColorIndexOld;
			ColorLayerName = m_ColorLayerNameOld;
			Name = m_NameOld;
			Kommentar = m_KommentarOld;
		}

		/// <summary>
		/// Create an internal copy of the current values to restore the old values.
		/// </summary>
		protected override void Copy2Old()
		{
			// Fields are copied directly, so taking the snapshot raises no notifications; the
			// geometry is kept by reference, not cloned.
			m_SegmentklasseOld = m_Segmentklasse;
			m_GeometryOld = m_Geometry;
			m_ColorOld = m_Color;
			m_ColorIndexOld = m_ColorIndex;
			m_ColorLayerNameOld = m_ColorLayerName;
			m_NameOld = m_Name;
			m_KommentarOld = m_Kommentar;
		}

		/// <summary>
		/// Schreibt die Daten in die Ergebnistabelle
		/// </summary>
		private void ExecuteDbCommandResult(DbCommand command)
		{
			//Ausgabe für Ergebnisdaten
			command.Parameters["@Segmentklasse"].Value = Segmentklasse;
			// A missing reference is written as DBNull, so the column receives NULL instead of an
			// id.
			if (SegmentklasseRef != null)
				command.Parameters["@SegmentklasseRef"].Value = SegmentklasseRef.Id;
			else command.Parameters["@SegmentklasseRef"].Value = DBNull.Value;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);

			// original_Id ist in der Stammdaten-Tabelle von Bruchkante derzeit nicht vorhanden
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
			// The timestamp goes through a converter that also receives the command, so its stored
			// form follows the target connection.
			command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Schreibt die Daten in die Datenbank
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
			// The model table additionally stores the colour fields, which the result table leaves
			// out.
			command.Parameters["@Segmentklasse"].Value = Segmentklasse;
			if (SegmentklasseRef != null)
				command.Parameters["@SegmentklasseRef"].Value = SegmentklasseRef.Id;
			else command.Parameters["@SegmentklasseRef"].Value = DBNull.Value;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
			command.Parameters["@Color"].Value = Color;
			command.Parameters["@ColorIndex"].Value = ColorIndex;
			command.Parameters["@ColorLayerName"].Value = ColorLayerName;

			// original_Id ist in der Stammdaten-Tabelle von Bruchkante derzeit nicht vorhanden
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
			command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			command.ExecuteNonQuery();
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// The attribute type selects the target: result output goes to the result table, any
			// other type to the model table.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				ExecuteDbCommandResult(command);
			else
				ExecuteDbCommandStamm(command);
		}

		/// <summary>
		/// Gets or sets the new name prefix.
		/// </summary>
		public static string NewNamePrefix = "2DBK";

		/// <summary>
		/// Gets the new name prefix.
		/// </summary>
		/// <returns>
		/// The <see cref="string"/>.
		/// </returns>
		public override string GetNewNamePrefix()
		{
			return NewNamePrefix;
		}

		/// <summary>
		/// Validate
		/// </summary>
		public override bool Validate()
		{
			// Both rules are always evaluated because &= does not short-circuit, so every failure
			// gets reported even after an earlier one.
			bool isValid = base.Validate();
			isValid &= ruleBruchkante.IsValid(this);
			return isValid;
		}

		/// <summary>
		/// Validate  ClassValidation
		/// </summary>
		public override bool ValidateClass()
		{
			bool isValid = base.ValidateClass();
			isValid &= ruleBruchkante.IsValid(this);
			return isValid;
		}

		/// <summary>
		/// Resets the reference to its referenced object
		/// </summary>
		public override void CheckReferences()
		{
			base.CheckReferences();
			// After the base references are refreshed, the segment class reference is resolved
			// again from its stored name and then revalidated.
			SetReferenceName(ref m_SegmentklasseRef, m_Segmentklasse);
			ruleBruchkanteSegmentklasseRef.IsValid(this);
		}
		#endregion

	}
}
