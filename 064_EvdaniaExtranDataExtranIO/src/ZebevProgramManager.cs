using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;

using Evdania.Business.Framework;
using static Evdania.Business.Framework.Configuration;

using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.ExtranIO
{
	/// <summary>Klasse des Managers vom Programm ZEBEV</summary>
	public class ZebevProgramManager : HEProgramManagerBase
	{
		/// <summary>Eigenschaft stellt das Zebevparameterobjekt zur Verfügung.</summary>
		public ZebevParametersatzDO ZebevParameter
		{
			get { return parameterAktuell as ZebevParametersatzDO; }
			set { parameterAktuell = value; }
		}

		/// <summary>
		/// Führt Rechenlauf mit einer Zeitbeiwertableitung durch.
		/// </summary>
		/// <param name="regenutilKostra">For future use. Pass null.</param>
		public void RechenlaufMitZebpar(string zebpar, IRegenutilKostra regenutilKostra)
		{
			generalManager.Silent = false;
			if (!Datenimport(zebpar, String.Empty))
				return;
			Rechenlauf(regenutilKostra);
		}

		/// <summary>
		/// Prüft ob Warnungen beim Import vorhanden sind und belegt den Ergebnis Validator damit
		/// </summary>
		/// <returns>Anzahl der Warnungen</returns>
		private int CheckWarnings()
		{
			int numErrors = 0;

			// Every edge that is not a RohrDO counts as an error, so a network with any non-pipe
			// edge always fails this check and the run stops before simulating.
			if (ExtranSystem.GetList<KanteDO>(k => !(k is RohrDO)).Count > 0)
			{
				ExtranSystem.Validator.AddErrorMessage(
					Evdania.Basestructures.Enums.ValidationType.Fatal,
					"ZEBEV",
					"Simulation",
					Evdania.Extran.Data.ExtranIO.Properties.Resources.AbbruchUnzulaessigeElemente,
					"ZEBEV");
				numErrors++;
			}
			// External areas, storage shafts and infiltration elements only add Info messages;
			// they do not raise the returned count and never stop the run.
			if (ExtranSystem.GetList<AussengebietDO>().Count > 0)
			{
				ExtranSystem.Validator.AddErrorMessage(
					Evdania.Basestructures.Enums.ValidationType.Information,
					"ZEBEV",
					"Simulation",
					Evdania.Extran.Data.ExtranIO.Properties.Resources.ZebevWarnungAussengebiet,
					"ZEBEV");
			}
			if (ExtranSystem.GetList<SpeicherschachtDO>().Count > 0)
			{
				ExtranSystem.Validator.AddErrorMessage(
					Evdania.Basestructures.Enums.ValidationType.Information,
					"ZEBEV",
					"Simulation",
					Evdania.Extran.Data.ExtranIO.Properties.Resources.ZebevWarnungSpeicherschacht);
			}
			if (ExtranSystem.GetList<VersickerungselementDO>().Count > 0)
			{
				ExtranSystem.Validator.AddErrorMessage(
					Evdania.Basestructures.Enums.ValidationType.Information,
					"ZEBEV",
					"Simulation",
					Evdania.Extran.Data.ExtranIO.Properties.Resources.ZebevWarnungVersickerungselement);
			}
			// Level and flow regulators are logged as Warning but still counted, so their presence
			// aborts the run just like non-pipe edges.
			if (ExtranSystem.GetList<KanteDO>(k => k is HReglerDO || k is QReglerDO).Count > 0)
			{
				ExtranSystem.Validator.AddErrorMessage(
					Evdania.Basestructures.Enums.ValidationType.Warning,
					"ZEBEV",
					"Simulation",
					Evdania.Extran.Data.ExtranIO.Properties.Resources.ZebevFehlerRegler);
				numErrors++;
			}
			return numErrors;
		}

		/// <summary>
		/// Ermittelt die im Ergebnisvalidator hinterlegten Fehler, ausgenommen auf Parameterebene 
		/// werden keine anderen Parameter geprüft. Wenn der Fehler zu einem Parameter gehört
		/// wird an dieser Stelle der Fehler bei der Anzahl der Fehler nicht mitgezählt.
		/// </summary>
		/// <typeparam name="T">Typ des anderen Parameter</typeparam>
		/// <param name="valType">Fehlertype</param>
		/// <returns>Anzahl der Fehler</returns>
		private int GetAnzahlFehlerExceptOtherRechenLaufPar<T>(ValidationType valType)
			where T : RechenlaufParametersatzDO
		{
			// Counts every validator entry at or above valType, but drops those raised by other
			// parameter-set types, so errors in an unused parameter set do not block a ZEBEV run.
			List<Business.Framework.ValidateResult> valResGr = null;
			valResGr = ExtranSystem.Validator.GetListGroesserGleich(valType);

			List<Business.Framework.ValidateResult> valList = new List<ValidateResult>();

			if (valResGr.Count > 0)
			{
				foreach (ValidateResult validateResult in valResGr)
				{
					// Entries without an object type have no source to filter on and are always
					// counted.
					if (validateResult.Objekttyp != null)
					{
						// A parameter-set entry counts only if it belongs to T; every other source
						// counts unconditionally.
						if (validateResult.Source is RechenlaufParametersatzDO)
						{
							if (validateResult.Source is T)
								valList.Add(validateResult);
						}
						else
						{
							valList.Add(validateResult);
						}
					}
					else
						valList.Add(validateResult);
				}
			}

			return valList.Count;
		}

		/// <summary>
		/// Führt den Rechenlauf für ZEBEV aus.
		/// </summary>
		/// <param name="regenutilKostra">For future use. Pass null.</param>
		public void Rechenlauf(IRegenutilKostra regenutilKostra)
		{
			// The result is used below as an abort flag: a true return stops the run exactly as
			// import errors do.
			bool loadPlugins = CheckGruppe(ZebevParameter.GruppeRef, "ZEBEV");
			CheckDemolimit();

			DateTime startZeit = DateTime.Now;
			ExtranSystem.ProgrammVersion = generalManager.ProgrammVersion;

			/* write validation messages of ZEBEV module to a specified category */
			ExtranSystem.Validator.ValidationCategoryAdd("Zebev");
			ExtranSystem.Validator.ValidationCategoryAdd("ExtranZebev");

			TimeSpan timeSpan;
			// Must run after the categories are added and before CheckWarnings, so messages added
			// by CheckWarnings do not feed into this count.
			int numErrors = GetAnzahlFehlerExceptOtherRechenLaufPar<ZebevParametersatzDO>(ValidationType.Warning);

			// if errors in validation -> Abort
			if ((Cfg.ExtranIO.AbbruchImportFehler && numErrors > 0) || loadPlugins == true)
			{
				FireReportEvent(null, Evdania.Extran.Data.ExtranIO.Properties.Resources.AbbruchImportFehler, ReportState.Abort);
				ExtranSystem.Validator.AddErrorMessage(
					Evdania.Basestructures.Enums.ValidationType.Fatal,
					"ZEBEV", 
					"Simulation",
					Evdania.Extran.Data.ExtranIO.Properties.Resources.AbbruchImportFehler,
					"ZEBEV");
				// Runtime info is written only with an open report database; with none, the abort
				// leaves no record there.
				if (ExtranSystem.ReportDatabase.IsOpen)
				{
					ExtranSystem.DoReportDatabase();
					timeSpan = DateTime.Now - startZeit;
					ExtranSystem.WriteProgrammInfo("ZEBEV", timeSpan);
				}
				return;
			}
			// Runs after the import-error check, so blocking network elements are reported even if
			// import errors were tolerated.
			if (CheckWarnings() > 0)
			{
				// Unlike the import abort, no extra MessageException is added here because
				// CheckWarnings has already logged the cause.
				FireReportEvent(null, Evdania.Extran.Data.ExtranIO.Properties.Resources.AbbruchImportFehler, ReportState.Abort);
				if (ExtranSystem.ReportDatabase.IsOpen)
				{
					ExtranSystem.DoReportDatabase();
					timeSpan = DateTime.Now - startZeit;
					ExtranSystem.WriteProgrammInfo("ZEBEV", timeSpan);
				}
				return;
			}

			// RESULTOBJECTS: adding available results for ZEBEV
			ZebevSimulationManager zebevManager = new ZebevSimulationManager();

			// Settings and reporters have to be copied before Open, which receives the parameter
			// set and may set up output using them.
			zebevManager.SuppressCSVOutput = generalManager.SuppressCSVOutput;
			zebevManager.CreateReportDb = m_CreateReportDb;
			// set the reporter
			foreach (IErgebnis tmpErgItem in generalManager.ErgebnisReporter)
				zebevManager.ErgebnisReporter.Add(tmpErgItem);

			zebevManager.ReportEvent += new ZebevSimulationManager.ReportEventHandler(simulation_ReportEvent);
			zebevManager.FinishEvent += new ZebevSimulationManager.FinishEventHandler(simulation_FinishEvent);
			zebevManager.KeyExtranSystem = ioManager.KeyExtranSystem;

			FireReportEvent(null, Evdania.Extran.Data.ExtranIO.Properties.Resources.InitSimulation, ReportState.InitSimulation);
			// A check-only run clears the running output file names so the simulation writes none
			// of those files.
			if (generalManager.CheckOnly)
			{
				ZebevParameter.LaufendeAusgabedateiCSV = "";
				ZebevParameter.LaufendeAusgabedateiAlt = "";
				ZebevParameter.LaufendeAusgabedateiIsybauEY = "";
			}
			zebevManager.Open(ZebevParameter, regenutilKostra);

			// Screen output follows the parameter set only from here on; import and validation
			// messages before this point are always shown.
			generalManager.Silent = !ZebevParameter.Bildschirmausgabe;
			FireReportEvent(null, Evdania.Extran.Data.ExtranIO.Properties.Resources.StartSimulation, ReportState.Simulation);
			zebevManager.Start();
			// Simulation errors do not stop storing results; they are added to the validator and
			// the report database is still written.
			if (zebevManager.Fehlermeldungen.Count > 0)
				FireReportEvent(null, Evdania.Extran.Data.ExtranIO.Properties.Resources.FehlerInSimulation, ReportState.SimulationError);
			foreach (string itemMessage in zebevManager.Fehlermeldungen)
			{
				ExtranSystem.Validator.AddErrorMessage(
					Evdania.Basestructures.Enums.ValidationType.Fatal,
					"ZEBEV",
					"Simulation",
					itemMessage);
			}

			// Results go to the report database before Close, since the simulation manager still
			// holds them until then.
			if (ExtranSystem.ReportDatabase.IsOpen)
			{
				ExtranSystem.DoReportDatabase();
				ZebevParameter.ExportToResultDB();
			}

			zebevManager.Close();

			timeSpan = DateTime.Now - startZeit;
			if (ExtranSystem.ReportDatabase.IsOpen)
			{
				// categorized messages need to be written ahead
				ExtranSystem.WriteProgrammInfo("ZEBEV", timeSpan);
				FireDoneEvent(ProgrammTyp.Zebev, null);
			}
			else
				FireReportEvent(null, Evdania.Extran.Data.ExtranIO.Properties.Resources.ErgebnisdatenbankNichtOffen, ReportState.Abort);
		}

		/// <summary>
		/// Liest den Zebevparameterdatensatz in das System ein.
		/// </summary>
		public void LeseZebpar(string zebpar)
		{
			FireReportEvent(null, Evdania.Extran.Data.ExtranIO.Properties.Resources.LeseParameterdatei, ReportState.ReadFiles);
			// Replaces any parameter set that was loaded before.
			ZebevParameter = ioManager.Import.ZebevParameterdatei(zebpar);
		}

		/// <summary>
		/// Importiert die Eingabedaten für Zebev aus
		/// </summary>
		/// <param name="zebpar">Datei mit dem Parameterdatensatz</param>
		/// <param name="ergebnisdatenbank">Datei in die die Ergebnisdatenbank geschrieben wird</param>
		/// <returns>Erfolg des Vorganges</returns>
		public bool Datenimport(string zebpar, string ergebnisdatenbank)
		{
			// set up for reporting events from IO-Manager
			ioManager.ReportEvent += new ManagerBase.ReportEventHandler(reportEvent_Weiterleitung);

			// if reading of file haven't been done yet
			if (ZebevParameter == null)
				LeseZebpar(zebpar);

			// set the Datendir1-variable
			VariablenDO.SetDatenDir1(ExtranSystem, zebpar);
			VariablenDO.SetVariable(ExtranSystem, "ParDatei", zebpar);

			// set new formular variable
			parameterDateiname = zebpar;

			// Validation in DatenimportTeil2 runs only when the network is read during this call;
			// a network loaded earlier is not validated again.
			bool fireLoadProgEvent = !GeneralManager.NetzdateiGelesen;
			// Level 1 -> ZEBEV
			if (!GeneralManager.NetzdateiGelesen)
			{
				FireReportEvent(null, Evdania.Extran.Data.ExtranIO.Properties.Resources.LeseNetzdatei, ReportState.ReadFiles);
				FileInfo fileInfo = new FileInfo(ZebevParameter.Kanalnetzdatei);
				// The file extension picks the importer; any extension not listed, in any letter
				// case, goes to the generic network reader.
				switch (fileInfo.Extension.ToLower())
				{
					case ".inp":
						ioManager.Import.SWMMDatei(ZebevParameter.Kanalnetzdatei, zebpar, true, true);
						break;
					case ".mdb":
						ioManager.Import.NetzMDB(ZebevParameter.Kanalnetzdatei, zebpar, true, false);
						break;
					case ".idbm":
					case ".idbf":
						ioManager.Import.NetzIDBF(ZebevParameter.Kanalnetzdatei, zebpar);
						break;
					default:
						ioManager.Import.Netzdatei(ZebevParameter.Kanalnetzdatei, zebpar, true);
						break;
				} // switch	
				// Set before the report DB is created, so a later call does not read the network
				// again even if creating the database fails.
				GeneralManager.NetzdateiGelesen = true;

				if (!ErzeugeReportDB(ergebnisdatenbank))
					return false;
			}
			DatenimportTeil2(fireLoadProgEvent);
			return true;
		}

		public bool DatenimportMDB(string mdb, string zebpar, string ergebnisdatenbank)
		{
			// set up for reporting events from IO-Manager
			ioManager.ReportEvent += new ManagerBase.ReportEventHandler(reportEvent_Weiterleitung);

			// if reading of file haven't been done yet
			if (ZebevParameter == null)
				LeseZebparMDB(mdb, zebpar);

			// set the Datendir1-variable
			VariablenDO.SetDatenDir1(ExtranSystem, mdb);
			VariablenDO.SetVariable(ExtranSystem, "MDB", mdb);
			VariablenDO.SetVariable(ExtranSystem, "ParDatei", zebpar);

			// set new formular variable
			parameterDateiname = mdb;

			bool fireLoadProgEvent = !GeneralManager.NetzdateiGelesen;
			// Level 1 -> ZEBEV
			if (!GeneralManager.NetzdateiGelesen)
			{
				FireReportEvent(null, Evdania.Extran.Data.ExtranIO.Properties.Resources.LeseNetzdatei, ReportState.ReadFiles);
				// The MDB file serves as both network source and parameter location.
				ioManager.Import.NetzMDB(mdb, mdb, true, false);
				GeneralManager.NetzdateiGelesen = true;

				if (!ErzeugeReportDB(ergebnisdatenbank))
					return false;
			}
			DatenimportTeil2(fireLoadProgEvent);
			return true;
		}

		private void DatenimportTeil2(bool validate)
		{
			// validation of the net structure
			if (validate)
				ExtranSystem.ValidateClassAll();

			if (m_CreateReportDb)
				ZebevParameter.ExportToResultDB(ExtranSystem.ReportDatabase);
			ioManager.ReportEvent -= new ManagerBase.ReportEventHandler(reportEvent_Weiterleitung);
		}

		public void LeseZebparMDB(string mdb, string zebpar)
		{
			FireReportEvent(null, Evdania.Extran.Data.ExtranIO.Properties.Resources.LeseParameterdatei, ReportState.ReadFiles);
			// A missing name throws instead of returning false, so callers of RechenlaufMitMDB see
			// an exception.
			if (string.IsNullOrEmpty(zebpar))
				throw new EvdaniaImportException(Evdania.Extran.Data.ExtranIO.Properties.Resources.KeinParameterdatensatz);
			ZebevParameter = ioManager.Import.ZebevParameterMDB(mdb, zebpar);
		}


		/// <summary>
		/// Führt Rechenlauf mit einer Zeitbeiwertableitung aus einer MDB-Datenbank durch.
		/// </summary>
		/// <param name="mdb">Dateiname der Mdb-Datenbank</param>
		/// <param name="zebpar">Bezeichnung des verwendeten Parametersatzes</param>
		/// <param name="regenutilKostra">For future use. Pass null.</param>
		public void RechenlaufMitMDB(string mdb, string zebpar, IRegenutilKostra regenutilKostra)
		{
			generalManager.Silent = false;
			if (!DatenimportMDB(mdb, zebpar, String.Empty))
				return;
			Rechenlauf(regenutilKostra);
		}

		public void RechenlaufMitIdbf(string strParameter, IRegenutilKostra regenutilKostra)
		{
			// The parameter set is looked up in the model already loaded; nothing is read from a
			// file.
			ZebevParameter = ExtranSystem.GetByName<ZebevParametersatzDO>(strParameter);
			if (ZebevParameter == null)
				throw new EvdaniaImportException(String.Format(Evdania.Extran.Data.ExtranIO.Properties.Resources.ParametersatzNichtGefunden, strParameter));
			// A parameter set without a file name takes the model database, so outputs relate to
			// it.
			if (String.IsNullOrEmpty(ZebevParameter.Dateiname) && !String.IsNullOrEmpty(ExtranSystem.ModelDatabaseName))
			{
				ZebevParameter.Dateiname = ExtranSystem.ModelDatabaseName;
				ZebevParameter.Kanalnetzdatei = Path.GetFileName(ExtranSystem.ModelDatabaseName);
			}
			// Removes all other ZEBEV parameter sets, so only the selected one remains in the
			// system for the run.
			ExtranSystem.DeleteAllBut<ZebevParametersatzDO>(ZebevParameter);
			VariablenDO.SetVariable(ExtranSystem, "ModelDatabaseName", ExtranSystem.ModelDatabaseName);
			VariablenDO.SetSimulationsumgebung(ExtranSystem);
			ErzeugeReportDB(null);
			// Validation is skipped here and done after CheckDemolimit instead, so the demo limit
			// is checked first.
			DatenimportTeil2(false);
			CheckDemolimit();
			ExtranSystem.ValidateClassAll();
			Rechenlauf(regenutilKostra);
		}

		private void simulation_FinishEvent(ProgrammTyp programm, FinishEventArgs args)
		{
			FireFinishEvent(programm, args);
		}
	}
}
