/*
 * Holds a header record with ZeitpunktAnfang, ZeitpunktEnde, AnzahlParameter and the IDs byte
 * array, written to the result table SchneeKopf. Setters store a value only when it differs from
 * the field, calling SetModified and then the started, changed and finished notifications in that
 * order. ExecuteDbCommand routes the result-output attribute to ExecuteDbCommandResult, which
 * converts both timestamps through EvdaniaDateTimeConverter, copies the other values and the Id
 * into the command and runs it. Other attribute types reach an empty method and nothing is
 * written.
 */
using System;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// This is the implementation of the class SchneeKopf.
	/// </summary>
	/// 
	[Serializable]
	[System.ComponentModel.Description("")]
	[ResultOutput("SchneeKopf", true)]
	public class SchneeKopf : DatabaseEntity
	{
		#region Construction and Finalization

		/// <summary>
		/// This is the constructor of the class
		/// </summary>
		public SchneeKopf()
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

		protected DateTime m_ZeitpunktAnfang;
		/// <summary>
		/// This property gets/sets the attribute ZeitpunktAnfang.
		/// </summary>
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("SchneeKopf_ZeitpunktAnfang", -1, false, true, false, false, false, -1, true)]
		public DateTime ZeitpunktAnfang
		{
			get { return m_ZeitpunktAnfang; }
			set
			{
				// With an equal DateTime the flag stays false and nothing happens; DateTime
				// equality compares ticks only, so the same ticks with a different Kind count as
				// equal and are not stored.
				bool notify=false;
				if (value != m_ZeitpunktAnfang)
				{
					SetModified();
					m_ZeitpunktAnfang = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("ZeitpunktAnfang");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("ZeitpunktAnfang");
					NotifyPropertyChangedFinished("ZeitpunktAnfang");
				}
			}
		}

		protected DateTime m_ZeitpunktEnde;
		/// <summary>
		/// This property gets/sets the attribute ZeitpunktEnde.
		/// </summary>
		[ResultOutput("DateTime")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("SchneeKopf_ZeitpunktEnde", -1, false, true, false, false, false, -1, true)]
		public DateTime ZeitpunktEnde
		{
			get { return m_ZeitpunktEnde; }
			set
			{
				bool notify=false;
				// No order between ZeitpunktAnfang and ZeitpunktEnde is enforced here; each setter
				// checks only its own field.
				if (value != m_ZeitpunktEnde)
				{
					SetModified();
					m_ZeitpunktEnde = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("ZeitpunktEnde");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("ZeitpunktEnde");
					NotifyPropertyChangedFinished("ZeitpunktEnde");
				}
			}
		}

		protected int m_AnzahlParameter;
		/// <summary>
		/// This property gets/sets the attribute AnzahlParameter.
		/// </summary>
		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("SchneeKopf_AnzahlParameter", -1, false, true, false, false, false, -1, true)]
		public int AnzahlParameter
		{
			get { return m_AnzahlParameter; }
			set
			{
				bool notify=false;
				// Example: setting AnzahlParameter from 0 to 5 marks the entity modified and
				// raises the three notifications for "AnzahlParameter"; setting 5 again does
				// nothing.
				if (value != m_AnzahlParameter)
				{
					SetModified();
					m_AnzahlParameter = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("AnzahlParameter");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("AnzahlParameter");
					NotifyPropertyChangedFinished("AnzahlParameter");
				}
			}
		}

		protected byte[] m_IDs;
		/// <summary>
		/// This property gets/sets the attribute IDs.
		/// </summary>
		[ResultOutput("byte[]")]
		[System.ComponentModel.Description("IDs der Parametersätze")]
		[EvdaniaMetaData("SchneeKopf_IDs", -1, false, true, false, false, false, -1, true)]
		public byte[] IDs
		{
			get { return m_IDs; }
			set
			{
				bool notify=false;
				// Arrays compare by reference. Assigning a new array with the same bytes counts as
				// a change, while editing the stored array's elements in place bypasses this
				// setter, so no modification or event follows.
				if (value != m_IDs)
				{
					// SetModified precedes the assignment, and the notifications run after it, so
					// every handler sees the new array.
					SetModified();
					m_IDs = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("IDs");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("IDs");
					NotifyPropertyChangedFinished("IDs");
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
				return "SchneeKopf";
			}
		}
		private void ExecuteDbCommandResult(DbCommand command)
		{
			// Both timestamps pass through EvdaniaDateTimeConverter with the command, while the
			// other values are assigned as they are; IDs is handed over as the stored array
			// reference.
			command.Parameters["@ZeitpunktAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, ZeitpunktAnfang);
			command.Parameters["@ZeitpunktEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, ZeitpunktEnde);
			command.Parameters["@AnzahlParameter"].Value = AnzahlParameter;
			command.Parameters["@IDs"].Value = IDs;
			command.Parameters["@Id"].Value = this.Id;
			// @Original_Id is filled only if the command declares it, and then with the same Id as
			// @Id.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
			command.Parameters["@Original_Id"].Value = this.Id;
			}
			// The row count returned by ExecuteNonQuery is discarded.
			command.ExecuteNonQuery();
		}

		protected override bool ModelOutput
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Empty: for any attribute other than the result-output one, no parameter is set and
		/// nothing runs.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// The type argument is compared exactly, so only ResultOutputAttribute itself selects
			// ExecuteDbCommandResult.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				ExecuteDbCommandResult(command);
			else
				ExecuteDbCommandStamm(command);
		}

		#endregion Database releated methods
	}
}
