/*
 * Builds a Hystem parameter set entity from a line-oriented text file, reading fields strictly in
 * file order through the inherited reader `datei`. It checks the file identifier, then reads the
 * output settings, file paths, comments and simulation period, and then the model approach. The
 * model approach decides which parameters the two following blocks hold. Rain gauge assignments
 * are then read until a line starting with "**". While the file is read, a handler on the
 * validator's ValidationFailed event sets HatFehler on errors and warnings and stamps the current
 * row on each result. The finished entity is exposed through Parametersatz.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System.Globalization;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.Net.Properties;
using System.IO;
using System.Collections.Generic;

namespace Evdania.Extran.Data.Net
{
  /// <summary>
  ///   Importiert die Hystem-Parameterdatei (PAR hysd)
  /// </summary>
  public class ImportHystemParameterdatei : ImportFortranDatei
  {
    /// <summary>
    /// Stays null until ReadFile reaches the CreateEntity call, so Parametersatz returns null if
    /// Open fails or ReadFile was never called.
    /// </summary>
    private HysParParametersatzDO par;

    public ImportHystemParameterdatei(string dateiname, EvdaniaSystem system) : base(dateiname, system)
    {
    }

    /// <summary>
    ///   Der aus der Datei erstellte Parametersatz
    /// </summary>
    public HysParParametersatzDO Parametersatz
    {
      get { return par; }
    }

    protected override void ReadFile()
    {
      if (!Open())
        throw new EvdaniaImportException(string.Format(Resources.HystemParameterdateiExistiertNicht, Dateiname));

      var fileInfo = new FileInfo(Dateiname);

      par = extranSystem.CreateEntity<HysParParametersatzDO>();
      par.AlteAusgabe = null;
      par.Name = fileInfo.Name;

      // Names longer than 30 characters keep only their first 30; a 35-character file name loses
      // its last 5 characters, while Dateiname keeps the full path.
      if (par.Name.Length > 30)
        par.Name = par.Name.Substring(0, 30);
      par.Dateiname = Dateiname;

      // Dateikennung
      string feldWert = datei.A(15);
      // Either prefix is accepted. Since the entity was already created, it is deleted before
      // throwing, so a rejected file leaves no parameter set behind.
      if (!feldWert.StartsWith("EVDANIA HYSPAR ") && !feldWert.StartsWith("HYSPAR 6.3"))
      {
        // Bei falscher Datei den Parametersatz wieder löschen
        extranSystem.Delete(par);
        throw new EvdaniaImportException(string.Format(Resources.KeineHysparDatei, Dateiname));
      }
      // The handler stays attached until the end of ReadFile, and is detached also when an
      // exception is thrown before then.
      extranSystem.Validator.ValidationFailed += ImportHystemParameterdatei_ValidationFailed;
      try
      {

      // Ausgabesteuerung
      datei.NextLine();
      // True only for the value 1; 0, 2 or any other integer gives false.
      par.Bildschirmausgabe = datei.I(1) == 1;
      datei.NextLine();
      datei.NextLine();
      par.ErgebnisAusgabedatei = datei.A(255).TrimEnd();
      par.SetErgebnisdatenbankExtension();

      datei.NextLine();
      par.Kanalnetzdatei = datei.A(255).TrimEnd();
      datei.NextLine();
      par.Wellendatei = datei.A(255).TrimEnd();
      datei.NextLine();
      string wellenName;
      // The lookup name is cut to 30 characters like the set name, while the untruncated path is
      // stored in the Wellendatei's Dateiname.
      if (par.Wellendatei.Length > 30)
        wellenName = par.Wellendatei.Substring(0, 30);
      else
        wellenName = par.Wellendatei;
      extranSystem.GetByName<Wellendatei>(wellenName, true).Dateiname = par.Wellendatei;

      // The NextLine for this field was already done before the truncation, so this reads the line
      // after the Wellendatei path.
      par.LaufendeAusgabedateiCSV = datei.A(255).TrimEnd();
      datei.NextLine();
      par.Anwendername = datei.A(79).TrimEnd();

      datei.NextLine();
      feldWert = datei.A(79);
      par.Kommentar1 = feldWert.Trim();

      datei.NextLine();
      feldWert = datei.A(79);
      par.Kommentar2 = feldWert.Trim();

      datei.NextLine();
      datei.NextLine();
      feldWert = datei.A(19);
      // German culture fixes day-before-month order, so a 19-character field in the form
      // dd.MM.yyyy HH:mm:ss parses as intended; an unparsable value throws FormatException.
      var provider = new CultureInfo("de-DE");
      par.SimulationAnfang = Convert.ToDateTime(feldWert, provider);
      datei.X(1);
      feldWert = datei.A(19);
      par.SimulationEnde = Convert.ToDateTime(feldWert, provider);
      datei.X(1);

      // This integer and the two after the model approach are read only to advance past their
      // columns; their values are discarded.
      datei.I(5);
      // An integer outside the enum is kept as is, matches no case in the switches below, and so
      // those blocks read no parameters. LinearerEinzelspeicher only adds a warning and is still
      // imported.
      par.Modellansatz = (HystemParametersatzDO.EHystemModellAnsatz)datei.I(5);
      if (par.Modellansatz == HystemParametersatzDO.EHystemModellAnsatz.LinearerEinzelspeicher)
      {
        extranSystem.Validator.AddErrorMessage(ValidationType.Warning, Dateiname, Resources.ImportHysPar, Resources.Ansatz3NichtUnterstuetzt, "", "Import");
      }
      datei.I(5);
      datei.I(5);
      par.AnteilUntererSchacht = datei.F(7, 2);

      datei.NextLine();
      datei.NextLine();

      // Block for the first surface type. For Speicherkaskade, a zero in the file stands for a
      // default: Verdunstungsfaktor becomes 1.0, FliesszeitParameter 11.0 and Speicheranzahl 3.0.
      switch (par.Modellansatz)
      {
        case HystemParametersatzDO.EHystemModellAnsatz.Standardeinheitsganglinie:
          par.BenetzungsverlustU = datei.F(7, 2);
          par.MuldenverlustU = datei.F(7, 2);
          par.AbflusswirksamerAnteilAnfU = datei.F(7, 2);
          par.AbflusswirksamerAnteilEndeU = datei.F(7, 2);
          par.FliesszeitParameterU = datei.F(7, 2);
          break;

        case HystemParametersatzDO.EHystemModellAnsatz.Speicherkaskade:
          par.BenetzungsverlustU = datei.F(7, 2);
          par.MuldenverlustU = datei.F(7, 2);
          par.AbflusswirksamerAnteilAnfU = datei.F(7, 2);
          par.AbflusswirksamerAnteilEndeU = datei.F(7, 2);
          par.MuldenauffuellgradU = datei.F(7, 2);
          par.VerdunstungsfaktorU = datei.F(7, 2);
          if (par.VerdunstungsfaktorU == 0.0)
            par.VerdunstungsfaktorU = 1.0;
          par.FliesszeitParameterU = datei.F(7, 2);
          if (par.FliesszeitParameterU == 0.0)
            par.FliesszeitParameterU = 11.0;
          par.SpeicherkonstanteU = datei.F(7, 2);
          par.SpeicheranzahlU = datei.F(7, 2);
          if (par.SpeicheranzahlU == 0.0)
            par.SpeicheranzahlU = 3.0;
          break;

        case HystemParametersatzDO.EHystemModellAnsatz.LinearerEinzelspeicher:
          par.MuldenverlustU = datei.F(7, 2);
          par.AbflussbeiwertU = datei.F(7, 2);
          par.SpeicherkonstanteU = datei.F(7, 2);
          par.LaengenKoeffizientU = datei.F(7, 2);
          par.RauigkeitsbeiwertU = datei.F(7, 2);
          break;
      }

      datei.NextLine(); // NextLine, da in der letzten Zeile F(...) kein NextLine ausfuehrt
      datei.NextLine();

      switch (par.Modellansatz)
      {
        case HystemParametersatzDO.EHystemModellAnsatz.Standardeinheitsganglinie:
          par.BodenklasseD = (HystemParametersatzDO.EBodenklasse)datei.I(5);
          par.MuldenverlustD = datei.F(7, 2);
          par.AnfangswassergehaltD = datei.F(7, 2);
          // The file gives a percentage, so 35.00 is stored as 0.35.
          par.AnteilFlaecheDurchlaessig = datei.F(7, 2) / 100.0;
          par.FliesszeitParameterD = datei.F(7, 2);
          break;

        case HystemParametersatzDO.EHystemModellAnsatz.Speicherkaskade:
          // Block for the second surface type, which also has field counts and defaults that
          // depend on the model approach.
          par.BodenklasseD = (HystemParametersatzDO.EBodenklasse)datei.I(5);
          par.MuldenverlustD = datei.F(7, 2);
          par.AbflusswirksamerAnteilEndeD = datei.F(7, 2);
          par.FliesszeitParameterD = datei.F(7, 2);
          par.SpeicherkonstanteD = datei.F(7, 2);
          par.SpeicheranzahlD = datei.F(7, 2);
          if (par.SpeicheranzahlD == 0.0)
            par.SpeicheranzahlD = 3.0;
          par.BenetzungsverlustD = datei.F(7, 2);
          par.JahreszeitlicheVariation = datei.I(2) == 1;
          par.MuldenauffuellgradStart = datei.F(7, 2);
          // Standardwerte für Infiltration je Bodenklasse
          par.InfiltrationsrateAnfang = datei.F(7, 2);
          // Only a zero triggers the soil class default; any other soil class keeps 0.0.
          if (par.InfiltrationsrateAnfang == 0.0)
          {
            switch (par.BodenklasseD)
            {
              case HystemParametersatzDO.EBodenklasse.Sand:
                par.InfiltrationsrateAnfang = 1.0;
                break;
              case HystemParametersatzDO.EBodenklasse.SandigerLehm:
                par.InfiltrationsrateAnfang = 0.5;
                break;
              case HystemParametersatzDO.EBodenklasse.K3G:
                par.InfiltrationsrateAnfang = 0.5;
                break;
              case HystemParametersatzDO.EBodenklasse.LehmLoess:
                par.InfiltrationsrateAnfang = 0.2;
                break;
            }
          }
          break;

        case HystemParametersatzDO.EHystemModellAnsatz.LinearerEinzelspeicher:
          par.MuldenverlustD = datei.F(7, 2);
          par.InfiltrationsrateAnfang = datei.F(7, 2);
          par.InfiltrationsrateEnde = datei.F(7, 2);
          par.Rueckgangsparameter = datei.F(7, 2);
          par.SpeicherkonstanteD = datei.F(7, 2);
          par.LaengenKoeffizientD = datei.F(7, 2);
          par.RauigkeitsbeiwertD = datei.F(7, 2);
          break;
      }

      datei.NextLine();
      datei.NextLine(); // SPLIT

      // Regenschreiber
      feldWert = datei.A(2);
      var herkunftsDateien = new HashSet<string>();
      while (feldWert != "**")
      {
        feldWert = feldWert.Trim();
        var regenschreiberNummer = feldWert != String.Empty ? short.Parse(feldWert) : (short) 0;
        var rs = extranSystem.GetByName<RegenschreiberDO>(regenschreiberNummer.ToString(), true);
        var rszuordnung = extranSystem.CreateEntity<RegenschreiberZuordnungDO>();
        rs.Nummer = regenschreiberNummer;
        rszuordnung.Dateiname = datei.A(255).TrimEnd();
        rszuordnung.Nummer = rs.Nummer;
        rszuordnung.HystemParametersatzRef = par;
        rszuordnung.RegenschreiberRef = rs;
        // The lowercased file name without extension becomes the rain series, so
        // "C:\Regen\Station_A.DAT" gives "station_a", cut to 30 characters.
        rszuordnung.Regenreihe = Path.GetFileNameWithoutExtension(rszuordnung.Dateiname).ToLower();
        if (rszuordnung.Regenreihe.Length > 30)
          rszuordnung.Regenreihe = rszuordnung.Regenreihe.Substring(0, 30);
        rszuordnung.Name = RegenschreiberZuordnungDO.GenerateName();
        datei.NextLine();
        feldWert = datei.A(2);
        // Empty paths are not counted, and the set ignores repeats, so the same file listed twice
        // counts once.
        if (!string.IsNullOrEmpty(rszuordnung.Dateiname))
          herkunftsDateien.Add(rszuordnung.Dateiname);
      }
      datei.NextLine();

      // Runs only after all gauge assignments are linked to par. More than one distinct rain file
      // switches the origin to an even spread over the rain gauges.
      AbflussParameterDO.CreateStandardParametersaetzeAusHystem(extranSystem, par);
      if (herkunftsDateien.Count > 1)
        par.HerkunftRegenreihe = HystemParametersatzDO.EHerkunftRegenreihe.RegenschreiberGleichmaessig;

      }
      finally
      {
        // Runs also when an exception leaves the try block, so later validations outside this
        // import do not touch HatFehler.
        extranSystem.Validator.ValidationFailed -= ImportHystemParameterdatei_ValidationFailed;
      }
    }

    private void ImportHystemParameterdatei_ValidationFailed(object sender, ValidationFailedEventArgs e)
    {
      // Only errors and warnings mark the import as faulty; other result types still get the row
      // number. Zeile is set from the reader's current row, so a message points to the line being
      // read when validation failed.
      if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Warning)
        HatFehler = true;
      if (datei != null)
        e.Result.Zeile = datei.CurrentRow;
    }
  }
}
