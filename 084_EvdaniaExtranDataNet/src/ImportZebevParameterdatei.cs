/*
 * Reads a ZEBEV parameter file into a new ZebevParametersatzDO by walking its lines in a fixed
 * order. ReadFile opens the file, names the entity after the file, checks the header, then reads
 * project data, design data, rain heights and three lists of diameters. While parsing,
 * ValidationFailed is subscribed to the system validator, so any Error or Fatal result sets
 * HatFehler and is tagged with the current row. When the KOSTRA flag is set and a name is given, a
 * KostraDO fetched by that name is filled. When non-standard profiles are chosen, a ProfilListeDO
 * named like the entity gets copies of the lists.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
	/// <summary> Objekt zum Import einer ZEBEV-Parameterdatei
  /// </summary>
  public class ImportZebevParameterdatei : ImportFortranDatei 
	{
    /// <summary>
    /// Der Parametersatz
    /// </summary>
		private ZebevParametersatzDO par;
		
		/// <summary>
		/// Konstruktor der ImportZebevParameterdatei
		/// </summary>
		/// <param name="dateiname">Die zu importierende Datei</param>
		/// <param name="system">Das Referenzsystem</param>
    public ImportZebevParameterdatei(string dateiname, EvdaniaSystem system) : base(dateiname, system)
    {}

    /// <summary>
    /// der importierte Parametersatz
    /// </summary>
		public ZebevParametersatzDO Parametersatz
		{
			get
			{
			  // Stays null until ReadFile has created the entity.
			  return par;
			}
		}

		/// <summary>
		/// Liest die Datei Dateiname ein 
		/// </summary>
    protected override void ReadFile()
		{
			// If opening fails, the exception is thrown before any entity exists.
			if (!Open())
				throw new EvdaniaImportException(string.Format(Properties.Resources.ZebevParameterdateiExistiertNicht, Dateiname));

			FileInfo fi = new FileInfo(Dateiname);
			// The entity is created before the header check, so a failed check must delete it at
			// the Delete call below.
			par = extranSystem.CreateEntity<ZebevParametersatzDO>();
			// Name des Objekts soll max. 30 Zeichen haben.
			int n = fi.Name.Length;
			// A 42-character file name keeps only its first 30 characters; shorter names are used
			// whole.
			if (n > 30)
				n = 30;
			par.Name = fi.Name.Substring(0, n);
			par.Dateiname = Dateiname;

			par.AlteAusgabe = null;
			// These are the only two progress calls in this method: 0/4 here and 1/4 after
			// parsing.
			FireImportEvent(0, 4);
			string zeile = datei.A(15);
			// Without this prefix the half-built entity is deleted, so no partial parameter set
			// remains.
			if (!zeile.StartsWith("EVDANIA ZEBPAR "))
			{
				extranSystem.Delete(par);
				throw new EvdaniaImportException(string.Format(Properties.Resources.KeineZebparDatei, Dateiname));
			}

			// Subscribed before parsing so messages raised during parsing reach ValidationFailed,
			// including those added for non-numeric diameters; the finally block unsubscribes even
			// when parsing throws.
			extranSystem.Validator.ValidationFailed += ValidationFailed;
			try
			{

			datei.NextLine();

			// A flag is true only for the value 1; 0 or any other value gives false, as in the
			// Abminderung, Gleichung18, Neubemessung and Kostra reads.
			par.Bildschirmausgabe = (datei.I(1) == 1);		// allgemeine Projektdaten
			datei.NextLine();
			datei.NextLine();
			par.ErgebnisAusgabedatei = datei.A(255).TrimEnd();
            par.SetErgebnisdatenbankExtension();
			datei.NextLine();
			par.Kanalnetzdatei = datei.A(255).TrimEnd();
			datei.NextLine();
			par.KanalnetzdateiAusgabe = datei.A(255).TrimEnd();
			datei.NextLine();
			// These four results are not stored.
			datei.A(255);	// Skizzendatei
			datei.NextLine();
			datei.A(255);	// Skizzendatei Ausgabe
			datei.NextLine();
			datei.A(255);	// Schmutzfrachtdatei
			datei.NextLine();
			datei.A(255);	// Regendatei
			datei.NextLine();
			par.SeriensimulationAusgabedatei = datei.A(255).TrimEnd();
			datei.NextLine();
			par.Anwendername = datei.A(79).TrimEnd();
			datei.NextLine();
			par.Kommentar1 = datei.A(79);
			datei.NextLine();
			par.Kommentar2 = datei.A(79);
			datei.NextLine();
			datei.NextLine();

			par.Regenspende = datei.F(10, 2); // Bemesssungsdaten
			par.Bemessungshaeufigkeit = datei.F(5, 0);
			par.MinRegendauer = datei.F(5, 0);
			// A minimum rain duration of 0 is stored as null, meaning not set.
			if (par.MinRegendauer == 0.0) par.MinRegendauer = null;
			par.MinSpitzenabflussbeiwert = datei.F(5, 0);
			par.Bebauungsanteil = datei.F(5, 0);
			int kanalart = datei.I(5);

			// Only codes 1, 3 and 4 are mapped; any other code leaves System as CreateEntity left
			// it.
			switch (kanalart)
			{
				case 1:
					par.System = EKanalart.Schmutzwasser;
					break;
				case 3:
					par.System = EKanalart.Regenwasser;
					break;
				case 4:
					par.System = EKanalart.RSK;
					break;
			}

			par.Abminderung = (datei.I(5) == 1);
			par.Gleichung18 = (datei.I(5) == 1);
			par.Neubemessung = (datei.I(5) == 1);
			par.Mindestdurchmesser = datei.I(5);
			datei.I(5);
			par.Auslastungsgrad = datei.F(7, 2);
			// The enum cast has no range check, so an undefined number is stored as is.
			par.Orientierung = (ZebevParametersatzDO.EOrientierung) datei.I(5);
			// Inverted flag: 0 means standard profiles, any other value means a custom profile
			// list.
			par.Standardprofile = (datei.I(5) == 0);
			datei.NextLine();
			datei.NextLine();
			string kostraName = datei.A(20).Trim();
			datei.NextLine();
			datei.NextLine();
			par.Kostra = (datei.I(5) == 1);
			par.Regenhoehe_15_1 = datei.F(10, 1);
			par.Regenhoehe_15_100 = datei.F(10, 1);
			par.Regenhoehe_60_1 = datei.F(10, 1);
			par.Regenhoehe_60_100 = datei.F(10, 1);
			par.Regenhoehe_720_1 = datei.F(10, 1);
			par.Regenhoehe_720_100 = datei.F(10, 1);

			// The six heights are copied even to an existing record; 720 minutes maps to the
			// 12-hour fields. An existing Kommentar is kept.
			if (par.Kostra && !string.IsNullOrEmpty(kostraName))
			{
				KostraDO kostra = extranSystem.GetByName<KostraDO>(kostraName, true);
				if (string.IsNullOrEmpty(kostra.Kommentar)) kostra.Kommentar = Dateiname;

				kostra.T1D15min = par.Regenhoehe_15_1;
				kostra.T1D60min = par.Regenhoehe_60_1;
				kostra.T1D12std = par.Regenhoehe_720_1;
				kostra.T100D15min = par.Regenhoehe_15_100;
				kostra.T100D60min = par.Regenhoehe_60_100;
				kostra.T100D12std = par.Regenhoehe_720_100;
				par.KostraDatensatzRef = kostra;
			}

			datei.NextLine();
			datei.NextLine();
			datei.A(20);	// Name Regenreihe
			datei.NextLine();
			datei.NextLine();

			zeile = datei.A(10);
			List<int> durchmesserKreis = new List<int>();
			// Reads until a line equals the ten-asterisk end marker or the file ends. TryParse
			// accepts surrounding blanks, so "       300" gives 300. A non-numeric entry such as
			// "abc" is reported as an error and still added as 0.
			while (zeile != "**********" && !datei.EOF)
			{
				int erg = 0;
				if (!int.TryParse(zeile, out erg))
					extranSystem.Validator.AddErrorMessage(ValidationType.Error, string.Empty, "", string.Format(Properties.Resources.ImportKeineZahl, zeile), "Import");
				durchmesserKreis.Add(erg);
				datei.NextLine();
				zeile = datei.A(10);
			}

			// Moves past the end marker line before the next list.
			datei.NextLine();
			par.DurchmesserKreis = durchmesserKreis;

			datei.NextLine();
			zeile = datei.A(10);
			List<int> durchmesserEi = new List<int>();
			while (zeile != "**********" && !datei.EOF)
			{
				int erg = 0;
				if (!int.TryParse(zeile, out erg))
					extranSystem.Validator.AddErrorMessage(ValidationType.Error, string.Empty, "", string.Format(Properties.Resources.ImportKeineZahl, zeile), "Import");
				durchmesserEi.Add(erg);
				datei.NextLine();
				zeile = datei.A(10);
			}

			datei.NextLine();
			par.DurchmesserEi = durchmesserEi;

			datei.NextLine();
			zeile = datei.A(10);
			List<int> durchmesserMaul = new List<int>();
			while (zeile != "**********" && !datei.EOF)
			{
				int erg = 0;
				if (!int.TryParse(zeile, out erg))
					extranSystem.Validator.AddErrorMessage(ValidationType.Error, string.Empty, "", string.Format(Properties.Resources.ImportKeineZahl, zeile), "Import");
				durchmesserMaul.Add(erg);
				datei.NextLine();
				zeile = datei.A(10);
			}

			datei.NextLine();
			par.DurchmesserMaul = durchmesserMaul;

			if (!par.Standardprofile)
			{
				ProfilListeDO profilListe = extranSystem.GetByName<ProfilListeDO>(par.Name, true);
				// Copies are made, so later changes to the profile list do not alter the parameter
				// set's lists.
				profilListe.DurchmesserEi = new List<int>(par.DurchmesserEi);
				profilListe.DurchmesserKreis = new List<int>(par.DurchmesserKreis);
				profilListe.DurchmesserMaul = new List<int>(par.DurchmesserMaul);
				par.ProfilListeRef = profilListe;
			}

			// Called only after every field has been read.
			par.Wertanpassung();
			FireImportEvent(1, 4);

			}
			finally
			{
				extranSystem.Validator.ValidationFailed -= ValidationFailed;
			}
		}

		/// <summary>
		/// Eventhandler tritt auf, wenn Validierung fehlgeschlagen ist
		/// </summary>
		/// <param name="sender">auslösendes Objekt</param>
		/// <param name="e">EventArgs</param>
		private void ValidationFailed(object sender, ValidationFailedEventArgs e)
		{
			// Warnings and other types do not set HatFehler; only Error and Fatal do.
			if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Fatal)
				HatFehler = true;

			// Attaches the row being read when the message was raised.
			if (datei != null)
				e.Result.Zeile = datei.CurrentRow;
		}
	}
}
