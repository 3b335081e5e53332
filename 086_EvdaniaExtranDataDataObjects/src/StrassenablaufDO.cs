/*
 * Holds one street inlet of the model as a point with a surface area, an intake capacity and two
 * references by name: a connection node and a street. Each property setter marks the object
 * modified, raises started/changed/finished notifications, and for the name properties re-resolves
 * the matching reference and re-runs its rule. Copy2Old and CopyFromOld snapshot and restore the
 * editable fields. ExecuteDbCommand writes the values into a result-table or master-table command,
 * and ReprojectGeometry computes new coordinates in another projection and hands back an action
 * that applies them.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using DotSpatial.Data;
using DotSpatial.Projections;
using NetTopologySuite.Geometries;
using Evdania.Gis.Base;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Implements the point-geometry and projection interfaces, so the object can be created only
	/// from a Point and can be reprojected through XKoordinate and YKoordinate.
	/// </summary>
	[Serializable]
	[ResultOutput("Strassenablauf", true)]
	[DBModel("Strassenablauf",true)]
	[Description("")]
	public class StrassenablaufDO : ModellObjektDO,
		Evdania.Gis.Interfaces.IGeometrieObjekt,
		Evdania.Gis.Interfaces.IMapObjekt,
		IPunctualGeometry,
		IProjectableGeometry
	{
		protected Point m_Geometry = null;

		/// <summary>
		/// Each *Old field holds the value captured by Copy2Old, and CopyFromOld writes it back
		/// through the public setter.
		/// </summary>
		protected Point m_GeometryOld = null;

		protected Nullable<double> m_Oberflaeche = null;

		protected Nullable<double> m_OberflaecheOld = null;

		protected Nullable<double> m_Schluckvermoegen = null;

		protected Nullable<double> m_SchluckvermoegenOld = null;

		protected String m_Anschlussschacht = default(String);

		protected String m_AnschlussschachtOld = default(String);

		/// <summary>
		/// Kept in step with m_Anschlussschacht: the name setter refreshes this field from the
		/// name, and the reference setter passes both fields to SetReference.
		/// </summary>
		private KnotenDO m_AnschlussschachtRef = null;

		/// <summary>
		/// A missing connection node is reported here with Information severity and Optional set to
		/// false, while the class rule below reports the same null reference as an Error.
		/// </summary>
		public static ValidationRule<StrassenablaufDO> ruleStrassenablaufAnschlussschachtRef = new ValidationRule<StrassenablaufDO>(
			(entity) => ruleStrassenablaufAnschlussschachtRef.Validate(entity, entity.m_AnschlussschachtRef),
			new CheckElement[] {
				new CheckReference { Reference = "Anschlussschacht", Typ = Evdania.Basestructures.Enums.ValidationType.Information, Optional = false, Category = "Modellgenerierung", ErrorNumber = "" 
				},
			}
			,"ruleStrassenablaufAnschlussschachtRef".GetHashCode(),"Anschlussschacht");

		protected String m_Strasse = default(String);

		protected String m_StrasseOld = default(String);

		private StrasseDO m_StrasseRef = null;

		/// <summary>
		/// The street reference is marked optional but, when checked, is reported with Error
		/// severity.
		/// </summary>
		public static ValidationRule<StrassenablaufDO> ruleStrassenablaufStrasseRef = new ValidationRule<StrassenablaufDO>(
			(entity) => ruleStrassenablaufStrasseRef.Validate(entity, entity.m_StrasseRef),
			new CheckElement[] {
				new CheckReference { Reference = "Strasse", Typ =Evdania.Basestructures.Enums.ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" 
				},
			}
			,"ruleStrassenablaufStrasseRef".GetHashCode(),"Strasse");

		/// <summary>
		/// Runs six conditions. Only the non-null connection node check is an Error; the rest are
		/// Information. Because a lifted comparison with null yields false, a null Oberflaeche
		/// fails the last condition the same way 0.0 does.
		/// </summary>
		public static ValidationRule<StrassenablaufDO> ruleStrassenablauf = new ValidationRule<StrassenablaufDO>(
			(entity) => ruleStrassenablauf.Validate(entity, entity.Name),
			new CheckElement[] {
				new CheckCondition<StrassenablaufDO> { Condition = (Me) => Me.CheckNameContainsNoWhitespace(), Message = EvdaniaObjektDO.GetResourceString("StrassenablaufDO_CV_ConditionClassValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Information, Category = "Modellgenerierung"
				},
				new CheckCondition<StrassenablaufDO> { Condition = (Me) => Me.CheckKopplungsschacht(), Message = EvdaniaObjektDO.GetResourceString("StrassenablaufDO_CV_ConditionClassValidator2"), Typ = Evdania.Basestructures.Enums.ValidationType.Information, Category = "Modellgenerierung"
				},
				new CheckCondition<StrassenablaufDO> { Condition = (Me) => Me.AnschlussschachtRef != null, Message = EvdaniaObjektDO.GetResourceString("StrassenablaufDO_CV_ConditionClassValidator3"), Typ = Evdania.Basestructures.Enums.ValidationType.Error, Category = "Modellgenerierung"
				},
				new CheckCondition<StrassenablaufDO> { Condition = (Me) => Me.CheckTypKopplungsschacht(), Message = EvdaniaObjektDO.GetResourceString("StrassenablaufDO_CV_ConditionClassValidator4"), Typ = Evdania.Basestructures.Enums.ValidationType.Information, Category = "Modellgenerierung"
				},
				new CheckCondition<StrassenablaufDO> { Condition = (Me) => Me.CheckGeometry(), Message = EvdaniaObjektDO.GetResourceString("StrassenablaufDO_CV_ConditionClassValidator5"), Typ = Evdania.Basestructures.Enums.ValidationType.Information, Category = "Modellgenerierung"
				},
				new CheckCondition<StrassenablaufDO> { Condition = (Me) => Me.Oberflaeche > 0.0, Message = EvdaniaObjektDO.GetResourceString("StrassenablaufDO_CV_ConditionClassValidator6"), Typ = Evdania.Basestructures.Enums.ValidationType.Information, Category = "Modellgenerierung"
				},
			}
			,"ruleStrassenablauf".GetHashCode(),"");


		/// <summary>
		/// Gets the help id.
		/// </summary>
		/// <returns>help id</returns>
		public override int GetHelpId()
		{
			// No help topic is assigned, so 0 is returned.
			return 0;
		}

		[ResultOutput("NetTopologySuite.Geometries.Point")]
		[DBModel("NetTopologySuite.Geometries.Point")]
		[Description("")]
		[EvdaniaMetaData("StrassenablaufDO_Geometry", -1, true, true, false, false, false, -1, true)]
		public Point Geometry
		{
			get
			{
				return m_Geometry;
			}
			set
			{
				// Notifications fire only when the new value differs. The order is started, then
				// changed, then finished, so listeners see the new value by the time the changed
				// notification arrives.
				bool changed = false;
				if (value != m_Geometry)
				{
					this.SetModified();
					m_Geometry = value;
					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Geometry");
				if (changed)
				{
					NotifyPropertyChanged("Geometry");
					NotifyPropertyChangedFinished("Geometry");
				}
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("qm", "qm", "Quadratmeter")]
		[EvdaniaMetaData("StrassenablaufDO_Oberflaeche", -1, true, true, false, false, false, -1, true)]
		public Nullable<double> Oberflaeche
		{
			get
			{
				return m_Oberflaeche;
			}
			set
			{
				bool changed = false;
				// A nullable comparison, so switching between null and any number counts as a
				// change.
				if (value != m_Oberflaeche)
				{
					this.SetModified();
					m_Oberflaeche = value;

					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Oberflaeche");
				if (changed)
				{
					NotifyPropertyChanged("Oberflaeche");
					NotifyPropertyChangedFinished("Oberflaeche");
				}
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("l_pro_s", "l/s", "Liter pro Sekunde")]
		[EvdaniaMetaData("StrassenablaufDO_Schluckvermoegen", 3, true, true, false, false, false, -1, true)]
		public Nullable<double> Schluckvermoegen
		{
			get
			{
				return m_Schluckvermoegen;
			}
			set
			{
				bool changed = false;
				// The value is rounded before the comparison, so writes that differ only past the
				// third decimal are ignored. For example, with 1.234 stored, setting 1.2344 rounds
				// to 1.234, which is equal, so nothing is marked modified.
				if (value != null)
					value = Math.Round((double) value, 3);
				if (value != m_Schluckvermoegen)
				{
					this.SetModified();
					if (value == null)
						m_Schluckvermoegen = value;
					else
						m_Schluckvermoegen = Math.Round((double) value, 3);

					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Schluckvermoegen");
				if (changed)
				{
					NotifyPropertyChanged("Schluckvermoegen");
					NotifyPropertyChangedFinished("Schluckvermoegen");
				}
			}
		}

		[ResultOutput(30)]
		[DBModel(30)]
		[Description("Name des Schacht, an welchen der Straßenablauf angeschlossen ist")]
		[EvdaniaMetaData("StrassenablaufDO_Anschlussschacht", -1, true, true, false, false, true, 30, true)]
		public String Anschlussschacht
		{
			get
			{
				return m_Anschlussschacht;
			}
			set
			{
				bool changed = false;
				// When the system requests it, trailing blanks are cut before the comparison: "S12
				// " becomes "S12", and null stays null through the ?. operator.
				if (evdaniaSystem != null)
					if (evdaniaSystem.TrimEnd)
						value = value?.TrimEnd();

				if (value != m_Anschlussschacht)
				{
					this.SetModified();
					m_Anschlussschacht = value;

					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Anschlussschacht");
				// This runs even when the name is unchanged, so every assignment passes the
				// reference field by ref together with the current name and then re-evaluates the
				// reference rule.
				SetReferenceName(ref m_AnschlussschachtRef, m_Anschlussschacht);
				ruleStrassenablaufAnschlussschachtRef.IsValid(this);
				if (changed)
				{
					NotifyPropertyChanged("Anschlussschacht");
					// The reference may have changed along with the name, so its notification is
					// raised as well.
					NotifyPropertyChanged("AnschlussschachtRef");
					NotifyPropertyChangedFinished("Anschlussschacht");
				}
			}
		}

		[ResultOutput("int?")]
		[DBModel("int?")]
		[Description("Referenz")]
		public KnotenDO AnschlussschachtRef
		{
			get
			{
				return m_AnschlussschachtRef;
			}
			set
			{
				// The change is measured by reference inequality before SetReference touches
				// either field.
				bool changed = value != m_AnschlussschachtRef;
				if (changed)
					NotifyPropertyChangedStarted("AnschlussschachtRef");
				// Captured so that a name rewritten by SetReference can be announced after the
				// reference notifications.
				String oldValue = m_Anschlussschacht;
				SetReference(ref m_AnschlussschachtRef, ref m_Anschlussschacht, value);
				ruleStrassenablaufAnschlussschachtRef.IsValid(this);
				if (changed)
				{
					// The object is marked modified only after SetReference and the rule have run,
					// and only when the reference object itself changed.
					this.SetModified();
					NotifyPropertyChanged("AnschlussschachtRef");
					NotifyPropertyChangedFinished("AnschlussschachtRef");
					if (oldValue != m_Anschlussschacht)
						NotifyPropertyChanged("Anschlussschacht");
				}
			}
		}

		[ResultOutput(30)]
		[DBModel(30)]
		[Description("")]
		[EvdaniaMetaData("StrassenablaufDO_Strasse", -1, true, true, false, false, true, 30, true)]
		public String Strasse
		{
			get
			{
				return m_Strasse;
			}
			set
			{
				bool changed = false;
				if (evdaniaSystem != null)
					if (evdaniaSystem.TrimEnd)
						value = value?.TrimEnd();

				if (value != m_Strasse)
				{
					this.SetModified();
					m_Strasse = value;

					changed = true;
				}
				if (changed) NotifyPropertyChangedStarted("Strasse");
				// Like the connection node name: the street reference is refreshed from the name
				// and its rule re-run on every assignment.
				SetReferenceName(ref m_StrasseRef, m_Strasse);
				ruleStrassenablaufStrasseRef.IsValid(this);
				if (changed)
				{
					NotifyPropertyChanged("Strasse");
					NotifyPropertyChanged("StrasseRef");
					NotifyPropertyChangedFinished("Strasse");
				}
			}
		}

		[ResultOutput("int?")]
		[DBModel("int?")]
		[Description("Referenz")]
		public StrasseDO StrasseRef
		{
			get
			{
				return m_StrasseRef;
			}
			set
			{
				// Same sequence as AnschlussschachtRef: compare, notify start, update both fields,
				// validate, then mark modified and announce the name if it moved.
				bool changed = value != m_StrasseRef;
				if (changed)
					NotifyPropertyChangedStarted("StrasseRef");
				String oldValue = m_Strasse;
				SetReference(ref m_StrasseRef, ref m_Strasse, value);
				ruleStrassenablaufStrasseRef.IsValid(this);
				if (changed)
				{
					this.SetModified();
					NotifyPropertyChanged("StrasseRef");
					NotifyPropertyChangedFinished("StrasseRef");
					if (oldValue != m_Strasse)
						NotifyPropertyChanged("Strasse");
				}
			}
		}

		protected override bool ResultOutput => true;

		protected override string ResultTable => "Strassenablauf";

		/// <summary>
		/// Fills the result-table command. A missing reference is written as DBNull, and the
		/// geometry is passed through BLOBConverter. The colour columns are not set here, unlike in
		/// the master-table variant.
		/// </summary>
		private void ExecuteDbCommandResult(DbCommand command)
		{
			command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
			command.Parameters["@Oberflaeche"].Value = Oberflaeche;
			command.Parameters["@Schluckvermoegen"].Value = Schluckvermoegen;
			command.Parameters["@Anschlussschacht"].Value = Anschlussschacht;
			if (AnschlussschachtRef != null)
				command.Parameters["@AnschlussschachtRef"].Value = AnschlussschachtRef.Id;
			else
				command.Parameters["@AnschlussschachtRef"].Value = DBNull.Value;
			command.Parameters["@Strasse"].Value = Strasse;
			if (StrasseRef != null)
				command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
			else
				command.Parameters["@StrasseRef"].Value = DBNull.Value;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;

			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// @Original_Id is filled only when the command declares it, so the same method serves
			// commands with and without that parameter.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = Id;
			command.ExecuteNonQuery();
		}

		protected override bool ModelOutput => true;


		/// <summary>
		/// Fills the master-table command with the same values as the result variant plus the three
		/// colour fields, then executes it.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
			command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
			command.Parameters["@Oberflaeche"].Value = Oberflaeche;
			command.Parameters["@Schluckvermoegen"].Value = Schluckvermoegen;
			command.Parameters["@Anschlussschacht"].Value = Anschlussschacht;
			if (AnschlussschachtRef != null)
				command.Parameters["@AnschlussschachtRef"].Value = AnschlussschachtRef.Id;
			else
				command.Parameters["@AnschlussschachtRef"].Value = DBNull.Value;
			command.Parameters["@Strasse"].Value = Strasse;
			if (StrasseRef != null)
				command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
			else
				command.Parameters["@StrasseRef"].Value = DBNull.Value;
			command.Parameters["@Color"].Value = Color;
			command.Parameters["@ColorIndex"].Value = ColorIndex;
			command.Parameters["@ColorLayerName"].Value = ColorLayerName;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = Id;
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Copies the current field values directly, without notifications, into the *Old fields.
		/// </summary>
		protected override void Copy2Old()
		{
			m_GeometryOld = m_Geometry;
			m_OberflaecheOld = m_Oberflaeche;
			m_SchluckvermoegenOld = m_Schluckvermoegen;
			m_AnschlussschachtOld = m_Anschlussschacht;
			m_StrasseOld = m_Strasse;
			m_ColorOld = m_Color;
			m_ColorIndexOld = m_ColorIndex;
			m_ColorLayerNameOld = m_ColorLayerName;
			m_NameOld = m_Name;
			m_KommentarOld = m_Kommentar;
		}

		/// <summary>
		/// Restores through the public setters rather than the fields, so trimming, rounding,
		/// reference resolution, validation and change notifications all run again.
		/// </summary>
		protected override void CopyFromOld()
		{
			Geometry = m_GeometryOld;
			Oberflaeche = m_OberflaecheOld;
			Schluckvermoegen = m_SchluckvermoegenOld;
			Anschlussschacht = m_AnschlussschachtOld;
			Strasse = m_StrasseOld;
			Color = m_ColorOld;
			ColorIndex = m_ColorIndexOld;
			ColorLayerName = m_ColorLayerNameOld;
			Name = m_NameOld;
			Kommentar = m_KommentarOld;
		}

		/// <summary>
		/// Chosen by the generic attribute type: ResultOutputAttribute selects the result write,
		/// and any other type selects the master write.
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
			// The non-short-circuit & makes the class rule run and record its findings even when
			// the base validation already failed.
			valid = valid & ruleStrassenablauf.IsValid(this);
			return valid;
		}

		public override bool ValidateClass()
		{
			bool valid = base.ValidateClass();
			valid = valid & ruleStrassenablauf.IsValid(this);
			return valid;
		}

		/// <summary>
		/// Re-resolves both references from their stored names and re-runs their rules without
		/// raising property notifications.
		/// </summary>
		public override void CheckReferences()
		{
			base.CheckReferences();
			SetReferenceName(ref m_AnschlussschachtRef, m_Anschlussschacht);
			ruleStrassenablaufAnschlussschachtRef.IsValid(this);
			SetReferenceName(ref m_StrasseRef, m_Strasse);
			ruleStrassenablaufStrasseRef.IsValid(this);
		}

		/// <summary>
		/// A public static field, so changing it alters the prefix for every instance.
		/// </summary>
		public static string NewNamePrefix = "2DS";
		public override string GetNewNamePrefix()
		{
			return NewNamePrefix;
		}

		public override bool CanBeCreatedFrom(Type geometryType)
		{
			// Only Point geometries qualify, and a subtype would not match this exact type test.
			return geometryType == typeof(Point);
		}

		protected override void InternalPropertyChanged(string property)
		{
			// During a simulation all internal change handling is skipped, including the base
			// handling.
			if (evdaniaSystem != null && evdaniaSystem.Simulation)
				return;
			base.InternalPropertyChanged(property);
			// The coordinates are derived from Geometry, so their bindings are refreshed whenever
			// the point changes.
			if (property == "Geometry")
			{
				NotifyPropertyChanged("XKoordinate");
				NotifyPropertyChanged("YKoordinate");
			}
		}

		public NetTopologySuite.Geometries.Geometry GetGeometry()
		{
			return EvdaniaObjektDO.GetValidGeometryOrNull(Geometry);
		}

		/// <summary>
		/// X-Koordinate
		/// </summary>
		[Description("X-Koordinate")]
		[Unit("m", "m", "Meter ")]
		[EvdaniaMetaData("StrassenablaufDO_XKoordinate", 4, true, true, false, false, false, -1, true)]
		public double? XKoordinate
		{
			get
			{
				// Returns null for a missing or empty point or a NaN X; otherwise X is rounded to
				// four decimals, for example 3.14159265 becomes 3.1416.
				if (Geometry is null || Geometry.IsEmpty || double.IsNaN(Geometry.X))
					return null;
				return Math.Round(Geometry.X, 4);
			}
			set
			{
				// Compares against the rounded getter value, so re-setting the displayed value
				// does nothing.
				if (XKoordinate.Equals(value))
					return;
				// A cleared coordinate is passed as NaN. The other coordinate comes from its
				// rounded getter, so editing X also stores Y rounded: a Y of 5.123456 becomes
				// 5.1235.
				double xCoord = value ?? double.NaN;
				double yCoord = YKoordinate ?? double.NaN;
				Geometry = GeometryUtils.CreatePoint(xCoord, yCoord);
				// Raised in addition to the notifications from the Geometry setter.
				NotifyPropertyChanged(nameof(XKoordinate));
			}
		}

		/// <summary>
		/// Y-Koordinate
		/// </summary>
		[Description("Y-Koordinate")]
		[Unit("m", "m", "Meter ")]
		[EvdaniaMetaData("StrassenablaufDO_YKoordinate", 4, true, true, false, false, false, -1, true)]
		public double? YKoordinate
		{
			get
			{
				if (Geometry is null || Geometry.IsEmpty || double.IsNaN(Geometry.Y))
					return null;
				return Math.Round(Geometry.Y, 4);
			}
			set
			{
				if (YKoordinate.Equals(value))
					return;
				double yCoord = value ?? double.NaN;
				double xCoord = XKoordinate ?? double.NaN;
				// Builds a new point from the new Y and the rounded current X, mirroring the X
				// setter.
				Geometry = GeometryUtils.CreatePoint(xCoord, yCoord);
				NotifyPropertyChanged(nameof(YKoordinate));
			}
		}

		/// <summary>
		/// Unlike the coordinate setters, both values are stored unrounded.
		/// </summary>
		public void SetCoords(double xCoord, double yCoord)
		{
			Geometry = GeometryUtils.CreatePoint(xCoord, yCoord);
		}

		public bool CheckKopplungsschacht()
		{
			// A missing node passes this check; the separate non-null condition reports that case.
			return AnschlussschachtRef == null || AnschlussschachtRef.Kopplung2D;
		}

		public bool CheckTypKopplungsschacht()
		{
			// A null reference also passes, since the is test is false for null.
			return !(AnschlussschachtRef is AuslassDO);
		}

		protected override bool WhiteSpaceInNameAllowed => false;

		/// <summary>
		/// This method will return an Action that can be used to update this stasseablaufs 
		/// coordinates according to another projection.
		/// This can be used to reproject stasseablaufs to a project's coordinate system.
		/// </summary>
		/// <param name="pSource">Source projection.</param>
		/// <param name="pTarget">Target projection, e.g. the new project's coordinate system.</param>
		/// <param name="dt">DatumTransform that will be used to convert the coordinates.</param>
		/// <param name="ignore0Coords">If true, a stasseablauf with an X or Y coordinate of 0 will not be reprojected.</param>
		/// <returns>An Action that can be called to update this stasseablauf with new coordinates; null if it has no valid coordinates.</returns>
		public Action ReprojectGeometry(ProjectionInfo pSource, ProjectionInfo pTarget, DatumTransform dt, bool ignore0Coords)
		{
			// Without both coordinates there is nothing to transform, so null is returned and the
			// caller has no action to run.
			if (!XKoordinate.HasValue || !YKoordinate.HasValue)
				return null;
			if (ignore0Coords)
				if (XKoordinate.Equals(0.0) || YKoordinate.Equals(0.0))
					return null;

			// The coordinates are the rounded getter values, and the height is a single zero
			// entry.
			var xyCoords = new double[] { XKoordinate.Value, YKoordinate.Value };
			var zs = new double[1];
			// Transforms the array in place for one point starting at index 0, with both height
			// factors set to 0.0.
			Reproject.ReprojectPoints(xyCoords, zs, pSource, 0.0, pTarget, 0.0, dt, 0, 1);
			// The result is applied later. Setting X first builds an intermediate point from the
			// new X and the old Y, and the Y assignment then completes it, so Geometry changes
			// twice.
			return () => { XKoordinate = xyCoords[0]; YKoordinate = xyCoords[1]; };
		}

		protected override bool RequiresValidGeometry => true;


		/// <summary>
		/// The interface member passes the base Objektart through unchanged.
		/// </summary>
		string Evdania.Gis.Interfaces.IGeometrieObjekt.Objektart => base.Objektart;

	}
}
