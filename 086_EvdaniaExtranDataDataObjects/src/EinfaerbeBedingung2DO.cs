/*
 * Holds one coloring condition row of the EinfaerbeBedingung2 table: a color kept as an optional
 * index and an optional ARGB value, a condition type with range bounds, integer, string and bool
 * values, and a reference to an Einfaerbung2DO kept both as a name and as an object. Each
 * persisted setter marks the entity modified and raises started, changed and finished
 * notifications only when the value actually differs. Copy2Old snapshots the fields and
 * CopyFromOld replays them through the setters. ExecuteDbCommand picks one of two
 * parameter-filling routines by attribute type and runs the command, while CheckBedingung reports
 * whether a color and, for string conditions, a value are set.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using System.Data.Common;
using System.ComponentModel;

namespace Evdania.Extran.Data.DataObjects
{
    [System.Serializable]
    [Description("")]
    [ResultOutput("EinfaerbeBedingung2", true)]
    [DBModel("EinfaerbeBedingung2", true)]
    public class EinfaerbeBedingung2DO : EvdaniaObjektDO, IEinfaerbeBedingung
    {
        #region Schluessel ohne Attribut
        /// <summary>
        /// "Einfaerbung2"
        /// </summary>
        public int EinfaerbungId
        {
            // Derived from the resolved reference, so it is 0 while Einfaerbung2Ref is null; the
            // empty setter discards any assigned id, and the key can only change through
            // Einfaerbung2Ref or Einfaerbung2.
            get { return (Einfaerbung2Ref != null ? Einfaerbung2Ref.Id : 0); }
            set { }
        }
		#endregion Schluessel ohne Attribut

		#region Felder und Properties

		#region Einfaerbung

		public IEinfaerbung Einfaerbung
        {
            get { return Einfaerbung2Ref; }
            // The "as" cast means any IEinfaerbung that is not an Einfaerbung2DO clears the
            // reference to null instead of throwing.
            set { Einfaerbung2Ref = value as Einfaerbung2DO; }
        }

		#endregion Einfaerbung

		#region EvdaniaColor

		public Evdania.Basestructures.EvdaniaColor EvdaniaColor
        {
            // A new EvdaniaColor is built on every read, so changing the returned object does not
            // change this entity; assign it back to store it.
            get { return new Evdania.Basestructures.EvdaniaColor(Indexfarbe, ColorArgb); }
            // ColorArgb is only overwritten when the new color has a value, while Indexfarbe is
            // always overwritten; for example assigning a color with no Color and index 5 keeps
            // the previous ARGB and sets Indexfarbe to 5.
            set 
            { 
                if (value.Color.HasValue)
                    ColorArgb = value.Color.Value.ToArgb();
                Indexfarbe = value.ColorIndex;
            }
        }
		#endregion EvdaniaColor

		#region AnzahlObjekte

		/// <summary>
		/// Starts at AnzahlObjekteUnbekannt (-1) and is neither written to the database commands
		/// nor saved by Copy2Old, so it lives only in memory.
		/// </summary>
		public int AnzahlObjekte { get { return _AnzahlObjekte; } set { _AnzahlObjekte = value; } }
		private int _AnzahlObjekte = AnzahlObjekteUnbekannt;

		public const int AnzahlObjekteUnbekannt = -1;

        /// <summary>
        /// Reads EvdaniaColor through its getter, which builds a fresh object on each call. A
        /// condition without both color parts gives KeinFarbeDefiniert; a String condition with a
        /// null or empty String60 gives KeinWertDefiniert; every other type returns Ok without
        /// looking at Von, Bis, Enum or Bool.
        /// </summary>
        public EFehlerEinfaerbeBedingung CheckBedingung()
        {
            if (EvdaniaColor == null)
                return EFehlerEinfaerbeBedingung.KeineFarbeDefiniert;
            if (!EvdaniaColor.Color.HasValue && !EvdaniaColor.ColorIndex.HasValue)
                return EFehlerEinfaerbeBedingung.KeineFarbeDefiniert;
            var check = TypBedingung;
            switch (check)
            {
                case ETypBedingung.String:
                    if (string.IsNullOrEmpty(String60))
                        return EFehlerEinfaerbeBedingung.KeinWertDefiniert;
                    break;

                default:
                    break;
            }
            return EFehlerEinfaerbeBedingung.Ok;
        }

        #endregion AnzahlObjekte

        #region Tag

        /// <summary>
        /// Tag, DataRow and NamedColoredLayer are plain in-memory slots: none is persisted,
        /// snapshotted by Copy2Old or raised through change notifications.
        /// </summary>
        public object Tag { get; set; }

        #endregion Tag

        #region DataRow

        public object DataRow { get; set; }

        #endregion DataRow

        #region ReadFromDataRow

        /// <summary>
        /// Delegates row reading to ReadFromDataRow for DBAttribute-marked properties and returns
        /// true whatever that call did, so callers cannot detect a failed read from the result.
        /// </summary>
        public bool ReadFromRow(System.Data.DataRow row)
        {
            ReadFromDataRow<DBAttribute>(row);

            return true;
        }

        #endregion ReadFromDataRow

        public NamedColoredLayer NamedColoredLayer { get; set; }

		#region Helpfiles

		/// <summary>
		/// Ermittelt die HelpId zum Entity
		/// </summary>
		/// <returns>Die HelpId.</returns>
		public override int GetHelpId()
		{
			// Returns 0 for every instance.
			return 0;
		}

		#endregion Helpfiles

		#endregion Felder und Properties

		#region Attribute

		#region Einfaerbung2

		[ResultOutput(30)]
		[DBModel(30)]
		[Description("")]
		[EvdaniaMetaData("EinfaerbeBedingung2DO_Einfaerbung2", -1, false, true, false, false, true, 30, true)]
		public string Einfaerbung2
		{
			get
			{
				return m_Einfaerbung2;
			}
			set
			{
				bool notify = false;

				// Trailing whitespace is trimmed before the comparison when the system's TrimEnd
				// flag is set, so assigning "Rot  " over "Rot" counts as no change and raises
				// nothing.
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
				{
					value = value.TrimEnd();
				}
				if (value != m_Einfaerbung2)
				{
					SetModified();
					m_Einfaerbung2 = value;

					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted("Einfaerbung2");
				}
               // The name is resolved to an Einfaerbung2DO and the reference rule is checked on
               // every assignment, even when the name did not change; this runs between the
               // started and changed notifications so listeners see the new reference when the
               // change events fire.
               SetReferenceName<Einfaerbung2DO>(ref m_Einfaerbung2Ref, m_Einfaerbung2);
               ruleEinfaerbeBedingung2Einfaerbung2Ref.IsValid(this);

				if (notify)
				{
					NotifyPropertyChanged("Einfaerbung2");
					NotifyPropertyChanged("Einfaerbung2Ref");
					NotifyPropertyChangedFinished("Einfaerbung2");
				}
			}
		}
		protected string m_Einfaerbung2;
		protected string m_Einfaerbung2Old;

		#endregion Einfaerbung2

		#region Einfaerbung2Ref

		/// <summary>
		/// Einfaerbung2
		/// </summary>
		[ResultOutput("int?")]
		[DBModel("int?")]
		[Description("Referenz")]
		public Einfaerbung2DO Einfaerbung2Ref
		{
			get
			{
				return m_Einfaerbung2Ref;
			}
			set
			{
                    // The change test compares object references and is taken before SetReference
                    // runs, because that call overwrites m_Einfaerbung2Ref.
                    bool notify = (value != m_Einfaerbung2Ref);
                    if (notify)
					NotifyPropertyChangedStarted("Einfaerbung2Ref");
                // The old name is captured because SetReference may rewrite m_Einfaerbung2 through
                // its ref parameter; Einfaerbung2 is notified only when the name really moved.
                string rName = m_Einfaerbung2;
               SetReference<Einfaerbung2DO>(ref m_Einfaerbung2Ref, ref m_Einfaerbung2, value);

                ruleEinfaerbeBedingung2Einfaerbung2Ref.IsValid(this);

                if (notify)
                {
                    // Unlike the name setter, the entity is marked modified only after the
                    // reference has been replaced, and only when the object differs.
                    SetModified();
                    NotifyPropertyChanged("Einfaerbung2Ref");
                    NotifyPropertyChangedFinished("Einfaerbung2Ref");
                if (rName != m_Einfaerbung2)
                        NotifyPropertyChanged("Einfaerbung2");
                }
			}
		}
		private Einfaerbung2DO m_Einfaerbung2Ref;

		#endregion Einfaerbung2Ref

		#region Einfaerbung2 Rules

		/// <summary>
		/// Static rule shared by all instances; it checks m_Einfaerbung2Ref as a mandatory
		/// reference (Optional false) reported as an Error. The lambda reads the static field
		/// itself, which is already assigned by the time the rule is evaluated.
		/// </summary>
		public static ValidationRule <EinfaerbeBedingung2DO> ruleEinfaerbeBedingung2Einfaerbung2Ref = new ValidationRule<EinfaerbeBedingung2DO>
			(
				entity => ruleEinfaerbeBedingung2Einfaerbung2Ref.Validate<Einfaerbung2DO>(entity, entity.m_Einfaerbung2Ref),
				new CheckElement[]
				{
					new CheckReference() { Reference = "Einfaerbung2", Typ = Evdania.Basestructures.Enums.ValidationType.Error, Optional = false, Category = "", ErrorNumber = ""}
				},
				"ruleEinfaerbeBedingung2Einfaerbung2Ref".GetHashCode(),
				"Einfaerbung2"
			);

		#endregion Einfaerbung2 Rules

		#region Indexfarbe

		[ResultOutput("short")]
		[DBModel("short")]
		[Description("")]
		[EvdaniaMetaData("EinfaerbeBedingung2DO_Indexfarbe", -1, true, true, false, false, false, -1, true)]
		public short? Indexfarbe
		{
			get
			{
				return m_Indexfarbe;
			}
			set
			{
				bool notify = false;

				// Nullable comparison: null to null is no change, while null to a value or a value
				// to null counts as a change and raises notifications.
				if (value != m_Indexfarbe)
				{
					SetModified();
					m_Indexfarbe = value;

					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted("Indexfarbe");
				}
				if (notify)
				{
					NotifyPropertyChanged("Indexfarbe");
					NotifyPropertyChangedFinished("Indexfarbe");
				}
			}
		}
		protected short? m_Indexfarbe;
		protected short? m_IndexfarbeOld;

		#endregion Indexfarbe

		#region TypBedingung

		[ResultOutput("Evdania.Extran.Database.Coloring.ETypBedingung")]
		[DBModel("Evdania.Extran.Database.Coloring.ETypBedingung")]
		[Description("")]
		[EvdaniaMetaData("EinfaerbeBedingung2DO_TypBedingung", -1, false, true, false, false, false, -1, true)]
		public ETypBedingung TypBedingung
		{
			get
			{
				return m_TypBedingung;
			}
			set
			{
				bool notify = false;

				// The field starts as Wertebereich, so a new condition is a range condition until
				// set otherwise; CheckBedingung only distinguishes the String type.
				if (value != m_TypBedingung)
				{
					SetModified();
					m_TypBedingung = value;

					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted("TypBedingung");
				}
				if (notify)
				{
					NotifyPropertyChanged("TypBedingung");
					NotifyPropertyChangedFinished("TypBedingung");
				}
			}
		}
		protected ETypBedingung m_TypBedingung = ETypBedingung.Wertebereich;
		protected ETypBedingung m_TypBedingungOld;

		#endregion TypBedingung

		#region Von

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("EinfaerbeBedingung2DO_Von", -1, false, true, false, false, false, -1, true)]
		public double Von
		{
			get
			{
				return m_Von;
			}
			set
			{
				bool notify = false;

				// Plain double inequality, so assigning NaN over NaN counts as a change and marks
				// the entity modified each time.
				if (value != m_Von)
				{
					SetModified();
					m_Von = value;

					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted("Von");
				}
				if (notify)
				{
					NotifyPropertyChanged("Von");
					NotifyPropertyChangedFinished("Von");
				}
			}
		}
		protected double m_Von;
		protected double m_VonOld;

		#endregion Von

		#region Bis

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("EinfaerbeBedingung2DO_Bis", -1, false, true, false, false, false, -1, true)]
		public double Bis
		{
			get
			{
				return m_Bis;
			}
			set
			{
				bool notify = false;

				if (value != m_Bis)
				{
					SetModified();
					m_Bis = value;

					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted("Bis");
				}
				if (notify)
				{
					NotifyPropertyChanged("Bis");
					NotifyPropertyChangedFinished("Bis");
				}
			}
		}
		protected double m_Bis;
		protected double m_BisOld;

		#endregion Bis

		#region Enum

		[ResultOutput("int")]
		[DBModel("int")]
		[Description("")]
		[EvdaniaMetaData("EinfaerbeBedingung2DO_Enum", -1, false, true, false, false, false, -1, true)]
		public int Enum
		{
			get
			{
				return m_Enum;
			}
			set
			{
				bool notify = false;

				if (value != m_Enum)
				{
					SetModified();
					m_Enum = value;

					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted("Enum");
				}
				if (notify)
				{
					NotifyPropertyChanged("Enum");
					NotifyPropertyChangedFinished("Enum");
				}
			}
		}
		protected int m_Enum;
		protected int m_EnumOld;

		#endregion Enum

		#region String60

		[ResultOutput(60)]
		[DBModel(60)]
		[Description("")]
		[EvdaniaMetaData("EinfaerbeBedingung2DO_String60", -1, false, true, false, false, false, 60, true)]
		public string String60
		{
			get
			{
				return m_String60;
			}
			set
			{
				bool notify = false;

				// Unlike Einfaerbung2, no trailing-whitespace trimming happens here, so a value
				// differing only in trailing blanks counts as a change.
				if (value != m_String60)
				{
					SetModified();
					m_String60 = value;

					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted("String60");
				}
               // The 60-character length rule is evaluated on every assignment, but its result is
               // ignored here; only Validate feeds it into the overall outcome.
               ruleEinfaerbeBedingung2String60.IsValid(this);

				if (notify)
				{
					NotifyPropertyChanged("String60");
					NotifyPropertyChangedFinished("String60");
				}
			}
		}
		protected string m_String60;
		protected string m_String60Old;

		#endregion String60

		#region String60 Rules

		public static ValidationRule <EinfaerbeBedingung2DO> ruleEinfaerbeBedingung2String60 = new ValidationRule<EinfaerbeBedingung2DO>
			(
				entity => ruleEinfaerbeBedingung2String60.Validate<string>(entity, entity.String60),
				new CheckElement[]
				{
					new CheckLength() { Laenge = 60, Typ = Evdania.Basestructures.Enums.ValidationType.Error}
				},
				"ruleEinfaerbeBedingung2String60".GetHashCode(),
				"String60"
			);

		#endregion String60 Rules

		#region Bool

		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("")]
		[EvdaniaMetaData("EinfaerbeBedingung2DO_Bool", -1, false, true, false, false, false, -1, true)]
		public bool Bool
		{
			get
			{
				return m_Bool;
			}
			set
			{
				bool notify = false;

				if (value != m_Bool)
				{
					SetModified();
					m_Bool = value;

					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted("Bool");
				}
				if (notify)
				{
					NotifyPropertyChanged("Bool");
					NotifyPropertyChangedFinished("Bool");
				}
			}
		}
		protected bool m_Bool;
		protected bool m_BoolOld;

		#endregion Bool

		#region Version

		[ResultOutput("int")]
		[DBModel("int")]
		[Description("")]
		[EvdaniaMetaData("EinfaerbeBedingung2DO_Version", -1, false, true, false, false, false, -1, true)]
		public int Version
		{
			get
			{
				return m_Version;
			}
			set
			{
				bool notify = false;

				if (value != m_Version)
				{
					SetModified();
					m_Version = value;

					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted("Version");
				}
				if (notify)
				{
					NotifyPropertyChanged("Version");
					NotifyPropertyChangedFinished("Version");
				}
			}
		}
		protected int m_Version;
		protected int m_VersionOld;

		#endregion Version

		#region ColorArgb

		[ResultOutput("int")]
		[DBModel("int")]
		[Description("")]
		[EvdaniaMetaData("EinfaerbeBedingung2DO_ColorArgb", -1, true, false, false, false, false, -1, true)]
		public int? ColorArgb
		{
			get
			{
				return m_ColorArgb;
			}
			set
			{
				bool notify = false;

				// Holds the value of Color.ToArgb when set through EvdaniaColor; null means no
				// explicit color, and CheckBedingung then needs Indexfarbe.
				if (value != m_ColorArgb)
				{
					SetModified();
					m_ColorArgb = value;

					notify = true;
				}
				if (notify)
				{
					NotifyPropertyChangedStarted("ColorArgb");
				}
				if (notify)
				{
					NotifyPropertyChanged("ColorArgb");
					NotifyPropertyChangedFinished("ColorArgb");
				}
			}
		}
		protected int? m_ColorArgb;
		protected int? m_ColorArgbOld;

		#endregion ColorArgb

		#region ResultOutput

		protected override bool ResultOutput { get { return true; } }

		protected override string ResultTable { get { return "EinfaerbeBedingung2"; } }

		/// <summary>
		/// Fills parameters by name, so the command must already contain every name used here. A
		/// missing reference is written as DBNull, and the key is taken from the resolved object's
		/// Id, not from the name string.
		/// </summary>
		private void ExecuteDbCommandResult(DbCommand command)
        {
         command.Parameters["@Einfaerbung2"].Value = Einfaerbung2;
			if (Einfaerbung2Ref != null)
			{
				command.Parameters["@Einfaerbung2Ref"].Value = Einfaerbung2Ref.Id;
			}
			else
			{
				command.Parameters["@Einfaerbung2Ref"].Value = System.DBNull.Value;
			}
			command.Parameters["@Indexfarbe"].Value = Indexfarbe;
			command.Parameters["@TypBedingung"].Value = TypBedingung;
			command.Parameters["@Von"].Value = Von;
			command.Parameters["@Bis"].Value = Bis;
			command.Parameters["@Enum"].Value = Enum;
			command.Parameters["@String60"].Value = String60;
			command.Parameters["@Bool"].Value = Bool;
			command.Parameters["@Version"].Value = Version;
			command.Parameters["@ColorArgb"].Value = ColorArgb;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

			// @Original_Id is optional: it is set to the current Id only when the command declares
			// it, so commands without it still work.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = Id;

			command.ExecuteNonQuery();
		}

		#endregion ResultOutput

		#region Model

		protected override bool ModelOutput { get { return true; } }

		/// <summary>
		/// Same parameter set and order as ExecuteDbCommandResult; a change to the columns has to
		/// be made in both routines.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
        {
         command.Parameters["@Einfaerbung2"].Value = Einfaerbung2;
			if (Einfaerbung2Ref != null)
			{
				command.Parameters["@Einfaerbung2Ref"].Value = Einfaerbung2Ref.Id;
			}
			else
			{
				command.Parameters["@Einfaerbung2Ref"].Value = System.DBNull.Value;
			}
			command.Parameters["@Indexfarbe"].Value = Indexfarbe;
			command.Parameters["@TypBedingung"].Value = TypBedingung;
			command.Parameters["@Von"].Value = Von;
			command.Parameters["@Bis"].Value = Bis;
			command.Parameters["@Enum"].Value = Enum;
			command.Parameters["@String60"].Value = String60;
			command.Parameters["@Bool"].Value = Bool;
			command.Parameters["@Version"].Value = Version;
			command.Parameters["@ColorArgb"].Value = ColorArgb;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = Id;

			command.ExecuteNonQuery();
		}

		#endregion Model

		#endregion Attribute

		#region Private Methoden

		/// <summary>
		/// Snapshots the current field values so CopyFromOld can restore them; Einfaerbung2Ref is
		/// not saved because restoring the name re-resolves it.
		/// </summary>
		protected override void Copy2Old()
		{
            m_Einfaerbung2Old = m_Einfaerbung2;
            m_IndexfarbeOld = m_Indexfarbe;
            m_TypBedingungOld = m_TypBedingung;
            m_VonOld = m_Von;
            m_BisOld = m_Bis;
            m_EnumOld = m_Enum;
            m_String60Old = m_String60;
            m_BoolOld = m_Bool;
            m_VersionOld = m_Version;
            m_ColorArgbOld = m_ColorArgb;
			m_NameOld = m_Name;
			sq = sp;
		}

		/// <summary>
		/// Restores through the property setters rather than the fields, so each restored value
		/// that differs marks the entity modified, raises notifications and, for Einfaerbung2,
		/// resolves the reference again and checks it.
		/// </summary>
		protected override void CopyFromOld()
		{
            Einfaerbung2 = m_Einfaerbung2Old;
            Indexfarbe = m_IndexfarbeOld;
            TypBedingung = m_TypBedingungOld;
            Von = m_VonOld;
            Bis = m_BisOld;
            Enum = m_EnumOld;
            String60 = m_String60Old;
            Bool = m_BoolOld;
            Version = m_VersionOld;
            ColorArgb = m_ColorArgbOld;
			Name = m_NameOld;
			Kommentar = sq;
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// Dispatches on the generic type argument: only ResultOutputAttribute selects the
			// result routine, and any other attribute type, DBModel included, falls through to
			// ExecuteDbCommandStamm.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
				return;
			}
			ExecuteDbCommandStamm(command);
		}

		#endregion Private Methoden

		#region Validate

		public override bool Validate()
		{
			var result = base.Validate();
            // The non-short-circuit &= runs the String60 rule even when the base check already
            // failed, so its messages are still produced; the reference rule is checked in
            // CheckReferences rather than here.
            result &= ruleEinfaerbeBedingung2String60.IsValid(this);
			return result;
		}

		#endregion Validate

		#region Check References

		public override void CheckReferences()
		{
			// The base references are checked first, then the Einfaerbung2 name is resolved to its
			// object again and the mandatory-reference rule is reapplied.
			base.CheckReferences();
      SetReferenceName<Einfaerbung2DO>(ref m_Einfaerbung2Ref, m_Einfaerbung2);
      ruleEinfaerbeBedingung2Einfaerbung2Ref.IsValid(this);
		}

		#endregion Check References
	}
}
