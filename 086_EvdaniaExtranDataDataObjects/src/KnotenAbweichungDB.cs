/*
 * Holds one row of the KnotenAbweichungDB result table: the text key Knoten plus NashSutcliffe and
 * R2 stored as strings. Setters act only on a real change. They mark the entity modified, then
 * raise started, changed and finished notifications in that order. The generic ExecuteDbCommand
 * binds the three values and Id, then executes the command, but only when called with
 * ResultOutputAttribute.
 */
using System;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// DataObject representing the KnotenAbweichungDB table
	/// </summary>
	
	[Serializable]
	[System.ComponentModel.Description("")]
	[ResultOutput("KnotenAbweichungDB", false)]
	public class KnotenAbweichungDB : DatabaseEntity 
	{
		#region Members

	  	/// <summary>
	  	/// Key text declared with a 30-character column. The two metrics are text declared with
	  	/// 200.
	  	/// </summary>
	  	protected string m_Knoten;

	  	protected string m_NashSutcliffe;

	  	protected string m_R2;

		#endregion
		
		
		#region Constructors
		/// <summary>
		/// Constructor for the KnotenAbweichungDB class
		/// </summary>
		public KnotenAbweichungDB()
		{
		}
		#endregion
		
		public override int GetHelpId()
		{
			return  0;
		}

		#region Public Properties

		[ResultOutput(30)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("KnotenAbweichungDB_Knoten", 			/*TID*/	-1, false, true, false, false, false, 30, true)]
		public string Knoten
		{
			get 
			{
				return m_Knoten;
			}
			set
			{
				// Setting the value already held does nothing. Strings compare by value, so an
				// equal string from another source raises no events.
				bool hasChanged = false;
				if (value != m_Knoten)
				{
					SetModified();
					m_Knoten = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Knoten");
					NotifyPropertyChanged("Knoten");
					NotifyPropertyChangedFinished("Knoten");
				}
			}
		}

		[ResultOutput(200)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("KnotenAbweichungDB_NashSutcliffe", 			/*TID*/	-1, false, true, false, false, false, 200, true)]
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
		[EvdaniaMetaData("KnotenAbweichungDB_R2", 			/*TID*/	-1, false, true, false, false, false, 200, true)]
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

		#endregion

		#region DbCommand Methods

		// ************************************************************
		// Methods for Result Output DataObject
		// ************************************************************

		protected override bool ResultOutput => true;

	    protected override string ResultTable => "KnotenAbweichungDB";

	    private void ExecuteDbCommandResult(DbCommand command)
		{
		    command.Parameters["@Knoten"].Value = Knoten;
		    command.Parameters["@NashSutcliffe"].Value = NashSutcliffe;
		    command.Parameters["@R2"].Value = R2;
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
		/// Any type argument other than ResultOutputAttribute lands in the empty Stamm method, so
		/// the command never executes on that path.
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
