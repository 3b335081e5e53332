/*
 * Stores and reads colouring definitions in a database through DirectDatabase. Table EINFAERBUNG
 * holds one header row per colouring, keyed by a NAME built from mode, object type and internal
 * name. Table EINFAERBEBEDINGUNG holds that colouring's condition rows, linked by the same name in
 * its EINFAERBUNG column. Writes go through ExecuteCommand, which logs failures and reports them
 * as false; UpdateEinfaerbung and RemoveEinfaerbung combine those results and end with one Commit
 * or Rollback. Entries stored under the older naming scheme are deleted before each write and
 * serve as a fallback when reading conditions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.Common;
using System.Text;

using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.IO.Logger;
using System.Globalization;

namespace Evdania.Coloring
{
  public class IdbfEinfaerbungAbfrage : EinfaerbungAbfrage
  {
    #region member
    /// <summary>
    /// Database for every query and command here; it also supplies Filename.
    /// </summary>
    private DirectDatabase aktuelleDatenbank;
    #endregion

    #region ctor

    public IdbfEinfaerbungAbfrage(DirectDatabase aktuelleDatenbank)
    {
      this.aktuelleDatenbank = aktuelleDatenbank;
    }

    #endregion

    /// <summary>
    /// Fills dtBedingungen with one row per stored condition: column 0 gets the colour from
    /// RED/GREEN/BLUE at full alpha, and ReadSelection fills the value columns. Returns true once
    /// at least one row was read under the current name.
    /// </summary>
    public override bool ReadEinfaerbeBedingungen(string modus, Objecttype objecttype,
      string name, SpecifiedParameter specParams, System.Data.DataTable dtBedingungen)
    {
      bool bReading = false;
      string sWhereClause = CreateQuery("select RED, BLUE, GREEN, VON, BIS, AUSWAHL, GRUPPE", false,
        BuildName(modus, objecttype, name));
      try
      {
        DbDataReader reader = aktuelleDatenbank.ReadSelect(sWhereClause);
        while (reader.Read())
        {
          DataRow row = dtBedingungen.NewRow();
          ReadSelection(specParams, reader, row);
          row[0] = SetColor(Color.FromArgb(255,
            DatabaseTools.GetInteger(reader, "RED"),
            DatabaseTools.GetInteger(reader, "GREEN"),
            DatabaseTools.GetInteger(reader, "BLUE")));

          dtBedingungen.Rows.Add(row);
          bReading = true;
        }
        reader.Close();
      }
      catch (Exception ex)
      {
        Evdania.IO.Logger.Log.Message(ex);
      }

      // Nothing was found under the current name, so the query is repeated under the name from
      // BuildOldName. Here success only means the query ran without throwing, so true can come
      // back with no rows added.
      if (bReading == false)
      {
        sWhereClause = CreateQuery("select RED, BLUE, GREEN, VON, BIS, AUSWAHL, GRUPPE", false,
        BuildOldName(modus, objecttype, name));
        try
        {
          DbDataReader reader = aktuelleDatenbank.ReadSelect(sWhereClause);
          while (reader.Read())
          {
            DataRow row = dtBedingungen.NewRow();
            ReadSelection(specParams, reader, row);
            row[0] = SetColor(Color.FromArgb(255,
              DatabaseTools.GetInteger(reader, "RED"),
              DatabaseTools.GetInteger(reader, "GREEN"),
              DatabaseTools.GetInteger(reader, "BLUE")));

            dtBedingungen.Rows.Add(row);
          }
          reader.Close();
          bReading = true;
        }
        catch (Exception ex)
        {
          Evdania.IO.Logger.Log.Message(ex);
        }
      }
      return bReading;
    }

    /// <summary>
    /// Cuts the internal name to at most 20 characters before it is stored, e.g. a 25-character
    /// name keeps its first 20.
    /// </summary>
    private string InternerName(string name)
    {
      if (name.Length > 20)
        return name.Substring(0, 20);
      return name;
    }

    /// <summary>
    /// Order matters: entries under the old name go first, then a missing header row is inserted,
    /// then all condition rows are replaced. The conditions are written only if the header step
    /// succeeded, and the results of DeleteOldName do not affect the outcome.
    /// </summary>
    public override bool UpdateEinfaerbung(string modus, Objecttype objecttype, string internername,
      SpecifiedParameter specParams, System.Data.DataTable dtBedingungen)
    {
      bool bUpdated = true;

      DeleteOldName(modus, objecttype, internername);

      string sEinfaerbung = BuildName(modus, objecttype, internername);
      // Vorhandene Einfaerbung suchen
      if (FindEinfaerbung(sEinfaerbung) == false)
        bUpdated = InsertEinfaerbung(sEinfaerbung, modus, objecttype, internername, specParams);

      // A failed condition update leads to a rollback.
      if (bUpdated)
        bUpdated = UpdateBedingungen(sEinfaerbung, specParams, dtBedingungen);

      // A single Commit or Rollback settles the outcome of every command issued in this call.
      if (bUpdated)
        aktuelleDatenbank.Commit();
      else
        aktuelleDatenbank.Rollback();

      return bUpdated;
    }


    /// <summary>
    /// Deletes the condition rows before the header row of the colouring stored under BuildOldName;
    /// neither command's result is checked.
    /// </summary>
    protected override void DeleteOldName(string modus, Objecttype objecttype, string internername)
    {
      string einfaerbungOld = BuildOldName(modus, objecttype, internername);
      // das löscht wie bisher die Bedingungskommandos
      string strCommand = CreateQuery("DELETE", false, einfaerbungOld);
      ExecuteCommand(strCommand);
      // das löscht wie bisher das Einfärbe Kommando
      strCommand = CreateQuery("DELETE", true, einfaerbungOld);
      ExecuteCommand(strCommand);
    }

    /// <summary>
    /// Deletes the old-name entries, then the conditions and header under the current name. The
    /// header delete runs only if removing the conditions succeeded, and both must succeed for a
    /// commit.
    /// </summary>
    public override void RemoveEinfaerbung(string modus, Objecttype objecttype, string internername)
    {
      DeleteOldName(modus, objecttype, internername);

      string einfName = BuildName(modus, objecttype, internername);
      // das löscht wie bisher die Bedingungskommandos
      if (RemoveBedingungen(einfName) && ExecuteCommand(CreateQuery("DELETE", true, einfName)))
        aktuelleDatenbank.Commit();
      else
        aktuelleDatenbank.Rollback();
    }

    /// <summary>
    /// Appends one Einfaerbung per header row, built from its stored mode, object type, internal
    /// name and parameter type; rows for which CreateEinfaerbung returns null are skipped. Returns
    /// true whenever no exception occurred, including when the reader is null.
    /// </summary>
    public override bool ReadEinfaerbungen(List<Einfaerbung> lstEinfaerbungen)
    {
      bool bRead = false;
      string strCommand = "select MODUS, OBJECTTYP, INTERNERNAME, SPECIFIEDPARAMS from einfaerbung";
      string internername = string.Empty;
      int objecttyp;
      int specparams;
      objecttyp = specparams = 0;
      try
      {
        DbDataReader reader = aktuelleDatenbank.ReadSelect(strCommand);
        if (reader != null)
        {
          while (reader.Read())
          {
            string sModus = DatabaseTools.GetString(reader, "MODUS");
            objecttyp = DatabaseTools.GetInteger(reader, "OBJECTTYP");
            internername = DatabaseTools.GetString(reader, "INTERNERNAME");
            specparams = DatabaseTools.GetInteger(reader, "SPECIFIEDPARAMS");

            Einfaerbung oEinfaerbung = Einfaerbung.CreateEinfaerbung(sModus, objecttyp, internername, specparams);
            if (oEinfaerbung != null)
              lstEinfaerbungen.Add(oEinfaerbung);
          }
          reader.Close();
        }
        bRead = true;
      }
      catch (Exception ex)
      {
        Log.Message(ex);
      }
      return bRead;
    }

    public override string Filename { get { return aktuelleDatenbank.DatabaseName; } }

    /// <summary>
    /// True if at least one header row carries this name. A failed query is logged and counts as
    /// not found, which makes UpdateEinfaerbung attempt an insert.
    /// </summary>
    private bool FindEinfaerbung(string name)
    {
      bool bfound = false;
      string strCommand = CreateQuery("select *", true, name);
      try
      {
        DbDataReader reader = aktuelleDatenbank.ReadSelect(strCommand);
        while (reader.Read())
        {
          bfound = true;
          break;
        }
        reader.Close();
      }
      catch (Exception ex)
      {
        Evdania.IO.Logger.Log.Message(ex);
      }
      return bfound;
    }

    /// <summary>
    /// Takes the next free ID of table Einfaerbung and inserts the header row; returns false if no
    /// ID was obtained or the insert failed.
    /// </summary>
    private bool InsertEinfaerbung(string name, string modus, Objecttype objecttype,
      string internername, SpecifiedParameter specParam)
    {
      int nID = 0;
      bool boolOK = false;
      string shortenedInternerName = InternerName(internername);
      if (DatabaseTools.GetNextId(aktuelleDatenbank, "Einfaerbung", "ID", ref nID))
      {
        //ID, MODUS, OBJECTTYP, INTERNERNAME, SPECIFIEDPARAMS
        string strCommand = string.Format("Insert into Einfaerbung " +
          "(ID, MODUS, OBJECTTYP, INTERNERNAME, SPECIFIEDPARAMS, NAME) " +
          "VALUES({0},{1},{2},{3},{4},{5})",
          nID, Quoted(modus), (int)objecttype, Quoted(shortenedInternerName), (int)specParam, Quoted(name));
        boolOK = ExecuteCommand(strCommand);
      }
      return boolOK;
    }

    /// <summary>
    /// Replaces all conditions by deleting the existing rows first. An empty table counts as
    /// success and leaves the colouring without conditions.
    /// </summary>
    private bool UpdateBedingungen(string name, SpecifiedParameter specParams, DataTable dtBedingungen)
    {
      bool bUpdated = false;
      // erst die vorhandenen Bedingungen (falls vorhanden) löschen
      if (RemoveBedingungen(name))
      {
        if (dtBedingungen.Rows.Count > 0)
          bUpdated = InsertBedingungen(name, specParams, dtBedingungen);
        else
          bUpdated = true;
      }
      return bUpdated;
    }

    /// <summary>
    /// IDs are fetched once and then counted up per inserted row, so three valid rows starting at
    /// ID 10 get 10, 11 and 12.
    /// </summary>
    private bool InsertBedingungen(string name, SpecifiedParameter specParams, DataTable dtBedingungen)
    {
      bool bInsert = true;
      int nID = 0;
      // erst die nächste ID holen.
      if (DatabaseTools.GetNextId(aktuelleDatenbank, "Einfaerbebedingung", "ID", ref nID))
      {
        foreach (DataRow row in dtBedingungen.Rows)
        {
          string sGruppe;
          int nAuswahl;
          double dVon;
          double dBis;
          // A row whose value columns cannot be read marks the whole insert as failed and is
          // skipped without using an ID.
          if (GetSelection(specParams, row, out nAuswahl, out sGruppe, out dVon, out dBis))
          {
            int red = 0;
            int blue = 0;
            int green = 0;
            // 256 is kept when the cell has no colour or no index can be derived from its RGB
            // values.
            int colorIndex = 256;

            EvdaniaColor evdaniaC;
            if (ColorFromCell(specParams, row, out evdaniaC))
            {
              if (evdaniaC.Color != null)
              {
                red = evdaniaC.Color.Value.R;
                green = evdaniaC.Color.Value.G;
                blue = evdaniaC.Color.Value.B;
                colorIndex = (new EvdaniaColor(evdaniaC.Color.Value)).ColorIndex ?? 256;
              }
              // An explicit index on the cell overrides the one derived from its RGB values.
              if (evdaniaC.ColorIndex != null)
                colorIndex = evdaniaC.ColorIndex.Value;
            }

            // VON and BIS use the invariant culture, so 1.5 is written as 1.5 and not as 1,5 under
            // a German culture; an empty group is written as the literal ''.
            string strCommand = string.Format("Insert into Einfaerbebedingung " +
            "(ID, EINFAERBUNG, RED, BLUE, GREEN, FARBINDEX, VON, BIS, AUSWAHL, GRUPPE) " +
            "VALUES({0},{1},{2},{3},{4},{5},{6},{7},{8},{9})",
            nID,
            Quoted(name),
            red, blue, green, colorIndex,
            dVon.ToString(CultureInfo.InvariantCulture),dBis.ToString(CultureInfo.InvariantCulture),
            nAuswahl,
            (sGruppe == string.Empty)?"''":Quoted(sGruppe));
            // Once a command fails, bInsert is false and && skips ExecuteCommand for the remaining
            // rows, while nID still advances.
            bInsert = bInsert && ExecuteCommand(strCommand);
            ++nID;
          }
          else
            bInsert = false;
        }
      }
      return bInsert;
    }

    /// <summary>
    /// The colour of a condition row (column 0, whatever the parameter type); false when the cell
    /// holds none.
    /// </summary>
    private bool ColorFromCell(SpecifiedParameter specParams, DataRow row, out EvdaniaColor evdaniaC)
    {
      // A DBNull cell yields no colour and false.
      evdaniaC = row[0] == DBNull.Value ? null : GetColor(_isAcad, row);
      return evdaniaC != null;
    }

    /// <summary>
    /// Deletes every condition row linked to the colouring name.
    /// </summary>
    private bool RemoveBedingungen(string name)
    {
      string strCommand = CreateQuery("DELETE", false, name);
      return ExecuteCommand(strCommand);
    }

    /// <summary>
    /// Copies the stored value into the row according to the parameter type. Auswahl and Boolean
    /// read AUSWAHL (Boolean as AUSWAHL == 1), Gruppe and String30 read GRUPPE, and Intervall reads
    /// VON and BIS into columns 1 and 2. Exceptions are logged and the row is left partly filled.
    /// </summary>
    private void ReadSelection(SpecifiedParameter specParams, DbDataReader dbReader, DataRow row)
    {
      try
      {
        switch (specParams)
        {
          case SpecifiedParameter.Auswahl:
            row[1] = DatabaseTools.GetInteger(dbReader, "AUSWAHL");
            break;
          case SpecifiedParameter.Gruppe:
            row[1] = DatabaseTools.GetString(dbReader, "GRUPPE");
            break;
          case SpecifiedParameter.Intervall:
            row[1] = DatabaseTools.GetDouble(dbReader, "VON");
            row[2] = DatabaseTools.GetDouble(dbReader, "BIS");
            break;
          case SpecifiedParameter.String30:
            row[1] = DatabaseTools.GetString(dbReader, "GRUPPE");
            break;
          case SpecifiedParameter.Boolean:
            row[1] = DatabaseTools.GetInteger(dbReader, "AUSWAHL") == 1;
            break;
          default:
            Evdania.IO.Logger.Log.Message("Für Selection " + specParams.ToString() + " kann die Zeile nicht gefüllt werden.");
            break;
        }
      }
      catch (Exception ex)
      {
        Log.Message(ex);
      }

    }

    /// <summary>
    /// Runs a non-query command; an exception from executing it is logged and reported as false
    /// instead of being thrown.
    /// </summary>
    private bool ExecuteCommand(string query)
    {
      bool bExecute = false;
      DbCommand command = aktuelleDatenbank.NewCommand(query);
      try
      {
        command.ExecuteNonQuery();
        bExecute = true;
      }
      catch (Exception ex)
      {
        Log.Message(ex);
      }
      return bExecute;
    }

    /// <summary>
    /// Wraps the value in single quotes and doubles embedded ones, so it's becomes 'it''s'; null
    /// gives ''.
    /// </summary>
    private static string Quoted(string value)
    {
      return string.Format("'{0}'", value?.Replace("'", "''"));
    }

    /// <summary>
    /// Builds "command FROM table WHERE column='name'": true targets EINFAERBUNG by NAME, false
    /// targets EINFAERBEBEDINGUNG by EINFAERBUNG. For example, ("DELETE", false, "a'b") gives
    /// DELETE FROM EINFAERBEBEDINGUNG WHERE EINFAERBUNG='a''b'.
    /// </summary>
    private static string CreateQuery(string command, bool einfaerbung, string name)
    {
      return string.Format("{0} FROM {1} WHERE {2}='{3}'",
        command, einfaerbung ? "EINFAERBUNG" : "EINFAERBEBEDINGUNG",
        einfaerbung ? "NAME" : "EINFAERBUNG", name?.Replace("'", "''"));
    }
  }
}
