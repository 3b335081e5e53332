using System;
using System.Data.Common;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Langzeit-Erweiterung einer Haltung.
	/// </summary>
	[Serializable]
	[global::System.ComponentModel.Description("")]
	[Evdania.Extran.Database.DBModel("HaltungLangzeit", true)]
	[Evdania.Extran.Database.ResultOutput("HaltungLangzeit", true)]
	public class HaltungLangzeitExt : ExtensionObject
	{
		new static HaltungLangzeitExt m_StandardObjekt;

		#region Attributdefinition

		/// <summary>
		/// Bebauungsklasse einzelner Haltungen, Schächte und Bauwerke wird benutzt wenn Regenspendeintensität über RegenSchema gesetzt wird. Jede Bebauungsklasse stellt eine Regenspendeintensität dar.
		/// </summary>
		protected EBebauungsklasse m_Bebauungsklasse = EBebauungsklasse.Unbekannt;


		/// <summary>
		/// Bebauungsklasse einzelner Haltungen, Schächte und Bauwerke wird benutzt wenn Regenspendeintensität über RegenSchema gesetzt wird. Jede Bebauungsklasse stellt eine Regenspendeintensität dar.
		/// </summary>
		protected EBebauungsklasse m_BebauungsklasseOld;

		/// <summary>
		/// Zugehöriges Prüfobjekt für Attribut <see cref="Bebauungsklasse"/>.
		/// </summary>
		public static ValidationRule<HaltungLangzeitExt> ruleHaltungLangzeitBebauungsklasse = new ValidationRule<HaltungLangzeitExt>(
			delegate(HaltungLangzeitExt entity) { return ruleHaltungLangzeitBebauungsklasse.Validate(entity, entity.Bebauungsklasse); },
			new CheckElement[]
			{
				new CheckCondition<HaltungLangzeitExt>
				{
					Condition = delegate(HaltungLangzeitExt Me) { return Me.CheckBebauungsklasse(); },
					Message = EvdaniaObjektDO.GetResourceString("HaltungLangzeitExt_Bebauungsklasse_ConditionValidator1"),
                    Typ = Evdania.Basestructures.Enums.ValidationType.Warning
				}
			}, "ruleHaltungLangzeitBebauungsklasse".GetHashCode(), "Bebauungsklasse");


		/// <summary>
		/// Die erforderliche Häufigkeit der Regenspende gemäß BFR Abwasser.
		/// </summary>
		protected double? m_RegenspendeHaeufigkeit;

		/// <summary>
		/// Die erforderliche Häufigkeit der Regenspende gemäß BFR Abwasser.
		/// </summary>
		protected double? m_RegenspendeHaeufigkeitOld;

		/// <summary>
		/// Die hydraulische Zustandsklasse der Haltung.
		/// </summary>
		protected int m_HydrZustandsklasse;

		/// <summary>
		/// Die hydraulische Zustandsklasse der Haltung.
		/// </summary>
		protected int m_HydrZustandsklasseOld;

		/// <summary>
		/// Zugehöriges Prüfobjekt für Attribut <see cref="HydrZustandsklasse"/>.
		/// </summary>
		public static ValidationRule<HaltungLangzeitExt> ruleHaltungLangzeitHydrZustandsklasse = new ValidationRule<HaltungLangzeitExt>(
			delegate(HaltungLangzeitExt entity) { return ruleHaltungLangzeitHydrZustandsklasse.Validate(entity, entity.HydrZustandsklasse); },
			new CheckElement[]
			{
				new CheckInt{Lower=0, IncludeBoundaries=true,Typ = Evdania.Basestructures.Enums.ValidationType.Warning}
			}, "ruleHaltungLangzeitHydrZustandsklasse".GetHashCode(), "HydrZustandsklasse");

		#endregion

		#region Konstruktion und statische Member

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="HaltungLangzeitExt"/>-Klasse für eine spezielle hauptseitige Entität.
		/// </summary>
		/// <param name="mainEntity">Die hauptseitige Entität, die diese Erweiterung in das hauptseitige Entitätsobjektmodell einbindet.</param>
		public HaltungLangzeitExt(BusinessEntity mainEntity) :
			base(mainEntity)
		{
		}

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="HaltungLangzeitExt"/>-Klasse.
		/// </summary>
		public HaltungLangzeitExt():
			base()
		{
		}
		/// <summary>
		/// Statisches Standardobjekt des Typs.
		/// </summary>
		public new static HaltungLangzeitExt StandardObjekt
		{
			get
			{
				// Created lazily without locking, so concurrent first access may build more than
				// one instance.
				if (m_StandardObjekt == null)
				{
					m_StandardObjekt = new HaltungLangzeitExt();
				}
				return m_StandardObjekt;
			}
		}

		/// <summary>
		/// Hilfe-Id
		/// </summary>
		public override int GetHelpId()
		{
			return 0;
		}
		#endregion

		#region öffentliche Member

		/// <summary>
		/// Bebauungsklasse einzelner Haltungen, Schächte und Bauwerke wird benutzt wenn Regenspendeintensität über RegenSchema gesetzt wird. Jede Bebauungsklasse stellt eine Regenspendeintensität dar.
		/// </summary>
		[Evdania.Extran.Database.DBModel("EBebauungsklasse")]
		[Evdania.Extran.Database.ResultOutput("EBebauungsklasse")]
		[EvdaniaMetaData("HaltungLangzeitExt_Bebauungsklasse", -1, false, true, false, false, false, -1, true)]
		[global::System.ComponentModel.Description("")]
		public EBebauungsklasse Bebauungsklasse
		{
			get
			{
				return m_Bebauungsklasse;
			}
			set
			{
				bool test = false;
				if (value != m_Bebauungsklasse)
				{
					SetModified();

					m_Bebauungsklasse = value;

					test = true;
				}

				if (test)
				{
					NotifyPropertyChangedStarted("Bebauungsklasse");
				}

				// The rule is run even when the value is unchanged, so assigning the same class
				// still refreshes the warning state.
				ruleHaltungLangzeitBebauungsklasse.IsValid(this);

				if (test)
				{
					NotifyPropertyChanged("Bebauungsklasse");
					NotifyPropertyChangedFinished("Bebauungsklasse");
				}
			}
		}

		/// <summary>
		/// Die erforderliche Häufigkeit der Regenspende gemäß BFR Abwasser.
		/// </summary>
		[Evdania.Extran.Database.DBModel("double")]
		[Evdania.Extran.Database.Unit("Häufigkeit", "1/a", "")]
		[Evdania.Extran.Database.ResultOutput("double")]
		[EvdaniaMetaData("HaltungLangzeitExt_RegenspendeHaeufigkeit", 3, true, true, false, false, false, -1, true)]
		[global::System.ComponentModel.Description("Erforderliche Häufigkeit der Regenspende gemäß BFR Abwasser")]
		public double? RegenspendeHaeufigkeit
		{
			get
			{
				return m_RegenspendeHaeufigkeit;
			}
			set
			{
				bool test = false;

				// The incoming value is rounded to three decimals before comparing, so 0.1004 and
				// 0.1 count as equal and do not mark the record as modified.
				double? double_value = value;
				if (double_value.HasValue)
					double_value = Math.Round(double_value.Value, 3);

				if (double_value != m_RegenspendeHaeufigkeit)
				{
					SetModified();

					// A null value is stored as null; otherwise the rounded value is stored, which
					// keeps stored frequencies comparable with the exact values 1, 0.5, 0.2 and
					// 0.1 used for deriving the class.
					if (!value.HasValue)
						m_RegenspendeHaeufigkeit = value;
					else
						m_RegenspendeHaeufigkeit = Math.Round(value.Value, 3);

					test = true;
				}

				if (test)
				{
					NotifyPropertyChangedStarted("RegenspendeHaeufigkeit");
				}

				// No validation rule runs here, unlike the other two setters, so the class warning
				// is not re-evaluated when only the frequency changes.
				if (test)
				{
					NotifyPropertyChanged("RegenspendeHaeufigkeit");
					NotifyPropertyChangedFinished("RegenspendeHaeufigkeit");
				}
			}
		}

		/// <summary>
		/// Die hydraulische Zustandsklasse der Haltung.
		/// </summary>
		[Evdania.Extran.Database.DBModel("int")]
		[Evdania.Extran.Database.ResultOutput("int")]
		[EvdaniaMetaData("HaltungLangzeitExt_HydrZustandsklasse", -1, false, true, false, false, false, -1, true)]
		[global::System.ComponentModel.Description("")]
		public int HydrZustandsklasse
		{
			get
			{
				return m_HydrZustandsklasse;
			}
			set
			{
				bool test = false;
				if (value != m_HydrZustandsklasse)
				{
					SetModified();

					m_HydrZustandsklasse = value;

					test = true;
				}

				if (test)
				{
					NotifyPropertyChangedStarted("HydrZustandsklasse");
				}

				// Runs on every assignment, equal or not; negative classes only raise a warning
				// and are still stored.
				ruleHaltungLangzeitHydrZustandsklasse.IsValid(this);

				if (test)
				{
					NotifyPropertyChanged("HydrZustandsklasse");
					NotifyPropertyChangedFinished("HydrZustandsklasse");
				}
			}
		}


		#region Result- und ModelOutput- relevante Methoden

		/// <summary>
		/// Ergebnisausgabe wird durchgeführt.
		/// </summary>
		protected override bool ResultOutput
		{
			get
			{
                return true;
			}
		}

		/// <summary>
		/// Tabelle für ResultOutput.
		/// </summary>
		protected override string ResultTable
		{
			get
			{
				return "HaltungLangzeit";
			}
		}
		/// <summary>
		/// Datenbankanbindung während des Exportes der Ergebnisausgabe.
		/// </summary>
		private void ExecuteDbCommandResult(DbCommand command)
		{
			// The command must already contain these four parameters; an absent name makes the
			// parameter lookup fail.
			command.Parameters["@Bebauungsklasse"].Value = Bebauungsklasse;
			command.Parameters["@RegenspendeHaeufigkeit"].Value = RegenspendeHaeufigkeit;
			command.Parameters["@HydrZustandsklasse"].Value = HydrZustandsklasse;
			command.Parameters["@Id"].Value = Id;
			// The original id parameter exists only in some commands, so it is filled only when
			// present.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Modellierung wird mithilfe der Datenbank durchgeführt.
		/// </summary>
		protected override bool ModelOutput
		{
			get
			{
                return true;
			}
		}

		/// <summary>
		/// Datenbankanbindung während des Exportes der Modellierung.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
			command.Parameters["@Bebauungsklasse"].Value = Bebauungsklasse;
			command.Parameters["@RegenspendeHaeufigkeit"].Value = RegenspendeHaeufigkeit;
			command.Parameters["@HydrZustandsklasse"].Value = HydrZustandsklasse;
			command.Parameters["@Id"].Value = Id;
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}
		/// <summary>
		/// Kopiert den aktuellen Objektzustand in den alten Objektzustand. 
		/// </summary>
		protected override void Copy2Old()
		{
			m_BebauungsklasseOld = m_Bebauungsklasse;
			m_RegenspendeHaeufigkeitOld = m_RegenspendeHaeufigkeit;
			m_HydrZustandsklasseOld = m_HydrZustandsklasse;
		}

		/// <summary>
		/// Setzt den aktuellen Objektzustand auf den alten Objektzustand zurück.
		/// </summary>
		protected override void CopyFromOld()
		{
			// Going through the setters raises change notifications and marks the record modified
			// again for each restored value that differs.
			Bebauungsklasse = m_BebauungsklasseOld;
			RegenspendeHaeufigkeit = m_RegenspendeHaeufigkeitOld;
			HydrZustandsklasse = m_HydrZustandsklasseOld;
		}

		/// <summary>
		/// Typumwandlung der Input-Parameter des jeweilgen Databasecommands.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// Only the result output attribute selects the result writer; every other attribute
			// type writes the model table.
			if (typeof(DBAttributeTyp) == typeof(Evdania.Extran.Database.ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
			}
			else
			{
				ExecuteDbCommandStamm(command);
			}
		}


		#endregion


		#region Validatemethoden
		/// <summary>
		/// Prüft das Objekt gegen die <see cref="ValidationAttribute">Prüfregel</see>
		/// </summary>
		/// <returns>Gibt einen Wert, der anzeigt ob die Prüfung erfolgreich war / das Objekt gültig ist, zurück.</returns>
		public override bool Validate()
		{
			bool test = base.Validate();

			test &= ruleHaltungLangzeitBebauungsklasse.IsValid(this);
			test &= ruleHaltungLangzeitHydrZustandsklasse.IsValid(this);

			return test;
		}

		/// <summary>
		/// Überprüft, ob die Bebauungsklasse zur Häufigkeit der Regenspende passt.
		/// </summary>
		public bool CheckBebauungsklasse()
		{
			// Only the exact base type RohrDO is checked against the frequency; any subclass of
			// RohrDO always passes.
			if (Entity.GetType().IsSubclassOf(typeof(RohrDO)))
			{
				return true;
			}

			// Comparing with the zero enum value makes any class whose underlying value is 0 pass
			// without a frequency check, whatever the frequency holds.
			if (Bebauungsklasse == 0)
			{
				return true;
			}

			// The stored class must equal the class derived from the frequency; a
			// Benutzerdefiniert class with a frequency of exactly 1, 0.5, 0.2 or 0.1 therefore
			// fails, because derivation yields the named class.
			EBebauungsklasse calced = GetBebauungsklasseBasedOnHaeufigkt(RegenspendeHaeufigkeit);
			return (Bebauungsklasse == calced);
		}
		#endregion

		protected override void ValidateCalculation()
		{
			base.ValidateCalculation();

			// Migration runs only when the database was opened from a version below 20; with no
			// old version recorded, nothing is rewritten.
			if (EvdaniaSystem.dbVersionOld.HasValue && EvdaniaSystem.dbVersionOld.Value < 20)
			{
				// For these versions a frequency of 0 next to a set class is turned into "no
				// frequency", so the class is derived as Unbekannt below and not as
				// Benutzerdefiniert.
				if (Bebauungsklasse != 0 && RegenspendeHaeufigkeit == 0)
				{
					RegenspendeHaeufigkeit = null;

					// The setter marks the record as changed; resetting the model state keeps this
					// automatic migration from counting as a user edit.
					if (stateModelDB == BaseEntity.ERecordState.Modified)
					{
						stateModelDB = BaseEntity.ERecordState.Unchanged;
					}
				}

				// After the cleanup the class is always rebuilt from the frequency, so for old
				// databases the frequency wins over any stored class.
				EBebauungsklasse neu = GetBebauungsklasseBasedOnHaeufigkt(RegenspendeHaeufigkeit);
				if (neu != Bebauungsklasse)
				{
					Bebauungsklasse = neu;

					// Same as above: the derived class must not leave the model record flagged as
					// changed.
					if (stateModelDB == BaseEntity.ERecordState.Modified)
					{
						stateModelDB = BaseEntity.ERecordState.Unchanged;
					}
				}
			}
		}



		/// <summary>
		/// Holt die zur Bebauungsklasse zugerhörige Häufigkeit.
		/// </summary>
		/// <param name="oldValue">The previous value of RegenspendeHaeufigkeit</param>
		public static double? GetAHA_RegenspendeHaeufigkeit(EBebauungsklasse bebauungsklasse, double? oldValue)
		{
			double? haeufigkeit = null;
			switch (bebauungsklasse)
			{
				case EBebauungsklasse.Aussengebiete:
					haeufigkeit = 1;
					break;
				case EBebauungsklasse.Unterkunftsbereich:
					haeufigkeit = 0.5;
					break;
				case EBebauungsklasse.Werkstattbereich:
					haeufigkeit = 0.2;
					break;
				case EBebauungsklasse.Schutzbeduerftig:
					haeufigkeit = 0.1;
					break;
				case EBebauungsklasse.Benutzerdefiniert:
					// For user-defined classes the caller's previous frequency is kept, so passing
					// null here yields null.
					haeufigkeit = oldValue;
					break;
				// Unbekannt and any other class have no fixed frequency.
				default:
					haeufigkeit = null;
					break;
			}
			return haeufigkeit;
		}

		/// <summary>
		/// Überprüft, ob die Häufigkeit der Regenspende zur Bebauungsklasse (Aussengebiet, Unterkunft, Werkstatt, Schützbedürftig) passt (AHA-konform).
		/// </summary>
		public static new bool Check_AHAKonform(EBebauungsklasse bebauungsklasse, double? regenspendeHaeufigkeit, RohrDO rohr)
		{
			// Subclasses of RohrDO are always accepted.
			if (rohr.GetType().IsSubclassOf(typeof(RohrDO)))
			{
				return true;
			}

			bool test = false;

			// Without a known class any of the four fixed frequencies is accepted; a null or other
			// frequency is not.
			if (bebauungsklasse == EBebauungsklasse.Unbekannt || bebauungsklasse == 0)
			{
				if (regenspendeHaeufigkeit == GetAHA_RegenspendeHaeufigkeit(EBebauungsklasse.Aussengebiete, null) ||
					regenspendeHaeufigkeit == GetAHA_RegenspendeHaeufigkeit(EBebauungsklasse.Unterkunftsbereich, null) ||
					regenspendeHaeufigkeit == GetAHA_RegenspendeHaeufigkeit(EBebauungsklasse.Werkstattbereich, null) ||
					regenspendeHaeufigkeit == GetAHA_RegenspendeHaeufigkeit(EBebauungsklasse.Schutzbeduerftig, null))
				{
					test = true;
				}
			}
			else
			{
				// A user-defined class compares against null here, so it passes only when the
				// frequency is null.
				if (regenspendeHaeufigkeit == GetAHA_RegenspendeHaeufigkeit(bebauungsklasse, null))
				{
					test = true;
				}
			}


			return test;
		}

		/// <summary>
		/// Maps a frequency back to a class: null gives Unbekannt, one of the four fixed values
		/// gives its class, anything else Benutzerdefiniert; e.g. 0.2 gives Werkstattbereich and
		/// 0.25 Benutzerdefiniert.
		/// </summary>
		public static EBebauungsklasse GetBebauungsklasseBasedOnHaeufigkt(double? regenspendeHaeufigkeit)
		{
			var bb = EBebauungsklasse.Unbekannt;

			if (regenspendeHaeufigkeit.HasValue)
			{
				bb = EBebauungsklasse.Benutzerdefiniert;
			}

			// Exact equality is used, so only values matching 1, 0.5, 0.2 or 0.1 to the bit match;
			// rounding in the setter makes stored values hit these.
			if (regenspendeHaeufigkeit == GetAHA_RegenspendeHaeufigkeit(EBebauungsklasse.Aussengebiete, null))
			{
				bb = EBebauungsklasse.Aussengebiete;
			}
			else
				if (regenspendeHaeufigkeit == GetAHA_RegenspendeHaeufigkeit(EBebauungsklasse.Unterkunftsbereich, null))
			{
				bb = EBebauungsklasse.Unterkunftsbereich;
			}
				else
					if (regenspendeHaeufigkeit == GetAHA_RegenspendeHaeufigkeit(EBebauungsklasse.Werkstattbereich, null))
			{
				bb = EBebauungsklasse.Werkstattbereich;
			}
					else
						if (regenspendeHaeufigkeit == GetAHA_RegenspendeHaeufigkeit(EBebauungsklasse.Schutzbeduerftig, null))
			{
				bb = EBebauungsklasse.Schutzbeduerftig;
			}
			return bb;
		}
		#endregion
	}
}
