/*
 * Holds one row of the LangzeitSpeicherDiagramm result table: an integer Ereignis, the text key
 * Knoten and the two doubles Volumen and VolumenWKZ. Setters store only real changes, mark the
 * entity modified and raise started, changed and finished notifications. When called with
 * ResultOutputAttribute, the generic ExecuteDbCommand binds the four values and Id to named
 * parameters and executes the command. Any other type argument reaches an empty handler.
 */
using System;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// DataObject representing the LangzeitSpeicherDiagramm table
	/// </summary>
	
	[Serializable]
	[System.ComponentModel.Description("")]
	[ResultOutput("LangzeitSpeicherDiagramm", false)]
	public class LangzeitSpeicherDiagramm : DatabaseEntity 
	{
		#region Members

	  	/// <summary>
	  	/// Ereignis is an int and starts at 0. Its metadata length is -1.
	  	/// </summary>
	  	protected int m_Ereignis;

	  	protected string m_Knoten;

	  	/// <summary>
	  	/// Volumen and VolumenWKZ are doubles without a Unit attribute, unlike Volumen in
	  	/// LZEreignisbilanz, which is marked cbm.
	  	/// </summary>
	  	protected double m_Volumen;

	  	protected double m_VolumenWKZ;

		#endregion
		
		
		#region Constructors
		/// <summary>
		/// Constructor for the LangzeitSpeicherDiagramm class
		/// </summary>
		public LangzeitSpeicherDiagramm()
		{
		}
		#endregion
		
		public override int GetHelpId()
		{
			return  0;
		}

		#region Public Properties

		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LangzeitSpeicherDiagramm_Ereignis", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public int Ereignis
		{
			get 
			{
				return m_Ereignis;
			}
			set
			{
				bool hasChanged = false;
				// Setting 0 on a new object matches the default and triggers nothing. Any other
				// value marks the object modified before it is stored.
				if (value != m_Ereignis)
				{
					SetModified();
					m_Ereignis = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Ereignis");
					NotifyPropertyChanged("Ereignis");
					NotifyPropertyChangedFinished("Ereignis");
				}
			}
		}

		[ResultOutput(30)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LangzeitSpeicherDiagramm_Knoten", 			/*TID*/	-1, false, true, false, false, false, 30, true)]
		public string Knoten
		{
			get 
			{
				return m_Knoten;
			}
			set
			{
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

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LangzeitSpeicherDiagramm_Volumen", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double Volumen
		{
			get 
			{
				return m_Volumen;
			}
			set
			{
				bool hasChanged = false;
				// For doubles the comparison is exact, and NaN is never equal to itself. Assigning
				// NaN therefore marks the row modified every time.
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

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LangzeitSpeicherDiagramm_VolumenWKZ", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double VolumenWKZ
		{
			get 
			{
				return m_VolumenWKZ;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_VolumenWKZ)
				{
					SetModified();
					m_VolumenWKZ = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("VolumenWKZ");
					NotifyPropertyChanged("VolumenWKZ");
					NotifyPropertyChangedFinished("VolumenWKZ");
				}
			}
		}

		#endregion

		#region DbCommand Methods

		// ************************************************************
		// Methods for Result Output DataObject
		// ************************************************************

		protected override bool ResultOutput => true;

	    protected override string ResultTable => "LangzeitSpeicherDiagramm";

	    private void ExecuteDbCommandResult(DbCommand command)
		{
		    command.Parameters["@Ereignis"].Value = Ereignis;
		    command.Parameters["@Knoten"].Value = Knoten;
		    command.Parameters["@Volumen"].Value = Volumen;
		    command.Parameters["@VolumenWKZ"].Value = VolumenWKZ;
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
		/// The command executes only for ResultOutputAttribute. Any other type argument falls to
		/// the empty Stamm method, and the command is silently skipped.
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
