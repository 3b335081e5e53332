/*
 * Holds one row of the result table LangzeitKnotenDiagramm, with a node identifier string, an
 * integer event number and two double water levels, and writes it through a database command. The
 * setters follow one pattern: return on an unchanged value, otherwise mark modified, store, then
 * notify started, changed and finished. Wasserstand is the exception in that it rounds to three
 * decimals before comparing and storing. ExecuteDbCommand writes only when its type argument is
 * ResultOutputAttribute and does nothing otherwise.
 */
using System.Data.Common;
using Evdania.Extran.Database;
using System;
using System.ComponentModel;


namespace Evdania.Extran.Data.DataObjects
	{
	/// <summary>
	/// Diagrammobjekt f체r Knotenl채ngsschnitt eines Langzeitszenarios
	/// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutput("LangzeitKnotenDiagramm", false)]
    public class LangzeitKnotenDiagramm : Evdania.Business.Framework.DatabaseEntity
	{
		#region Konstruktoren

        public LangzeitKnotenDiagramm()
			{
			}
		#endregion



		#region Hilfe

        public override int GetHelpId()
			{
			return 0;
			}
		#endregion



		#region Attribute
		#region private Felder

        protected string m_Knoten;

        protected int m_Ereignis;

        protected double m_Wasserstand;

        protected double m_WasserstandWKZ;
		#endregion

        [ResultOutput(30)]
		[Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("LangzeitKnotenDiagramm_Knoten"
			,-1, false, true, false, false, false, 30, true)]
		public string Knoten
			{
			get
				{
				return m_Knoten;
				}
			set
				{
				// Returns without any side effect when the node is unchanged, including null
				// replacing null.
				if (value == m_Knoten)
					{
					return;
					}
				// Marking modified precedes the store, and notifications follow it, so handlers
				// see the updated Knoten.
				SetModified();
				m_Knoten = value;
                NotifyPropertyChangedStarted("Knoten");
                NotifyPropertyChanged("Knoten");
                NotifyPropertyChangedFinished("Knoten");
				}
			}

        [ResultOutput("int")]
		[Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("LangzeitKnotenDiagramm_Ereignis"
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
					// Same early exit: writing the current event number again leaves the modified
					// state and listeners untouched.
					return;
					}
				SetModified();
				m_Ereignis = value;
                NotifyPropertyChangedStarted("Ereignis");
                NotifyPropertyChanged("Ereignis");
                NotifyPropertyChangedFinished("Ereignis");
				}
			}

        [ResultOutput("double")]
		[Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("LangzeitKnotenDiagramm_Wasserstand"
			,3)]
		public double Wasserstand
			{
			get
				{
				return m_Wasserstand;
				}
			set
				{
				// Rounding comes before the comparison, so assigning 12.34549 over a stored 12.345
				// rounds to 12.345 and changes nothing; Math.Round's default mode sends exact
				// halves to the even digit, so 0.0025 becomes 0.002.
				value = Math.Round(value, 3);
				if (value == m_Wasserstand)
					{
					return;
					}
				SetModified();
				m_Wasserstand = Math.Round(value, 3);
                NotifyPropertyChangedStarted("Wasserstand");
                NotifyPropertyChanged("Wasserstand");
                NotifyPropertyChangedFinished("Wasserstand");
				}
			}

        [ResultOutput("double")]
		[Description("")]
		[Evdania.Business.Framework.EvdaniaMetaData("LangzeitKnotenDiagramm_WasserstandWKZ"
			)]
		public double WasserstandWKZ
			{
			get
				{
				return m_WasserstandWKZ;
				}
			set
				{
				// Unlike Wasserstand there is no rounding here, so any difference, however tiny,
				// counts as a change and is stored as given.
				if (value == m_WasserstandWKZ)
					{
					return;
					}
				SetModified();
				m_WasserstandWKZ = value;
                NotifyPropertyChangedStarted("WasserstandWKZ");
                NotifyPropertyChanged("WasserstandWKZ");
                NotifyPropertyChangedFinished("WasserstandWKZ");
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

        protected override  string ResultTable
			{
			get
				{
				// The table name used for the result rows of this entity.
				return "LangzeitKnotenDiagramm";
				}
			}

        private  void ExecuteDbCommandResult(DbCommand command)
			{
			// Every one of these parameters must already be defined on the command, matching the
			// table's columns; only @Original_Id is checked for presence.
			command.Parameters["@Knoten"].Value = Knoten;
			command.Parameters["@Ereignis"].Value = Ereignis;
			command.Parameters["@Wasserstand"].Value = Wasserstand;
			command.Parameters["@WasserstandWKZ"].Value = WasserstandWKZ;
			command.Parameters["@Id"].Value = Id;
			if ( command.Parameters.IndexOf("@Original_Id") >= 0 )
                {
				// Filled only if the command defines it, with the same Id as @Id, so an update
				// finds the row by its current key.
				command.Parameters["@Original_Id"].Value = Id;
                }
			// Executes immediately and ignores the returned row count.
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
        /// Empty body: the non-result branch of ExecuteDbCommand neither sets parameters nor runs
        /// the command.
        /// </summary>
        private  void ExecuteDbCommandStamm(DbCommand command)
                {
                }

        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
			{
			// The generic type argument alone decides the path; an exact match with
			// ResultOutputAttribute is required, and subclasses take the else branch.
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
