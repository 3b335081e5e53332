/*
 * Holds one row of result data with Wasserstand, WasserstandWKZ, WasserstandRelativ, Ereignis,
 * ObenUnten and Kante, and writes it to the result table of the same name. Each setter stores a
 * new value only when it differs from the field. It calls SetModified first, then raises the
 * started, changed and finished notifications in that order, and an equal value changes nothing.
 * ExecuteDbCommand chooses the writer by its type argument. For the result-output attribute,
 * ExecuteDbCommandResult copies all six properties and the Id into the command's parameters and
 * executes it; for any other attribute, the empty ExecuteDbCommandStamm does nothing.
 */
using System;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// This is the implementation of the class LangzeitKantenWasserstandDiagramm.
	/// </summary>
	/// 
	[Serializable]
	[System.ComponentModel.Description("")]
	[ResultOutput("LangzeitKantenWasserstandDiagramm", false)]
	public class LangzeitKantenWasserstandDiagramm : DatabaseEntity
	{
		#region Construction and Finalization

		/// <summary>
		/// This is the constructor of the class
		/// </summary>
		public LangzeitKantenWasserstandDiagramm()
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

		protected double m_Wasserstand;
		/// <summary>
		/// This property gets/sets the attribute Wasserstand.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LangzeitKantenWasserstandDiagramm_Wasserstand", -1, false, true, false, false, false, -1, true)]
		public double Wasserstand
		{
			get { return m_Wasserstand; }
			set
			{
				// notify stays false when the value equals the field, so assigning the same level
				// again raises no event; because doubles compare by value with !=, NaN counts as a
				// change each time, being unequal to itself.
				bool notify=false;
				if (value != m_Wasserstand)
				{
					// SetModified is called before the assignment, and all three notifications
					// follow it, so even handlers of the started notification read the new
					// Wasserstand.
					SetModified();
					m_Wasserstand = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("Wasserstand");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("Wasserstand");
					NotifyPropertyChangedFinished("Wasserstand");
				}
			}
		}

		protected double m_WasserstandWKZ;
		/// <summary>
		/// This property gets/sets the attribute WasserstandWKZ.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LangzeitKantenWasserstandDiagramm_WasserstandWKZ", -1, false, true, false, false, false, -1, true)]
		public double WasserstandWKZ
		{
			get { return m_WasserstandWKZ; }
			set
			{
				bool notify=false;
				if (value != m_WasserstandWKZ)
				{
					SetModified();
					m_WasserstandWKZ = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("WasserstandWKZ");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("WasserstandWKZ");
					NotifyPropertyChangedFinished("WasserstandWKZ");
				}
			}
		}

		protected int m_Ereignis;
		/// <summary>
		/// This property gets/sets the attribute Ereignis.
		/// </summary>
		[ResultOutput("int")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LangzeitKantenWasserstandDiagramm_Ereignis", -1, false, true, false, false, false, -1, true)]
		public int Ereignis
		{
			get { return m_Ereignis; }
			set
			{
				bool notify=false;
				// Example: changing Ereignis from 3 to 4 marks the entity modified and raises
				// started, changed and finished for "Ereignis"; assigning 4 again leaves
				// everything as it is.
				if (value != m_Ereignis)
				{
					SetModified();
					m_Ereignis = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("Ereignis");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("Ereignis");
					NotifyPropertyChangedFinished("Ereignis");
				}
			}
		}

		protected EWasserstandObenUnten m_ObenUnten;
		/// <summary>
		/// This property gets/sets the attribute ObenUnten.
		/// </summary>
		[ResultOutput("EWasserstandObenUnten")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LangzeitKantenWasserstandDiagramm_ObenUnten", -1, false, true, false, false, false, -1, true)]
		public EWasserstandObenUnten ObenUnten
		{
			get { return m_ObenUnten; }
			set
			{
				bool notify=false;
				// Enum values compare by their underlying number, so any cast integer, even one
				// with no named member, is stored and reported like a named one.
				if (value != m_ObenUnten)
				{
					SetModified();
					m_ObenUnten = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("ObenUnten");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("ObenUnten");
					NotifyPropertyChangedFinished("ObenUnten");
				}
			}
		}

		protected string m_Kante;
		/// <summary>
		/// This property gets/sets the attribute Kante.
		/// </summary>
		[ResultOutput(30)]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LangzeitKantenWasserstandDiagramm_Kante", -1, false, true, false, false, false, 30, true)]
		public string Kante
		{
			get { return m_Kante; }
			set
			{
				bool notify=false;
				// String != compares characters, not references; a switch between null and any
				// text counts as a change.
				if (value != m_Kante)
				{
					SetModified();
					m_Kante = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("Kante");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("Kante");
					NotifyPropertyChangedFinished("Kante");
				}
			}
		}

		protected double m_WasserstandRelativ;
		/// <summary>
		/// This property gets/sets the attribute WasserstandRelativ.
		/// </summary>
		[ResultOutput("double")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("LangzeitKantenWasserstandDiagramm_WasserstandRelativ", -1, false, true, false, false, false, -1, true)]
		public double WasserstandRelativ
		{
			get { return m_WasserstandRelativ; }
			set
			{
				bool notify=false;
				if (value != m_WasserstandRelativ)
				{
					SetModified();
					m_WasserstandRelativ = value;
					notify=true;
				}
				if (notify)
					NotifyPropertyChangedStarted("WasserstandRelativ");

				// Raise the property changed event.
				if (notify)
				{
					NotifyPropertyChanged("WasserstandRelativ");
					NotifyPropertyChangedFinished("WasserstandRelativ");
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
				// The table name matches both the class name and the name given in the class-level
				// ResultOutput attribute.
				return "LangzeitKantenWasserstandDiagramm";
			}
		}
		private void ExecuteDbCommandResult(DbCommand command)
		{
			// Every parameter named here must already be on the command. The doubles, Ereignis and
			// Kante are assigned as they are, with no converter step like the one the DateTime
			// values in the other entities go through.
			command.Parameters["@Wasserstand"].Value = Wasserstand;
			command.Parameters["@WasserstandWKZ"].Value = WasserstandWKZ;
			command.Parameters["@Ereignis"].Value = Ereignis;
			// ObenUnten is assigned as the boxed enum value, not converted to its number here.
			command.Parameters["@ObenUnten"].Value = ObenUnten;
			command.Parameters["@Kante"].Value = Kante;
			command.Parameters["@WasserstandRelativ"].Value = WasserstandRelativ;
			command.Parameters["@Id"].Value = this.Id;
			// IndexOf returns -1 when @Original_Id is absent, so commands without it still work;
			// when present, it gets the same Id as @Id.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
			command.Parameters["@Original_Id"].Value = this.Id;
			}
			// The row count from ExecuteNonQuery is not checked, so a statement that affects no
			// row raises nothing here.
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
		/// Empty, so a call for any attribute other than the result-output one leaves the command
		/// untouched and unexecuted.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// typeof equality is exact, so only ResultOutputAttribute itself, not a subclass,
			// selects the result writer.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
				ExecuteDbCommandResult(command);
			else
				ExecuteDbCommandStamm(command);
		}

		#endregion Database releated methods
	}
}
