/*
 * Holds one user-defined cross-section profile: flags, a table of key/value support points,
 * derived height and width, optional drawings and a stored legacy level table. Field changes go
 * through property setters that mark the object modified, raise started/changed/finished
 * notifications and, for the table and the two descriptions, re-run static validation rules.
 * Profiles convert both ways between the table and a He6Profil of 26 equally spaced levels, and
 * that legacy table round-trips through the AlteHE6Werte byte array on database export and import.
 * Changes to height or width push recalculation to every referencing RohrDO, and a shared static
 * counter hands out numbers to profiles whose Name is not numeric.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using Evdania.Business.Framework;
using NetTopologySuite.Geometries;
using NodaTime;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.HECDataObjects;

namespace Evdania.Extran.Data.DataObjects
{
	#region --- DataObject SonderProfil -------------------------------------------------------------

	#region DBModel

	[HEConnect(true)]
	[ResultOutput("Sonderprofil", true)]
	[DBModel("Sonderprofil", true)]
	#endregion

	[Serializable]
	
	[Description("Sonderprofil (bei offenem Grabenprofil: ohne Parameter für das Vorland)")]
	public class SonderprofilDO : ModellObjektDO, ISonderprofil, ITabelle
	{
		#region Constructor

		public SonderprofilDO() { }

		#endregion


		#region Initialisierung

		/// <summary>
		/// Class-level rule that checks that Name is unique; it is also the only rule that
		/// ValidateClass runs.
		/// </summary>
		public static ValidationRule<SonderprofilDO> ruleSonderprofil;

		/// <summary>
		/// Builds the four static rule objects once. Each delegate reads the static rule field that
		/// is assigned just after the delegate is created, which works because the delegate runs
		/// only when a rule is validated later.
		/// </summary>
		static SonderprofilDO()
		{

			#region ruleSonderprofilTabelle --- define validation rule module for property Tabelle
			Func<SonderprofilDO, ValidateResult> checkValidateMethodSonderprofilTabelle =
				delegate(SonderprofilDO entity)
				{
					return ruleSonderprofilTabelle.Validate<Evdania.Basestructures.FullyObservableCollection<EvdaniaKeyValuePair<double, double>>>(entity, entity.Tabelle);
				};

			// The six table conditions are instance methods further down. Each reports an Error in
			// the "Extran" category, with its message text taken from resources, when it returns
			// false.
			ruleSonderprofilTabelle = new ValidationRule<SonderprofilDO>(checkValidateMethodSonderprofilTabelle, new CheckElement[]{
				#region Condition: CheckNiedrigsteHoehe0 -> General validator, danger: False, data loss: False
				new CheckCondition<SonderprofilDO>(){
				#region Condition CheckNiedrigsteHoehe0
				Condition = delegate(SonderprofilDO Me)
				{
					return Me.CheckNiedrigsteHoehe0();
				},
				#endregion
				Message = EvdaniaObjektDO.GetResourceString("SonderprofilDO_Tabelle_ConditionValidator1"), 
					Typ = ValidationType.Error, Category = "Extran" },
				#endregion
				#region Condition: CheckHoechsteHoehe1 -> General validator, danger: False, data loss: False
				new CheckCondition<SonderprofilDO>(){
				#region Condition CheckHoechsteHoehe1
				Condition = delegate(SonderprofilDO Me)
				{
					return Me.CheckHoechsteHoehe1();
				},
				#endregion
				Message = EvdaniaObjektDO.GetResourceString("SonderprofilDO_Tabelle_ConditionValidator2"), 
					Typ = ValidationType.Error, Category = "Extran" },
				#endregion
				#region Condition: CheckWertePositiv -> General validator, danger: False, data loss: False
				new CheckCondition<SonderprofilDO>(){
				#region Condition CheckWertePositiv
				Condition = delegate(SonderprofilDO Me)
				{
					return Me.CheckWertePositiv();
				},
				#endregion
				Message = EvdaniaObjektDO.GetResourceString("SonderprofilDO_Tabelle_ConditionValidator3"), 
					Typ = ValidationType.Error, Category = "Extran" },
				#endregion
				#region Condition: CheckProfilHoehen -> General validator, danger: False, data loss: False
				new CheckCondition<SonderprofilDO>(){
				#region Condition CheckProfilHoehen
				Condition = delegate(SonderprofilDO Me)
				{
					return Me.CheckProfilHoehen();
				},
				#endregion
				Message = EvdaniaObjektDO.GetResourceString("SonderprofilDO_Tabelle_ConditionValidator4"), 
					Typ = ValidationType.Error, Category = "Extran" },
				#endregion
				#region Condition: CheckNormierteHoehen -> General validator, danger: False, data loss: False
				new CheckCondition<SonderprofilDO>(){
				#region Condition CheckNormierteHoehen
				Condition = delegate(SonderprofilDO Me)
				{
					return Me.CheckNormierteHoehen();
				},
				#endregion
				Message = EvdaniaObjektDO.GetResourceString("SonderprofilDO_Tabelle_ConditionValidator5"), 
					Typ = ValidationType.Error, Category = "Extran" },
				#endregion
				#region Condition: CheckAnzahlStuetzstellen -> General validator, danger: False, data loss: False
				new CheckCondition<SonderprofilDO>(){
				#region Condition CheckAnzahlStuetzstellen
				Condition = delegate(SonderprofilDO Me)
				{
					return Me.CheckAnzahlStuetzstellen();
				},
				#endregion
				Message = EvdaniaObjektDO.GetResourceString("SonderprofilDO_Tabelle_ConditionValidator6"), 
					Typ = ValidationType.Error, Category = "Extran" },
				#endregion
			}, ("ruleSonderprofilTabelle").GetHashCode(), "Tabelle");

			#endregion

			#region ruleSonderprofilKurzbezeichnung --- define validation rule module for property Kurzbezeichnung
			Func<SonderprofilDO, ValidateResult> checkValidateMethodSonderprofilKurzbezeichnung =
				delegate(SonderprofilDO entity)
				{
					return ruleSonderprofilKurzbezeichnung.Validate<string>(entity, entity.Kurzbezeichnung);
				};

			// Kurzbezeichnung may be at most 100 characters long.
			ruleSonderprofilKurzbezeichnung = new ValidationRule<SonderprofilDO>(checkValidateMethodSonderprofilKurzbezeichnung, new CheckElement[]{
				#region Length not longer than 100 -> General validator, danger: False, data loss: False
				new CheckLength(){Laenge=100 , Typ = ValidationType.Error},
				#endregion
			}, ("ruleSonderprofilKurzbezeichnung").GetHashCode(), "Kurzbezeichnung");

			#endregion

			#region ruleSonderprofilLangbezeichnung --- define validation rule module for property Langbezeichnung
			Func<SonderprofilDO, ValidateResult> checkValidateMethodSonderprofilLangbezeichnung =
				delegate(SonderprofilDO entity)
				{
					return ruleSonderprofilLangbezeichnung.Validate<string>(entity, entity.Langbezeichnung);
				};

			// Langbezeichnung may be at most 150 characters long.
			ruleSonderprofilLangbezeichnung = new ValidationRule<SonderprofilDO>(checkValidateMethodSonderprofilLangbezeichnung, new CheckElement[]{
				#region Length not longer than 150 -> General validator, danger: False, data loss: False
				new CheckLength(){Laenge=150 , Typ = ValidationType.Error},
				#endregion
			}, ("ruleSonderprofilLangbezeichnung").GetHashCode(), "Langbezeichnung");

			#endregion

			#region ruleSonderprofil --- define validation rule module for Class SonderprofilDO
			Func<SonderprofilDO, ValidateResult> checkValidateMethodSonderprofil =
				delegate(SonderprofilDO entity)
				{
					// Validates against Name with an empty property name, so failures from this
					// rule belong to the object rather than to a single field.
					return ruleSonderprofil.Validate<string>(entity, entity.Name);
				};

			ruleSonderprofil = new ValidationRule<SonderprofilDO>(checkValidateMethodSonderprofil, new CheckElement[]{
				#region Unique name -> General validator, danger: False, data loss: False
				new CheckUnique<SonderprofilDO>(){ Typ = ValidationType.Error},
				#endregion
			}, ("ruleSonderprofil").GetHashCode(), "");

			#endregion

			// Stays 0 until HoechsteNummer scans a system, so Nummer counts up from 1 until that
			// scan has run.
			hoechsteNummer = 0;
		}

		#endregion

		public override int GetHelpId()
		{
			return 0;
		}


		#region --- Attribute -----------------------------------------------------------------------------------

		#region Geschlossen -------------------------------------------------------------------------------------

		/// <summary>
		/// The ...Old fields of every persisted attribute hold the snapshot taken by Copy2Old, and
		/// CopyFromOld writes them back.
		/// </summary>
		protected bool m_Geschlossen;
		protected bool m_GeschlossenOld;
		#region DBModel
		
		[ResultOutput("bool")]
		[DBModel("bool")]
		#endregion

		[Description("Angabe, ob das Profil geschlossen ist")]
		[EvdaniaMetaData("SonderprofilDO_Geschlossen", -1, false, true, false, false, false, -1, true)]
		public bool Geschlossen
		{
			get { return m_Geschlossen; }
			// Setters follow the same order: mark the object modified and store the value only if
			// it differs, then raise started, changed and finished notifications, all of which are
			// skipped when nothing changed.
			set
			{
				bool notify = false;
				if (value != m_Geschlossen)
				{ this.SetModified(); m_Geschlossen = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("Geschlossen");

				if (notify) NotifyPropertyChanged("Geschlossen");
				if (notify) NotifyPropertyChangedFinished("Geschlossen");
			}
		}
		#endregion

		#region Normiert ----------------------------------------------------------------------------------------

		protected bool m_Normiert;
		protected bool m_NormiertOld;
		#region DBModel
		
		[ResultOutput("bool")]
		[DBModel("bool")]
		#endregion

		[Description("Angabe, ob das Profil standardisiert ist")]
		[EvdaniaMetaData("SonderprofilDO_Normiert", -1, false, true, false, false, false, -1, true)]
		public bool Normiert
		{
			get { return m_Normiert; }
			set
			{
				bool notify = false;
				if (value != m_Normiert)
				{ this.SetModified(); m_Normiert = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("Normiert");

				if (notify) NotifyPropertyChanged("Normiert");
				if (notify) NotifyPropertyChangedFinished("Normiert");
			}
		}
		#endregion

		#region Tabelle ------------------------------------------------------------------------------------

		/// <summary>
		/// For closed profiles the validation checks treat each Key as a height and each Value as a
		/// width, and SWMM2Extran scales both by Profilhoehe.
		/// </summary>
		protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_Tabelle;
		public static ValidationRule<SonderprofilDO> ruleSonderprofilTabelle;
		#region DB-Model
		#endregion

		[Description("Kurve (Key; Value): bei geschlossenem Profil ( Höhe [m]; Breite [m] ), bei offenem Profil ( Abstand vom linken Rand [m]; Höhe [m] )")]
		[EvdaniaMetaData("SonderprofilDO_Tabelle", -1, false, true, false, false, false, -1, true)]
		public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle
		{
			get { return m_Tabelle; }
			set
			{
				bool notify = false;
				// The comparison is by reference, so items added to or removed from the same
				// collection do not pass through this setter and do not re-run its validation.
				if (m_Tabelle != value)
				{ m_Tabelle = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("Tabelle");

				// The table rule runs even when the same reference is assigned again, so assigning
				// Tabelle to itself is a way to re-validate it.
				ruleSonderprofilTabelle.IsValid(this);

				if (notify) NotifyPropertyChanged("Tabelle");
				if (notify) NotifyPropertyChangedFinished("Tabelle");
			}
		}
		#endregion

		#region Kurzbezeichnung ----------------------------------------------------------------------------

		protected string m_Kurzbezeichnung;
		protected string m_KurzbezeichnungOld;
		public static ValidationRule<SonderprofilDO> ruleSonderprofilKurzbezeichnung;
		#region DBModel
		
		[ResultOutput(100)]
		[DBModel(100)]
		#endregion

		[Description("Kurzbezeichnung (max. 100 Zeichen)")]
		[EvdaniaMetaData("SonderprofilDO_Kurzbezeichnung", -1, false, true, false, false, false, 100, true)]
		public string Kurzbezeichnung
		{
			get { return m_Kurzbezeichnung; }
			set
			{
				bool notify = false;
				if (value != m_Kurzbezeichnung)
				{ this.SetModified(); m_Kurzbezeichnung = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("Kurzbezeichnung");

				// Validation runs after the started notification and before the changed
				// notification, so listeners of the changed event already see the validation
				// result.
				ruleSonderprofilKurzbezeichnung.IsValid(this);

				if (notify) NotifyPropertyChanged("Kurzbezeichnung");
				if (notify) NotifyPropertyChangedFinished("Kurzbezeichnung");
			}
		}
		#endregion

		#region Langbezeichnung ----------------------------------------------------------------------------

		protected string m_Langbezeichnung;
		protected string m_LangbezeichnungOld;
		public static ValidationRule<SonderprofilDO> ruleSonderprofilLangbezeichnung;
		#region DBModel
		
		[ResultOutput(150)]
		[DBModel(150)]
		#endregion

		[Description("Langbezeichnung (max. 150 Zeichen)")]
		[EvdaniaMetaData("SonderprofilDO_Langbezeichnung", -1, true, true, false, false, false, 150, true)]
		public string Langbezeichnung
		{
			get { return m_Langbezeichnung; }
			set
			{
				bool notify = false;
				if (value != m_Langbezeichnung)
				{ this.SetModified(); m_Langbezeichnung = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("Langbezeichnung");

				ruleSonderprofilLangbezeichnung.IsValid(this);

				if (notify) NotifyPropertyChanged("Langbezeichnung");
				if (notify) NotifyPropertyChangedFinished("Langbezeichnung");
			}
		}
		#endregion

		#region Profilhoehe ------------------------------------------------------------------------------------

		protected double m_Profilhoehe;
		protected double m_ProfilhoeheOld;
		#region DBModel
		
		[ResultOutput("double")]
		[DBModel("double")]
		#endregion

		[Description("Profilhöhe")]
		[Unit("m", "m", "Meter ")]
		[EvdaniaMetaData("SonderprofilDO_Profilhoehe", -1, false, true, true, false, false, -1, true)]
		public double Profilhoehe
		{
			get { return m_Profilhoehe; }
			set
			{
				bool notify = false;
				if (value != m_Profilhoehe)
				{ this.SetModified(); m_Profilhoehe = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("Profilhoehe");

				if (notify) NotifyPropertyChanged("Profilhoehe");
				if (notify) NotifyPropertyChangedFinished("Profilhoehe");
			}
		}
		#endregion

		#region Profilbreite -----------------------------------------------------------------------------------

		protected double m_Profilbreite;
		protected double m_ProfilbreiteOld;
		#region DBModel
		
		[ResultOutput("double")]
		[DBModel("double")]
		#endregion

		[Description("Profilbreite")]
		[Unit("m", "m", "Meter ")]
		[EvdaniaMetaData("SonderprofilDO_Profilbreite", -1, false, true, true, false, false, -1, true)]
		public double Profilbreite
		{
			get { return m_Profilbreite; }
			set
			{
				bool notify = false;
				if (value != m_Profilbreite)
				{ this.SetModified(); m_Profilbreite = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("Profilbreite");

				if (notify) NotifyPropertyChanged("Profilbreite");
				if (notify) NotifyPropertyChangedFinished("Profilbreite");
			}
		}
		#endregion

		#region AlteHE6Werte ----------------------------------------------------------------------------

		/// <summary>
		/// Holds the 26-level legacy table as 624 bytes, written by UpdateAlteHe6WerteBeforeExport
		/// and read by UpdateAltesHE6ProfilAfterImport.
		/// </summary>
		protected byte[] m_AlteHE6Werte;
		protected byte[] m_AlteHE6WerteOld;
		#region DBModel
		
		[DBModel("byte[]")]
		#endregion

		[Description("")]
		[EvdaniaMetaData("SonderprofilDO_AlteHE6Werte", -1, false, false, false, false, false, -1, true)]
		public byte[] AlteHE6Werte
		{
			get { return m_AlteHE6Werte; }
			set
			{
				bool notify = false;
				if (value != m_AlteHE6Werte)
				{ this.SetModified(); m_AlteHE6Werte = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("AlteHE6Werte");

				if (notify) NotifyPropertyChanged("AlteHE6Werte");
				if (notify) NotifyPropertyChangedFinished("AlteHE6Werte");
			}
		}
		#endregion

		#region MaxProfilHoehe ----------------------------------------------------------------------------------

		protected double m_MaxProfilHoehe;
		protected double m_MaxProfilHoeheOld;
		#region DBModel
		
		[ResultOutput("double")]
		[DBModel("double")]
		#endregion

		[Description("Maximum der Profilhöhen")]
		[EvdaniaMetaData("SonderprofilDO_MaxProfilHoehe", -1, false, true, true, false, false, -1, true)]
		public double MaxProfilHoehe
		{
			get { return m_MaxProfilHoehe; }
			set
			{
				bool notify = false;
				if (value != m_MaxProfilHoehe)
				{ this.SetModified(); m_MaxProfilHoehe = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("MaxProfilHoehe");

				if (notify) NotifyPropertyChanged("MaxProfilHoehe");
				if (notify) NotifyPropertyChangedFinished("MaxProfilHoehe");
			}
		}
		#endregion

		#region Profilbild ------------------------------------------------------------------------------------

		protected Bitmap m_Profilbild;
		protected Bitmap m_ProfilbildOld;
		#region DBModel
		
		[ResultOutput("Bitmap")]
		[DBModel("Bitmap")]
		#endregion

		[Description("")]
		[EvdaniaMetaData("SonderprofilDO_Profilbild", -1, true, true, false, false, false, -1, false)]
		public Bitmap Profilbild
		{
			get { return m_Profilbild; }
			set
			{
				bool notify = false;
				if (value != m_Profilbild)
				{ this.SetModified(); m_Profilbild = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("Profilbild");

				if (notify) NotifyPropertyChanged("Profilbild");
				if (notify) NotifyPropertyChangedFinished("Profilbild");
			}
		}
		#endregion

		#region Realprofil --------------------------------------------------------------------------------------

		protected LineString m_Realprofil;
		protected LineString m_RealprofilOld;
		#region DBModel
		
		[ResultOutput("NetTopologySuite.Geometries.LineString")]
		[DBModel("NetTopologySuite.Geometries.LineString")]
		#endregion

		[Description("")]
		[EvdaniaMetaData("SonderprofilDO_Realprofil", -1, true, true, false, false, false, -1, false)]
		public LineString Realprofil
		{
			get { return m_Realprofil; }
			set
			{
				bool notify = false;
				if (value != m_Realprofil)
				{ this.SetModified(); m_Realprofil = value; notify = true; }
				if (notify) NotifyPropertyChangedStarted("Realprofil");

				if (notify) NotifyPropertyChanged("Realprofil");
				if (notify) NotifyPropertyChangedFinished("Realprofil");
			}
		}
		#endregion
		#endregion

		#region --- additional Properties -------------------------------------------------------------

		#region ResultOutput

		protected override bool ResultOutput
		{
			get { return true; }
		}

		protected override string ResultTable
		{
			get { return "Sonderprofil"; }
		}

		/// <summary>
		/// Writes the result-table row. Unlike ExecuteDbCommandStamm it sends neither AlteHE6Werte
		/// nor the three Color fields, so the result command must not declare those parameters. The
		/// bitmap and the line geometry go through BLOBConverter.
		/// </summary>
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Geschlossen"].Value = this.Geschlossen;
			command.Parameters["@Normiert"].Value = this.Normiert;
			command.Parameters["@Kurzbezeichnung"].Value = this.Kurzbezeichnung;
			command.Parameters["@Langbezeichnung"].Value = this.Langbezeichnung;
			command.Parameters["@Profilhoehe"].Value = this.Profilhoehe;
			command.Parameters["@Profilbreite"].Value = this.Profilbreite;
			command.Parameters["@MaxProfilHoehe"].Value = this.MaxProfilHoehe;
			command.Parameters["@Profilbild"].Value = BLOBConverter.ToBLOB(this.Profilbild);
			command.Parameters["@Realprofil"].Value = BLOBConverter.ToBLOB(this.Realprofil);
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
			// @Original_Id exists only on some commands, so it is filled only when the command
			// declares it.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = this.Id;
			command.ExecuteNonQuery();
		}
		#endregion


		#region FileTransfer

		#region ModelOutput

		protected override bool ModelOutput
		{
			get { return true; }
		}

		/// <summary>
		/// Writes the full model row, including the legacy byte array and the color fields. It must
		/// stay in step with the parameter names of the model command.
		/// </summary>
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Geschlossen"].Value = this.Geschlossen;
			command.Parameters["@Normiert"].Value = this.Normiert;
			command.Parameters["@Kurzbezeichnung"].Value = this.Kurzbezeichnung;
			command.Parameters["@Langbezeichnung"].Value = this.Langbezeichnung;
			command.Parameters["@Profilhoehe"].Value = this.Profilhoehe;
			command.Parameters["@Profilbreite"].Value = this.Profilbreite;
			command.Parameters["@AlteHE6Werte"].Value = this.AlteHE6Werte;
			command.Parameters["@MaxProfilHoehe"].Value = this.MaxProfilHoehe;
			command.Parameters["@Profilbild"].Value = BLOBConverter.ToBLOB(this.Profilbild);
			command.Parameters["@Realprofil"].Value = BLOBConverter.ToBLOB(this.Realprofil);
			command.Parameters["@Color"].Value = this.Color;
			command.Parameters["@ColorIndex"].Value = this.ColorIndex;
			command.Parameters["@ColorLayerName"].Value = this.ColorLayerName;
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = this.Id;
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Takes a snapshot of the persisted scalar fields for a later CopyFromOld. Tabelle and Id
		/// are not part of the snapshot.
		/// </summary>
		protected override void Copy2Old()
		{
			m_GeschlossenOld = m_Geschlossen;
			m_NormiertOld = m_Normiert;
			m_KurzbezeichnungOld = m_Kurzbezeichnung;
			m_LangbezeichnungOld = m_Langbezeichnung;
			m_ProfilhoeheOld = m_Profilhoehe;
			m_ProfilbreiteOld = m_Profilbreite;
			m_AlteHE6WerteOld = m_AlteHE6Werte;
			m_MaxProfilHoeheOld = m_MaxProfilHoehe;
			m_ProfilbildOld = m_Profilbild;
			m_RealprofilOld = m_Realprofil;
			m_ColorOld = m_Color;
			m_ColorIndexOld = m_ColorIndex;
			m_ColorLayerNameOld = m_ColorLayerName;
			m_NameOld = m_Name;
			m_KommentarOld = m_Kommentar;
		}

		/// <summary>
		/// Restores the snapshot through the public setters rather than the fields, so changed
		/// values raise notifications, mark the object modified and re-run the description rules.
		/// </summary>
		protected override void CopyFromOld()
		{
			this.Geschlossen = m_GeschlossenOld;
			this.Normiert = m_NormiertOld;
			this.Kurzbezeichnung = m_KurzbezeichnungOld;
			this.Langbezeichnung = m_LangbezeichnungOld;
			this.Profilhoehe = m_ProfilhoeheOld;
			this.Profilbreite = m_ProfilbreiteOld;
			this.AlteHE6Werte = m_AlteHE6WerteOld;
			this.MaxProfilHoehe = m_MaxProfilHoeheOld;
			this.Profilbild = m_ProfilbildOld;
			this.Realprofil = m_RealprofilOld;
			this.Color = m_ColorOld;
			this.ColorIndex = m_ColorIndexOld;
			this.ColorLayerName = m_ColorLayerNameOld;
			this.Name = m_NameOld;
			this.Kommentar = m_KommentarOld;
		}

		/// <summary>
		/// Chooses the result-row writer when called with ResultOutputAttribute and the model-row
		/// writer for any other attribute type.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				this.ExecuteDbCommandResult(command);
			else
				this.ExecuteDbCommandStamm(command);
		}
		#endregion
		#endregion

		/// <summary>
		/// Validates the class's values
		/// Call this method after the object has been loaded completely
		/// </summary>
		/// <returns></returns>
		public override bool Validate()
		{
			// The &= operator does not short-circuit, so every rule runs and reports its failures
			// even after an earlier one has failed.
			bool ret = base.Validate();

			ret &= ruleSonderprofilTabelle.IsValid(this);
			ret &= ruleSonderprofilKurzbezeichnung.IsValid(this);
			ret &= ruleSonderprofilLangbezeichnung.IsValid(this);
			ret &= ruleSonderprofil.IsValid(this);
			return ret;
		}
		#region ClassValidation 

		public override bool ValidateClass()
		{
			bool ret = base.ValidateClass();
			ret &= ruleSonderprofil.IsValid(this);
			return ret;
		}
		#endregion
		#region DataConverter 

		#region DataObject to DataObjectHEC
		/// <summary>
		/// Returns false if the object passed in is not a SonderprofilHec. Otherwise it copies the
		/// shared fields, and Tabelle only when the source has one, so a null source table leaves
		/// the current table in place.
		/// </summary>
		public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
		{
			var tHec = itwhhec as SonderprofilHec;
			if (tHec == null) return false;

			this.Geschlossen = tHec.Geschlossen;
			this.Normiert = tHec.Normiert;
			if (tHec.Tabelle != null)
			{
				// The new empty collection goes through the setter first, so the setter's table
				// validation sees zero entries. Adding the entries afterwards does not call the
				// setter again.
				this.Tabelle = new Evdania.Basestructures.FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
				tHec.Tabelle.ForEach(delegate(KeyValuePairHec<double, double> ent)
				{
					this.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(ent.Key, ent.Value));
				});
			}
			this.Kurzbezeichnung = tHec.Kurzbezeichnung;
			this.Name = tHec.Name;
			this.Id = tHec.Id;
			this.Kommentar = tHec.Kommentar;
			this.LastModified = tHec.LastModified;
			// The geometry branches apply only when this object also implements the matching
			// interface. A point or line transfer returns at once, and a polygon transfer falls
			// through to the final return.
			var tPG = this as IPunctualGeometry;
			if (tPG != null)
			{
				var tHECPunkt = itwhhec as IPunctualGeometryHec;
				if (tHECPunkt != null)
				{
					tPG.XKoordinate = tHECPunkt.XKoordinate;
					tPG.YKoordinate = tHECPunkt.YKoordinate;
					return true;
				}
			}
			var tLN = this as ILineGeometry;
			if (tLN != null)
			{
				var tHecLinie = tHec as ILineGeometryHec;
				if (tHecLinie != null)
				{
					HECConverterLineGeometry.Set(tLN, tHecLinie);
					return true;
				}
			}
			var tPoly = this as IMultiPolygonGeometry;
			if (tPoly != null)
			{
				var tHecPoly = tHec as IMultiPolygonGeometryHec;
				if (tHecPoly != null)
				{
					HECConverterMultiPolygonGeometry.Set(tPoly, tHecPoly, false);
				}
			}

			return true;
		}
		#endregion

		#region DataObjectHEC to DataObject
		/// <summary>
		/// Builds a new SonderprofilHec from the same fields that SetFromDataObjectHecGenerated
		/// reads, and converts the table into a plain list of key/value pairs.
		/// </summary>
		public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
		{
			var tDO = new SonderprofilHec();
			tDO.Geschlossen = this.Geschlossen;
			tDO.Normiert = this.Normiert;
			if (this.Tabelle != null)
			{
				tDO.Tabelle = new System.Collections.Generic.List<KeyValuePairHec<double, double>>();
				this.Tabelle.ForEach(delegate(EvdaniaKeyValuePair<double, double> ent)
				{
					tDO.Tabelle.Add(new KeyValuePairHec<double, double>(ent.Key, ent.Value));
				});
			}
			tDO.Kurzbezeichnung = this.Kurzbezeichnung;
			tDO.Name = this.Name;
			tDO.Id = this.Id;
			tDO.Kommentar = this.Kommentar;
			tDO.LastModified = this.LastModified;
			var tPG = this as IPunctualGeometry;
			if (tPG != null)
			{
				var tHECPunkt = tDO as IPunctualGeometryHec;
				if (tHECPunkt != null)
				{
					tHECPunkt.XKoordinate = tPG.XKoordinate;
					tHECPunkt.YKoordinate = tPG.YKoordinate;
					return tDO;
				}
			}
			var tLN = this as ILineGeometry;
			if (tLN != null)
			{
				var tHec = tDO as ILineGeometryHec;
				if (tHec != null)
				{
					HECConverterLineGeometry.Get(tLN, tHec);
					return tDO;
				}
			}
			var tPoly = this as IMultiPolygonGeometry;
			if (tPoly != null)
			{
				var tHec = tDO as IMultiPolygonGeometryHec;
				if (tHec != null)
				{
					HECConverterMultiPolygonGeometry.Get(tPoly, tHec);
				}
			}

			return tDO;
		}
		#endregion
		#endregion
		#endregion

		/// <summary>
		/// Gives the table's name as the profile Name. Assigned values are discarded.
		/// </summary>
		public string NameTabelle
		{
			get { return this.Name; }
			set { }
		}

		#region ISonderprofil Members


		#region Properties

		public ISonderprofilDTO DTO { get; set; }

		private static int hoechsteNummer;

		/// <summary>
		/// Raw 26-level table kept for normalized profiles. Extran2SWMM or a database import sets
		/// it, and CheckHE6Profil clears it once it has rescaled the table.
		/// </summary>
		public He6Profil AltesHE6Profil { get; set; }

		/// <summary>
		/// When false, DataHasChanged returns without recalculating, which lets CheckHE6Profil set
		/// Profilhoehe without a recalculation step.
		/// </summary>
		private bool changeData = true;

		#endregion

		public override void ValidationFailed(ValidateResult result)
		{
			base.ValidationFailed(result);
			var m_Condition = result.Check as CheckCondition<SonderprofilDO>;
		}

		/// <summary>
		/// Prüft ob die Höhenwerte aufsteigend sind. Gibt andernfalls False zurück.
		/// </summary>
		/// <returns></returns>
		public bool CheckProfilHoehen()
		{
			// Keys must rise strictly. For example, keys 0, 0.5, 0.5 fail on the equal pair. Open
			// profiles and a missing table pass.
			if (this is OffenesSonderprofilDO || this.Tabelle == null)
				return true;

			for (int i = 0; i < this.Tabelle.Count - 1; i++)
			{
				if (this.Tabelle[i].Key >= this.Tabelle[i + 1].Key)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Prüft ob normierte Höhenwerte kleiner gleich 1 sind. Gibt andernfalls False zurück.
		/// </summary>
		/// <returns></returns>
		public bool CheckNormierteHoehen()
		{
			if (this is OffenesSonderprofilDO || this.Tabelle == null)
				return true;

			// Checked only for normalized closed profiles, where any key above 1 fails. A key of
			// exactly 1 is allowed.
			if (!this.Normiert)
				return true;

			for (int i = 0; i < this.Tabelle.Count; i++)
				if (this.Tabelle[i].Key > 1)
					return false;
			return true;
		}

		/// <summary>
		/// Prüft, ob die Profilwerte >= 0 sind. Gibt andernfalls False zurück.
		/// </summary>
		/// <returns></returns>
		public bool CheckWertePositiv()
		{
			// Unlike the other checks, this one also applies to open profiles. Zero passes, and a
			// negative key or value fails.
			if (this.Tabelle == null)
				return true;

			for (int i = 0; i < this.Tabelle.Count; i++)
			{
				if (this.Tabelle[i].Key < 0)
					return false;
				if (this.Tabelle[i].Value < 0)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Prüft ob die Anzahl der Stützstellen etwaig ausreichend ist.
		/// </summary>
		/// <returns></returns>
		public bool CheckAnzahlStuetzstellen()
		{
			if (this is OffenesSonderprofilDO)
				return true;

			// For closed profiles a missing table fails here, even though the other checks let it
			// pass. At least two support points are needed.
			if (this.Tabelle == null || this.Tabelle.Count < 2)
				return false;

			return true;
		}

		/// <summary>
		/// Prüft ob das Profil bei Höhenwert 0 ansetzt. Gibt andernfalls False zurück.
		/// </summary>
		/// <returns></returns>
		public bool CheckNiedrigsteHoehe0()
		{
			if (this is OffenesSonderprofilDO || this.Tabelle == null)
				return true;

			// Passes only if some key is exactly 0. An empty table falls through to false, and so
			// does a lowest key of 0.0001.
			if (this.Tabelle.Count > 0)
			{
				foreach (EvdaniaKeyValuePair<double, double> entry in this.Tabelle)
				{
					if (entry.Key == 0)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Prüft ob das Profil bei Höhenwert 1 ansetzt. Gibt andernfalls False zurück.
		/// </summary>
		/// <returns></returns>
		public bool CheckHoechsteHoehe1()
		{
			if (this is OffenesSonderprofilDO || this.Tabelle == null)
				return true;

			if (!this.Normiert)
				return true;

			// For normalized closed profiles some key must equal 1 exactly. A top key of 0.9999
			// fails.
			foreach (EvdaniaKeyValuePair<double, double> entry in this.Tabelle)
			{
				if (entry.Key == 1)
					return true;
			}
			return false;
		}

		#endregion

        /// <summary>
        /// Resets the shared counter to the largest numeric Name among the closed profiles of the
        /// given system, with a lower limit of 100. Example: names "5", "120" and "A" give 120, and
        /// names "5" and "A" give 100.
        /// </summary>
        public static void HoechsteNummer(EvdaniaSystem system)
        {
            hoechsteNummer = 0;
			foreach (var prof in system.GetList<SonderprofilDO>(p => !(p is OffenesSonderprofilDO)))
			{
				int temp;
                if (Int32.TryParse(prof.Name, out temp))
				{
					if (hoechsteNummer < temp)
						hoechsteNummer = temp;
				}
			}
			if (hoechsteNummer < 100)
				hoechsteNummer = 100;
		}

		public int Nummer
		{
			get
			{
				int value;
				// Every read for a non-numeric Name increments the shared counter. With the
				// counter at 120, a profile named "A" returns 121, and a second read returns 122,
				// so the value should be read once and stored.
				if (Int32.TryParse(this.Name, out value))
				{ return value; }
				else
				{ return ++hoechsteNummer; }
			}
		}


		#region Daten Extran 6 -> SWMM

		public void Extran2SWMM(He6Profil extran6Profil)
		{
			// Profilhöhe wird errechnet.
			double HAelmax = 0.0;
			double BAmax = 0.0;
			// Sets the lowest area of the input profile to 0, which changes the caller's object,
			// so that the first area difference starts from 0.
			extran6Profil.Querschnittsflaeche[0] = 0.0;
			if (!this.Normiert)
			{
				BAmax = extran6Profil.Oberflaechenbreite[0];
				// Recovers the height level by level as the area change divided by the mean of the
				// two widths, the trapezoid rule solved for height. Example: width 2 at every
				// level and area growing 0.08 per level give 0.04 per step, and 25 steps give 1.0.
				for (int i = 1; i < 26; i++)
				{
					HAelmax += (extran6Profil.Querschnittsflaeche[i] - extran6Profil.Querschnittsflaeche[i - 1]) / ((extran6Profil.Oberflaechenbreite[i] + extran6Profil.Oberflaechenbreite[i - 1]) / 2);
					BAmax = Math.Max(BAmax, extran6Profil.Oberflaechenbreite[i]);
				}
			}
			else
			{
				// A normalized input gives no absolute size, so height and width stay 0 and the
				// input is kept for CheckHE6Profil to rescale later.
				this.AltesHE6Profil = extran6Profil;
			}

			this.Profilhoehe = Math.Round(HAelmax, 3);
			this.Profilbreite = Math.Round(BAmax, 3);

			// A zero height would divide the widths by zero, so 1 is used instead and the widths
			// stay as stored.
			if (HAelmax == 0)
				HAelmax = 1;

			// Adds 26 rows with keys 0, 0.04, … 1.0 to the existing table without clearing it, so
			// Tabelle must already exist and should be empty.
			for (int i = 0; i < 26; ++i)
			{
				this.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(i * 0.04, extran6Profil.Oberflaechenbreite[i] / HAelmax));
			}

			this.Validate();
		}

		public void CheckHE6Profil()
		{
			// Needs a pending legacy table on a normalized profile and at least one referencing
			// object. The first reference is cast to KanteProfilDO, and its Geometrie1 serves as
			// the height and its TemporProfilWidth as the width.
			if (this.AltesHE6Profil != null && this.Normiert && this.ListRefs.Count > 0)
			{
				var tempWidth = ((KanteProfilDO)this.ListRefs.First()).TemporProfilWidth;
				if (tempWidth != null && ((KanteProfilDO)this.ListRefs.First()).TemporProfilWidth > 0)
					CheckHE6Profil(((KanteProfilDO)this.ListRefs.First()).Geometrie1, ((this.ListRefs.First() as KanteProfilDO).TemporProfilWidth).Value);
			}
		}

		private void CheckHE6Profil(double hoehe, double breite)
		{
			if (this.Normiert && this.AltesHE6Profil != null)
			{
				double newWidth = double.MinValue;
				// Replaces the table with the 26 legacy widths scaled by breite / hoehe. Example:
				// width 0.5 with breite 2 and hoehe 1 gives 1.0. Starting from double.MinValue,
				// newWidth ends as the largest of the 26 values.
				this.Tabelle.Clear();
				for (int i = 0; i < 26; ++i)
				{
					double val = AltesHE6Profil.Oberflaechenbreite[i] * breite / hoehe;
					newWidth = Math.Max(newWidth, val);
					this.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(i * 0.04, val));
				}
				// Profilhoehe is set to 1 while changeData is false, so only the Profilbreite
				// assignment afterwards can start the recalculation for the referencing pipes.
				this.changeData = false;
				this.Profilhoehe = 1;
				this.changeData = true;
				this.Profilbreite = newWidth;
				// Clearing the legacy table makes the rescale happen only once.
				this.AltesHE6Profil = null;
			}
		}
		#endregion

		#region Daten SWMM(EXTRAN-GUI) -> Extran 6

		public He6Profil SWMM2Extran()
		{
			// Profilhöhe wird errechnet.
			He6Profil extran6Profil = new He6Profil();
			// With an empty table or a height that is not positive, an empty He6Profil is
			// returned. Table keys and values are fractions of Profilhoehe, so both are multiplied
			// by it.
			if (this.Tabelle.Count > 0 && this.Profilhoehe > 0)
			{
				// The height is split into 25 steps, which gives 26 levels from 0 to Profilhoehe.
				// The step is computed in float precision.
				float hinc = (float)this.Profilhoehe / 25f;
				double umfang = extran6Profil.Oberflaechenbreite[0] = this.Tabelle[0].Value * this.Profilhoehe;

				double maxflaech = 0.0;
				double maxrad = 0.0;
				double fl = umfang;
				double[] fl2 = new double[26];
				fl2[0] = umfang;

				for (int i = 1, pos = 1; i < 26; i++)
				{
					double y = i * hinc;
					// Skips rows whose scaled key lies below the level y, as long as y does not
					// exceed the top of the table. It then interpolates between rows j-1 and j.
					// Above the top row the last segment found is extrapolated, and widths are
					// clamped at 0. Here x1 and x2 are heights and y1 and y2 are widths.
					for (int j = pos; j < this.Tabelle.Count; j++)
					{
						if (y > this.Tabelle[j].Key * this.Profilhoehe && y <= this.Tabelle[this.Tabelle.Count - 1].Key * this.Profilhoehe)
						{
							continue;
						}
						double x1 = this.Tabelle[j - 1].Key * this.Profilhoehe;
						double y1 = this.Tabelle[j - 1].Value * this.Profilhoehe;
						double x2 = this.Tabelle[j].Key * this.Profilhoehe;
						double y2 = this.Tabelle[j].Value * this.Profilhoehe;
						double x0 = extran6Profil.Oberflaechenbreite[i - 1];
						double x = extran6Profil.Oberflaechenbreite[i] = Math.Max((y2 - y1) * (y - x1) / (x2 - x1) + y1, 0);
						// Area grows by a trapezoid per step. The wetted perimeter adds both
						// slanted sides, sqrt(step² + (width change / 2)²) each, and a closed
						// profile also adds the top width at the last level. Example: table
						// (0,1),(1,1) with height 2 gives width 2 at every level, a step of 0.08,
						// and an area of 4.0 at level 25.
						extran6Profil.Querschnittsflaeche[i] = extran6Profil.Querschnittsflaeche[i - 1] + hinc * (x + x0) * 0.5;

						fl += 2 * Math.Sqrt(Math.Pow(hinc, 2) + Math.Pow((x - x0) / 2, 2));
						if (i == 25 && this.Geschlossen)
							fl += x;
						fl2[i] = fl;
						extran6Profil.HydraulischerRadius[i] = extran6Profil.Querschnittsflaeche[i] / fl;

						// Despite its name, umfang tracks the largest width seen, starting from
						// the bottom width. maxrad is the largest area divided by the perimeter at
						// the current level.
						umfang = Math.Max(Math.Max(Math.Max(umfang, y1), y2), x);
						maxflaech = Math.Max(maxflaech, extran6Profil.Querschnittsflaeche[i]);
						maxrad = maxflaech / fl;
						// pos lets the next level resume its search at the current segment,
						// because levels rise monotonically.
						pos = j;
						break;
					}
				}

				// A normalized profile divides each column by its maximum, so the widths and areas
				// end at most 1.
				if (this.Normiert)
				{
					for (int i = 0; i < 26; i++)
					{
						extran6Profil.Oberflaechenbreite[i] /= umfang;
						extran6Profil.Querschnittsflaeche[i] /= maxflaech;
						extran6Profil.HydraulischerRadius[i] /= maxrad;
					}
				}
			}
			return extran6Profil;
		}
		#endregion

		public override void ExportToModelDB(DirectDatabase db)
		{
			// The legacy table must be serialized before the base export writes AlteHE6Werte.
			// Without a pending table, the existing bytes are exported unchanged.
			UpdateAlteHe6WerteBeforeExport();
			base.ExportToModelDB(db);
		}

		public void UpdateAlteHe6WerteBeforeExport()
		{
			if (this.AltesHE6Profil != null)
			{
				// The layout is 26 levels of three 8-byte doubles each (area, hydraulic radius,
				// width), written one level after another. That is 624 bytes, and the import reads
				// them back in the same order.
				this.AlteHE6Werte = new byte[26 * 3 * 8];
				MemoryStream memStr = new MemoryStream(this.AlteHE6Werte);
				BinaryWriter writer = new BinaryWriter(memStr);

				for (int i = 0; i < 26; ++i)
				{
					writer.Write(this.AltesHE6Profil.Querschnittsflaeche[i]);
					writer.Write(this.AltesHE6Profil.HydraulischerRadius[i]);
					writer.Write(this.AltesHE6Profil.Oberflaechenbreite[i]);
				}
				writer.Close();
			}
		}

		public override void FillFromDB(DirectDatabase db)
		{
			base.FillFromDB(db);
			// Runs after the base load has filled AlteHE6Werte, so the legacy table is rebuilt
			// from the stored bytes.
			UpdateAltesHE6ProfilAfterImport();
		}

		public void UpdateAltesHE6ProfilAfterImport()
		{
			if (AlteHE6Werte != null)
			{
				MemoryStream memStr = new MemoryStream(this.AlteHE6Werte);
				BinaryReader reader = new BinaryReader(memStr);

				this.AltesHE6Profil = new He6Profil();
				for (int i = 0; i < 26; ++i)
				{
					this.AltesHE6Profil.Querschnittsflaeche[i] = reader.ReadDouble();
					this.AltesHE6Profil.HydraulischerRadius[i] = reader.ReadDouble();
					this.AltesHE6Profil.Oberflaechenbreite[i] = reader.ReadDouble();
				}
				reader.Close();
			}
		}

		#region Erzwingung eine Kótenberechnung

		protected override void InternalPropertyChanged(string property)
		{
			base.InternalPropertyChanged(property);
			// Only changes to the two profile dimensions trigger a recalculation of the pipes that
			// use this profile.
			if (property == "Profilbreite" || property == "Profilhoehe")
			{
				this.DataHasChanged();
			}
		}

		public void DataHasChanged()
		{
			// Does nothing without a system, with validation turned off, or while CheckHE6Profil
			// holds changeData false. Every referencing RohrDO gets a full-section calculation if
			// the system has a calculator, then its width is reset and it is marked for redrawing.
			if (this.evdaniaSystem != null && this.evdaniaSystem.DoValidation && changeData)
			{
				foreach (var obj in this.ListRefs)
				{
					if (obj is RohrDO)
					{
						var rohr = obj as RohrDO;
						var extSys = this.evdaniaSystem as ExtranSystem;
						if (extSys.RohrFullCalculator != null)
						{
							extSys.RohrFullCalculator.CalcFull(rohr);
						}
						rohr.SetProfilbreite();
						rohr.Redraw = true;
					}
				}
			}
		}

		public void SetProfilhoeheBreite()
		{
			try
			{
				// Heights and widths start at 0, so an empty table sets both to 0 and negative
				// entries never win. Values are rounded to 4 decimals before comparison. Any
				// exception, such as from a missing table, is swallowed and leaves the remaining
				// values unchanged.
				double maxWidth = 0, maxHeight = 0;
				List<EvdaniaKeyValuePair<double, double>> roundedEntries = new List<EvdaniaKeyValuePair<double, double>>();
				foreach (EvdaniaKeyValuePair<double, double> entry in this.Tabelle)
				{
					roundedEntries.Add(new EvdaniaKeyValuePair<double, double>(Math.Round(entry.Key, 4), Math.Round(entry.Value, 4)));
				}
				foreach (EvdaniaKeyValuePair<double, double> entry in roundedEntries)
				{
					if (entry.Value > maxWidth)
					{
						maxWidth = entry.Value;
					}
					if (entry.Key > maxHeight)
					{
						maxHeight = entry.Key;
					}
				}
				if (maxWidth != this.Profilbreite)
				{
					this.Profilbreite = maxWidth;
				}
				if (maxHeight != this.Profilhoehe)
				{
					this.Profilhoehe = maxHeight;
				}
			}
			catch (Exception)
			{ }
		}

		public void SetProfilhoeheBreiteNormiert()
		{
			// Acts only on normalized profiles whose height and width add up to at most 0.001, so
			// dimensions that are already set are never overwritten.
			if (!this.Normiert || this.Profilhoehe + this.Profilbreite > 0.001)
				return;

			// maxWidth collects the largest key and is written to Profilhoehe, while maxHeight
			// collects the largest value and is written to Profilbreite. An empty table leaves
			// double.MinValue, which is mapped to 0.
			double maxWidth = double.MinValue, maxHeight = double.MinValue;
			List<EvdaniaKeyValuePair<double, double>> roundedEntries = new List<EvdaniaKeyValuePair<double, double>>();
			foreach (EvdaniaKeyValuePair<double, double> entry in this.Tabelle)
			{
				roundedEntries.Add(new EvdaniaKeyValuePair<double, double>(Math.Round(entry.Key, 4), Math.Round(entry.Value, 4)));
			}
			foreach (EvdaniaKeyValuePair<double, double> entry in roundedEntries)
			{
				maxWidth = Math.Max(maxWidth, entry.Key);
				maxHeight = Math.Max(maxHeight, entry.Value);
			}
			if (this.Profilhoehe != maxWidth)
			{
				this.Profilhoehe = maxWidth.Equals(double.MinValue) ? 0 : maxWidth;
			}
			if (this.Profilbreite != maxHeight)
			{
				this.Profilbreite = maxHeight.Equals(double.MinValue) ? 0 : maxHeight;
			}
		}
		#endregion
	}
	#endregion

}
