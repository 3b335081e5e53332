/*
 * Holds one row of the KanteAbweichungDB result table. It is keyed by the text Kante and keeps
 * NashSutcliffe, R2 and Volumendifferenz as strings rather than numbers. Each setter stores a
 * value only when it changes, marks the entity modified and raises started, changed and finished
 * notifications for that property. When the generic ExecuteDbCommand is called with
 * ResultOutputAttribute, it binds the four values plus Id to named parameters and executes the
 * command. With any other type argument it reaches an empty handler and nothing runs.
 */
using System;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// DataObject representing the KanteAbweichungDB table
	/// </summary>
	
	[Serializable]
	[System.ComponentModel.Description("")]
	[ResultOutput("KanteAbweichungDB", false)]
	public class KanteAbweichungDB : DatabaseEntity 
	{
		#region Members

	  	/// <summary>
	  	/// Key text declared with a 30-character column. The three value fields below are declared
	  	/// with 200.
	  	/// </summary>
	  	protected string m_Kante;

	  	/// <summary>
	  	/// The metric is kept as text, so its number format is whatever the caller supplies. It
	  	/// stays null until set.
	  	/// </summary>
	  	protected string m_NashSutcliffe;

	  	protected string m_R2;

	  	protected string m_Volumendifferenz;

		#endregion
		
		
		#region Constructors
		/// <summary>
		/// Constructor for the KanteAbweichungDB class
		/// </summary>
		public KanteAbweichungDB()
		{
		}
		#endregion
		
		/// <summary>
		/// Returns a fixed 0.
		/// </summary>
		public override int GetHelpId()
		{
			return  0;
		}

		#region Public Properties

		[ResultOutput(30)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("KanteAbweichungDB_Kante", 			/*TID*/	-1, false, true, false, false, false, 30, true)]
		public string Kante
		{
			get 
			{
				return m_Kante;
			}
			set
			{
				// Assigning the current value, including null over null, leaves the object
				// unmodified and raises nothing. Changing null to an empty string counts as a
				// change.
				bool hasChanged = false;
				if (value != m_Kante)
				{
					SetModified();
					m_Kante = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Kante");
					NotifyPropertyChanged("Kante");
					NotifyPropertyChangedFinished("Kante");
				}
			}
		}

		[ResultOutput(200)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("KanteAbweichungDB_NashSutcliffe", 			/*TID*/	-1, false, true, false, false, false, 200, true)]
		public string NashSutcliffe
		{
			get 
			{
				return m_NashSutcliffe;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_NashSutcliffe)
				{
					SetModified();
					m_NashSutcliffe = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("NashSutcliffe");
					NotifyPropertyChanged("NashSutcliffe");
					NotifyPropertyChangedFinished("NashSutcliffe");
				}
			}
		}

		[ResultOutput(200)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("KanteAbweichungDB_R2", 			/*TID*/	-1, false, true, false, false, false, 200, true)]
		public string R2
		{
			get 
			{
				return m_R2;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_R2)
				{
					SetModified();
					m_R2 = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("R2");
					NotifyPropertyChanged("R2");
					NotifyPropertyChangedFinished("R2");
				}
			}
		}

		[ResultOutput(200)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("KanteAbweichungDB_Volumendifferenz", 			/*TID*/	-1, false, true, false, false, false, 200, true)]
		public string Volumendifferenz
		{
			get 
			{
				return m_Volumendifferenz;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_Volumendifferenz)
				{
					SetModified();
					m_Volumendifferenz = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Volumendifferenz");
					NotifyPropertyChanged("Volumendifferenz");
					NotifyPropertyChangedFinished("Volumendifferenz");
				}
			}
		}

		#endregion

		#region DbCommand Methods

		// ************************************************************
		// Methods for Result Output DataObject
		// ************************************************************

		protected override bool ResultOutput => true;

	    protected override string ResultTable => "KanteAbweichungDB";

	    private void ExecuteDbCommandResult(DbCommand command)
		{
		    command.Parameters["@Kante"].Value = Kante;
		    command.Parameters["@NashSutcliffe"].Value = NashSutcliffe;
		    command.Parameters["@R2"].Value = R2;
		    command.Parameters["@Volumendifferenz"].Value = Volumendifferenz;
		    command.Parameters["@Id"].Value = Id;
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
                    command.Parameters["@Original_Id"].Value = Id;
			}
		    command.ExecuteNonQuery();
		}

		#region Model output not implemented into Dataobject

		protected override bool ModelOutput => false;

	    private void ExecuteDbCommandStamm(DbCommand command)
		{
		}

		#endregion

		/// <summary>
		/// Only ResultOutputAttribute leads to execution. Since ModelOutput is false, the Stamm
		/// path is an empty method and the command is not run.
		/// </summary>
		protected override void ExecuteDbCommand <DBAttributeTyp>(DbCommand command)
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
		

		#endregion
	}
}
