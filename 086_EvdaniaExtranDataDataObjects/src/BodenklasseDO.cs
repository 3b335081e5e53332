/*
 * A persisted soil-class model object that holds infiltration parameters: start, end and initial
 * infiltration rate, a decline constant, a regeneration constant and an optional saturation water
 * content. Static helpers look soil classes up by name through EvdaniaSystem, map names to the
 * enum, and create or update classes from named standard parameter sets that
 * StandardAbflussparameter loads. Property setters mark the object modified and raise started,
 * changed and finished notifications only on a real change, with the field's validation rule
 * running in between. Copy2Old snapshots the values and CopyFromOld restores them.
 * ExecuteDbCommand fills either the result or the master-data command parameters, and two methods
 * convert to and from the HEC data object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Extran.Database;

using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.HECDataObjects;
namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Das BO Bodenklasse wird von allen BOs genutzt, die in ihren Berechnungen die Berechnungsart HYSTEM und dessen sonstige Berechnungsparameter
	/// benötigen (z.B. Teilgebiete, Schachtgebiete).
	/// </summary>
	[Serializable]
	[DescriptionAttribute("")]
	[DBModelAttribute("Bodenklasse", true)]
	[ResultOutputAttribute("Bodenklasse", true)]
	[HEConnectAttribute(true)]
	public class BodenklasseDO : ModellObjektDO
	{
		/// <summary>
		/// Each value has an Old twin. Copy2Old fills the twin and CopyFromOld writes it back
		/// through the property setter.
		/// </summary>
		protected double m_InfiltrationsrateAnfang;
		protected double m_InfiltrationsrateAnfangOld;
		protected double m_InfiltrationsrateEnde;
		protected double m_InfiltrationsrateEndeOld;
		protected double m_InfiltrationsrateStart;
		protected double m_InfiltrationsrateStartOld;
		protected double m_Rueckgangskonstante;
		protected double m_RueckgangskonstanteOld;
		protected double m_Regenerationskonstante;
		protected double m_RegenerationskonstanteOld;
		/// <summary>
		/// Nullable because a parameter set may leave the saturation water content out. Create only
		/// assigns it when the set marks it as specified, so a newly created class keeps null.
		/// </summary>
		protected double? m_Saettigungswassergehalt;
		protected double? m_SaettigungswassergehaltOld;

		///<summary>Default Bodenklasse.</summary>
		///<param name="system">Transaktion</param>
		///<param name="art">Bodenklasse</param>
		///<returns>Bodenklasse nach Anwenderhandbuch Computerprogramm HYSTEM.</returns>
		public static BodenklasseDO GetDefault(EvdaniaSystem system, HystemParametersatzDO.EBodenklasse art)
		{
			// Stays null for any enum value without a case below. The caller receives null in that
			// case.
			BodenklasseDO doBK = null;

			// Each case resolves its class through a name taken from the resources, so the stored
			// object names must match those resource strings.
			switch (art)
			{
				case HystemParametersatzDO.EBodenklasse.Sand:
					doBK = system.GetByName<BodenklasseDO>(Properties.Resources.Sand);
					break;

				case HystemParametersatzDO.EBodenklasse.SandigerLehm:
					doBK = system.GetByName<BodenklasseDO>(Properties.Resources.SandigerLehm);
					break;

				case HystemParametersatzDO.EBodenklasse.LehmLoess:
					doBK = system.GetByName<BodenklasseDO>(Properties.Resources.LehmLoess);
					break;

				case HystemParametersatzDO.EBodenklasse.Ton:
					doBK = system.GetByName<BodenklasseDO>(Properties.Resources.Ton);
					break;

				case HystemParametersatzDO.EBodenklasse.VollDurchlaessig:
					doBK = system.GetByName<BodenklasseDO>(Properties.Resources.VollDurchlaessig);
					break;
			}

			return doBK;
		}

		///<summary>Default Bodenklasse für Undurchlaessig.</summary>
		///<param name="system">Transaktion</param>
		///<returns>Bodenklasse nach Anwenderhandbuch Computerprogramm HYSTEM.</returns>
		public static BodenklasseDO GetUndurchlaessig(EvdaniaSystem system)
		{
			// Passes the same true flag that Create uses to obtain an object after a lookup with
			// false returned null.
			BodenklasseDO doBK = system.GetByName<BodenklasseDO>(Properties.Resources.Undurchlaessig, true);

			// Defaults are applied only to a record in the Created state, so an impermeable class
			// that already exists keeps its stored values. The decline constant is set to 1.0
			// because ruleBodenklasseRueckgangskonstante reports any value below 1 as an error.
			if (doBK.stateModelDB == BaseEntity.ERecordState.Created)
			{
				doBK.InfiltrationsrateAnfang = 0.0;
				doBK.InfiltrationsrateEnde = 0.0;
				doBK.Regenerationskonstante = 0.0;
				doBK.Rueckgangskonstante = 1.0;
				doBK.Kommentar = Properties.Resources.UndurchlaessigKommentar;
			}

			return doBK;
		}

		///<summary>Bodenklasse.</summary>
		///<param name="name">Name.</param>
		///<returns>Bodenklasse nach Anwenderhandbuch Computerprogramm HYSTEM.</returns>
		public static HystemParametersatzDO.EBodenklasse GetByName(string name)
		{
			// The comparisons ignore case, so "sand" and "SAND" both match the Sand resource name.
			// A null name compares unequal instead of throwing.
			if (String.Compare(name, Properties.Resources.Sand, true) == 0)
			{
				return HystemParametersatzDO.EBodenklasse.Sand;
			}

			if (String.Compare(name, Properties.Resources.SandigerLehm, true) == 0)
			{
				return HystemParametersatzDO.EBodenklasse.SandigerLehm;
			}

			if (String.Compare(name, Properties.Resources.LehmLoess, true) == 0)
			{
				return HystemParametersatzDO.EBodenklasse.LehmLoess;
			}

			if (String.Compare(name, Properties.Resources.Ton, true) == 0)
			{
				return HystemParametersatzDO.EBodenklasse.Ton;
			}

			// Every name that matches none of the four above falls through to VollDurchlaessig.
			// That includes the impermeable class name, unknown names and null.
			return HystemParametersatzDO.EBodenklasse.VollDurchlaessig;
		}

		///<summary>Bodenklasse.</summary>
		///<param name="system">Transaktion</param>
		///<param name="name">Name.</param>
		///<returns>Default Bodenklasse nach Anwenderhandbuch Computerprogramm HYSTEM.</returns>
		public static BodenklasseDO GetByName(EvdaniaSystem system, string name)
		{
			// The false flag only looks the class up, so the result can be null, which Create also
			// checks.
			return system.GetByName<BodenklasseDO>(name, false);
		}

		///<summary>CreateDefault.</summary>
		///<param name="system">Transaktion</param>
		///<param name="anfangswassergehalt">Anfangswassergehalt</param>
		public static void CreateDefault(EvdaniaSystem system, double anfangswassergehalt)
		{
			// Uses the fixed parameter-set name "HYSTEM6" with UpdateAppend. The bool result is
			// discarded.
			BodenklasseDO.Create(system, "HYSTEM6", anfangswassergehalt);
		}

		///<summary>Default Bodenklassen anlegen.</summary>
		///<param name="system">Transaktion</param>
		///<param name="strName">Bezeichnung der Bodenklassen</param>
		///<param name="anfangswassergehalt">Anfangswassergehalt</param>
		///<returns>werden Bodenklassen neu angelegt, bzw. vorhandene Bodenklassen geändert (false), oder belieben sie (true)</returns>
		public static bool Create(EvdaniaSystem system, string strName, double anfangswassergehalt)
		{
			// UpdateAppend both creates missing classes and overwrites existing ones. The empty
			// comment argument replaces any existing Kommentar.
			return BodenklasseDO.Create(system, strName, anfangswassergehalt, EMergeOption.UpdateAppend, "");
		}

		///<summary>Defaultbodenklassennamen anlegen.</summary>
		///<param name="system">Transaktion</param>
		///<param name="strName">Bezeichnung der Bodenklassen</param>
		public static List<string> GetDefaultBodenklassenNamen(EvdaniaSystem system, string strName)
		{
			List<string> listNames = new List<string>();
			// The parameter file must be loaded before Parameter is read.
			StandardAbflussparameter.Load();

			// den jeweiligen Parametersatz heraussuchen
			foreach (ParametersatzBodenklassenBodenklasse bodenklasse in StandardAbflussparameter.Parameter.Parametersatz.ToList().Find(p => p.Name == strName).Bodenklassen.Bodenklasse)
			{
				listNames.Add(bodenklasse.Name);
			}

			return listNames;
		}

		/// <summary>
		/// Bodenklasse.
		/// </summary>
		/// <param name="system">Transaktion</param>
		/// <param name="strName">Bezeichnung der Bodenklassen</param>
		/// <param name="anfangswassergehalt">Anfangswassergehalt</param>
		/// <param name="mergeoption">Vorgabe für die Behandlung von neu anzulegenden Bodenklassen. EMergeOption.UpdateAppend=alle werden neu angelegt, EMergeOption.NurAendern=vorhandene werden geändert, EMergeOption.NurAnlegen=vorhandene bleiben unangetastet==>false.</param>
		/// <param name="kommentar">kommentar</param>
		/// <returns>werden Bodenklassen neu angelegt, bzw. vorhandene Bodenklassen geändert (false), oder belieben sie (true)</returns>
		public static bool Create(EvdaniaSystem system, string strName, double anfangswassergehalt, EMergeOption mergeoption, string kommentar = "")
		{
			// Checked before the try block, so a value outside 0..1 (both bounds allowed) throws
			// to the caller instead of producing false.
			if ((anfangswassergehalt < 0) || (anfangswassergehalt > 1))
			{
				throw new ArgumentOutOfRangeException(nameof(anfangswassergehalt), "Anfangswassergehalt muss zwischen 0 und 1 liegen.");
			}

			// Any exception inside this block is swallowed and reported as false. An unknown
			// strName leaves parametersatz null and still returns true.
			try
			{
				List<BodenklasseDO> listAll = system.GetList<BodenklasseDO>();
				StandardAbflussparameter.Load();

				// den jeweiligen Parametersatz heraussuchen
				Parametersatz parametersatz = StandardAbflussparameter.Parameter.Parametersatz.ToList().Find(p => p.Name == strName);
				listAll = system.GetList<BodenklasseDO>();

				if (parametersatz != null)
				{
					foreach (ParametersatzBodenklassenBodenklasse bodenklasse in parametersatz.Bodenklassen.Bodenklasse)
					{
						// Merge matrix: a missing class is created with UpdateAppend or
						// NurAnlegen, and an existing one is overwritten with UpdateAppend or
						// NurAendern. For example, NurAnlegen leaves an existing class untouched,
						// and NurAendern skips a missing one.
						BodenklasseDO doBK = system.GetByName<BodenklasseDO>(bodenklasse.Name, false);
						bool bSchreiben = false;

						if (doBK == null)
						{
							if ((mergeoption == EMergeOption.UpdateAppend) || (mergeoption == EMergeOption.NurAnlegen))
							{
								doBK = system.GetByName<BodenklasseDO>(bodenklasse.Name, true);
								bSchreiben = true;
							}
						}
						else
						{
							if ((mergeoption == EMergeOption.UpdateAppend) || (mergeoption == EMergeOption.NurAendern))
							{
								bSchreiben = true;
							}
						}

						// Values are written through the setters, so each assignment marks the
						// object modified and raises notifications.
						if (bSchreiben)
						{
							doBK.InfiltrationsrateAnfang = bodenklasse.InfiltrationsrateAnfang;
							doBK.InfiltrationsrateEnde = bodenklasse.InfiltrationsrateEnde;
							doBK.Rueckgangskonstante = bodenklasse.Rueckgangskonstante;
							doBK.Regenerationskonstante = bodenklasse.Regenerationskonstante;
							doBK.Kommentar = kommentar;

							// When the set does not specify the value, the object keeps its
							// previous saturation water content.
							if (bodenklasse.SaettigungswassergehaltSpecified == true)
							{
								doBK.Saettigungswassergehalt = bodenklasse.Saettigungswassergehalt;
							}

							// Without an explicit start rate, the start rate is interpolated
							// between the start and end rates by the initial water content. It
							// reads the two rates just assigned above, so those lines must run
							// first. Example: Anfang 2.0, Ende 0.5, water content 0.4 gives (0.5 −
							// 2.0) · 0.4 + 2.0 = 1.4.
							if (bodenklasse.InfiltrationsrateStartSpecified == false)
							{
								doBK.InfiltrationsrateStart = ((doBK.InfiltrationsrateEnde - doBK.InfiltrationsrateAnfang) * anfangswassergehalt) + doBK.InfiltrationsrateAnfang;
							}
							else
							{
								doBK.InfiltrationsrateStart = bodenklasse.InfiltrationsrateStart;
							}
						}
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		///<summary>StandardAbflussParameter.</summary>
		///<returns>liste aller Parametersätze</returns>
		public static List<Parametersatz> GetParametersaetze()
		{
			// Loads the file first, then returns all parameter sets as a new list.
			StandardAbflussparameter.Load();

			// den jeweiligen Parametersatz heraussuchen
			return StandardAbflussparameter.Parameter.Parametersatz.ToList();
		}

		/// <summary>
		/// zum setzen der HelpId</summary>
		/// <returns>int</returns>
		public override int GetHelpId ()
		{
			// No help topic is assigned to this object.
			return 0;
		}

		///<summary>Anfangsinfiltrationsrate (Infiltrationsrate am Anfang der Muldenauffüllphase).</summary>
		[DBModel("double")]
		[ResultOutput("double")]
		[Description("Anfangsinfiltrationsrate (Infiltrationsrate am Anfang der Muldenauffüllphase)")]
		[Unit("mm_min", "mm/min", "Millimeter pro Minute")]
		[EvdaniaMetaDataAttribute("BodenklasseDO_InfiltrationsrateAnfang", -1, false, true, false, false, false, -1, true)]
		public double InfiltrationsrateAnfang
		{
			get
			{
				return this.m_InfiltrationsrateAnfang;
			}
			set
			{
				// Setter pattern shared by the rate properties: compare, mark modified and store
				// only on change, then Started, the field rule, then Changed and Finished. The
				// rule runs even when the value is unchanged, and its result is not used here.
				bool bDoEvent = false;

				if (value != this.m_InfiltrationsrateAnfang)
				{
					this.SetModified();

					this.m_InfiltrationsrateAnfang = value;
					bDoEvent = true;
				}

				if (bDoEvent == true)
				{
					this.NotifyPropertyChangedStarted("InfiltrationsrateAnfang");
				}

				// Calling the rule here refreshes this field's validation state right after the
				// value is stored.
				ruleBodenklasseInfiltrationsrateAnfang.IsValid(this);

				if (bDoEvent == true)
				{
					this.NotifyPropertyChanged("InfiltrationsrateAnfang");
					this.NotifyPropertyChangedFinished("InfiltrationsrateAnfang");
				}
			}
		}

		///<summary>Endinfiltrationsrate (Infiltrationsrate am Ende der Muldenauffüllphase).</summary>
		[DBModel("double")]
		[ResultOutput("double")]
		[Description("Endinfiltrationsrate (Infiltrationsrate am Ende der Muldenauffüllphase)")]
		[Unit("mm_min", "mm/min", "Millimeter pro Minute")]
		[EvdaniaMetaDataAttribute("BodenklasseDO_InfiltrationsrateEnde", -1, false, true, false, false, false, -1, true)]
		public double InfiltrationsrateEnde
		{
			get
			{
				return this.m_InfiltrationsrateEnde;
			}
			set
			{
				bool bDoEvent = false;

				if (value != this.m_InfiltrationsrateEnde)
				{
					this.SetModified();

					this.m_InfiltrationsrateEnde = value;
					bDoEvent = true;
				}

				if (bDoEvent == true)
				{
					this.NotifyPropertyChangedStarted("InfiltrationsrateEnde");
				}

				ruleBodenklasseInfiltrationsrateEnde.IsValid(this);

				if (bDoEvent == true)
				{
					this.NotifyPropertyChanged("InfiltrationsrateEnde");
					this.NotifyPropertyChangedFinished("InfiltrationsrateEnde");
				}
			}
		}

		///<summary>Startwert der Infiltrationsrate.</summary>
		[DBModel("double")]
		[ResultOutput("double")]
		[Description("Startwert der Infiltrationsrate")]
		[Unit("mm_min", "mm/min", "Millimeter pro Minute")]
		[EvdaniaMetaDataAttribute("BodenklasseDO_InfiltrationsrateStart", 3, false, true, false, false, false, -1, true)]
		public double InfiltrationsrateStart
		{
			get
			{
				return this.m_InfiltrationsrateStart;
			}
			set
			{
				bool bDoEvent = false;
				// The value is rounded to three decimals before the comparison. For example, with
				// 1.234 stored, assigning 1.2341 rounds to 1.234, counts as unchanged and raises
				// no event.
				value = Math.Round(value, 3);

				if (value != this.m_InfiltrationsrateStart)
				{
					this.SetModified();

					this.m_InfiltrationsrateStart = Math.Round(value, 3);
					bDoEvent = true;
				}

				if (bDoEvent == true)
				{
					this.NotifyPropertyChangedStarted("InfiltrationsrateStart");
				}

				ruleBodenklasseInfiltrationsrateStart.IsValid(this);

				if (bDoEvent == true)
				{
					this.NotifyPropertyChanged("InfiltrationsrateStart");
					this.NotifyPropertyChangedFinished("InfiltrationsrateStart");
				}
			}
		}

		/// <summary>
		/// Decline constant in 1/d. Validation treats values below 1 as an error.
		/// </summary>
		[DBModel("double")]
		[ResultOutput("double")]
		[Description("")]
		[Unit("1_d", "1/d", "Häufigkeit pro Tag")]
		[EvdaniaMetaDataAttribute("BodenklasseDO_Rueckgangskonstante", -1, false, true, false, false, false, -1, true)]
		public double Rueckgangskonstante
		{
			get
			{
				return this.m_Rueckgangskonstante;
			}
			set
			{
				bool bDoEvent = false;

				if (value != this.m_Rueckgangskonstante)
				{
					this.SetModified();

					this.m_Rueckgangskonstante = value;
					bDoEvent = true;
				}

				if (bDoEvent == true)
				{
					this.NotifyPropertyChangedStarted("Rueckgangskonstante");
				}

				ruleBodenklasseRueckgangskonstante.IsValid(this);

				if (bDoEvent == true)
				{
					this.NotifyPropertyChanged("Rueckgangskonstante");
					this.NotifyPropertyChangedFinished("Rueckgangskonstante");
				}
			}
		}

		/// <summary>
		/// Regeneration constant in 1/d. Neither this setter nor Validate applies a rule to it.
		/// </summary>
		[DBModel("double")]
		[ResultOutput("double")]
		[Description("")]
		[Unit("1_d", "1/d", "Häufigkeit pro Tag")]
		[EvdaniaMetaDataAttribute("BodenklasseDO_Regenerationskonstante", -1, false, true, false, false, false, -1, true)]
		public double Regenerationskonstante
		{
			get
			{
				return this.m_Regenerationskonstante;
			}
			set
			{
				bool bDoEvent = false;

				if (value != this.m_Regenerationskonstante)
				{
					this.SetModified();

					this.m_Regenerationskonstante = value;
					bDoEvent = true;
				}

				if (bDoEvent == true)
				{
					this.NotifyPropertyChangedStarted("Regenerationskonstante");
				}

				if (bDoEvent == true)
				{
					this.NotifyPropertyChanged("Regenerationskonstante");
					this.NotifyPropertyChangedFinished("Regenerationskonstante");
				}
			}
		}

		/// <summary>
		/// Saturation water content in mm. Null means no value was given.
		/// </summary>
		[DBModel("double")]
		[ResultOutput("double")]
		[Description("")]
		[Unit("mm", "mm", "Millimeter ")]
		[EvdaniaMetaDataAttribute("BodenklasseDO_Saettigungswassergehalt", -1, true, true, false, false, false, -1, true)]
		public double? Saettigungswassergehalt
		{
			get
			{
				return this.m_Saettigungswassergehalt;
			}
			set
			{
				bool bDoEvent = false;

				// The nullable comparison treats null versus a number as a change. Null assigned
				// over null is not a change.
				if (value != this.m_Saettigungswassergehalt)
				{
					this.SetModified();

					this.m_Saettigungswassergehalt = value;
					bDoEvent = true;
				}

				if (bDoEvent == true)
				{
					this.NotifyPropertyChangedStarted("Saettigungswassergehalt");
				}

				if (bDoEvent == true)
				{
					this.NotifyPropertyChanged("Saettigungswassergehalt");
					this.NotifyPropertyChangedFinished("Saettigungswassergehalt");
				}
			}
		}

		/// <summary>ResultOutputAttribute.</summary>
		protected override bool ResultOutput
		{
			get
			{
				return true;
			}
		}

		/// <summary>ResultTable.</summary>
		protected override string ResultTable
		{
			get
			{
				// Name of the table that result output is written to.
				return "Bodenklasse";
			}
		}

		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters["@InfiltrationsrateAnfang"].Value = this.InfiltrationsrateAnfang;
			command.Parameters["@InfiltrationsrateEnde"].Value = this.InfiltrationsrateEnde;

			command.Parameters["@InfiltrationsrateStart"].Value = this.InfiltrationsrateStart;

			command.Parameters["@Rueckgangskonstante"].Value = this.Rueckgangskonstante;

			command.Parameters["@Regenerationskonstante"].Value = this.Regenerationskonstante;

			command.Parameters["@Saettigungswassergehalt"].Value = this.Saettigungswassergehalt;

			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			// LastModified goes through a converter that also receives the command, so the stored
			// representation follows the command's database.
			command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);

			// @Original_Id is filled only when the command declares it, which lets the same method
			// serve commands with and without it.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = this.Id;
			}

			command.ExecuteNonQuery();
		}

		/// <summary>ModelOutputAttribute.</summary>
		protected override bool ModelOutput
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// The same fill as the result command plus the three colour parameters. It is used for
		/// every attribute type other than ResultOutputAttribute.
		/// </summary>
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
			command.Parameters["@InfiltrationsrateAnfang"].Value = this.InfiltrationsrateAnfang;
			command.Parameters["@InfiltrationsrateEnde"].Value = this.InfiltrationsrateEnde;

			command.Parameters["@InfiltrationsrateStart"].Value = this.InfiltrationsrateStart;

			command.Parameters["@Rueckgangskonstante"].Value = this.Rueckgangskonstante;

			command.Parameters["@Regenerationskonstante"].Value = this.Regenerationskonstante;

			command.Parameters["@Saettigungswassergehalt"].Value = this.Saettigungswassergehalt;

			command.Parameters["@Color"].Value = this.Color;

			command.Parameters["@ColorIndex"].Value = this.ColorIndex;

			command.Parameters["@ColorLayerName"].Value = this.ColorLayerName;

			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);

			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = this.Id;
			}

			command.ExecuteNonQuery();
		}

		/// <summary>copy der variablen in die alten Variablen.</summary>
		protected override void Copy2Old()
		{


			// Fields are copied directly, so taking the snapshot raises no notifications and does
			// not mark the object modified.
			this.m_InfiltrationsrateAnfangOld = this.m_InfiltrationsrateAnfang;
			this.m_InfiltrationsrateEndeOld = this.m_InfiltrationsrateEnde;

			this.m_InfiltrationsrateStartOld = this.m_InfiltrationsrateStart;

			this.m_RueckgangskonstanteOld = this.m_Rueckgangskonstante;

			this.m_RegenerationskonstanteOld = this.m_Regenerationskonstante;

			this.m_SaettigungswassergehaltOld = this.m_Saettigungswassergehalt;

			this.m_ColorOld = this.m_Color;

			this.m_ColorIndexOld = this.m_ColorIndex;

			this.m_ColorLayerNameOld = this.m_ColorLayerName;

			this.m_NameOld = this.m_Name;

			this.KommentarOld = this.Kommentar;
		}

		/// <summary>copy der alten Variablen in die variablen.</summary>
		protected override void CopyFromOld()
		{


			// The restore goes through the setters. It therefore raises change notifications,
			// marks the object modified on any difference, runs the field rules and rounds
			// InfiltrationsrateStart to three decimals.
			this.InfiltrationsrateAnfang = this.m_InfiltrationsrateAnfangOld;
			this.InfiltrationsrateEnde = this.m_InfiltrationsrateEndeOld;

			this.InfiltrationsrateStart = this.m_InfiltrationsrateStartOld;

			this.Rueckgangskonstante = this.m_RueckgangskonstanteOld;

			this.Regenerationskonstante = this.m_RegenerationskonstanteOld;

			this.Saettigungswassergehalt = this.m_SaettigungswassergehaltOld;

			this.Color = this.m_ColorOld;

			this.ColorIndex = this.m_ColorIndexOld;

			this.ColorLayerName = this.m_ColorLayerNameOld;

			this.Name = this.m_NameOld;

			this.Kommentar = this.KommentarOld;
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
			// The attribute type argument selects the parameter set. Only ResultOutputAttribute
			// uses the result fill, and everything else, such as DBModelAttribute, gets the
			// colour-carrying fill.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				this.ExecuteDbCommandResult(command);
			}
			else
			{
				this.ExecuteDbCommandStamm(command);
			}

		}

		/// <summary>für Rechnen ein/ausschalten.</summary>
		/// <returns>Bool für alle rules</returns>
		public override bool Validate()
		{
			// &= does not short-circuit, so every rule runs and records its outcome even after an
			// earlier one fails. The result is true only if the base check and all rules pass.
			bool b = base.Validate();
			b &= ruleBodenklasseInfiltrationsrateAnfang.IsValid(this);
			b &= ruleBodenklasseInfiltrationsrateEnde.IsValid(this);
			b &= ruleBodenklasseInfiltrationsrateStart.IsValid(this);
			b &= ruleBodenklasseRueckgangskonstante.IsValid(this);

			b &= ruleBodenklasse.IsValid(this);
			return b;
		}


		/// <summary>für Datenveränderung und die Rules einen Wert anlegen.</summary>
		/// <returns>Bool für alle rules</returns>
		public override bool ValidateClass()
		{
			// Checks only the base class rules and the uniqueness of Name, without the value range
			// rules.
			bool b = base.ValidateClass();
			b &= ruleBodenklasse.IsValid(this);
			return b;
		}


		/// <summary>Setzt ALLE Atribute aus dem DataObject.</summary>
		/// <param name="itwhhec">BodenklasseHec.</param>
		/// <returns>ok.</returns>
		public override bool SetFromDataObjectHecGenerated(Evdania.Extran.Data.HECDataObjects.EvdaniaObjektDOHec itwhhec)
		{
			// Any other HEC type returns false before anything on this object changes.
			var hec = itwhhec as Evdania.Extran.Data.HECDataObjects.BodenklasseHec;

			if (hec == null) { return false; }



			// Every assignment goes through a setter, so copying from the HEC object raises
			// notifications and can mark the object modified. Id and LastModified are taken over
			// as well.
			this.InfiltrationsrateAnfang = hec.InfiltrationsrateAnfang;


			this.InfiltrationsrateEnde = hec.InfiltrationsrateEnde;


			this.InfiltrationsrateStart = hec.InfiltrationsrateStart;



			this.Rueckgangskonstante = hec.Rueckgangskonstante;



			this.Regenerationskonstante = hec.Regenerationskonstante;



			this.Saettigungswassergehalt = hec.Saettigungswassergehalt;



			this.Name = hec.Name;



			this.Id = hec.Id;



			this.Kommentar = hec.Kommentar;



			this.LastModified = hec.LastModified;



			// The geometry branches apply only when the runtime object and the HEC object
			// implement the matching geometry interfaces, and at most one branch runs.
			if (this is IPunctualGeometry inter && itwhhec is Evdania.Extran.Data.HECDataObjects.IPunctualGeometryHec hecPunkt)
			{
				inter.XKoordinate = hecPunkt.XKoordinate;

				inter.YKoordinate = hecPunkt.YKoordinate;
			}
			else if (this is ILineGeometry interLG && hec is Evdania.Extran.Data.HECDataObjects.ILineGeometryHec hecLG)
			{
				Evdania.Extran.Data.DataObjects.HECConverterLineGeometry.Set(interLG, hecLG);
			}
			else if (this is IMultiPolygonGeometry inter2 && hec is Evdania.Extran.Data.HECDataObjects.IMultiPolygonGeometryHec hecMP)
			{
				HECConverterMultiPolygonGeometry.Set(inter2, hecMP, false);
			}

			return true;
		}

		/// <returns>hecObject.</returns>
		public override Evdania.Extran.Data.HECDataObjects.EvdaniaObjektDOHec GetDataObjectHecGenerated()
		{
			// Builds a new HEC object on every call and copies all the stored values into it.
			// Colour values are not carried over.
			Evdania.Extran.Data.HECDataObjects.BodenklasseHec hec = new Evdania.Extran.Data.HECDataObjects.BodenklasseHec();

			hec.InfiltrationsrateAnfang = this.InfiltrationsrateAnfang;


			hec.InfiltrationsrateEnde = this.InfiltrationsrateEnde;


			hec.InfiltrationsrateStart = this.InfiltrationsrateStart;


			hec.Rueckgangskonstante = this.Rueckgangskonstante;


			hec.Regenerationskonstante = this.Regenerationskonstante;


			hec.Saettigungswassergehalt = this.Saettigungswassergehalt;


			hec.Name = this.Name;


			hec.Id = this.Id;


			hec.Kommentar = this.Kommentar;


			hec.LastModified = this.LastModified;


			// Mirrors the geometry handling in SetFromDataObjectHecGenerated, using the Get
			// direction of the converters.
			if (this is IPunctualGeometry inter && hec is Evdania.Extran.Data.HECDataObjects.IPunctualGeometryHec hecPunkt)
			{
				hecPunkt.XKoordinate = inter.XKoordinate;

				hecPunkt.YKoordinate = inter.YKoordinate;
			}
			else if (this is ILineGeometry inter1 && hec is Evdania.Extran.Data.HECDataObjects.ILineGeometryHec hecLG)
			{
				Evdania.Extran.Data.DataObjects.HECConverterLineGeometry.Get(inter1, hecLG);
			}
			else if (this is IMultiPolygonGeometry inter2 && hec is Evdania.Extran.Data.HECDataObjects.IMultiPolygonGeometryHec hecMP)
			{
				Evdania.Extran.Data.DataObjects.HECConverterMultiPolygonGeometry.Get(inter2, hecMP);
			}

			return hec;
		}


		/// <summary>
		/// The rule is static and shared by all instances. Its lambda refers to the field itself,
		/// which has been assigned by the time the rule is evaluated. A negative rate such as −0.1
		/// is reported only at Information level, and 0 passes because the boundary is included.
		/// </summary>
		public static ValidationRule<BodenklasseDO> ruleBodenklasseInfiltrationsrateAnfang = new ValidationRule<BodenklasseDO>(
				entity => ruleBodenklasseInfiltrationsrateAnfang.Validate(entity, entity.InfiltrationsrateAnfang),
				new CheckElement[] { new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Information } },
				"ruleBodenklasseInfiltrationsrateAnfang".GetHashCode(),
				"InfiltrationsrateAnfang");

		/// <summary>
		/// Same check as the start rate: 0 or above passes, and anything below is reported as
		/// Information.
		/// </summary>
		public static ValidationRule<BodenklasseDO> ruleBodenklasseInfiltrationsrateEnde = new ValidationRule<BodenklasseDO>(
				entity => ruleBodenklasseInfiltrationsrateEnde.Validate(entity, entity.InfiltrationsrateEnde),
				new CheckElement[] { new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Information } },
				"ruleBodenklasseInfiltrationsrateEnde".GetHashCode(),
				"InfiltrationsrateEnde");

		/// <summary>
		/// Checks the rounded value stored by the setter against the lower bound 0 (included),
		/// reporting at Information level.
		/// </summary>
		public static ValidationRule<BodenklasseDO> ruleBodenklasseInfiltrationsrateStart = new ValidationRule<BodenklasseDO>(
				entity => ruleBodenklasseInfiltrationsrateStart.Validate(entity, entity.InfiltrationsrateStart),
				new CheckElement[] { new CheckDouble { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Information } },
				"ruleBodenklasseInfiltrationsrateStart".GetHashCode(),
				"InfiltrationsrateStart");

		/// <summary>
		/// Error level with the bound 1 included. For example, 0.5 fails and 1.0 passes, which is
		/// why the impermeable default uses 1.0.
		/// </summary>
		public static ValidationRule<BodenklasseDO> ruleBodenklasseRueckgangskonstante = new ValidationRule<BodenklasseDO>(
				entity => ruleBodenklasseRueckgangskonstante.Validate(entity, entity.Rueckgangskonstante),
				new CheckElement[] { new CheckDouble { Lower = 1, IncludeBoundaries = true, Typ = ValidationType.Error } },
				"ruleBodenklasseRueckgangskonstante".GetHashCode(),
				"Rueckgangskonstante");

		/// <summary>
		/// Validates Name with a uniqueness check at Error level. It is the only rule used by
		/// ValidateClass.
		/// </summary>
		public static ValidationRule<BodenklasseDO> ruleBodenklasse = new ValidationRule<BodenklasseDO>(
				entity => ruleBodenklasse.Validate(entity, entity.Name),
				new CheckElement[] { new CheckUnique<BodenklasseDO> { Typ = ValidationType.Error } },
				"ruleBodenklasse".GetHashCode(),
				"");

	}
}
