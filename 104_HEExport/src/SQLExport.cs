/*
 * Runs a script of SQL statements against an open DirectDatabase and writes every result into one
 * CSV file. Start opens the CSVWriter, and Execute splits the script into statements, ignoring
 * separators inside quotes and comments. ExecuteDirect runs each statement: it handles COMMIT and
 * ROLLBACK itself, and otherwise writes a result table, a status line or an error message. The
 * writer field is shared, so ExecuteDirect must only run between Start's open and close.
 */
using System;
using System.Data;

using Evdania.Extran.Database;
using Evdania.IO;

namespace HE_Export
{
	internal class SQLExport
	{
		private DirectDatabase datenbank;
		private string slqStatement;
		private string csvDatei;
		private CSVWriter writer;
		/// <summary>
		/// When true, the output file is appended to and each data row starts with the database's
		/// Basename, with a Datenbank header column when headers are on.
		/// </summary>
		private bool append;
		private bool header;
		/// <summary>
		/// Suppresses the OK status line for statements that return no rows.
		/// </summary>
		private bool noEmpty;
		/// <summary>
		/// Statement separator, also stripped from both ends of each statement in ExecuteDirect.
		/// </summary>
		private char trenner = ';';


		public SQLExport ( DirectDatabase db, string sql, string csvFile, Boolean append, Boolean withHeader, Boolean noEmptyRecordset )
		{
			datenbank = db;
			slqStatement = sql;
			csvDatei = csvFile;
			this.append = append;
			this.header = withHeader;
			this.noEmpty = noEmptyRecordset;
		}

		public void Start ( )
		{
			// The file is opened before any statement runs and closed after the whole script, so
			// all statements write into the same output.
			writer = new CSVWriter ( csvDatei, append );
			this.Execute ( slqStatement );
			writer.Close ( );
		}

		/// <summary>
		/// Scans the script one character at a time, and a separator outside quotes and comments
		/// runs the statement at once, so statements execute in script order. For example, "SELECT
		/// a FROM t; -- note\nCOMMIT" runs "SELECT a FROM t;" and then "COMMIT", and the comment
		/// text is dropped.
		/// </summary>
		private void Execute ( string text )
		{
			var odat = new System.Text.StringBuilder ( );
			bool inString = false;
			bool inComment = false;
			bool inLine = false;
			char vorher = ' ';

			foreach ( var c in text )
			{
				if ( !inComment && !inLine )
				{
					odat = odat.Append ( c );
					// Either quote character toggles string mode, so a separator or comment marker
					// inside quotes stays part of the statement.
					if ( c == '\'' || c == '\"' )
					{
						inString = !inString;
					}
					else if ( !inString )
					{
						if ( c == trenner )
						{
							this.ExecuteDirect ( odat.ToString ( ) );
							odat = new System.Text.StringBuilder ( );
						}
						else
						{
							if ( c == '-' && vorher == '-' )
							{
								inLine = true;
								// Both dashes were already appended, so they are removed, and the
								// rest of the line is skipped.
								odat = odat.Remove ( odat.Length - 2, 2 );
							}
							if ( c == '*' && vorher == '/' )
							{
								inComment = true;
								// The '/' and '*' already appended are removed, so the comment
								// leaves nothing in the statement.
								odat = odat.Remove ( odat.Length - 2, 2 );
							}
						}
					}
				}
				else // in Comment or in Line
				{
					// A line comment ends at the line feed, so both CRLF and bare LF line endings
					// close it.
					if ( c == '\n' && inLine )
					{
						inLine = false;
					}
					// vorher carries the previous character across iterations, which both
					// two-character markers need.
					if ( c == '/' && vorher == '*' && inComment )
					{
						inComment = false;
					}
				}
				vorher = c;
			}

			// Text after the last separator, such as a final statement without ';', is still
			// executed.
			if ( odat.Length > 0 )
			{
				this.ExecuteDirect ( odat.ToString ( ) );
			}
		}

		/// <summary>
		/// Runs one statement. Empty pieces, such as those between ';;' or holding only a comment,
		/// return without touching the database.
		/// </summary>
		private void ExecuteDirect ( string text )
		{
			text = text.Trim ( '\r', '\n', ' ', '\t', this.trenner );
			if ( text.Length == 0 )
			{
				return;
			}
			text = text.Replace ( "\t", " " );

			// Only the first word decides, so 'commit;' and 'COMMIT WORK' both call Commit and are
			// never sent as SQL.
			var stext = text.ToUpper ( ).Split ( ' ', '\t', '\r', '\n' );
			if ( stext.Length > 0 )
			{
				if ( stext [ 0 ] == "ROLLBACK" )
				{
					datenbank.Rollback ( );
					return;
				}
				if ( stext [ 0 ] == "COMMIT" )
				{
					datenbank.Commit ( );
					return;
				}
			}

			try
			{
				// Any other statement goes through Read, and HasRows decides between writing a
				// result table and a single status line.
				using ( var reader = datenbank.Read ( text ) )
				{
					if ( !reader.HasRows )
					{
						if ( !noEmpty )
						{
							writer.WriteLine ( String.Format ( "OK - The command has no result set and affected {0} rows.", reader.RecordsAffected ) );
						}
					}
					else
					{
						DataTable table = new DataTable ( );
						table = reader.GetSchemaTable ( );

						// This extra header cell lines up with the database name written before
						// each row when appending.
						if ( append && header )
						{
							writer.Write ( "Datenbank" );
						}
						foreach ( DataRow row in table.Rows )
						{
							string s = row [ "ColumnName" ].ToString ( );
							// Columns without a name, such as computed expressions, get the header
							// Expr.
							if ( s.Length == 0 )
							{
								s = "Expr";
							}
							// ColumnSize in the schema row is raised to at least the name length.
							// For provider types 5, 14 and 15 it becomes at least 10, 8 and 19,
							// the lengths of the date, time and date-time formats written below.
							// For type 2 it is capped at the name length.
							int l = Convert.ToInt32 ( row [ "ColumnSize" ] );
							if ( l < s.Length )
							{
								l = s.Length;
								row [ "ColumnSize" ] = l;
							}
							int i = Convert.ToInt32 ( row [ "ProviderType" ] );
							if ( i == 5 && l < 10 )
							{
								l = 10;
								row [ "ColumnSize" ] = l;
							}
							if ( i == 14 && l < 8 )
							{
								l = 8;
								row [ "ColumnSize" ] = l;
							}
							if ( i == 15 && l < 19 )
							{
								l = 19;
								row [ "ColumnSize" ] = l;
							}
							if ( i == 2 && l > s.Length )
							{
								l = s.Length;
								row [ "ColumnSize" ] = l;
							}
							if ( header )
							{
								writer.Write ( s );
							}
						}
						if ( header )
						{
							writer.NextLine ( );
						}

						Int32 Z;
						Z = 0;
						string dbName = datenbank.Basename;
						while ( reader.Read ( ) )
						{
							if ( append )
							{
								writer.Write ( dbName );
							}
							for ( int n = 0; n < reader.FieldCount; n++ )
							{
								// NULL values are written as the literal text NULL.
								if ( reader.IsDBNull ( n ) )
								{
									writer.Write ( "NULL" );
								}
								else
								{
									// Provider types 5, 14 and 15 are read through the Evdania
									// converter and formatted as date, time or both. Other values
									// are written as GetValue returns them.
									if ( ( Int32 ) table.Rows [ n ] [ "ProviderType" ] == 5 )
									{
										// Datum
										DateTime dt = EvdaniaDateTimeConverter.GetDateTimeEvdania ( reader, n );
										writer.Write ( dt.ToString ( "dd.MM.yyyy" ) );
									}
									else if ( ( Int32 ) table.Rows [ n ] [ "ProviderType" ] == 14 )
									{
										// Zeit
										DateTime dt = EvdaniaDateTimeConverter.GetDateTimeEvdania ( reader, n );
										writer.Write ( dt.ToString ( "HH:mm:ss" ) );
									}
									else if ( ( Int32 ) table.Rows [ n ] [ "ProviderType" ] == 15 )
									{
										// Datum und Zeit
										DateTime dt = EvdaniaDateTimeConverter.GetDateTimeEvdania ( reader, n );
										writer.Write ( dt.ToString ( "dd.MM.yyyy HH:mm:ss" ) );
									}
									else
									{
										writer.Write ( reader.GetValue ( n ) );
									}
								}
							}
							writer.NextLine ( );
							Z++;
						}
						// Z counts the data rows written for this result set and is reported on
						// the console.
						Console.WriteLine ( HE_Export.Properties.Resources.Anzahl, Z );
					}
				}
			}
			catch ( Exception e )
			{
				// The error goes to the CSV and the console, and Execute then goes on with the
				// next statement.
				writer.WriteLine ( e.Message );
				Console.WriteLine ( e.Message );
			}
		}
	}
}
