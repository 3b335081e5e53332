/*
 * Stores the rows of key/value tables in the Tabelleninhalte table. Every row of one table carries
 * that table's id in Id, and Reihenfolge keeps the row order. ExportToResultDB and ExportToModelDB
 * delete the id's rows, then insert one row per pair through a single reused insert command.
 * ReadFromDB reads them back sorted by Reihenfolge. Both write paths bind the same four values
 * plus Id. Copy2Old saves the four column values and CopyFromOld restores them.
 */
namespace Evdania.Extran.Data.DataObjects
{
	using Evdania.Extran.Database;
	using Evdania.Business.Framework;
	using System;
	using System.ComponentModel;
	using System.Data.Common;
	using Evdania.Basestructures;

	[ResultOutput( "Tabelleninhalte", false )]
	[DBModelAttribute( "Tabelleninhalte", false )]
	#region public class Tabelleninhalte

	/// <summary>
	/// Speichert Key/Value Paare von Tabellen ab.
	/// </summary>
	[Serializable]
	[Description( "Speichert Key/Value Paare von Tabellen ab." )]
	public partial class Tabelleninhalte
	{
		private void ExecuteDbCommandResult( DbCommand command)
		{
			command.Parameters[ "@KeyWert" ].Value = this.KeyWert;
			command.Parameters[ "@Wert" ].Value = this.Wert;
			command.Parameters[ "@Reihenfolge" ].Value = this.Reihenfolge;
			command.Parameters[ "@Kommentar" ].Value = this.Kommentar;
			command.Parameters[ "@Id" ].Value = this.Id;
			if ( command.Parameters.IndexOf( "@Original_Id" ) >= 0 )
				command.Parameters[ "@Original_Id" ].Value = this.Id;
			command.ExecuteNonQuery();
		}
	}

	#endregion

	partial class Tabelleninhalte : DatabaseEntity

	{
		protected override bool ResultOutput { get { return true; } }

		protected override string ResultTable { get { return "Tabelleninhalte"; } }

		/// <summary>
		/// This binds exactly the same parameters as the result path; the two outputs differ only
		/// in the command passed in.
		/// </summary>
		private void ExecuteDbCommandStamm( DbCommand command)
		{
			command.Parameters[ "@KeyWert" ].Value = this.KeyWert;
			command.Parameters[ "@Wert" ].Value = this.Wert;
			command.Parameters[ "@Reihenfolge" ].Value = this.Reihenfolge;
			command.Parameters[ "@Kommentar" ].Value = this.Kommentar;
			command.Parameters[ "@Id" ].Value = this.Id;
			if ( command.Parameters.IndexOf( "@Original_Id" ) >= 0 )
				command.Parameters[ "@Original_Id" ].Value = this.Id;
			command.ExecuteNonQuery();
		}

		protected double m_KeyWertOld;
		protected double m_WertOld;
		protected int m_ReihenfolgeOld;
		protected string m_KommentarOld;

		/// <summary>
		/// The backing fields are copied directly, so taking the snapshot raises no notification
		/// and leaves the modified state alone.
		/// </summary>
		protected override void Copy2Old()
		{
		    m_KeyWertOld = m_KeyWert;
			m_WertOld = m_Wert;
			m_ReihenfolgeOld = m_Reihenfolge;
			m_KommentarOld = m_Kommentar;
		}

		/// <summary>
		/// Restoring goes through the setters, so each value that differs from the current one
		/// calls SetModified and raises notifications; equal values raise nothing.
		/// </summary>
		protected override void CopyFromOld()
		{
		    KeyWert = m_KeyWertOld;
			Wert = m_WertOld;
			Reihenfolge = m_ReihenfolgeOld;
			Kommentar = m_KommentarOld;
		}

		protected override bool ModelOutput { get { return true; } }

		protected override void ExecuteDbCommand<DBAttributeTyp>( System.Data.Common.DbCommand command )
		{
			if ( typeof( DBAttributeTyp ) == typeof( ResultOutputAttribute ) ) ExecuteDbCommandResult( command );
			else ExecuteDbCommandStamm( command );
		}

        /// <summary>
        /// One loop serves both outputs: the attribute type is only handed on to ExecuteDbCommand,
        /// which picks the parameter binding from it.
        /// </summary>
        private static void ExportToDB<DBAttributeTyp>(DirectDatabase db, int tableId, FullyObservableCollection<EvdaniaKeyValuePair<double, double>> table)
            where DBAttributeTyp : DBAttribute
	    {
	        // A null table returns before the delete, so rows already stored for that id stay. An
	        // empty collection deletes them all and inserts none.
	        if (table == null)
                return;

            // The delete runs first, so an export replaces a table's whole content. Id is not
            // unique in this table, because every row of one table gets the same tableId.
            db.ExecuteDirectNonQuery("DELETE FROM Tabelleninhalte WHERE Id = " + tableId);
            // A single insert command is reused for all rows. Each ExecuteDbCommand call
            // overwrites every parameter before running it.
            var cmd = db.GetInsertCommand("Tabelleninhalte");
		    var i = 0;
            foreach (var row in table)
            {
                var item = new Tabelleninhalte();
                item.Id = tableId;
                item.KeyWert = row.Key;
                item.Wert = row.Value;
                // The prefix increment numbers rows from 1. For example, three pairs get
                // Reihenfolge 1, 2 and 3 in collection order, and ReadFromDB sorts on that column
                // to restore the order.
                item.Reihenfolge = ++i;
                // Only entries of type EvdaniaTableEntry carry a comment; plain pairs leave
                // Kommentar null.
                var kvp = row as EvdaniaTableEntry<double, double>;
                if (kvp != null)
                    item.Kommentar = kvp.Comment;
                item.ExecuteDbCommand<DBAttributeTyp>(cmd);
            }
	    }

        public static void ExportToResultDB(DirectDatabase db, int tableId, FullyObservableCollection<EvdaniaKeyValuePair<double, double>> table)
	    {
	        ExportToDB<ResultOutputAttribute>(db, tableId, table);
	    }

        public static void ExportToModelDB(DirectDatabase db, int tableId, FullyObservableCollection<EvdaniaKeyValuePair<double, double>> table)
        {
            ExportToDB<DBModelAttribute>(db, tableId, table);
        }

	    /// <summary>
	    /// withComment picks the element type: EvdaniaTableEntry with its comment, or plain
	    /// EvdaniaKeyValuePair without reading KOMMENTAR.
	    /// </summary>
	    public static FullyObservableCollection<EvdaniaKeyValuePair<double, double>> ReadFromDB(
            DirectDatabase db, int tableId, bool withComment = false)
	    {
	        var dr = db.ReadSelect("SELECT KEYWERT, WERT, KOMMENTAR FROM Tabelleninhalte WHERE Id = " + tableId +
	                               " ORDER BY REIHENFOLGE");
	        // No rows yields null and not an empty collection. A table exported empty therefore
	        // reads back as null.
	        if (!dr.HasRows)
	        {
	            dr.Close();
	            return null;
	        }
	        var table = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
	        while (dr.Read())
	        {
                // KEYWERT and WERT are read without a null check; only KOMMENTAR is tested for
                // DBNull before reading.
                double k = dr.GetDouble(0);
                double v = dr.GetDouble(1);
	            if (withComment)
	            {
                    string c = dr.IsDBNull(2) ? null : dr.GetString(2);
                    table.Add(new EvdaniaTableEntry<double, double>(k, v, c));
                }
                else table.Add(new EvdaniaKeyValuePair<double, double>(k, v));
	        }
            dr.Close();
            return table;
	    }
	}

	#region public partial class Tabelleninhalte

	public partial class Tabelleninhalte
	{
		public override int GetHelpId()
		{
			return 0;
		}

		#region KeyWert

		protected double m_KeyWert;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "double" )]
		[DBModelAttribute( "double" )]
		[Description( "" )]
		[EvdaniaMetaData( "Tabelleninhalte_KeyWert" )]
		public double KeyWert
		{
			get
			{
				return m_KeyWert;
			}
			set
			{
				bool modified = false;

				if ( value != m_KeyWert )
				{
					SetModified();
					m_KeyWert = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "KeyWert" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "KeyWert" );
					NotifyPropertyChangedFinished( "KeyWert" );
				}
			}
		}

		#endregion

		#region Wert

		protected double m_Wert;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "double" )]
		[DBModelAttribute( "double" )]
		[Description( "" )]
		[EvdaniaMetaData( "Tabelleninhalte_Wert" )]
		public double Wert
		{
			get
			{
				return m_Wert;
			}
			set
			{
				bool modified = false;

				if ( value != m_Wert )
				{
					SetModified();
					m_Wert = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "Wert" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "Wert" );
					NotifyPropertyChangedFinished( "Wert" );
				}
			}
		}

		#endregion

		#region Reihenfolge

		protected int m_Reihenfolge;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "int" )]
		[DBModelAttribute( "int" )]
		[Description( "" )]
		[EvdaniaMetaData( "Tabelleninhalte_Reihenfolge", -1, false, false )]
		public int Reihenfolge
		{
			get
			{
				return m_Reihenfolge;
			}
			set
			{
				bool modified = false;

				if ( value != m_Reihenfolge )
				{
					SetModified();
					m_Reihenfolge = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "Reihenfolge" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "Reihenfolge" );
					NotifyPropertyChangedFinished( "Reihenfolge" );
				}
			}
		}

		#endregion

		#region Kommentar

		protected string m_Kommentar;

		/// <summary>
		/// Kommentar für Tabelleneintrag
		/// </summary>
		[ResultOutput( 255 )]
		[DBModelAttribute( 255 )]
		[Description( "Kommentar für Tabelleneintrag" )]
		[EvdaniaMetaData( "Tabelleninhalte_Kommentar", length: 255 )]
		public string Kommentar
		{
			get
			{
				return m_Kommentar;
			}
			set
			{
				bool modified = false;

				if ( value != m_Kommentar )
				{
					SetModified();
					m_Kommentar = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "Kommentar" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "Kommentar" );
					NotifyPropertyChangedFinished( "Kommentar" );
				}
			}
		}

		#endregion
	}

    #endregion
}
