/*
 * Holds one record of values for the node named in Knoten at the time Zeitpunkt, and writes it to
 * the LAU_GL_S table through a DbCommand supplied by the caller. The property setters mark the
 * entity modified and raise started, changed and finished notifications only when the value really
 * changes. The generic ExecuteDbCommand override binds every column when its type argument is
 * ResultOutputAttribute. The IMessdaten implementation binds only the parameters named in the SQL
 * text, and increments or decrements a row counter for LAU_GL_S on inserts and deletes. CompareTo
 * sorts records by node name, then by time.
 */
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

using System.Data.Common;
using System;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Laufende Werte (Ganglinie) für einen Knoten
	/// </summary>
    [Serializable]
	[ResultOutput("LAU_GL_S", false)]
    [Description("Laufende Werte (Ganglinie) für einen Knoten")]
    public class KnotenLaufend : DatabaseEntity, IComparable, IMessdaten
    {
        #region Property definitions
		/// <summary>
		/// Within this class these backing fields are used only by the properties below, so every
		/// change passes through the setters' change check. The measured quantities are double? and
		/// can hold null, which both write paths pass on as-is to the command.
		/// </summary>
		protected DateTime m_Zeitpunkt;
		protected string m_Knoten;
		protected double? m_Wasserstand;
		protected double? m_Zufluss;
		protected double? m_Ueberstauvolumen;
		protected double? m_Volumen;
		protected double? m_Durchfluss;
		protected double? m_Ueberfluss;
		protected double? m_Oberflaeche;
		protected double? m_OnlineAnpassung;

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
		[EvdaniaMetaData("KnotenLaufend_Zeitpunkt", -1, false, true, false, false, false, -1, true)]
		public DateTime Zeitpunkt
		{
			get
			{
				return m_Zeitpunkt;
			}
			set
			{
				// The flag suppresses SetModified and all notifications when the current value is
				// assigned again. The field is stored before the started, changed and finished
				// notifications, so handlers already read the new value. Every setter in this
				// class follows this pattern.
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
		/// Gibt den Wert der Eigenschaft [Knoten] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput(30)]
		[Description("")]
		[EvdaniaMetaData("KnotenLaufend_Knoten", -1, false, true, false, false, false, 30, true)]
		public string Knoten
		{
			get
			{
				return m_Knoten;
			}
			set
			{
				bool bChange = false;
				// The string != operator is ordinal and case-sensitive, so renaming "S1" to "s1"
				// counts as a change.
				if (value != m_Knoten)
				{
					SetModified();
					m_Knoten = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Knoten");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Knoten");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Knoten");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Wasserstand] zurück oder legt diesen fest.
		/// </summary>
		[Unit("m_NN", "m NN", "Meter NN ")]
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KnotenLaufend_Wasserstand", -1, true, true, false, false, false, -1, true)]
		public double? Wasserstand
		{
			get
			{
				return m_Wasserstand;
			}
			set
			{
				bool bChange = false;
				// The lifted comparison treats changing 2.5 to null as a change, and null to null
				// as none. A NaN never equals itself, so assigning NaN notifies on every
				// assignment.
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
		/// Gibt den Wert der Eigenschaft [Zufluss] zurück oder legt diesen fest.
		/// </summary>
		[Unit("cbm_s", "cbm/s", "")]
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KnotenLaufend_Zufluss", -1, true, true, false, false, false, -1, true)]
		public double? Zufluss
		{
			get
			{
				return m_Zufluss;
			}
			set
			{
				bool bChange = false;
				if (value != m_Zufluss)
				{
					SetModified();
					m_Zufluss = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Zufluss");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Zufluss");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Zufluss");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Ueberstauvolumen] zurück oder legt diesen fest.
		/// </summary>
		[Unit("cbm", "cbm", "")]
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KnotenLaufend_Ueberstauvolumen", -1, true, true, false, false, false, -1, true)]
		public double? Ueberstauvolumen
		{
			get
			{
				return m_Ueberstauvolumen;
			}
			set
			{
				bool bChange = false;
				if (value != m_Ueberstauvolumen)
				{
					SetModified();
					m_Ueberstauvolumen = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Ueberstauvolumen");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Ueberstauvolumen");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Ueberstauvolumen");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Volumen] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KnotenLaufend_Volumen", -1, true, true, false, false, false, -1, true)]
		public double? Volumen
		{
			get
			{
				return m_Volumen;
			}
			set
			{
				bool bChange = false;
				if (value != m_Volumen)
				{
					SetModified();
					m_Volumen = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Volumen");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Volumen");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Volumen");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Durchfluss] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KnotenLaufend_Durchfluss", -1, true, true, false, false, false, -1, true)]
		public double? Durchfluss
		{
			get
			{
				return m_Durchfluss;
			}
			set
			{
				bool bChange = false;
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
		/// Gibt den Wert der Eigenschaft [Ueberfluss] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KnotenLaufend_Ueberfluss", -1, true, true, false, false, false, -1, true)]
		public double? Ueberfluss
		{
			get
			{
				return m_Ueberfluss;
			}
			set
			{
				bool bChange = false;
				if (value != m_Ueberfluss)
				{
					SetModified();
					m_Ueberfluss = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Ueberfluss");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Ueberfluss");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Ueberfluss");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [Oberflaeche] zurück oder legt diesen fest.
		/// </summary>
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KnotenLaufend_Oberflaeche", -1, true, true, false, false, false, -1, true)]
		public double? Oberflaeche
		{
			get
			{
				return m_Oberflaeche;
			}
			set
			{
				bool bChange = false;
				if (value != m_Oberflaeche)
				{
					SetModified();
					m_Oberflaeche = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("Oberflaeche");
				}
				if (bChange)
				{
					NotifyPropertyChanged("Oberflaeche");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("Oberflaeche");
				}
			}
		}

		/// <summary>
		/// Gibt den Wert der Eigenschaft [OnlineAnpassung] zurück oder legt diesen fest.
		/// </summary>
		[Unit("cbm", "cbm", "")]
		[ResultOutput("double")]
		[Description("")]
		[EvdaniaMetaData("KnotenLaufend_OnlineAnpassung", -1, true, true, false, false, false, -1, true)]
		public double? OnlineAnpassung
		{
			get
			{
				return m_OnlineAnpassung;
			}
			set
			{
				bool bChange = false;
				if (value != m_OnlineAnpassung)
				{
					SetModified();
					m_OnlineAnpassung = value;
					bChange = true;
				}
				if (bChange)
				{
					NotifyPropertyChangedStarted("OnlineAnpassung");
				}
				if (bChange)
				{
					NotifyPropertyChanged("OnlineAnpassung");
				}
				if (bChange)
				{
					NotifyPropertyChangedFinished("OnlineAnpassung");
				}
			}
		}
        #endregion

        /// <summary>
        /// LAU_GL_S appears in the class attribute, here, and in both row-counter calls below, so
        /// all four must stay identical. ModelOutput below returns false, so only the result side
        /// is enabled for this type.
        /// </summary>
        protected override bool ResultOutput { get { return true; } }
        protected override string ResultTable
        {
            get
            {
                return "LAU_GL_S";
            }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Zeitpunkt);
            command.Parameters["@Knoten"].Value = Knoten;
            command.Parameters["@Wasserstand"].Value = Wasserstand;
            command.Parameters["@Zufluss"].Value = Zufluss;
            command.Parameters["@Ueberstauvolumen"].Value = Ueberstauvolumen;
            command.Parameters["@Volumen"].Value = Volumen;
            command.Parameters["@Durchfluss"].Value = Durchfluss;
            command.Parameters["@Ueberfluss"].Value = Ueberfluss;
            command.Parameters["@Oberflaeche"].Value = Oberflaeche;
            command.Parameters["@OnlineAnpassung"].Value = OnlineAnpassung;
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
        /// Chooses the path by the generic type argument alone. Any type other than
        /// ResultOutputAttribute reaches the empty ExecuteDbCommandStamm, so the command is neither
        /// filled nor executed.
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
        /// Expects obj to be a KnotenLaufend, because the as-cast yields null for other types.
        /// Nodes are compared with culture-sensitive String.Compare, with null before any name.
        /// Only equal names fall through to the time comparison, so ("N1", 08:00) sorts before
        /// ("N1", 08:15), and ("N1", 23:00) before ("N2", 00:00).
        /// </summary>
        public int CompareTo(object obj)
        {
            KnotenLaufend dataObject = obj as KnotenLaufend;
            if (String.Compare(this.Knoten, dataObject.Knoten) != 0)
            {
                return String.Compare(this.Knoten, dataObject.Knoten);
            }
            else
            {
                return DateTime.Compare(this.Zeitpunkt, dataObject.Zeitpunkt);
            }
        }

        #endregion

        #region IMessdaten Members

        /// <summary>
        /// Binds only the parameters whose names appear in the command text, so statements using
        /// some of the columns work with the same method. Only text starting exactly with "INSERT"
        /// or "DELETE" (case-sensitive) adjusts the row counter, and an INSERT first calls CheckId.
        /// </summary>
        void IMessdaten.ExecuteDbCommand(DbCommand command)
        {
            if (command.CommandText.StartsWith("INSERT"))
            {
                // CheckId runs before the parameters are filled, so @Id below receives the Id left
                // by this call.
                CheckId();
                DoIncrementRowCount("LAU_GL_S");
            }
            else if (command.CommandText.StartsWith("DELETE"))
            {
                DoDecrementRowCount("LAU_GL_S");
            }
            if (command.CommandText.Contains("@Zeitpunkt"))
            {
                // Unlike the result path, the DateTime is assigned directly, without
                // EvdaniaDateTimeConverter.
                command.Parameters["@Zeitpunkt"].Value = Zeitpunkt;
            }
            if (command.CommandText.Contains("@Knoten"))
            {
                command.Parameters["@Knoten"].Value = Knoten;
            }
            if (command.CommandText.Contains("@Wasserstand"))
            {
                command.Parameters["@Wasserstand"].Value = Wasserstand;
            }
            if (command.CommandText.Contains("@Zufluss"))
            {
                command.Parameters["@Zufluss"].Value = Zufluss;
            }
            if (command.CommandText.Contains("@Ueberstauvolumen"))
            {
                command.Parameters["@Ueberstauvolumen"].Value = Ueberstauvolumen;
            }
            // "@Volumen" is not found inside "@Ueberstauvolumen", because Contains is
            // case-sensitive and the '@' differs. In the same way, none of the names tested here
            // occurs inside another, so each test binds exactly one parameter.
            if (command.CommandText.Contains("@Volumen"))
            {
                command.Parameters["@Volumen"].Value = Volumen;
            }
            if (command.CommandText.Contains("@Durchfluss"))
            {
                command.Parameters["@Durchfluss"].Value = Durchfluss;
            }
            if (command.CommandText.Contains("@Ueberfluss"))
            {
                command.Parameters["@Ueberfluss"].Value = Ueberfluss;
            }
            if (command.CommandText.Contains("@Oberflaeche"))
            {
                command.Parameters["@Oberflaeche"].Value = Oberflaeche;
            }
            if (command.CommandText.Contains("@OnlineAnpassung"))
            {
                command.Parameters["@OnlineAnpassung"].Value = OnlineAnpassung;
            }
            if (command.CommandText.Contains("@Id"))
            {
                command.Parameters["@Id"].Value = Id;
            }
            // @Original_Id is detected through the parameter collection rather than the text, and
            // it receives the same Id as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            // The affected-row count is discarded. The counter above has already been changed
            // whether or not a row was actually affected.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// The explicit IMessdaten members map Name onto Knoten and forward Zeitpunkt and Id.
        /// Setting Name or Zeitpunkt through the interface goes through the public setters, so
        /// modification tracking and notifications still apply.
        /// </summary>
        string IMessdaten.Name
        {
            get
            {
                return Knoten;
            }
            set
            {
                Knoten = value;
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
