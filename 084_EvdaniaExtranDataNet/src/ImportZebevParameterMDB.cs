/*
 * Reads one ZEBEV parameter set from an Access mdb file over OleDb and builds a new
 * ZebevParametersatzDO from it, which is then available through Parametersatz. The set is chosen
 * either by its Bezeichnung or by its Id, depending on which constructor was used. ReadFile loads
 * the main row by column position, then loads the linked Kostra row if the set uses Kostra, and
 * the linked profile group with its profiles. While it runs it listens to the validator so that
 * failed validations set HatFehler. GetList is a separate entry point that returns every set name
 * and closes the connection again.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Text;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Extran.Data.Net.Properties;

namespace Evdania.Extran.Data.Net
{
  /// <summary>
  /// Import ZEBEV Berechnungsparametersätze aus mdb-Dateien.
  /// </summary>
  public class ImportZebevParameterMDB : ImportMDB
  {
    /// <summary>
    /// Holds the set built by the last ReadFile call; it is null until a matching row has been
    /// read.
    /// </summary>
    private ZebevParametersatzDO par;
    public ZebevParametersatzDO Parametersatz
    {
      get
      {
        return par;
      }
    }
    /// <summary>
    /// Bezeichnung des einzulesenden Parametersatzes
    /// </summary>
    private string m_Parametersatz = String.Empty;

    /// <summary>
    /// Id des einzulesenden Parametersatzes
    /// </summary>
    private int m_ParameterId = -1;

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="dateiname">Programmpfad zur Importdatei</param>
    /// <param name="parametersatz">Name des einzulesenden Parametersatzes</param>
    /// <param name="system">EVDANIA-System</param>
    public ImportZebevParameterMDB(string dateiname, string parametersatz, EvdaniaSystem system)
      : base(dateiname, false, system)
    {
      // A non-empty name makes ReadFile select by Bezeichnung; m_ParameterId then stays -1 and is
      // ignored.
      m_Parametersatz = parametersatz;
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="dateiname">Programmpfad zur Importdatei</param>
    /// <param name="parameterId">Id des einzulesenden Parametersatzes</param>
    /// <param name="system">EVDANIA-System</param>
    public ImportZebevParameterMDB(string dateiname, int parameterId, EvdaniaSystem system)
      : base(dateiname, false, system)
    {
      // m_Parametersatz stays empty here, which is what makes ReadFile select by Id instead of by
      // name.
      m_ParameterId = parameterId;
    }

    /// <summary>
    /// Datei in Datenbank einlesen
    /// </summary>
    protected override void ReadFile()
    {
      Open();

      FireImportEvent(0, 4);

      // The handler is removed again at the end of ReadFile; validation errors raised while the
      // entity is filled mark the import as faulty.
      extranSystem.Validator.ValidationFailed += Import_ValidationFailed;

      #region ZEBEV-Parameter

      // The mapping below reads columns by position, so the order of this column list must stay in
      // step with every GetXxx index that follows.
      String query = "SELECT Id, Bezeichnung, Bildschirm, Ergebnisdatei, ErgebnisdateiLauCSV, Kanalnetzdatei, " +
        " [Kanalnetzdatei neu], " +
        " [laufende Ausgabe], ErgebnisdateiEY, ErgebnisdateiCSV, ErgebnisdateiSER, " +
        " User, Text1, Text2, Regenspende, Bemessungshäufigkeit, Regendauer, PsisMinimum, " +
        " [maximale Bebauung], System, Abminderung, [Gleichung 18], Neubemessung, " +
        " Mindestdurchmesser, Ausgabe, Auslastungsgrad, Orientierung, Gueltig, " +
        " Kostra, KostraId, ProfilListeId FROM [ZEBEV-Parameter]";
      // A name is passed as an OleDb positional parameter, while the integer id is appended as
      // text.
      if (m_Parametersatz.Length > 0)
      {
        query += " WHERE Bezeichnung = ?";
      }
      else
      {
        query += " WHERE Id = " + m_ParameterId.ToString();
      }
      OleDbCommand command = new OleDbCommand(query, connection);
      if (m_Parametersatz.Length > 0)
      {
        command.Parameters.AddWithValue("@Bezeichnung", m_Parametersatz);
      }
      OleDbDataReader reader = command.ExecuteReader();

      // Only the first matching row is used; if there is none, the message names whichever key was
      // searched for.
      if (!reader.Read())
      {
        if (m_Parametersatz.Length > 0)
        {
          throw new EvdaniaImportException(String.Format(Resources.ZebevParametersatzExistiertNicht, m_Parametersatz));
        }
        else
        {
          throw new EvdaniaImportException(String.Format(Resources.ZebevParametersatzExistiertNicht, m_ParameterId));
        }
      }
      // The entity is created before the validity check so that its Name can go into the error
      // message, and it is deleted again if the set is invalid.
      par = extranSystem.CreateEntity<ZebevParametersatzDO>();
      Int32 autoId     = reader.GetInt32(0);
      par.Name         = reader.GetString(1);

      // A NULL Gueltig counts as valid; only an explicit false rejects the set.
      if (!reader.IsDBNull(27) && reader.GetBoolean(27) == false)
      {
        extranSystem.Delete(par);
        throw new EvdaniaImportException(String.Format(Resources.ZebevParametersatzNichtGueltig, par.Name));
      }
      // Names are cut to 30 characters, e.g. a 35-character Bezeichnung keeps only its first 30.
      if (par.Name.Length > 30)
      {
        par.Name = par.Name.Substring(0, 30);
      }
      par.Dateiname                          = Dateiname;
      par.AlteAusgabe                        = null;
      par.Bildschirmausgabe                  = reader.GetBoolean(2);
      par.ErgebnisAusgabedatei               = reader.GetString(3);
      // Called right after ErgebnisAusgabedatei is set, since it works on that file name.
      par.SetErgebnisdatenbankExtension();
      par.Kanalnetzdatei                     = reader.GetString(5);
      par.KanalnetzdateiAusgabe              = reader.GetString(6);
      // Nullable text columns are only copied when present, so the entity keeps its own default
      // otherwise.
      if (!reader.IsDBNull(10))
       par.SeriensimulationAusgabedatei       = reader.GetString(10);
      if (!reader.IsDBNull(11))
        par.Anwendername                     = reader.GetString(11);

      if (!reader.IsDBNull(12))
        par.Kommentar1                       = reader.GetString(12);
      if (!reader.IsDBNull(13))
        par.Kommentar2                       = reader.GetString(13);
      par.Regenspende                        = reader.GetDouble(14);
      par.Bemessungshaeufigkeit              = reader.GetDouble(15);
      par.MinRegendauer                      = reader.GetInt16(16);
      par.MinSpitzenabflussbeiwert           = reader.GetDouble(17);
      par.Bebauungsanteil                    = reader.GetDouble(18);
      Int32 art                              = reader.GetInt16(19);

      // Only codes 1, 3 and 4 are mapped; any other code leaves System at the value the new entity
      // already had.
      switch (art)
      {
        case 1:
          par.System = EKanalart.Schmutzwasser;
          break;
        case 3:
          par.System = EKanalart.Mischwasser;
          break;
        case 4:
          par.System = EKanalart.Regenwasser;
          break;
      }

      par.Abminderung                        = reader.GetBoolean(20);
      par.Gleichung18                        = reader.GetBoolean(21);
      par.Neubemessung                       = reader.GetBoolean(22);
      par.Mindestdurchmesser                 = reader.GetInt32(23);
      par.Auslastungsgrad                    = reader.GetDouble(25);
      // The stored small integer is cast directly to the enum, so its numbering must match the
      // values in the file.
      par.Orientierung                       = (ZebevParametersatzDO.EOrientierung)reader.GetInt16(26);
      par.Kostra                             = reader.GetBoolean(28);

      if (!reader.IsDBNull(29))
      {
        Int32 kostraId                         = reader.GetInt32(29);

        // A KostraId is used only when the Kostra flag is set; with the flag false the id is
        // ignored.
        if (par.Kostra)
        {
          query = "SELECT Name, Bemerkung, T1D15min, T1D60min, T1D12std, T1D24std, T1D48std,T1D72std, T100D15min, T100D60min, T100D12std, T100D24std, T100D48std, T100D72std, Spalte, Zeile, Jahresabschnitt " +
            "FROM Kostra WHERE AutoID = " + kostraId.ToString();
          OleDbCommand command3 = new OleDbCommand(query, connection);
          OleDbDataReader reader3 = command3.ExecuteReader();

          if (reader3.Read())
          {
            String name = reader3.GetString(0);
            // The Kostra object is looked up by the row's name, and an existing comment is not
            // overwritten.
            KostraDO kostra = extranSystem.GetByName<KostraDO>(name, true);
            if (String.IsNullOrEmpty(kostra.Kommentar) && !reader3.IsDBNull(1))
            {
              kostra.Kommentar = reader3.GetString(1);
            }
            // Each NULL column leaves the Kostra object's current value unchanged, so only the
            // fields present in the file are applied.
            if (!reader3.IsDBNull(2)) { kostra.T1D15min = reader3.GetDouble(2); }
            if (!reader3.IsDBNull(3)) { kostra.T1D60min = reader3.GetDouble(3); }
            if (!reader3.IsDBNull(4)) { kostra.T1D12std = reader3.GetDouble(4); }
            if (!reader3.IsDBNull(5)) { kostra.T1D24std = reader3.GetDouble(5); }
            if (!reader3.IsDBNull(6)) { kostra.T1D48std = reader3.GetDouble(6); }
            if (!reader3.IsDBNull(7)) { kostra.T1D72std = reader3.GetDouble(7); }
            if (!reader3.IsDBNull(8)) { kostra.T100D15min = reader3.GetDouble(8); }
            if (!reader3.IsDBNull(9)) { kostra.T100D60min = reader3.GetDouble(9); }
            if (!reader3.IsDBNull(10)) { kostra.T100D12std = reader3.GetDouble(10); }
            if (!reader3.IsDBNull(11)) { kostra.T100D24std = reader3.GetDouble(11); }
            if (!reader3.IsDBNull(12)) { kostra.T100D48std = reader3.GetDouble(12); }
            if (!reader3.IsDBNull(13)) { kostra.T100D72std = reader3.GetDouble(13); }
            if (!reader3.IsDBNull(14)) { kostra.Spalte = reader3.GetInt32(14); }
            if (!reader3.IsDBNull(15)) { kostra.Zeile = reader3.GetInt32(15); }
            if (!reader3.IsDBNull(16)) { kostra.Jahresabschnitt = (EJahresabschnitt)reader3.GetInt32(16); }
            // If no Kostra row matches the id, KostraDatensatzRef is left unset.
            par.KostraDatensatzRef = kostra;
          }
          reader3.Close();

        }
      }
      if (!reader.IsDBNull(30))
      {
        Int32 profilListeId = reader.GetInt32(30);

        query = "SELECT Name, Bemerkung FROM ZebProfilGruppe WHERE AutoId = " + profilListeId.ToString();
        OleDbCommand command2 = new OleDbCommand(query, connection);
        OleDbDataReader reader2 = command2.ExecuteReader();

        ProfilListeDO profilListe = null;

        // If no group row matches the id, profilListe stays null and the set keeps its standard
        // profiles.
        if (reader2.Read())
        {
          String name = reader2.GetString(0);
          profilListe = extranSystem.GetByName<ProfilListeDO>(name, true);
          if (String.IsNullOrEmpty(profilListe.Kommentar) && !reader2.IsDBNull(1))
          {
            profilListe.Kommentar = reader2.GetString(1);
          }
        }
        reader2.Close();

        // The profiles are loaded only when the group row was found; otherwise the set keeps its
        // standard profiles.
        if (profilListe != null)
        {
          query = "SELECT Art, Hoehe, Breite FROM ZebProfil WHERE GruppeId = " + profilListeId.ToString();
          OleDbCommand command3 = new OleDbCommand(query, connection);
          OleDbDataReader reader3 = command3.ExecuteReader();

          while (reader3.Read())
          {
            // Rows whose Art is not Kreis, Ei or Maul are skipped.
            switch (reader3.GetString(0))
            {
              case "Kreis":
                // The Hoehe column is what is stored as the diameter for each profile type.
                profilListe.DurchmesserKreis.Add(reader3.GetInt32(1));
                break;
              case "Ei":
                profilListe.DurchmesserEi.Add(reader3.GetInt32(1));
                break;
              case "Maul":
                profilListe.DurchmesserMaul.Add(reader3.GetInt32(1));
                break;
            }
          }
          reader3.Close();
          // The parameter set gets its own copies of the lists, so later changes to one side do
          // not affect the other.
          par.DurchmesserEi = new List<Int32>(profilListe.DurchmesserEi);
          par.DurchmesserKreis = new List<Int32>(profilListe.DurchmesserKreis);
          par.DurchmesserMaul = new List<Int32>(profilListe.DurchmesserMaul);
          par.ProfilListeRef = profilListe;
          // Marks the set as using the imported group instead of the standard profiles.
          par.Standardprofile = false;
        }
      }

      // The main reader stays open until here because columns 29 and 30 are still read from it
      // while the sub-queries run.
      reader.Close();
      #endregion ZEBEV-Parameter

      // Runs once all imported values have been set, as the last step before the closing progress
      // report.
      par.Wertanpassung();

      FireImportEvent(1, 4);

      // Unsubscribing keeps later validations of other imports from changing this instance's
      // HatFehler.
      extranSystem.Validator.ValidationFailed -= Import_ValidationFailed;
    }

    /// <summary>
    /// Markiert den Import bei kritischen oder Standard-Validierungsfehlern als fehlerhaft
    /// </summary>
    private void Import_ValidationFailed(object sender, ValidationFailedEventArgs e)
    {
      // Only Fatal and Information results set HatFehler; other result types leave it as it is.
      if (e.Result.Typ == Basestructures.Enums.ValidationType.Fatal ||
           e.Result.Typ == Basestructures.Enums.ValidationType.Information)
      {
        HatFehler = true;
      }
    }

    /// <summary>
    /// Liest Parametersätze aus mdb-Datei
    /// </summary>
    /// <returns>Liste mit Namen der Parametersätze</returns>
    public List<string> GetList()
    {
      // Unlike ReadFile, this method closes the connection itself after reading.
      Open();

      List<string> parameterSaetze = new List<string>();

      OleDbCommand command = new OleDbCommand("SELECT Bezeichnung FROM [ZEBEV-Parameter]", connection);
      OleDbDataReader reader = command.ExecuteReader();

      while (reader.Read())
      {
        // Names are returned in the order the reader delivers them, with no sorting and no removal
        // of duplicates.
        parameterSaetze.Add(reader.GetString(0));
      }
      reader.Close();

      Close();
      return parameterSaetze;
    }
  }
}
