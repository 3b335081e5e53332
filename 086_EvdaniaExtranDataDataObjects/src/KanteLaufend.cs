/*
 * Holds one record of values for the edge named in Kante at the time Zeitpunkt, and writes it to
 * the LAU_GL_EL table through a DbCommand that the caller supplies. Each property setter compares
 * the new value with its backing field. Only on a real change does it call SetModified, store the
 * value and raise the started, changed and finished notifications, in that order. Two write paths
 * exist. The generic ExecuteDbCommand override binds every column when its type argument is
 * ResultOutputAttribute. The IMessdaten implementation binds only the parameters that the SQL text
 * mentions, and adjusts a row counter for inserts and deletes. CompareTo orders records by edge
 * name, then by time.
 */
using System.ComponentModel;

using Evdania.Business.Framework;
using Evdania.Extran.Database;
using System.Data.Common;
using System;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Laufende Werte (Ganglinie) für eine Kante
	/// </summary>
    [Serializable]
    [ResultOutput("LAU_GL_EL", false)]
    [Description("Laufende Werte (Ganglinie) für eine Kante")]
    public class KanteLaufend : DatabaseEntity, IComparable, IMessdaten
    {
        #region Property definitions
		/// <summary>
		/// Within this class these backing fields are read and written only through the properties
		/// below, so every change passes through the setters' change check. All measured quantities
		/// are nullable, and a null is handed on as-is to the command parameters by both write
		/// paths.
		/// </summary>
		protected DateTime m_Zeitpunkt;
		protected string m_Kante;
		protected double? m_Durchfluss;
		protected double? m_Geschwindigkeit;
		protected double? m_WasserstandOben;
		protected double? m_WasserstandUnten;
		protected double? m_Wasserstand;
		protected double? m_Auslastung;
		protected double? m_Froude;
		protected int? m_FlowClass;
		protected double? m_Status;
		protected double? m_Rueckstauverhaeltnis;

		/// <include file='SharedDoc.xml' path='DataObjectDocumentation/documentation[@name="GetHelpId"]'/>
        public override int GetHelpId()
        {
            return 0;
        }

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Zeitpunkt] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("DateTime")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_Zeitpunkt", -1, false, true, false, false, false, -1, true)]
		public DateTime Zeitpunkt
		{
			get
			{
				return m_Zeitpunkt;
			}
			set
			{
				// The flag keeps SetModified and all three notifications from firing when the
				// current value is assigned again. For example, setting the same time twice marks
				// the entity modified once and notifies once. The field is stored before any
				// notification is raised, so a handler that reads Zeitpunkt already sees the new
				// value.
				bool bChange = false;
				if (value != m_Zeitpunkt)
				{
					SetModified();
					m_Zeitpunkt = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Zeitpunkt");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Zeitpunkt");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Zeitpunkt");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Kante] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput(30)]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_Kante", -1, false, true, false, false, false, 30, true)]
		public string Kante
		{
			get
			{
				return m_Kante;
			}
			set
			{
				bool bChange = false;
				// The string != operator compares ordinally and case-sensitively. Changing "K1" to
				// "k1" counts as a change, while assigning an equal string from another instance
				// does not.
				if (value != m_Kante)
				{
					SetModified();
					m_Kante = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Kante");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Kante");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Kante");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Durchfluss] zurück oder legt diesen fest.
		/// </summary>
		[Unit("cbm_s", "cbm/s", "")]
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_Durchfluss", -1, true, true, false, false, false, -1, true)]
		public double? Durchfluss
		{
			get
			{
				return m_Durchfluss;
			}
			set
			{
				bool bChange = false;
				// The lifted != on double? treats null and null as equal, and null and any number
				// as different. It treats NaN as unequal to itself, so assigning NaN marks the
				// entity modified and notifies on every assignment, even if NaN is already stored.
				// The other nullable setters behave the same way.
				if (value != m_Durchfluss)
				{
					SetModified();
					m_Durchfluss = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Durchfluss");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Durchfluss");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Durchfluss");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Geschwindigkeit] zurück oder legt diesen fest.
		/// </summary>
		[Unit("m_s", "m/s", "")]
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_Geschwindigkeit", -1, true, true, false, false, false, -1, true)]
		public double? Geschwindigkeit
		{
			get
			{
				return m_Geschwindigkeit;
			}
			set
			{
				bool bChange = false;
				if (value != m_Geschwindigkeit)
				{
					SetModified();
					m_Geschwindigkeit = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Geschwindigkeit");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Geschwindigkeit");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Geschwindigkeit");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [WasserstandOben] zurück oder legt diesen fest.
		/// </summary>
		[Unit("m_NN", "m NN", "Meter NN ")]
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_WasserstandOben", -1, true, true, false, false, false, -1, true)]
		public double? WasserstandOben
		{
			get
			{
				return m_WasserstandOben;
			}
			set
			{
				bool bChange = false;
				if (value != m_WasserstandOben)
				{
					SetModified();
					m_WasserstandOben = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("WasserstandOben");
				}
				if (bChange)
				{
					NotifyPropertyChanged("WasserstandOben");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("WasserstandOben");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [WasserstandUnten] zurück oder legt diesen fest.
		/// </summary>
		[Unit("m_NN", "m NN", "Meter NN ")]
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_WasserstandUnten", -1, true, true, false, false, false, -1, true)]
		public double? WasserstandUnten
		{
			get
			{
				return m_WasserstandUnten;
			}
			set
			{
				bool bChange = false;
				if (value != m_WasserstandUnten)
				{
					SetModified();
					m_WasserstandUnten = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("WasserstandUnten");
				}
				if (bChange)
				{
					NotifyPropertyChanged("WasserstandUnten");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("WasserstandUnten");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Wasserstand] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_Wasserstand", -1, true, true, false, false, false, -1, true)]
		public double? Wasserstand
		{
			get
			{
				return m_Wasserstand;
			}
			set
			{
				bool bChange = false;
				if (value != m_Wasserstand)
				{
					SetModified();
					m_Wasserstand = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Wasserstand");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Wasserstand");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Wasserstand");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Auslastung] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_Auslastung", -1, true, true, false, false, false, -1, true)]
		public double? Auslastung
		{
			get
			{
				return m_Auslastung;
			}
			set
			{
				bool bChange = false;
				if (value != m_Auslastung)
				{
					SetModified();
					m_Auslastung = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Auslastung");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Auslastung");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Auslastung");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Froude] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_Froude", -1, true, true, false, false, false, -1, true)]
		public double? Froude
		{
			get
			{
				return m_Froude;
			}
			set
			{
				bool bChange = false;
				if (value != m_Froude)
				{
					SetModified();
					m_Froude = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Froude");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Froude");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Froude");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [FlowClass] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("int")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_FlowClass", -1, true, true, false, false, false, -1, false)]
		public int? FlowClass
		{
			get
			{
				return m_FlowClass;
			}
			set
			{
				bool bChange = false;
				// Same pattern for int?: a change from 3 to null or from null to 3 counts, while
				// null to null does not.
				if (value != m_FlowClass)
				{
					SetModified();
					m_FlowClass = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("FlowClass");
				}
				if (bChange)
				{
					NotifyPropertyChanged("FlowClass");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("FlowClass");
				}
			}
		}
		
		/// <summary>
		/// Gibt den Wert der Eigenschaft [Status] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_Status", -1, true, true, false, false, false, -1, true)]
		public double? Status
		{
			get
			{
				return m_Status;
			}
			set
			{
				bool bChange = false;
				if (value != m_Status)
				{
					SetModified();
					m_Status = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Status");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Status");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Status");
				}
			}
		}
		
		/// <summary>
		/// Gibt den Wert der Eigenschaft [Rueckstauverhaeltnis] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KanteLaufend_Rueckstauverhaeltnis", -1, true, true, false, false, false, -1, false)]
		public double? Rueckstauverhaeltnis
		{
			get
			{
				return m_Rueckstauverhaeltnis;
			}
			set
			{
				bool bChange = false;
				if (value != m_Rueckstauverhaeltnis)
				{
					SetModified();
					m_Rueckstauverhaeltnis = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Rueckstauverhaeltnis");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Rueckstauverhaeltnis");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Rueckstauverhaeltnis");
				}
			}
		}
        #endregion

        /// <summary>
        /// The table name LAU_GL_EL appears in the class attribute, here, and in both row-counter
        /// calls in the IMessdaten path, so all four must be kept equal. ModelOutput below returns
        /// false, so only the result side is enabled for this type.
        /// </summary>
        protected override bool ResultOutput { get { return true; } }
        protected override string ResultTable
        {
            get
            {
                return "LAU_GL_EL";
            }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Zeitpunkt);
            command.Parameters["@Kante"].Value = Kante;
            command.Parameters["@Durchfluss"].Value = Durchfluss;
            command.Parameters["@Geschwindigkeit"].Value = Geschwindigkeit;
            command.Parameters["@WasserstandOben"].Value = WasserstandOben;
            command.Parameters["@WasserstandUnten"].Value = WasserstandUnten;
            command.Parameters["@Wasserstand"].Value = Wasserstand;
            command.Parameters["@Auslastung"].Value = Auslastung;
            command.Parameters["@Froude"].Value = Froude;
            command.Parameters["@FlowClass"].Value = FlowClass;
            command.Parameters["@Status"].Value = Status;
            command.Parameters["@Rueckstauverhaeltnis"].Value = Rueckstauverhaeltnis;
            command.Parameters["@Id"].Value = Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput { get { return false; } }
        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }


        /// <summary>
        /// Dispatches on the generic type argument alone. ResultOutputAttribute goes to the full
        /// result binding. Any other attribute type goes to ExecuteDbCommandStamm, whose body is
        /// empty, so in that case the command is neither filled nor executed.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }

        #region IComparable Members

        /// <summary>
        /// Expects obj to be a KanteLaufend, since the as-cast gives null for any other type. It
        /// orders first by Kante using culture-sensitive String.Compare, where null sorts before
        /// any string. When the names compare equal, it orders by Zeitpunkt. For example, ("A",
        /// 10:00) against ("A", 09:00) gives a positive result from the time step, while ("A", …)
        /// against ("B", …) is negative whatever the times.
        /// </summary>
        public int CompareTo(object obj)
        {
            int res = 0;
            KanteLaufend dataObject = obj as KanteLaufend;
            if (String.Compare(this.Kante, dataObject.Kante) != 0)
            {
                res = String.Compare(this.Kante, dataObject.Kante);
            }
            else
            {
                res = DateTime.Compare(this.Zeitpunkt, dataObject.Zeitpunkt);
            }
            return res;
        }

        #endregion

        #region IMessdaten Members

        /// <summary>
        /// Unlike ExecuteDbCommandResult, this binds a parameter only when its name occurs in the
        /// command text. That lets one method serve statements that use only some of the columns.
        /// The prefix tests are case-sensitive: only text beginning exactly with "INSERT" triggers
        /// CheckId and the row increment, and only "DELETE" decrements. Every other statement
        /// leaves the counter untouched.
        /// </summary>
        void IMessdaten.ExecuteDbCommand(DbCommand command)
        {
            if (command.CommandText.StartsWith("INSERT"))
            {
                // CheckId runs before any parameter is filled, so @Id further down receives Id as
                // it stands after this call.
                CheckId();
                DoIncrementRowCount("LAU_GL_EL");
            }
            else if (command.CommandText.StartsWith("DELETE"))
            {
                DoDecrementRowCount("LAU_GL_EL");
            }
            if (command.CommandText.Contains("@Zeitpunkt"))
            {
                // Here the plain DateTime is assigned, without the EvdaniaDateTimeConverter step
                // used on the result path.
                command.Parameters["@Zeitpunkt"].Value = Zeitpunkt;
            }
            if (command.CommandText.Contains("@Kante"))
            {
                command.Parameters["@Kante"].Value = Kante;
            }
            if (command.CommandText.Contains("@Durchfluss"))
            {
                command.Parameters["@Durchfluss"].Value = Durchfluss;
            }
            if (command.CommandText.Contains("@Geschwindigkeit"))
            {
                command.Parameters["@Geschwindigkeit"].Value = Geschwindigkeit;
            }
            // Contains matches substrings, so "@Wasserstand" is also found in "@WasserstandOben"
            // and "@WasserstandUnten". The nested checks bind those two when present. The plain
            // @Wasserstand is bound when neither occurs or when the command declares it. Example: text with
            // "@WasserstandOben" binds only that parameter. Text with just "@Wasserstand" binds
            // Wasserstand.
            if (command.CommandText.Contains("@Wasserstand"))
            {
                bool bOben = false;
                if (command.CommandText.Contains("@WasserstandOben"))
                {
                    command.Parameters["@WasserstandOben"].Value = WasserstandOben;
                    bOben = true;
                }
                if (command.CommandText.Contains("@WasserstandUnten"))
                {
                    command.Parameters["@WasserstandUnten"].Value = WasserstandUnten;
                    bOben = true;
                }
                // In this branch a command that names both @Wasserstand and @WasserstandOben
                // binds @Wasserstand when that parameter is declared.
                if (!bOben || command.Parameters.IndexOf("@Wasserstand") >= 0) command.Parameters["@Wasserstand"].Value = Wasserstand;
            }
            if (command.CommandText.Contains("@Auslastung"))
            {
                command.Parameters["@Auslastung"].Value = Auslastung;
            }
            if (command.CommandText.Contains("@Froude"))
            {
                command.Parameters["@Froude"].Value = Froude;
            }
            if (command.CommandText.Contains("@FlowClass"))
            {
                command.Parameters["@FlowClass"].Value = FlowClass;
            }
            if (command.CommandText.Contains("@Status"))
            {
                command.Parameters["@Status"].Value = Status;
            }
            if (command.CommandText.Contains("@Rueckstauverhaeltnis"))
            {
                command.Parameters["@Rueckstauverhaeltnis"].Value = Rueckstauverhaeltnis;
            }
            // "@Id" does not occur inside "@Original_Id", so this test matches only the plain id
            // parameter. @Original_Id is detected instead by looking it up in the parameter
            // collection, and it receives the same Id.
            if (command.CommandText.Contains("@Id"))
            {
                command.Parameters["@Id"].Value = Id;
            }
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            // The affected-row count returned by ExecuteNonQuery is discarded. The row counter was
            // already adjusted above, whether or not a row was actually inserted or deleted.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// The explicit IMessdaten members map Name onto Kante and forward Zeitpunkt and Id. The
        /// Name and Zeitpunkt setters go through the public properties, so change tracking and the
        /// three notifications still fire when they are set through the interface.
        /// </summary>
        string IMessdaten.Name
        {
            get
            {
                return Kante;
            }
            set
            {
                Kante = value;
            }
        }

        DateTime IMessdaten.Zeitpunkt
        {
            get
            {
                return Zeitpunkt;
            }
            set
            {
                Zeitpunkt = value;
            }
        }

        int IMessdaten.Id
        {
            get
            {
                return Id;
            }
            set
            {
                Id = value;
            }
        }

        #endregion
    }
}
