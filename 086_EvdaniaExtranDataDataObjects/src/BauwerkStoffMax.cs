/*
 * Holds one row of the BauwerkStoffMax result table: two text keys, Stoff and Bauwerk, and seven
 * load values that carry a kg Unit attribute. Each property setter stores a value only when it
 * differs from the current one, marks the entity modified and raises started, changed and finished
 * notifications. Writes go through the public ExecuteDbCommand. A DELETE binds only the Id and
 * then decrements the row count. An INSERT first runs CheckId and increments the count. Every
 * command that is not a DELETE then passes through ExecuteDbCommand<ResultOutputAttribute>, which
 * copies all properties and Id into named parameters and executes the command.
 */
using System;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// DataObject representing the BauwerkStoffMax table
	/// </summary>
	
	[Serializable]
	[System.ComponentModel.Description("")]
	[ResultOutput("BauwerkStoffMax", false)]
	public class BauwerkStoffMax : DatabaseEntity 
	{
		#region Members

	  	protected string m_Stoff;

	  	protected string m_Bauwerk;

	  	/// <summary>
	  	/// All seven doubles start at 0.0, so an INSERT made before they are set writes zeros to
	  	/// the table.
	  	/// </summary>
	  	protected double m_Anfangsfracht;

	  	protected double m_Ueberstaufracht;

	  	protected double m_Restfracht;

	  	protected double m_FrachtBeckenueberlauf;

	  	protected double m_FrachtDrosselabfluss;

	  	protected double m_FrachtKlaerueberlauf;

	  	protected double m_FrachtZulauf;

		#endregion
		
		
		#region Constructors
		/// <summary>
		/// Constructor for the BauwerkStoffMax class
		/// </summary>
		public BauwerkStoffMax()
		{
		}
		#endregion
		
		/// <summary>
		/// Returns a fixed 0, whatever the object's state.
		/// </summary>
		public override int GetHelpId()
		{
			return  0;
		}

		#region Public Properties

		/// <summary>
		/// The 30 in ResultOutput and EvdaniaMetaData is the column length for this text. Longer
		/// values are not trimmed here.
		/// </summary>
		[ResultOutput(30)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("BauwerkStoffMax_Stoff", 			/*TID*/	-1, false, true, false, false, false, 30, true)]
		public string Stoff
		{
			get 
			{
				return m_Stoff;
			}
			set
			{
				// Only a real change counts. Strings compare by value, so assigning a different
				// string instance with the same characters is no change. Going from null to an
				// empty string is a change.
				bool hasChanged = false;
				if (value != m_Stoff)
				{
					// SetModified runs before the field is overwritten, and the notifications run
					// after it, so a listener that reads Stoff sees the new value.
					SetModified();
					m_Stoff = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Stoff");
					NotifyPropertyChanged("Stoff");
					NotifyPropertyChangedFinished("Stoff");
				}
			}
		}

		[ResultOutput(30)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("BauwerkStoffMax_Bauwerk", 			/*TID*/	-1, false, true, false, false, false, 30, true)]
		public string Bauwerk
		{
			get 
			{
				return m_Bauwerk;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_Bauwerk)
				{
					SetModified();
					m_Bauwerk = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Bauwerk");
					NotifyPropertyChanged("Bauwerk");
					NotifyPropertyChangedFinished("Bauwerk");
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("kg", "kg", "")]
		[EvdaniaMetaData("BauwerkStoffMax_Anfangsfracht", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double Anfangsfracht
		{
			get 
			{
				return m_Anfangsfracht;
			}
			set
			{
				bool hasChanged = false;
				// Doubles compare exactly, so 1.0 followed by 1.0000001 is a change. NaN is
				// unequal to itself, so assigning NaN again still marks the row modified and
				// raises all three notifications.
				if (value != m_Anfangsfracht)
				{
					SetModified();
					m_Anfangsfracht = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Anfangsfracht");
					NotifyPropertyChanged("Anfangsfracht");
					NotifyPropertyChangedFinished("Anfangsfracht");
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("kg", "kg", "")]
		[EvdaniaMetaData("BauwerkStoffMax_Ueberstaufracht", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double Ueberstaufracht
		{
			get 
			{
				return m_Ueberstaufracht;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_Ueberstaufracht)
				{
					SetModified();
					m_Ueberstaufracht = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Ueberstaufracht");
					NotifyPropertyChanged("Ueberstaufracht");
					NotifyPropertyChangedFinished("Ueberstaufracht");
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("kg", "kg", "")]
		[EvdaniaMetaData("BauwerkStoffMax_Restfracht", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double Restfracht
		{
			get 
			{
				return m_Restfracht;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_Restfracht)
				{
					SetModified();
					m_Restfracht = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("Restfracht");
					NotifyPropertyChanged("Restfracht");
					NotifyPropertyChangedFinished("Restfracht");
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("kg", "kg", "")]
		[EvdaniaMetaData("BauwerkStoffMax_FrachtBeckenueberlauf", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double FrachtBeckenueberlauf
		{
			get 
			{
				return m_FrachtBeckenueberlauf;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_FrachtBeckenueberlauf)
				{
					SetModified();
					m_FrachtBeckenueberlauf = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("FrachtBeckenueberlauf");
					NotifyPropertyChanged("FrachtBeckenueberlauf");
					NotifyPropertyChangedFinished("FrachtBeckenueberlauf");
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("kg", "kg", "")]
		[EvdaniaMetaData("BauwerkStoffMax_FrachtDrosselabfluss", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double FrachtDrosselabfluss
		{
			get 
			{
				return m_FrachtDrosselabfluss;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_FrachtDrosselabfluss)
				{
					SetModified();
					m_FrachtDrosselabfluss = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("FrachtDrosselabfluss");
					NotifyPropertyChanged("FrachtDrosselabfluss");
					NotifyPropertyChangedFinished("FrachtDrosselabfluss");
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("kg", "kg", "")]
		[EvdaniaMetaData("BauwerkStoffMax_FrachtKlaerueberlauf", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double FrachtKlaerueberlauf
		{
			get 
			{
				return m_FrachtKlaerueberlauf;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_FrachtKlaerueberlauf)
				{
					SetModified();
					m_FrachtKlaerueberlauf = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("FrachtKlaerueberlauf");
					NotifyPropertyChanged("FrachtKlaerueberlauf");
					NotifyPropertyChangedFinished("FrachtKlaerueberlauf");
				}
			}
		}

		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[Unit("kg", "kg", "")]
		[EvdaniaMetaData("BauwerkStoffMax_FrachtZulauf", 			/*TID*/	-1, false, true, false, false, false, -1, true)]
		public double FrachtZulauf
		{
			get 
			{
				return m_FrachtZulauf;
			}
			set
			{
				bool hasChanged = false;
				if (value != m_FrachtZulauf)
				{
					SetModified();
					m_FrachtZulauf = value;
					hasChanged = true;
				}
				if (hasChanged)
				{
					NotifyPropertyChangedStarted("FrachtZulauf");
					NotifyPropertyChanged("FrachtZulauf");
					NotifyPropertyChangedFinished("FrachtZulauf");
				}
			}
		}

		#endregion

		#region DbCommand Methods

		// ************************************************************
		// Methods for Result Output DataObject
		// ************************************************************

		protected override bool ResultOutput => true;

	    /// <summary>
	    /// Same name as the class-level ResultOutput attribute. The row-count calls further down
	    /// use the upper-case BAUWERKSTOFFMAX instead.
	    /// </summary>
	    protected override string ResultTable => "BauwerkStoffMax";

	    private void ExecuteDbCommandResult(DbCommand command)
		{
		    command.Parameters["@Stoff"].Value = Stoff;
		    command.Parameters["@Bauwerk"].Value = Bauwerk;
		    command.Parameters["@Anfangsfracht"].Value = Anfangsfracht;
		    command.Parameters["@Ueberstaufracht"].Value = Ueberstaufracht;
		    command.Parameters["@Restfracht"].Value = Restfracht;
		    command.Parameters["@FrachtBeckenueberlauf"].Value = FrachtBeckenueberlauf;
		    command.Parameters["@FrachtDrosselabfluss"].Value = FrachtDrosselabfluss;
		    command.Parameters["@FrachtKlaerueberlauf"].Value = FrachtKlaerueberlauf;
		    command.Parameters["@FrachtZulauf"].Value = FrachtZulauf;
		    command.Parameters["@Id"].Value = Id;
			// When the command has @Original_Id, it receives the same Id as @Id, so both
			// parameters carry the object's current key.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
                    command.Parameters["@Original_Id"].Value = Id;
			}
		    command.ExecuteNonQuery();
		}

		#region Model output not implemented into Dataobject

		/// <summary>
		/// Model output is switched off. The Stamm handler below is empty, so a command routed to
		/// it is never executed.
		/// </summary>
		protected override bool ModelOutput => false;

	    private void ExecuteDbCommandStamm(DbCommand command)
		{
		}

		#endregion

		/// <summary>
		/// Chooses the path from the type argument alone. With ResultOutputAttribute the command is
		/// bound and executed; with any other type it reaches the empty Stamm handler and does not
		/// run.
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
		
		/// <summary>
		/// Execution of a DbCommand with run counter correction (-1 for DELETE and +1 for INSERT).
		/// </summary>
		/// <param name ="command">Command to execute.</param>
		public void ExecuteDbCommand(DbCommand command)
		{
			// StartsWith is case-sensitive and does not skip whitespace. Text beginning with
			// lower-case delete, or with a leading space, takes the else branch and is bound like
			// an INSERT or UPDATE.
			if (command.CommandText.StartsWith("DELETE"))
			{
				// A DELETE binds only the key. @Id is set when the text mentions it, and
				// @Original_Id when that parameter exists; no other property is copied.
				if (command.CommandText.Contains("@Id"))
				{
					command.Parameters["@Id"].Value = Id;
				}
				if (command.Parameters.IndexOf("@Original_Id") >= 0)
				{
					command.Parameters["@Original_Id"].Value = Id;
				}
				command.ExecuteNonQuery();
				// The count drops only after ExecuteNonQuery returns, so a DELETE that throws
				// leaves it unchanged. The number of affected rows is ignored, so a DELETE that
				// matched nothing still decrements the count.
				DoDecrementRowCount("BAUWERKSTOFFMAX");
			}
			else
			{
				// For an INSERT, CheckId and the increment both run before the command executes,
				// so an insert that then throws has already raised the count by one. Other
				// commands, such as an UPDATE, skip both steps.
				if (command.CommandText.StartsWith("INSERT"))
				{
					CheckId();
					DoIncrementRowCount("BAUWERKSTOFFMAX");
				}
				// Every command other than a DELETE takes the result-output path with all
				// parameters bound.
				ExecuteDbCommand<ResultOutputAttribute>(command);
			}
		}
		#endregion
	}
}
