/*
 * Holds the computed values for one result row of the "KanteMaxZebev" table and writes them to the
 * database. Each property setter compares the new value with its stored field. Only on a real
 * change does it mark the entity modified, store the value and raise the started, changed and
 * finished notifications. When the base class calls ExecuteDbCommand with ResultOutputAttribute as
 * the type argument, every property plus Id is copied into the command's named parameters and the
 * command is executed once. Any other type argument reaches an empty method, so the command is
 * neither filled nor run.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;


namespace Evdania.Extran.Data.DataObjects
{
[ResultOutput("KanteMaxZebev", true)]
	[Serializable()]
	[Description("")]
	public class KanteMaxZebev
		: DatabaseEntity
	{
	/// <summary>
	/// Public reference to a KanteDO. It is not written to any command parameter below and has no
	/// change tracking.
	/// </summary>
	public KanteDO KanteRef;

	

	#region Member Variables

	/// <summary>
	/// Backing fields for the properties below. A derived class that writes them directly bypasses
	/// the change check, SetModified and the notifications that the setters perform.
	/// </summary>
	protected double m_PsiS;
protected int m_ReihenfolgeNr;
protected string m_Kante;
protected double m_Laenge;
protected double m_HydraulischerRadius;
protected double m_BerechneteHoehe;
protected double m_BerechneteBreite;
protected double m_QRegen;
protected double m_QRegenSumme;
protected double m_Fliesszeit;
protected double m_Zeitbeiwert;
protected double m_QSchmutz;
protected double m_QSchmutzSumme;
protected double m_QAbfluss;
protected double m_FliesszeitSumme;
protected double m_Auslastung;
protected double m_Geschwindigkeit;
protected double m_Hoehe;

	#endregion Member Variables

/// <summary>
/// Returns a fixed id of 0 for every instance.
/// </summary>
public override int GetHelpId()
{
	return 0;
}





	

	#region Public Methods and Operators

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_PsiS", -1, false, true, false, false, false, -1, true)]
	public double PsiS
	{
		get
		{
            return m_PsiS;
		}
		set
		{
			// Same setter pattern in every property: both notify blocks run only when the value
			// differed. SetModified and the field assignment happen before
			// NotifyPropertyChangedStarted, so even "started" handlers already read the new value.
			bool notify = false;
			// Uses exact double comparison. Assigning 2.5 over a stored 2.5 does nothing. Because
			// NaN never equals itself, assigning NaN over a stored NaN marks the entity modified
			// and fires all three notifications again.
			if (value != m_PsiS)
			{
				this.SetModified();
				m_PsiS = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("PsiS");
			}
			if(notify)
			{
				NotifyPropertyChanged("PsiS");
				NotifyPropertyChangedFinished("PsiS");
			}
		}
	}

	
[ResultOutput("int")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_ReihenfolgeNr", -1, false, true, false, false, false, -1, true)]
	public int ReihenfolgeNr
	{
		get
		{
            return m_ReihenfolgeNr;
		}
		set
		{
			bool notify = false;
			// An int compares exactly: setting 3 when 3 is stored raises nothing and leaves the
			// modified state untouched.
			if (value != m_ReihenfolgeNr)
			{
				this.SetModified();
				m_ReihenfolgeNr = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("ReihenfolgeNr");
			}
			if(notify)
			{
				NotifyPropertyChanged("ReihenfolgeNr");
				NotifyPropertyChangedFinished("ReihenfolgeNr");
			}
		}
	}

	
[ResultOutput(30)]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_Kante", -1, false, true, false, false, false, 30, true)]
	public string Kante
	{
		get
		{
            return m_Kante;
		}
		set
		{
			bool notify = false;
			// String != compares content, not reference, so an equal copy raises nothing. Changing
			// null to "" or "" to null does count as a change.
			if (value != m_Kante)
			{
				this.SetModified();
				m_Kante = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("Kante");
			}
			if(notify)
			{
				NotifyPropertyChanged("Kante");
				NotifyPropertyChangedFinished("Kante");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("Aufsummierte Länge oberhalb")]
	[EvdaniaMetaData("KanteMaxZebev_Laenge", -1, false, true, false, false, false, -1, true)]
	public double Laenge
	{
		get
		{
            return m_Laenge;
		}
		set
		{
			bool notify = false;
			if (value != m_Laenge)
			{
				this.SetModified();
				m_Laenge = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("Laenge");
			}
			if(notify)
			{
				NotifyPropertyChanged("Laenge");
				NotifyPropertyChangedFinished("Laenge");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_HydraulischerRadius", -1, false, true, false, false, false, -1, true)]
	public double HydraulischerRadius
	{
		get
		{
            return m_HydraulischerRadius;
		}
		set
		{
			bool notify = false;
			if (value != m_HydraulischerRadius)
			{
				this.SetModified();
				m_HydraulischerRadius = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("HydraulischerRadius");
			}
			if(notify)
			{
				NotifyPropertyChanged("HydraulischerRadius");
				NotifyPropertyChangedFinished("HydraulischerRadius");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_BerechneteHoehe", -1, false, true, false, false, false, -1, true)]
	public double BerechneteHoehe
	{
		get
		{
            return m_BerechneteHoehe;
		}
		set
		{
			bool notify = false;
			if (value != m_BerechneteHoehe)
			{
				this.SetModified();
				m_BerechneteHoehe = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("BerechneteHoehe");
			}
			if(notify)
			{
				NotifyPropertyChanged("BerechneteHoehe");
				NotifyPropertyChangedFinished("BerechneteHoehe");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_BerechneteBreite", -1, false, true, false, false, false, -1, true)]
	public double BerechneteBreite
	{
		get
		{
            return m_BerechneteBreite;
		}
		set
		{
			bool notify = false;
			if (value != m_BerechneteBreite)
			{
				this.SetModified();
				m_BerechneteBreite = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("BerechneteBreite");
			}
			if(notify)
			{
				NotifyPropertyChanged("BerechneteBreite");
				NotifyPropertyChangedFinished("BerechneteBreite");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_QRegen", -1, false, true, false, false, false, -1, true)]
	public double QRegen
	{
		get
		{
            return m_QRegen;
		}
		set
		{
			bool notify = false;
			if (value != m_QRegen)
			{
				this.SetModified();
				m_QRegen = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("QRegen");
			}
			if(notify)
			{
				NotifyPropertyChanged("QRegen");
				NotifyPropertyChangedFinished("QRegen");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_QRegenSumme", -1, false, true, false, false, false, -1, true)]
	public double QRegenSumme
	{
		get
		{
            return m_QRegenSumme;
		}
		set
		{
			bool notify = false;
			if (value != m_QRegenSumme)
			{
				this.SetModified();
				m_QRegenSumme = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("QRegenSumme");
			}
			if(notify)
			{
				NotifyPropertyChanged("QRegenSumme");
				NotifyPropertyChangedFinished("QRegenSumme");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_Fliesszeit", -1, false, true, false, false, false, -1, true)]
	public double Fliesszeit
	{
		get
		{
            return m_Fliesszeit;
		}
		set
		{
			bool notify = false;
			if (value != m_Fliesszeit)
			{
				this.SetModified();
				m_Fliesszeit = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("Fliesszeit");
			}
			if(notify)
			{
				NotifyPropertyChanged("Fliesszeit");
				NotifyPropertyChangedFinished("Fliesszeit");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_Zeitbeiwert", -1, false, true, false, false, false, -1, true)]
	public double Zeitbeiwert
	{
		get
		{
            return m_Zeitbeiwert;
		}
		set
		{
			bool notify = false;
			if (value != m_Zeitbeiwert)
			{
				this.SetModified();
				m_Zeitbeiwert = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("Zeitbeiwert");
			}
			if(notify)
			{
				NotifyPropertyChanged("Zeitbeiwert");
				NotifyPropertyChangedFinished("Zeitbeiwert");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_QSchmutz", -1, false, true, false, false, false, -1, true)]
	public double QSchmutz
	{
		get
		{
            return m_QSchmutz;
		}
		set
		{
			bool notify = false;
			if (value != m_QSchmutz)
			{
				this.SetModified();
				m_QSchmutz = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("QSchmutz");
			}
			if(notify)
			{
				NotifyPropertyChanged("QSchmutz");
				NotifyPropertyChangedFinished("QSchmutz");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_QSchmutzSumme", -1, false, true, false, false, false, -1, true)]
	public double QSchmutzSumme
	{
		get
		{
            return m_QSchmutzSumme;
		}
		set
		{
			bool notify = false;
			if (value != m_QSchmutzSumme)
			{
				this.SetModified();
				m_QSchmutzSumme = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("QSchmutzSumme");
			}
			if(notify)
			{
				NotifyPropertyChanged("QSchmutzSumme");
				NotifyPropertyChangedFinished("QSchmutzSumme");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_QAbfluss", -1, false, true, false, false, false, -1, true)]
	public double QAbfluss
	{
		get
		{
            return m_QAbfluss;
		}
		set
		{
			bool notify = false;
			if (value != m_QAbfluss)
			{
				this.SetModified();
				m_QAbfluss = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("QAbfluss");
			}
			if(notify)
			{
				NotifyPropertyChanged("QAbfluss");
				NotifyPropertyChangedFinished("QAbfluss");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_FliesszeitSumme", -1, false, true, false, false, false, -1, true)]
	public double FliesszeitSumme
	{
		get
		{
            return m_FliesszeitSumme;
		}
		set
		{
			bool notify = false;
			if (value != m_FliesszeitSumme)
			{
				this.SetModified();
				m_FliesszeitSumme = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("FliesszeitSumme");
			}
			if(notify)
			{
				NotifyPropertyChanged("FliesszeitSumme");
				NotifyPropertyChangedFinished("FliesszeitSumme");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_Auslastung", -1, false, true, false, false, false, -1, true)]
	public double Auslastung
	{
		get
		{
            return m_Auslastung;
		}
		set
		{
			bool notify = false;
			if (value != m_Auslastung)
			{
				this.SetModified();
				m_Auslastung = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("Auslastung");
			}
			if(notify)
			{
				NotifyPropertyChanged("Auslastung");
				NotifyPropertyChangedFinished("Auslastung");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_Geschwindigkeit", -1, false, true, false, false, false, -1, true)]
	public double Geschwindigkeit
	{
		get
		{
            return m_Geschwindigkeit;
		}
		set
		{
			bool notify = false;
			if (value != m_Geschwindigkeit)
			{
				this.SetModified();
				m_Geschwindigkeit = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("Geschwindigkeit");
			}
			if(notify)
			{
				NotifyPropertyChanged("Geschwindigkeit");
				NotifyPropertyChangedFinished("Geschwindigkeit");
			}
		}
	}

	
[ResultOutput("double")]
	[Description("")]
	[EvdaniaMetaData("KanteMaxZebev_Hoehe", -1, false, true, false, false, false, -1, true)]
	public double Hoehe
	{
		get
		{
            return m_Hoehe;
		}
		set
		{
			bool notify = false;
			if (value != m_Hoehe)
			{
				this.SetModified();
				m_Hoehe = value;
				notify = true;
			}
			if(notify)
			{
				NotifyPropertyChangedStarted("Hoehe");
			}
			if(notify)
			{
				NotifyPropertyChanged("Hoehe");
				NotifyPropertyChangedFinished("Hoehe");
			}
		}
	}

	#endregion

	#region Protected

	#region DatabaseEntity

	/// <summary>
	/// True here, together with ResultTable, marks this entity as one that the result path writes.
	/// </summary>
	protected override bool ResultOutput
	{
		get { return true;}
	}

	
	
	/// <summary>
	/// Same name as the first argument of the class-level ResultOutput attribute.
	/// </summary>
	protected override string ResultTable
	{
		get
		{
			return "KanteMaxZebev";
		}
	}

	private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
	{
		// Parameters are set by name, so their order here does not have to match the order in the
		// command text.
		command.Parameters["@PsiS"].Value = this.PsiS ;
		command.Parameters["@ReihenfolgeNr"].Value = this.ReihenfolgeNr ;
		// Kante is assigned as it stands, including when it is null.
		command.Parameters["@Kante"].Value = this.Kante ;
		command.Parameters["@Laenge"].Value = this.Laenge ;
		command.Parameters["@HydraulischerRadius"].Value = this.HydraulischerRadius ;
		command.Parameters["@BerechneteHoehe"].Value = this.BerechneteHoehe ;
		command.Parameters["@BerechneteBreite"].Value = this.BerechneteBreite ;
		command.Parameters["@QRegen"].Value = this.QRegen ;
		command.Parameters["@QRegenSumme"].Value = this.QRegenSumme ;
		command.Parameters["@Fliesszeit"].Value = this.Fliesszeit ;
		command.Parameters["@Zeitbeiwert"].Value = this.Zeitbeiwert ;
		command.Parameters["@QSchmutz"].Value = this.QSchmutz ;
		command.Parameters["@QSchmutzSumme"].Value = this.QSchmutzSumme ;
		command.Parameters["@QAbfluss"].Value = this.QAbfluss ;
		command.Parameters["@FliesszeitSumme"].Value = this.FliesszeitSumme ;
		command.Parameters["@Auslastung"].Value = this.Auslastung ;
		command.Parameters["@Geschwindigkeit"].Value = this.Geschwindigkeit ;
		command.Parameters["@Hoehe"].Value = this.Hoehe ;
		// Id comes from DatabaseEntity and is written like the computed values.
		command.Parameters["@Id"].Value = this.Id;
		// Commands without an @Original_Id parameter skip this step instead of failing on the
		// lookup. When the parameter exists, it receives the same Id as @Id.
		if (command.Parameters.IndexOf("@Original_Id") >= 0)
		{
			command.Parameters["@Original_Id"].Value = this.Id;
		}
		// The affected-row count that ExecuteNonQuery returns is discarded, so a statement
		// matching no row goes unnoticed here.
		command.ExecuteNonQuery();
	}

	/// <summary>
	/// False here, unlike ResultOutput, so this entity takes no part in model output.
	/// </summary>
	protected override bool ModelOutput
	{
		get { return false;}
	}
	
	/// <summary>
	/// Empty: for any type argument other than ResultOutputAttribute, the command passed in is left
	/// untouched and never executed.
	/// </summary>
	private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
	{
	}

	protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
	{
		// Compares the exact type, so a subclass of ResultOutputAttribute passed as the type
		// argument takes the empty branch. For example,
		// ExecuteDbCommand<ResultOutputAttribute>(cmd) fills and runs cmd; any other type argument
		// does neither.
		if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
		{
			this.ExecuteDbCommandResult(command);
		}
		else
		{
			this.ExecuteDbCommandStamm(command);
		}
	}

	#endregion DatabaseEntity

	#endregion Protected
	}
}
