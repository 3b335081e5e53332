/*
 * Holds one time step with an Abfluss value, a Zeitpunkt and a Name, and writes them to the result
 * table named in ResultTable. Each setter compares the new value with its field. Only on a change
 * does it call SetModified, store the value and raise the started, changed and finished
 * notifications in that order. ExecuteDbCommand, an override of the base class, picks the writer
 * by its type argument. The result-output attribute leads to ExecuteDbCommandResult, which fills
 * the command's parameters from the properties and runs it, and any other attribute leads to an
 * empty method.
 */
using System;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Business.Framework;



namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// This is the implementation of the class AussengebGanglZeitschritt.
	/// </summary>
	/// 
	[Serializable]
	[System.ComponentModel.Description("")]
	[ResultOutput("AussengebGanglZeitschritt", true)]
	public class AussengebGanglZeitschritt : DatabaseEntity
	{
		#region Construction and Finalization

		/// <summary>
		/// This is the constructor of the class
		/// </summary>
		public AussengebGanglZeitschritt()
		{
		}

		#endregion Construction and Finalization

		#region Public methods

		/// <summary>
		/// This method returns the object's help context identifier.
		/// </summary>
		/// <returns>The object's help context identifier.</returns>
		public override int GetHelpId()
		{
			// The help context identifier is fixed at 0 for every instance.
			return 0;
		}

		#endregion Public methods

		#region Properties

		protected DateTime m_Zeitpunkt;
		/// <summary>
		/// This property gets/sets the attribute Zeitpunkt.
		/// </summary>
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("AussengebGanglZeitschritt_Zeitpunkt", -1, false, true, false, false, false, -1, true)]
		public DateTime Zeitpunkt
		{
			get { return m_Zeitpunkt; }
			set
			{
				// The flag lets all three notifications be skipped when the value is unchanged, so
				// assigning the current value neither marks the entity modified nor raises any
				// event.
				bool notify=false;
				if (value != m_Zeitpunkt)
				{
					// SetModified runs before the field is assigned, and the notifications run
					// only after the new value is stored, so even handlers of the started
					// notification read the new Zeitpunkt.
					SetModified();
					m_Zeitpunkt = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("Zeitpunkt");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("Zeitpunkt");
					NotifyPropertyChangedFinished("Zeitpunkt");
				}
			}
		}
		private void ExecuteDbCommandResult(DbCommand command)
		{
			// The DateTime goes through EvdaniaDateTimeConverter together with the command, while
			// Abfluss and Name are assigned as they are; every parameter named here must already
			// exist on the command.
			command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Zeitpunkt);
			command.Parameters["@Abfluss"].Value = Abfluss;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = this.Id;
			// @Original_Id is optional: IndexOf returns -1 when the command lacks it, so the same
			// method serves commands with and without it. When present, it receives the same Id as
			// @Id.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
			command.Parameters["@Original_Id"].Value = this.Id;
			}
			// The affected-row count returned by ExecuteNonQuery is discarded.
			command.ExecuteNonQuery();
		}

		protected double m_Abfluss;
		/// <summary>
		/// This property gets/sets the attribute Abfluss.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm_s", "cbm/s", "")]
		[EvdaniaMetaData("AussengebGanglZeitschritt_Abfluss", -1, false, true, false, false, false, -1, true)]
		public double Abfluss
		{
			get { return m_Abfluss; }
			set
			{
				bool notify=false;
				// Doubles are compared with !=, so assigning NaN always counts as a change, since
				// NaN is unequal to itself. Example: setting 2.5 over 0.0 raises the three
				// notifications for Abfluss, and setting 2.5 again raises none.
				if (value != m_Abfluss)
				{
					SetModified();
					m_Abfluss = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("Abfluss");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("Abfluss");
					NotifyPropertyChangedFinished("Abfluss");
				}
			}
		}

		protected string m_Name;
		/// <summary>
		/// This property gets/sets the attribute Name.
		/// </summary>
		[ResultOutput("string")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("AussengebGanglZeitschritt_Name", -1, false, true, false, false, false, -1, true)]
		public string Name
		{
			get { return m_Name; }
			set
			{
				bool notify=false;
				// String != compares characters, not references, so a new string with the same
				// text is no change, while switching between null and any text is one.
				if (value != m_Name)
				{
					SetModified();
					m_Name = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("Name");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("Name");
					NotifyPropertyChangedFinished("Name");
				}
			}
		}

		#endregion Properties

		#region Database releated methods
	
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
				return "AussengebGanglZeitschritt";
			}
		}protected override bool ModelOutput
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Empty, so a command for any attribute type other than the result-output one gets no
		/// parameters and is not executed.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// typeof equality is exact, so only ResultOutputAttribute itself, not a subclass of
			// it, selects the result writer.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				ExecuteDbCommandResult(command);
			else
				ExecuteDbCommandStamm(command);
		}

		#endregion Database releated methods
	}
}
