/*
 * Builds one EXTRAN parameter set from an Access database over OleDb, picking the record either by
 * its name or by its id, and then reads the linked tables for running output, diagram output and
 * subnetwork elements. ReadFile runs the main query into a new ExtranParametersatzDO and converts
 * units, file paths and time steps on the way. It closes each reader before it opens the next one
 * on the shared connection, and it reports progress through FireImportEvent in steps 0 to 4 of 4.
 * While the import runs, validation errors reported by the system set HatFehler. GetList opens the
 * connection itself to list the names of all records and closes it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.Net
{
	/// <summary>
	/// ImportMDB für Parametersätze
	/// </summary>
	public class ImportExtranParameterMDB : ImportMDB
	{
		/// <summary>
		/// Stays null until ReadFile gets past the validity check; the Parametersatz property
		/// returns this field.
		/// </summary>
		ExtranParametersatzDO par;
		/// <summary>
		/// gibt den importierten Parametersatz zurück.
		/// </summary>
		public ExtranParametersatzDO Parametersatz
		{
			get { return par; }
		}

		/// <summary>
		/// A non-empty name makes ReadFile look the record up by Bezeichnung. Otherwise
		/// m_ParameterId is used, so an empty name given to the name constructor ends up as a query
		/// for Id = -1.
		/// </summary>
		string m_Parametersatz = string.Empty;
		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="dateiname">importdatei</param>
		/// <param name="parametersatz">name des Parametersatzes</param>
		/// <param name="system">internes Exttanbussystem</param>
		public ImportExtranParameterMDB(string dateiname, string parametersatz, EvdaniaSystem system)
			: base(dateiname, false, system)
		{
			m_Parametersatz = parametersatz;
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="dateiname">importdatei</param>
		/// <param name="parameterId">id des Parametersatzes</param>
		/// <param name="system">internes Exttanbussystem</param>
		public ImportExtranParameterMDB(string dateiname, int parameterId, EvdaniaSystem system)
			: base(dateiname, false, system)
		{
			m_ParameterId = parameterId;
		}
		int m_ParameterId = -1;

		/// <summary>
		/// Einlesen der Datei
		/// </summary>
		protected override void ReadFile()
		{
			Open();
			FireImportEvent(0, 4);
			// The reader indexes used below are positions in this select list, for example 19 is
			// Anfang, 42 is DelTab and 49 is Gueltig, so inserting or reordering columns shifts
			// every index after that point.
			string sqlStmt = "SELECT Id, Bezeichnung, Bildschirm, [Ergebnisdatei VOR], [Ergebnisdatei EXTRAN], Kanalnetzdatei, " +
				" Wellendatei, [Wellendatei 2], Sonderprofildatei, [Trockenwetterdatei Eingabe], " +
				" [Trockenwetterdatei Ausgabe], [laufende Ausgabedatei], [Teilnetzausgabedatei], Seriensimulationsdatei, " +
				" CSVdatei, EYdatei, [User], Text1, Text2, Anfang, Ende, Delta, Misch, DownJc, " +
				" MaxDry, TolDry, DelDry, RclDry,StoDry, MaxSur, TolSur, Jswth, SurfJc, HlenMi, " +
				" OutFul, OutAtv, OutNet, OutAbc, OutTim, OutDry, OutTab, OutTab_Anfang, DelTab, " +
				" OutLau, OutLau_Anfang, IntLau, OutTei, OutTei_Anfang, DelTei, Gueltig " +
				" FROM [EXTRAN-Parameter]";
			// The name is bound as a positional OleDb parameter, while the integer id is
			// concatenated into the SQL text.
			if (m_Parametersatz.Length > 0)
				sqlStmt += " WHERE Bezeichnung = ?";
			else
				sqlStmt += " WHERE Id = " + m_ParameterId.ToString();

			OleDbCommand command = new OleDbCommand(sqlStmt, connection);
			// OleDb matches "?" placeholders by position, so the parameter name given here does
			// not affect the binding.
			if (m_Parametersatz.Length > 0)
				command.Parameters.AddWithValue("@Bezeichnung", m_Parametersatz);
			OleDbDataReader dataReader = command.ExecuteReader();
			// Only the first matching row is used; further rows with the same Bezeichnung are
			// ignored.
			if (!dataReader.Read())
			{
				if (m_Parametersatz.Length > 0)
					throw new EvdaniaImportException(String.Format(Resources.ExtranParametersatzExistiertNicht, m_Parametersatz));
				else
					throw new EvdaniaImportException(String.Format(Resources.ExtranParametersatzExistiertNicht, m_ParameterId));
			}
			// The entity is created before the Gueltig check, which is why an invalid record has
			// to delete it again before throwing.
			par = extranSystem.CreateEntity<ExtranParametersatzDO>();
			int pId = (int)dataReader[0];
			par.Name = (string)dataReader[1];
			// A Gueltig column that is NULL or false both count as not valid.
			if (dataReader.IsDBNull(49) || !dataReader.GetBoolean(49))
			{
				extranSystem.Delete(par);
				throw new EvdaniaImportException(String.Format(Resources.ExtranParametersatzNichtGueltig, par.Name));
			}

			extranSystem.Validator.ValidationFailed += Import_ValidationFailed;

			// The name is cut to 30 characters, so a 35-character name keeps its first 30; the
			// invalid-record message above still shows the full name.
			if (par.Name.Length > 30)
				par.Name = par.Name.Substring(0, 30);
			par.Dateiname = Dateiname;

			par.AlteAusgabe = null;
			par.Bildschirmausgabe = (bool)dataReader[2];
			// Only the file name is kept, so "C:\daten\erg.mdb" becomes "erg.mdb".
			if (!dataReader.IsDBNull(4))
				par.ErgebnisAusgabedatei = Path.GetFileName((string)dataReader[4]);
			par.SetErgebnisdatenbankExtension();
			if (!dataReader.IsDBNull(5))
				par.Kanalnetzdatei = Path.GetFileName((string)dataReader[5]);
			// The two wave-file columns each add at most one entry, and empty strings are skipped.
			if (!dataReader.IsDBNull(6))
			{
				string wellendatei = (string)dataReader[6];
				if (wellendatei.Length > 0)
					par.Wellendatei.Add(Path.GetFileName(wellendatei));
			}
			if (!dataReader.IsDBNull(7))
			{
				string wellendatei = (string)dataReader[7];
				if (wellendatei.Length > 0)
					par.Wellendatei.Add(Path.GetFileName(wellendatei));
			}
			// The lookup key is cut to 30 characters, but Dateiname receives the full file name.
			foreach (string wellendatei in par.Wellendatei) {
				string wellendateiName = wellendatei.Length > 30 ?
										 wellendatei.Substring(0, 30) : wellendatei;
				Wellendatei dbWellendatei = extranSystem
													.GetByName<Wellendatei>(wellendateiName, true);
				dbWellendatei.Dateiname = wellendatei;
			}
			if (!dataReader.IsDBNull(8))
				par.Sonderprofildatei = Path.GetFileName((string)dataReader[8]);
			if (!dataReader.IsDBNull(10))
				par.TrockenwetterAusgabedatei = Path.GetFileName((string)dataReader[10]);
			if (!dataReader.IsDBNull(12))
				par.TeilnetzAusgabedatei = Path.GetFileName((string)dataReader[12]);
			if (!dataReader.IsDBNull(13))
				par.SeriensimulationAusgabedatei = Path.GetFileName((string)dataReader[13]);
			if (!dataReader.IsDBNull(14))
				par.LaufendeAusgabedateiCSV = Path.GetFileName((string)dataReader[14]);
			if (!dataReader.IsDBNull(16))
				par.Anwendername = (string)dataReader[16];
			if (!dataReader.IsDBNull(17))
				par.Kommentar1 = (string)dataReader[17];
			if (!dataReader.IsDBNull(18))
				par.Kommentar2 = (string)dataReader[18];
			if (!dataReader.IsDBNull(19))
				par.SimulationAnfang = EvdaniaDateTimeConverter.GetDateTimeEvdania(dataReader, 19);
			if (!dataReader.IsDBNull(20))
				par.SimulationEnde = EvdaniaDateTimeConverter.GetDateTimeEvdania(dataReader, 20);
			if (!dataReader.IsDBNull(21))
				par.SimulationZeitschritt = (double)dataReader[21];
			if (!dataReader.IsDBNull(22))
				par.TrockenwetterzuflussJa = dataReader.GetBoolean(22);
			if (!dataReader.IsDBNull(23))
				par.ZuflussanteilSchachtUnten = dataReader.GetDouble(23) * 0.01;
			if (!dataReader.IsDBNull(24))
				par.TWMaxIterationen = dataReader.GetInt32(24);
			// TolDry 5 becomes 0.005.
			if (!dataReader.IsDBNull(25))
				par.TWMinDurchflussaenderung = dataReader.GetDouble(25) / 1000;  // Eingabe in I/s
			if (!dataReader.IsDBNull(26))
				par.TWZeitschritt = ExtranParametersatzDO.Second2TimeSpan(dataReader.GetDouble(26), new TimeSpan());
			par.TWRoutingModell = ERoutingModell.KinematischeWelle;
			// The lead time is the iteration count times the dry-weather step. For example, 50
			// iterations with a 30-second step give 1500 s; with a zero step and
			// SimulationZeitschritt 10.0 they give 500 s.
			if (par.TWZeitschritt.TotalSeconds == 0)
				par.TWVorlauf = new TimeSpan(0, 0, (int)(par.TWMaxIterationen * par.SimulationZeitschritt));
			else
				par.TWVorlauf = new TimeSpan(0, 0, par.TWMaxIterationen * (int)par.TWZeitschritt.TotalSeconds);
			// The flags in columns 27 and 28 are read without a NULL check; when false they clear
			// the dry-weather file names, including the output name set from column 10.
			if (!dataReader.GetBoolean(27))
				par.TrockenwetterEingabedatei = string.Empty;
			if (!dataReader.GetBoolean(28))
				par.TrockenwetterAusgabedatei = string.Empty;
			if (!dataReader.IsDBNull(29))
				par.MaxEinstauiterationen = dataReader.GetInt32(29);
			// Column 31 (Jswth) is also read without a NULL check.
			par.Wasserrueckfuehrung = dataReader.GetBoolean(31);
			if (!dataReader.IsDBNull(32))
				par.GlobaleSchachtoberflaeche = dataReader.GetDouble(32);
			if (!dataReader.IsDBNull(33))
				par.Mindesthaltungslaenge = dataReader.GetDouble(33);
			if (!dataReader.IsDBNull(41))
				par.BerichtAnfang = EvdaniaDateTimeConverter.GetDateTimeEvdania(dataReader, 41);
			if (!dataReader.IsDBNull(42))
				par.BerichtZeitschritt =
					ExtranParametersatzDO.Second2TimeSpan(dataReader.GetDouble(42), par.SimulationZeitschritt);
			// A zero report step falls back to 60 seconds.
			if (par.BerichtZeitschritt.TotalSeconds == 0)
				par.BerichtZeitschritt = new TimeSpan(0, 0, 0, 60);
			// The report end follows the simulation end but is raised to the report start when
			// that start is later, so the report interval never runs backwards.
			par.BerichtEnde = par.SimulationEnde;
			if (par.BerichtAnfang > par.BerichtEnde)
				par.BerichtEnde = par.BerichtAnfang;

			// OutTei decides whether the subnetwork output is kept; when it is, column 48 is read
			// without a NULL check.
			if (!dataReader.GetBoolean(46))
				par.TeilnetzAusgabedatei = string.Empty;
			else
			{
				if (!dataReader.IsDBNull(47))
					par.TeilnetzausgabeAnfang = EvdaniaDateTimeConverter.GetDateTimeEvdania(dataReader, 47);
				par.TeilnetzausgabeZeitschritt =
					ExtranParametersatzDO.Second2TimeSpan(dataReader.GetDouble(48), par.SimulationZeitschritt);
			}

			// The reader must be closed before the next command is executed on the same
			// connection.
			dataReader.Close();

			FireImportEvent(1, 4);

			// pId comes from the main record and links the detail tables to it.
			sqlStmt = "SELECT Element FROM [EXTRAN-Parameter Elemente Tabelle] WHERE Id = " + pId.ToString();
			dataReader = new OleDbCommand(sqlStmt, connection).ExecuteReader();
			// Complete output stays true only when this table has no rows for the record.
			par.KompletteAusgabe = true;
			while (dataReader.Read())
			{
				par.KompletteAusgabe = false;
				// Each listed element becomes a non-node running output. If the name matches an
				// edge, the edge's upper and lower manholes also get node outputs marked with
				// IstKnoten.
				LaufendeAusgabe lauAus = extranSystem.CreateEntity<LaufendeAusgabe>();
				// Trailing blanks are removed so the name lookups can match.
				lauAus.Name = ((string)dataReader[0]).TrimEnd();
				lauAus.IstKnoten = false;
				lauAus.ParametersatzRef = par;
				KanteDO kante = extranSystem.GetByName<KanteDO>(lauAus.Name);
				if (kante != null)
				{
					if (!string.IsNullOrEmpty(kante.SchachtOben))
					{
						LaufendeAusgabe lausAus2 =
							extranSystem.GetByNameCondition<LaufendeAusgabe>(kante.SchachtOben, la => la.IstKnoten,
																true);
						lausAus2.IstKnoten = true;
						lausAus2.ParametersatzRef = par;
					}

					if (!string.IsNullOrEmpty(kante.SchachtUnten))
					{
						LaufendeAusgabe lausAus2 =
							extranSystem.GetByNameCondition<LaufendeAusgabe>(kante.SchachtUnten, la => la.IstKnoten,
																true);
						lausAus2.IstKnoten = true;
						lausAus2.ParametersatzRef = par;
					}
				}
			}
			dataReader.Close();

			// Each plotted element becomes a non-node diagram output and is matched with a
			// non-node running output of the same name.
			sqlStmt = "SELECT Element FROM [EXTRAN-Parameter Elemente Printerplot] WHERE Id = " + pId.ToString();
			dataReader = new OleDbCommand(sqlStmt, connection).ExecuteReader();
			while (dataReader.Read())
			{
				Diagrammausgabe diagramm = extranSystem.CreateEntity<Diagrammausgabe>();
				diagramm.Name = ((string)dataReader[0]).TrimEnd();
				diagramm.IstKnoten = false;
				diagramm.ParametersatzRef = par;
				LaufendeAusgabe lauAus = extranSystem
													.GetByNameCondition<LaufendeAusgabe>(diagramm.Name,
													                                     la => !la.IstKnoten,
													                                     true);   // diese Elemente
																									// gibt es nicht
																									// und werden
																									// erzeugt
																									lauAus.IstKnoten = false;
				lauAus.ParametersatzRef = par;
			}
			dataReader.Close();

			FireImportEvent(2, 4);

			// This is the same pattern as the element plot, but for manholes, so both entries are
			// marked as nodes.
			sqlStmt = "SELECT [Schacht] FROM [EXTRAN-Parameter Schacht Printerplot] WHERE Id = " + pId.ToString();
			dataReader = new OleDbCommand(sqlStmt, connection).ExecuteReader();
			while (dataReader.Read())
			{
				Diagrammausgabe diagramm = extranSystem.CreateEntity<Diagrammausgabe>();
				diagramm.Name = ((string)dataReader[0]).TrimEnd();
				diagramm.IstKnoten = true;
				diagramm.ParametersatzRef = par;
				LaufendeAusgabe lauAus = extranSystem
													.GetByNameCondition<LaufendeAusgabe>(diagramm.Name,
													                                     la => la.IstKnoten,
													                                     true);  // diese Elemente gibt
																								// es nicht und werden
																								// erzeugt
																								lauAus.IstKnoten = true;
				lauAus.ParametersatzRef = par;
			}
			dataReader.Close();

			FireImportEvent(3, 4);
			// Subnetwork elements are stored only as trimmed names.
			sqlStmt = "SELECT [Element] FROM [EXTRAN-Parameter Elemente Teilnetz] WHERE Id = " + pId.ToString();
			dataReader = new OleDbCommand(sqlStmt, connection).ExecuteReader();
			while (dataReader.Read())
				par.Teilnetzelemente.Add(((string)dataReader[0]).TrimEnd());
			dataReader.Close(); 
			FireImportEvent(4, 4);
			// When present and not NULL, the export directory is copied into the system variable
			// DatenDir2.
			sqlStmt = "SELECT Wert FROM Variable WHERE Name = 'ExportVerzeichnis'";
			dataReader = new OleDbCommand(sqlStmt, connection).ExecuteReader();
			if (dataReader.Read())
			{
				if (!dataReader.IsDBNull(0))
				{
					string exportVerzeichnis = dataReader.GetString(0);
					VariablenDO.SetVariable(extranSystem, "DatenDir2", exportVerzeichnis);
				}
			}
			dataReader.Close();
			// Runs after all fields and detail lists are filled in.
			par.NachImportExtran6();
			// Detaches the handler that was attached after the validity check, so later
			// validations no longer set HatFehler.
			extranSystem.Validator.ValidationFailed -= Import_ValidationFailed;
		}

		/// <summary>
		/// Only Error and Fatal results set HatFehler; other result types are ignored.
		/// </summary>
		void Import_ValidationFailed(object sender, ValidationFailedEventArgs e)
		{
			if (e.Result.Typ == Basestructures.Enums.ValidationType.Error ||
			    e.Result.Typ == Basestructures.Enums.ValidationType.Fatal)
				HatFehler = true;
		}

		/// <summary>
		/// Die Liste der Parametersätze aus der Datenbank
		/// </summary>
		/// <returns></returns>
		public List<string> GetList()
		{
			// Unlike ReadFile, this method closes the connection itself before returning.
			Open();
			List<string> retList = new List<string>();
			string sqlStmt = "SELECT Bezeichnung FROM [EXTRAN-Parameter]";

			OleDbDataReader dataReader = new OleDbCommand(sqlStmt, connection).ExecuteReader();
			while (dataReader.Read())
			{
				// No Gueltig filter is applied and the names are not trimmed or cut, so they can
				// be passed as they are to the name constructor.
				retList.Add((string)dataReader[0]);
			}
			dataReader.Close();

			Close();
			return retList;
		}
	}
}
