/*
 * Holds one time step with a Zeitpunkt and a byte array, Array, written to the result table
 * SchneeZeitschritt. Setters store and report a value only when it differs from the field, calling
 * SetModified before the started, changed and finished notifications. ExecuteDbCommand sends the
 * result-output attribute to ExecuteDbCommandResult, which fills @Zeitpunkt through
 * EvdaniaDateTimeConverter, then @Array and @Id, plus @Original_Id when present, and runs the
 * command. Every other attribute reaches an empty method.
 */
using System;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// This is the implementation of the class SchneeZeitschritt.
	/// </summary>
	/// 
	[Serializable]
	[System.ComponentModel.Description("")]
	[ResultOutput("SchneeZeitschritt", true)]
	public class SchneeZeitschritt : DatabaseEntity
	{
		#region Construction and Finalization

		/// <summary>
		/// This is the constructor of the class
		/// </summary>
		public SchneeZeitschritt()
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
		[EvdaniaMetaData("SchneeZeitschritt_Zeitpunkt", -1, false, true, false, false, false, -1, true)]
		public DateTime Zeitpunkt
		{
			get { return m_Zeitpunkt; }
			set
			{
				bool notify=false;
				// An equal DateTime, compared by ticks only, leaves the entity unmodified and
				// raises no event.
				if (value != m_Zeitpunkt)
				{
					// SetModified comes before the assignment, and the notifications come after
					// it, so all handlers read the new Zeitpunkt.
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
			// Every parameter used here except @Original_Id must exist on the command; @Array
			// receives the stored array reference.
			command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Zeitpunkt);
			command.Parameters["@Array"].Value = Array;
			command.Parameters["@Id"].Value = this.Id;
			// IndexOf returns -1 when @Original_Id is absent, so the same method serves commands
			// with and without it.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
			command.Parameters["@Original_Id"].Value = this.Id;
			}
			command.ExecuteNonQuery();
		}

		protected byte[] m_Array;
		/// <summary>
		/// This property gets/sets the attribute Array.
		/// </summary>
		[ResultOutput("byte[]")]
		[System.ComponentModel.Description("Enthält alle Scheewerte für diesen Zeitschritt")]
		[Unit("mm", "mm", "")]
		[EvdaniaMetaData("SchneeZeitschritt_Array", -1, false, true, false, false, false, -1, true)]
		public byte[] Array
		{
			get { return m_Array; }
			set
			{
				bool notify=false;
				// Reference comparison: a new array with identical bytes counts as a change, but
				// changing elements of the stored array in place raises nothing.
				if (value != m_Array)
				{
					SetModified();
					m_Array = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("Array");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("Array");
					NotifyPropertyChangedFinished("Array");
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
				return "SchneeZeitschritt";
			}
		}protected override bool ModelOutput
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Empty, so non-result attribute types neither set parameters nor execute the command.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// An exact type match on the generic argument decides between the two writers; a
			// subclass of ResultOutputAttribute falls to the empty one.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				ExecuteDbCommandResult(command);
			else
				ExecuteDbCommandStamm(command);
		}

		#endregion Database releated methods
	}
}
