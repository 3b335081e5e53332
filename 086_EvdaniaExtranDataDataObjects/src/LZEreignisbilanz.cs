/*
 * Holds one row of the LZEreignisbilanz result table. It is keyed by the text Kante and holds two
 * integer counts, a duration in minutes and a volume in cbm. Each setter compares against the
 * stored value. On a change it marks the entity modified and raises started, changed and finished
 * notifications. The generic ExecuteDbCommand with ResultOutputAttribute writes all five values
 * plus Id to named parameters and executes. Any other type argument goes to an empty handler.
 */
using System;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// DataObject representing the LZEreignisbilanz table
	/// </summary>
	
	[Serializable]
	[System.ComponentModel.Description("")]
	[ResultOutput("LZEreignisbilanz", false)]
	public class LZEreignisbilanz : DatabaseEntity 
	{
		#region Members

	  	/// <summary>
	  	/// Key text declared with a 30-character column.
	  	/// </summary>
	  	protected string m_Kante;

	  	/// <summary>
	  	/// Kalendertage and Ereignisse are ints that start at 0. Their metadata length is -1,
	  	/// unlike the 30 used for the text key.
	  	/// </summary>
	  	protected int m_Kalendertage;

	  	protected int m_Ereignisse;

	  	protected double m_Dauer;

	  	protected double m_Volumen;

		#endregion
		
		
		#region Constructors
		/// <summary>
		/// Constructor for the LZEreignisbilanz class
		/// </summary>
		public LZEreignisbilanz()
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
		[EvdaniaMetaData("LZEreignisbilanz_Kante", 			/*TID*/	-1, false, true, false, false, false, 30, true)]
		public string Kante
		{
			get 
			{
				return m_Kante;
			}
			set
			{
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

		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LZEreignisbilanz_Kalendertage", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public int Kalendertage
		{
			get 
			{
				return m_Kalendertage;
			}
			set
			{
				bool hasChanged = false;
				// Integer comparison is exact, so setting 0 on a new object is no change: it stays
				// unmodified and no events fire.
				if (value != m_Kalendertage)
				{
					SetModified();
					m_Kalendertage = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Kalendertage");
					NotifyPropertyChanged("Kalendertage");
					NotifyPropertyChangedFinished("Kalendertage");
				}
			}
		}

		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LZEreignisbilanz_Ereignisse", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public int Ereignisse
		{
			get 
			{
				return m_Ereignisse;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_Ereignisse)
				{
					SetModified();
					m_Ereignisse = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Ereignisse");
					NotifyPropertyChanged("Ereignisse");
					NotifyPropertyChangedFinished("Ereignisse");
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("min", "min", "")]
		[EvdaniaMetaData("LZEreignisbilanz_Dauer", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double Dauer
		{
			get 
			{
				return m_Dauer;
			}
			set
			{
				bool hasChanged = false;
				// Setting Dauer to 0.0 on a new object is no change, because the field already
				// holds 0.0. NaN never equals itself, so assigning NaN always counts as a change.
				if (value != m_Dauer)
				{
					SetModified();
					m_Dauer = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Dauer");
					NotifyPropertyChanged("Dauer");
					NotifyPropertyChangedFinished("Dauer");
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("cbm", "cbm", "")]
		[EvdaniaMetaData("LZEreignisbilanz_Volumen", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double Volumen
		{
			get 
			{
				return m_Volumen;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_Volumen)
				{
					SetModified();
					m_Volumen = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Volumen");
					NotifyPropertyChanged("Volumen");
					NotifyPropertyChangedFinished("Volumen");
				}
			}
		}

		#endregion

		#region DbCommand Methods

		// ************************************************************
		// Methods for Result Output DataObject
		// ************************************************************

		protected override bool ResultOutput => true;

	    protected override string ResultTable => "LZEreignisbilanz";

	    private void ExecuteDbCommandResult(DbCommand command)
		{
		    command.Parameters["@Kante"].Value = Kante;
		    command.Parameters["@Kalendertage"].Value = Kalendertage;
		    command.Parameters["@Ereignisse"].Value = Ereignisse;
		    command.Parameters["@Dauer"].Value = Dauer;
		    command.Parameters["@Volumen"].Value = Volumen;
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
		/// Result output is the only path that runs the command. The Stamm branch is empty because
		/// ModelOutput is false.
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
