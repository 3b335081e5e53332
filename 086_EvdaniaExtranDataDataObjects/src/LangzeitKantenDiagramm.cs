/*
 * Holds one row of the result table LangzeitKantenDiagramm, with an edge identifier string, two
 * double flow values and an integer event number, and writes that row through a database command.
 * Each property setter returns early on an unchanged value. Otherwise it marks the entity
 * modified, stores the value and raises the started, changed and finished notifications in that
 * order. ExecuteDbCommand picks the write path from its generic type argument. Only
 * ResultOutputAttribute leads to parameters being filled and the command being executed.
 */
using System.Data.Common;
using Evdania.Extran.Database;
using System;
using System.ComponentModel;


namespace Evdania.Extran.Data.DataObjects
	{
	/// <summary>
	/// Diagrammobjekt f체r Kantenl채ngsschnitt eines Langzeitszenarios
	/// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutput("LangzeitKantenDiagramm", false)]
    public class LangzeitKantenDiagramm : Evdania.Business.Framework.DatabaseEntity
	{
		#region Konstruktoren

        public LangzeitKantenDiagramm()
			{
			}
		#endregion



		#region Hilfe

        /// <summary>
        /// Always returns 0; no separate help entry is chosen per instance.
        /// </summary>
        public override int GetHelpId()
			{
			return 0;
			}
		#endregion



		#region Attribute
		#region private Felder

        protected string m_Kante;

        protected double m_Durchfluss;

        protected double m_DurchflussWKZ;

        protected int m_Ereignis;
		#endregion

        [ResultOutput(30)]
		[Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("LangzeitKantenDiagramm_Kante"
			,-1, false, true, false, false, false, 30, true)]
		public string Kante
			{
			get
				{
				return m_Kante;
				}
			set
				{
				// An equal value returns here, so reassigning the same edge neither marks the
				// entity modified nor raises notifications; two nulls also compare equal.
				if (value == m_Kante)
					{
					return;
					}
				// The modified mark is set before the field changes, and all three notifications
				// come after it, so listeners already read the new value.
				SetModified();
				m_Kante = value;
                NotifyPropertyChangedStarted("Kante");
                NotifyPropertyChanged("Kante");
                NotifyPropertyChangedFinished("Kante");
				}
			}

        [ResultOutput("double")]
		[Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("LangzeitKantenDiagramm_Durchfluss"
			)]
		public double Durchfluss
			{
			get
				{
				return m_Durchfluss;
				}
			set
				{
				// Plain double equality: assigning 5.0 over a stored 5.0 does nothing, but NaN
				// never equals itself, so assigning NaN always counts as a change.
				if (value == m_Durchfluss)
					{
					return;
					}
				SetModified();
				m_Durchfluss = value;
                NotifyPropertyChangedStarted("Durchfluss");
                NotifyPropertyChanged("Durchfluss");
                NotifyPropertyChangedFinished("Durchfluss");
				}
			}

        [ResultOutput("double")]
		[Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("LangzeitKantenDiagramm_DurchflussWKZ"
			)]
		public double DurchflussWKZ
			{
			get
				{
				return m_DurchflussWKZ;
				}
			set
				{
				if (value == m_DurchflussWKZ)
					{
					return;
					}
				SetModified();
				m_DurchflussWKZ = value;
                NotifyPropertyChangedStarted("DurchflussWKZ");
                NotifyPropertyChanged("DurchflussWKZ");
                NotifyPropertyChangedFinished("DurchflussWKZ");
				}
			}

        [ResultOutput("int")]
		[Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("LangzeitKantenDiagramm_Ereignis"
			)]
		public int Ereignis
			{
			get
				{
				return m_Ereignis;
				}
			set
				{
				if (value == m_Ereignis)
					{
					return;
					}
				SetModified();
				m_Ereignis = value;
                NotifyPropertyChangedStarted("Ereignis");
                NotifyPropertyChanged("Ereignis");
                NotifyPropertyChangedFinished("Ereignis");
				}
			}
		#endregion



		#region Datenbankfunktionen

        protected override bool ResultOutput
			{
			get
				{
				return true;
				}
			}

        /// <summary>
        /// Names the table that the result rows of this entity are written to, alongside
        /// ResultOutput returning true.
        /// </summary>
        protected override  string ResultTable
			{
			get
				{
				return "LangzeitKantenDiagramm";
				}
			}

        private  void ExecuteDbCommandResult(DbCommand command)
			{
			// Each named parameter used here must already exist on the command; only @Original_Id
			// is probed with IndexOf first, so commands lacking it are still accepted.
			command.Parameters["@Kante"].Value = Kante;
			command.Parameters["@Durchfluss"].Value = Durchfluss;
			command.Parameters["@DurchflussWKZ"].Value = DurchflussWKZ;
			command.Parameters["@Ereignis"].Value = Ereignis;
			command.Parameters["@Id"].Value = Id;
			if ( command.Parameters.IndexOf("@Original_Id") >= 0 )
                {
				// When the command has @Original_Id, it receives the same Id as @Id, so the row is
				// matched by its current key.
				command.Parameters["@Original_Id"].Value = Id;
                }
			// Runs the command at once; the affected row count it returns is discarded.
			command.ExecuteNonQuery();
			}

        protected override  bool ModelOutput
			{
			get
				{
				return false;
				}
			}

        /// <summary>
        /// Left empty, so for any attribute type other than ResultOutputAttribute no parameter is
        /// set and nothing is executed.
        /// </summary>
        private  void ExecuteDbCommandStamm(DbCommand command)
                {
                }

        protected override  void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
			{
			// An exact type comparison: a type derived from ResultOutputAttribute, passed as the
			// type argument, falls to the empty branch.
			if ( typeof(DBAttributeTyp) == typeof(Evdania.Extran.Database.ResultOutputAttribute) )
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
