/*
 * Exports the network objects held by extranSystem into a fresh copy of a template database,
 * writing one table section after another through the typed DataSetHe6. WriteFile fixes the order
 * of the sections. Streets and rain gauges are written and flushed first, because later pipe and
 * shaft rows look them up. Tide rows fill listeTideExport before outlet rows read it, and groups
 * are flushed before their membership rows use the generated group ids. Most writers import a row
 * by name, reset it with a SetRowDefault overload, copy domain values, save it and report failed
 * saves to the validator. Progress is raised against a total counted up front, and the inherited
 * abort flag is checked between sections and inside most loops.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.Net
{
  /// <summary>
  /// Holds the open target dataset, the progress counters and the tide map for one export run. The
  /// base class supplies Dateiname, extranSystem, the abort flag m_bAbbruch and the progress events
  /// that every section uses.
  /// </summary>
  public class ExportExtranMdb : Net.ExportBasis
  {
    #region Member

    /// <summary>
    /// Typed dataset over the copied database file. WriteFile creates and opens it, then closes it
    /// at its end; Close closes it again if it was ever created.
    /// </summary>
    private DataSetHe6 m_ds;

    /// <summary>
    /// Running progress count. Only WriteHaltung and WriteSchacht increase it, once per pipe and
    /// once per node; every section event reports its current value unchanged.
    /// </summary>
    private long m_lCurrent;

    /// <summary>
    /// Progress total, the sum of the SchachtDO, StrasseDO and RohrDO counts, e.g. 40 + 5 + 60 =
    /// 105. WriteSchacht advances the counter per KnotenDO, which is a separate list.
    /// </summary>
    private long m_lMax;

    /// <summary>
    /// Maps an outlet's tide table name to the tide number WriteTide gave it. WriteSchacht passes
    /// the map to GetHe6Typ, so WriteTide must run first. Dictionary.Add throws ArgumentException
    /// if two tide outlets share a table name.
    /// </summary>
    private Dictionary<string, int> listeTideExport;

    #endregion Member

    #region Konstruktor

    /// <summary>
    /// Passes the file name and system to the base and prepares the counter and the empty tide map.
    /// No file is touched until WriteFile runs.
    /// </summary>
    public ExportExtranMdb(string datei, Business.Framework.EvdaniaSystem system)
      : base(datei, system)
    {
      m_lCurrent = 0;
      listeTideExport = new Dictionary<string, int>();
    }
    #endregion Konstruktor

    #region Implementierung Abstrakte Basisklasse Net.ExportBasis/Import

    /// <summary>
    /// Schreiben der Datei für den Export Extran
    /// </summary>
    protected override void WriteFile()
    {
      // An earlier file at the target path is removed first, because File.Copy with two arguments
      // throws IOException when the destination already exists.
      if (File.Exists(Dateiname))
      {
        File.Delete(Dateiname);
      }

      // Every export starts from the template database. Schema and tables come from the copy, and
      // rows are then imported into it.
      File.Copy(Mdb6Helper.MdbVorlage, Dateiname);

      m_ds = new DataSetHe6();
      m_ds.Open(Dateiname);

      // The total is announced once through RaiseInitExportEvent, before any section starts.
      m_lMax = extranSystem.GetList<SchachtDO>().Count + extranSystem.GetList<StrasseDO>().Count + extranSystem.GetList<RohrDO>().Count;
      RaiseInitExportEvent(m_lMax);

      // Streets are written and flushed with UpdateStrasse before anything else, because pipes and
      // shafts resolve their street names through GetStrasseId on this dataset.
      WriteStrasse();
      m_ds.UpdateStrasse(true);

      // Rain gauges are flushed before pipes, since WriteHaltung links a catchment only to a gauge
      // that RegenschreiberExists finds. These first two sections run even if the abort flag is
      // already set.
      WriteRegenschreiber();
      m_ds.UpdateRegenschreiber(true);

      // From here on, a section starts only while m_bAbbruch is false. A section that stops on
      // abort leaves the later sections unwritten, but the group flush, UpdateAll and Close below
      // still run.
      if (!m_bAbbruch)
      {
        WriteSonderprofil();
      }

      if (!m_bAbbruch)
      {
        WriteTeileinzugsgebiet();
      }

      if (!m_bAbbruch)
      {
        // WriteTide must come before WriteSchacht: it fills listeTideExport, which outlet rows
        // read to get their water-level number.
        WriteTide();
      }

      if (!m_bAbbruch)
      {
        // Shafts are written before pipes and structures, which refer to shafts by name in their
        // Schacht_oben and Schacht_unten columns.
        WriteSchacht();
      }

      if (!m_bAbbruch)
      {
        WriteHaltung();
      }

      if (!m_bAbbruch)
      {
        WriteGrundseitenAuslass();
      }

      if (!m_bAbbruch)
      {
        WritePumpe();
      }

      if (!m_bAbbruch)
      {
        WriteWehr();
      }

      if (!m_bAbbruch)
      {
        WriteSchieber();
      }

      if (!m_bAbbruch)
      {
        WriteGruppen();
      }

      // Membership rows need the AutoId of the group rows, so they are written only when
      // UpdateGruppe(true) returns true. This block does not consult the abort flag.
      if (m_ds.UpdateGruppe(true))
      {
        WriteHaltung2Gruppen();
        WriteElemente2Gruppen();
      }

      // UpdateAll commits the remaining tables before the dataset is closed. An exception from any
      // writer skips both steps, and Close then closes the dataset.
      m_ds.UpdateAll();
      m_ds.Close();
    }

    /// <summary>Schreibt Haltungsgruppen in die Mdb.</summary>
    private void WriteHaltung2Gruppen()
    {
      // The flag is shared by all iterations and passed by ref to ImportRow, which may change it.
      // A membership row is saved only while the flag is true.
      bool zeitGesetzt = true;

      foreach (var gruppe in extranSystem.GetList<GruppeDO>())
      {
        // Only the first group row in the dataset with the same name is used: the break at the end
        // of this loop body stops after one match. A group without a row gets no members.
        foreach (var myRow in m_ds.Gruppe.Where(myRow => myRow.Name == gruppe.Name))
        {
          // Pipe members are those whose Elementtyp is exactly "RohrDO". Every other type is
          // handled in WriteElemente2Gruppen.
          var retList = extranSystem.GetList<GruppenzuordnungDO>().Where(p => p.Gruppe == gruppe.Name && p.Elementtyp == "RohrDO");
          foreach (var item in retList)
          {
            // The membership row is imported by the element's name, and a null result skips that
            // member.
            var row = m_ds.Haltung2Gruppe.ImportRow(item.Element, (int)UpdateOption.NeuUndUpdate, ref zeitGesetzt);

            if (row != null)
            {
              row.Typ = 0;
              row.AuswahlId = myRow.AutoId;
              if (zeitGesetzt)
              {
                m_ds.Haltung2Gruppe.SaveRow(row);
              }
              // UpdateTableHalt2Gruppe runs for every imported member, whether or not SaveRow was
              // called for it.
              m_ds.UpdateTableHalt2Gruppe(row);
            }
          }
          break;
        }
      }
    }

    /// <summary>Schreibt Bauwerke (Sonderbauwerke) Gruppeninhalt (Elemente) in die Mdb.</summary>
    private void WriteElemente2Gruppen()
    {
      // Same flag handling as in WriteHaltung2Gruppen: the flag is shared across iterations,
      // updated by ImportRow and checked before each save.
      bool zeitGesetzt = true;

      foreach (var gruppe in extranSystem.GetList<GruppeDO>())
      {
        foreach (var myRow in m_ds.Gruppe.Where(myRow => myRow.Name == gruppe.Name))
        {
          // Selects the non-pipe members of the group, the complement of the filter in
          // WriteHaltung2Gruppen.
          var retList = extranSystem.GetList<GruppenzuordnungDO>().Where(p => p.Gruppe == gruppe.Name && p.Elementtyp != "RohrDO");
          foreach (var item in retList)
          {
            var row = m_ds.Elemente2Gruppe.ImportRow(item.Element, (int)UpdateOption.NeuUndUpdate, ref zeitGesetzt);

            if (row != null)
            {
              // Typ starts at 0 and the switch sets it by element type name. Shafts, outlets and
              // storage shafts get 1, weirs 2, bottom/side outlets 3, pumps 4 and gates 5. Any
              // other type name stays 0.
              row.Typ = 0;
              switch (item.Elementtyp)
              {
                case "SchachtDO":
                case ("AuslassDO"):
                case ("SpeicherschachtDO"):
                  row.Typ = 1;
                  break;
                case ("WehrDO"):
                  row.Typ = 2;
                  break;
                case ("GrundSeitenauslassDO"):
                  row.Typ = 3;
                  break;
                case ("PumpeDO"):
                  row.Typ = 4;
                  break;
                case ("SchieberDO"):
                  row.Typ = 5;
                  break;
              }

              // Links the member to the group row found above through that row's generated id.
              row.AuswahlId = myRow.AutoId;
              if (zeitGesetzt)
              {
                m_ds.Elemente2Gruppe.SaveRow(row);
              }
            }
          }
          break;
        }
      }
    }

    /// <summary>Schreibt Gruppen in die Mdb.</summary>
    private void WriteGruppen()
    {
      // Each group is imported by its name, and a null row is skipped. No abort check runs inside
      // this loop.
      bool zeitGesetzt = true;

      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittGruppen);
      foreach (GruppeDO gruppe in extranSystem.GetList<GruppeDO>())
      {
        DataSetHe6.GruppeRow row = m_ds.Gruppe.ImportRow(gruppe.Name, (int)UpdateOption.NeuUndUpdate, ref zeitGesetzt);

        if (row != null)
        {
          // A null or empty comment leaves whatever Bemerkung the row already holds.
          if (!string.IsNullOrEmpty(gruppe.Kommentar))
          {
            row.Bemerkung = gruppe.Kommentar;
          }

          if (zeitGesetzt)
          {
            // A failed save is reported to the validator with the table's ErrorMessage, and the
            // loop goes on with the next group.
            if (!m_ds.Gruppe.SaveRow(row))
            {
              extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, gruppe, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, gruppe.Objektart, gruppe.Name, m_ds.Gruppe.ErrorMessage), "Export");
            }
          }
        }
      }
    }

    /// <summary>
    /// Initiieren des Querprofils in der Datenbank
    /// </summary>
    private void WriteSonderprofil()
    {
      bool zeitGesetzt = true;

      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittProfil);
      // OffenesSonderprofilDO instances are filtered out here. WriteDoppeltrapez reads them
      // instead, through the pipe's profile reference.
      foreach (SonderprofilDO sonderprofil in extranSystem.GetList<SonderprofilDO>().Where(p => !(p is OffenesSonderprofilDO)))
      {
        // Only numbers 100 to 899 with a table and a positive height are written. For example, 105
        // passes, while 99, 900 or a profile with height 0 is skipped without a message. The abort
        // check sits inside this branch, so skipped profiles never end the loop.
        if (sonderprofil.Nummer > 99 && sonderprofil.Nummer < 900 && sonderprofil.Tabelle != null && sonderprofil.Profilhoehe > 0)
        {
          DataSetHe6.ProfileRow row = m_ds.Profile.ImportRow(sonderprofil.Nummer, UpdateOption.NeuUndUpdate, ref zeitGesetzt);

          if (row != null)
          {
            row.Offen = !sonderprofil.Geschlossen;
            row.Norm = sonderprofil.Normiert;

            // A short name longer than 30 characters is cut to its first 30, e.g. 45 characters
            // become 30. Long names are cut the same way at 79. Null and shorter names are stored
            // unchanged.
            row.Bezeichnung = sonderprofil.Kurzbezeichnung != null && sonderprofil.Kurzbezeichnung.Length > 30
              ? sonderprofil.Kurzbezeichnung.Substring(0, Math.Min(30, sonderprofil.Kurzbezeichnung.Length))
              : sonderprofil.Kurzbezeichnung;

            row.Lang = sonderprofil.Langbezeichnung != null && sonderprofil.Langbezeichnung.Length > 79
              ? sonderprofil.Langbezeichnung.Substring(0, Math.Min(79, sonderprofil.Langbezeichnung.Length))
              : sonderprofil.Langbezeichnung;

            // SWMM2Extran supplies the per-level width, area and hydraulic radius arrays. If it
            // returns null, the geometry columns stay as imported.
            He6Profil profil = sonderprofil.SWMM2Extran();
            if (profil != null)
            {
              // Copies 26 levels into columns named with a two-digit index. For example, i = 0
              // fills Br01, Fl01 and Hr01, and i = 25 fills Br26, Fl26 and Hr26. Each array must
              // hold at least 26 entries.
              for (int i = 0; i < 26; i++)
              {
                row[string.Format("Br{0:00}", i + 1)] = profil.Oberflaechenbreite[i];
                row[string.Format("Fl{0:00}", i + 1)] = profil.Querschnittsflaeche[i];
                row[string.Format("Hr{0:00}", i + 1)] = profil.HydraulischerRadius[i];
              }
            }

            if (zeitGesetzt)
            {
              if (!m_ds.Profile.SaveRow(row))
              {
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, sonderprofil, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, sonderprofil.Objektart, sonderprofil.Name, m_ds.Profile.ErrorMessage), "Export");
              }
            }
          }

          if (m_bAbbruch)
          {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Schreibt Tide in die Mdb.
    /// </summary>
    private void WriteTide()
    {
      bool zeitGesetzt = true;

      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittTide);

      // The counter is incremented before each use, so the first tide outlet gets number 2, the
      // second 3, and so on.
      int tideNummer = 1;

      foreach (AuslassDO auslass in extranSystem.GetList<AuslassDO>())
      {
        // An outlet without a table name gets no tide row; GetHe6Typ then gives it 0.
        if (auslass.Typ == Extran.Simulation.EAuslasstyp.Tide && auslass.NameTabelle != null)
        {
          // The table name is registered before the row import, so WriteSchacht can map the outlet
          // to this number even if ImportRow returns null.
          listeTideExport.Add(auslass.NameTabelle, ++tideNummer);
          DataSetHe6.TideRow row = m_ds.Tide.ImportRow(tideNummer, (int)UpdateOption.NeuUndUpdate, ref zeitGesetzt);

          if (row != null)
          {
            // Every tide column is zeroed first; the lines below then set the calculation mode,
            // period and coefficients explicitly.
            SetRowDefault(row);

            // The tide number serves both as the row number and, as text, as its designation, e.g.
            // 2 and "2".
            row.Nummer = tideNummer;
            row.Bezeichnung = tideNummer.ToString();
            row.Koeffizientenberechnung = 2;  //Tabellenwerte interpolieren über Tidenperiode
            row.Tidenperiode = 0.0;
            row.Tidenkoeffizient_0 = 0.0;
            row.Tidenkoeffizient_1 = 0.0;
            row.Tidenkoeffizient_2 = 0.0;
            row.Tidenkoeffizient_3 = 0.0;
            row.Tidenkoeffizient_4 = 0.0;
            row.Tidenkoeffizient_5 = 0.0;
            row.Tidenkoeffizient_6 = 0.0;

            // The table is copied pair by pair into the fixed columns 1 to 48: entry k goes to
            // Zeit_(k+1) and Wasserstand_(k+1) when Count exceeds k, and both are 0 otherwise.
            // With 3 entries, columns 1 to 3 get the keys and values and columns 4 to 48 stay 0.
            // Entries past the 48th have no column.
            if (auslass.Tabelle.Count > 0)
            {
              row.Zeit_1 = auslass.Tabelle[0].Key;
              row.Wasserstand_1 = auslass.Tabelle[0].Value;
            }
            else
            {
              row.Zeit_1 = 0.0;
              row.Wasserstand_1 = 0.0;
            }
            if (auslass.Tabelle.Count > 1)
            {
              row.Zeit_2 = auslass.Tabelle[1].Key;
              row.Wasserstand_2 = auslass.Tabelle[1].Value;
            }
            else
            {
              row.Zeit_2 = 0.0;
              row.Wasserstand_2 = 0.0;
            }
            if (auslass.Tabelle.Count > 2)
            {
              row.Zeit_3 = auslass.Tabelle[2].Key;
              row.Wasserstand_3 = auslass.Tabelle[2].Value;
            }
            else
            {
              row.Zeit_3 = 0.0;
              row.Wasserstand_3 = 0.0;
            }
            if (auslass.Tabelle.Count > 3)
            {
              row.Zeit_4 = auslass.Tabelle[3].Key;
              row.Wasserstand_4 = auslass.Tabelle[3].Value;
            }
            else
            {
              row.Zeit_4 = 0.0;
              row.Wasserstand_4 = 0.0;
            }
            if (auslass.Tabelle.Count > 4)
            {
              row.Zeit_5 = auslass.Tabelle[4].Key;
              row.Wasserstand_5 = auslass.Tabelle[4].Value;
            }
            else
            {
              row.Zeit_5 = 0.0;
              row.Wasserstand_5 = 0.0;
            }
            if (auslass.Tabelle.Count > 5)
            {
              row.Zeit_6 = auslass.Tabelle[5].Key;
              row.Wasserstand_6 = auslass.Tabelle[5].Value;
            }
            else
            {
              row.Zeit_6 = 0.0;
              row.Wasserstand_6 = 0.0;
            }
            if (auslass.Tabelle.Count > 6)
            {
              row.Zeit_7 = auslass.Tabelle[6].Key;
              row.Wasserstand_7 = auslass.Tabelle[6].Value;
            }
            else
            {
              row.Zeit_7 = 0.0;
              row.Wasserstand_7 = 0.0;
            }
            if (auslass.Tabelle.Count > 7)
            {
              row.Zeit_8 = auslass.Tabelle[7].Key;
              row.Wasserstand_8 = auslass.Tabelle[7].Value;
            }
            else
            {
              row.Zeit_8 = 0.0;
              row.Wasserstand_8 = 0.0;
            }
            if (auslass.Tabelle.Count > 8)
            {
              row.Zeit_9 = auslass.Tabelle[8].Key;
              row.Wasserstand_9 = auslass.Tabelle[8].Value;
            }
            else
            {
              row.Zeit_9 = 0.0;
              row.Wasserstand_9 = 0.0;
            }
            if (auslass.Tabelle.Count > 9)
            {
              row.Zeit_10 = auslass.Tabelle[9].Key;
              row.Wasserstand_10 = auslass.Tabelle[9].Value;
            }
            else
            {
              row.Zeit_10 = 0.0;
              row.Wasserstand_10 = 0.0;
            }
            if (auslass.Tabelle.Count > 10)
            {
              row.Zeit_11 = auslass.Tabelle[10].Key;
              row.Wasserstand_11 = auslass.Tabelle[10].Value;
            }
            else
            {
              row.Zeit_11 = 0.0;
              row.Wasserstand_11 = 0.0;
            }
            if (auslass.Tabelle.Count > 11)
            {
              row.Zeit_12 = auslass.Tabelle[11].Key;
              row.Wasserstand_12 = auslass.Tabelle[11].Value;
            }
            else
            {
              row.Zeit_12 = 0.0;
              row.Wasserstand_12 = 0.0;
            }
            if (auslass.Tabelle.Count > 12)
            {
              row.Zeit_13 = auslass.Tabelle[12].Key;
              row.Wasserstand_13 = auslass.Tabelle[12].Value;
            }
            else
            {
              row.Zeit_13 = 0.0;
              row.Wasserstand_13 = 0.0;
            }
            if (auslass.Tabelle.Count > 13)
            {
              row.Zeit_14 = auslass.Tabelle[13].Key;
              row.Wasserstand_14 = auslass.Tabelle[13].Value;
            }
            else
            {
              row.Zeit_14 = 0.0;
              row.Wasserstand_14 = 0.0;
            }
            if (auslass.Tabelle.Count > 14)
            {
              row.Zeit_15 = auslass.Tabelle[14].Key;
              row.Wasserstand_15 = auslass.Tabelle[14].Value;
            }
            else
            {
              row.Zeit_15 = 0.0;
              row.Wasserstand_15 = 0.0;
            }
            if (auslass.Tabelle.Count > 15)
            {
              row.Zeit_16 = auslass.Tabelle[15].Key;
              row.Wasserstand_16 = auslass.Tabelle[15].Value;
            }
            else
            {
              row.Zeit_16 = 0.0;
              row.Wasserstand_16 = 0.0;
            }
            if (auslass.Tabelle.Count > 16)
            {
              row.Zeit_17 = auslass.Tabelle[16].Key;
              row.Wasserstand_17 = auslass.Tabelle[16].Value;
            }
            else
            {
              row.Zeit_17 = 0.0;
              row.Wasserstand_17 = 0.0;
            }
            if (auslass.Tabelle.Count > 17)
            {
              row.Zeit_18 = auslass.Tabelle[17].Key;
              row.Wasserstand_18 = auslass.Tabelle[17].Value;
            }
            else
            {
              row.Zeit_18 = 0.0;
              row.Wasserstand_18 = 0.0;
            }
            if (auslass.Tabelle.Count > 18)
            {
              row.Zeit_19 = auslass.Tabelle[18].Key;
              row.Wasserstand_19 = auslass.Tabelle[18].Value;
            }
            else
            {
              row.Zeit_19 = 0.0;
              row.Wasserstand_19 = 0.0;
            }
            if (auslass.Tabelle.Count > 19)
            {
              row.Zeit_20 = auslass.Tabelle[19].Key;
              row.Wasserstand_20 = auslass.Tabelle[19].Value;
            }
            else
            {
              row.Zeit_20 = 0.0;
              row.Wasserstand_20 = 0.0;
            }
            if (auslass.Tabelle.Count > 20)
            {
              row.Zeit_21 = auslass.Tabelle[20].Key;
              row.Wasserstand_21 = auslass.Tabelle[20].Value;
            }
            else
            {
              row.Zeit_21 = 0.0;
              row.Wasserstand_21 = 0.0;
            }
            if (auslass.Tabelle.Count > 21)
            {
              row.Zeit_22 = auslass.Tabelle[21].Key;
              row.Wasserstand_22 = auslass.Tabelle[21].Value;
            }
            else
            {
              row.Zeit_22 = 0.0;
              row.Wasserstand_22 = 0.0;
            }
            if (auslass.Tabelle.Count > 22)
            {
              row.Zeit_23 = auslass.Tabelle[22].Key;
              row.Wasserstand_23 = auslass.Tabelle[22].Value;
            }
            else
            {
              row.Zeit_23 = 0.0;
              row.Wasserstand_23 = 0.0;
            }
            if (auslass.Tabelle.Count > 23)
            {
              row.Zeit_24 = auslass.Tabelle[23].Key;
              row.Wasserstand_24 = auslass.Tabelle[23].Value;
            }
            else
            {
              row.Zeit_24 = 0.0;
              row.Wasserstand_24 = 0.0;
            }
            if (auslass.Tabelle.Count > 24)
            {
              row.Zeit_25 = auslass.Tabelle[24].Key;
              row.Wasserstand_25 = auslass.Tabelle[24].Value;
            }
            else
            {
              row.Zeit_25 = 0.0;
              row.Wasserstand_25 = 0.0;
            }
            if (auslass.Tabelle.Count > 25)
            {
              row.Zeit_26 = auslass.Tabelle[25].Key;
              row.Wasserstand_26 = auslass.Tabelle[25].Value;
            }
            else
            {
              row.Zeit_26 = 0.0;
              row.Wasserstand_26 = 0.0;
            }
            if (auslass.Tabelle.Count > 26)
            {
              row.Zeit_27 = auslass.Tabelle[26].Key;
              row.Wasserstand_27 = auslass.Tabelle[26].Value;
            }
            else
            {
              row.Zeit_27 = 0.0;
              row.Wasserstand_27 = 0.0;
            }
            if (auslass.Tabelle.Count > 27)
            {
              row.Zeit_28 = auslass.Tabelle[27].Key;
              row.Wasserstand_28 = auslass.Tabelle[27].Value;
            }
            else
            {
              row.Zeit_28 = 0.0;
              row.Wasserstand_28 = 0.0;
            }
            if (auslass.Tabelle.Count > 28)
            {
              row.Zeit_29 = auslass.Tabelle[28].Key;
              row.Wasserstand_29 = auslass.Tabelle[28].Value;
            }
            else
            {
              row.Zeit_29 = 0.0;
              row.Wasserstand_29 = 0.0;
            }
            if (auslass.Tabelle.Count > 29)
            {
              row.Zeit_30 = auslass.Tabelle[29].Key;
              row.Wasserstand_30 = auslass.Tabelle[29].Value;
            }
            else
            {
              row.Zeit_30 = 0.0;
              row.Wasserstand_30 = 0.0;
            }
            if (auslass.Tabelle.Count > 30)
            {
              row.Zeit_31 = auslass.Tabelle[30].Key;
              row.Wasserstand_31 = auslass.Tabelle[30].Value;
            }
            else
            {
              row.Zeit_31 = 0.0;
              row.Wasserstand_31 = 0.0;
            }
            if (auslass.Tabelle.Count > 31)
            {
              row.Zeit_32 = auslass.Tabelle[31].Key;
              row.Wasserstand_32 = auslass.Tabelle[31].Value;
            }
            else
            {
              row.Zeit_32 = 0.0;
              row.Wasserstand_32 = 0.0;
            }
            if (auslass.Tabelle.Count > 32)
            {
              row.Zeit_33 = auslass.Tabelle[32].Key;
              row.Wasserstand_33 = auslass.Tabelle[32].Value;
            }
            else
            {
              row.Zeit_33 = 0.0;
              row.Wasserstand_33 = 0.0;
            }
            if (auslass.Tabelle.Count > 33)
            {
              row.Zeit_34 = auslass.Tabelle[33].Key;
              row.Wasserstand_34 = auslass.Tabelle[33].Value;
            }
            else
            {
              row.Zeit_34 = 0.0;
              row.Wasserstand_34 = 0.0;
            }
            if (auslass.Tabelle.Count > 34)
            {
              row.Zeit_35 = auslass.Tabelle[34].Key;
              row.Wasserstand_35 = auslass.Tabelle[34].Value;
            }
            else
            {
              row.Zeit_35 = 0.0;
              row.Wasserstand_35 = 0.0;
            }
            if (auslass.Tabelle.Count > 35)
            {
              row.Zeit_36 = auslass.Tabelle[35].Key;
              row.Wasserstand_36 = auslass.Tabelle[35].Value;
            }
            else
            {
              row.Zeit_36 = 0.0;
              row.Wasserstand_36 = 0.0;
            }
            if (auslass.Tabelle.Count > 36)
            {
              row.Zeit_37 = auslass.Tabelle[36].Key;
              row.Wasserstand_37 = auslass.Tabelle[36].Value;
            }
            else
            {
              row.Zeit_37 = 0.0;
              row.Wasserstand_37 = 0.0;
            }
            if (auslass.Tabelle.Count > 37)
            {
              row.Zeit_38 = auslass.Tabelle[37].Key;
              row.Wasserstand_38 = auslass.Tabelle[37].Value;
            }
            else
            {
              row.Zeit_38 = 0.0;
              row.Wasserstand_38 = 0.0;
            }
            if (auslass.Tabelle.Count > 38)
            {
              row.Zeit_39 = auslass.Tabelle[38].Key;
              row.Wasserstand_39 = auslass.Tabelle[38].Value;
            }
            else
            {
              row.Zeit_39 = 0.0;
              row.Wasserstand_39 = 0.0;
            }
            if (auslass.Tabelle.Count > 39)
            {
              row.Zeit_40 = auslass.Tabelle[39].Key;
              row.Wasserstand_40 = auslass.Tabelle[39].Value;
            }
            else
            {
              row.Zeit_40 = 0.0;
              row.Wasserstand_40 = 0.0;
            }
            if (auslass.Tabelle.Count > 40)
            {
              row.Zeit_41 = auslass.Tabelle[40].Key;
              row.Wasserstand_41 = auslass.Tabelle[40].Value;
            }
            else
            {
              row.Zeit_41 = 0.0;
              row.Wasserstand_41 = 0.0;
            }
            if (auslass.Tabelle.Count > 41)
            {
              row.Zeit_42 = auslass.Tabelle[41].Key;
              row.Wasserstand_42 = auslass.Tabelle[41].Value;
            }
            else
            {
              row.Zeit_42 = 0.0;
              row.Wasserstand_42 = 0.0;
            }
            if (auslass.Tabelle.Count > 42)
            {
              row.Zeit_43 = auslass.Tabelle[42].Key;
              row.Wasserstand_43 = auslass.Tabelle[42].Value;
            }
            else
            {
              row.Zeit_43 = 0.0;
              row.Wasserstand_43 = 0.0;
            }
            if (auslass.Tabelle.Count > 43)
            {
              row.Zeit_44 = auslass.Tabelle[43].Key;
              row.Wasserstand_44 = auslass.Tabelle[43].Value;
            }
            else
            {
              row.Zeit_44 = 0.0;
              row.Wasserstand_44 = 0.0;
            }
            if (auslass.Tabelle.Count > 44)
            {
              row.Zeit_45 = auslass.Tabelle[44].Key;
              row.Wasserstand_45 = auslass.Tabelle[44].Value;
            }
            else
            {
              row.Zeit_45 = 0.0;
              row.Wasserstand_45 = 0.0;
            }
            if (auslass.Tabelle.Count > 45)
            {
              row.Zeit_46 = auslass.Tabelle[45].Key;
              row.Wasserstand_46 = auslass.Tabelle[45].Value;
            }
            else
            {
              row.Zeit_46 = 0.0;
              row.Wasserstand_46 = 0.0;
            }
            if (auslass.Tabelle.Count > 46)
            {
              row.Zeit_47 = auslass.Tabelle[46].Key;
              row.Wasserstand_47 = auslass.Tabelle[46].Value;
            }
            else
            {
              row.Zeit_47 = 0.0;
              row.Wasserstand_47 = 0.0;
            }
            if (auslass.Tabelle.Count > 47)
            {
              row.Zeit_48 = auslass.Tabelle[47].Key;
              row.Wasserstand_48 = auslass.Tabelle[47].Value;
            }
            else
            {
              row.Zeit_48 = 0.0;
              row.Wasserstand_48 = 0.0;
            }

            // The row is marked for export and as edited. Wtide, Kotide and Flags are cleared.
            row.Exportmarkierung = true;
            row.Bearbeitet = true;
            row.Wtide = 0.0;
            row.Kotide = 0;
            // Nitide stores the table's full Count as a short, e.g. 3 in the example above,
            // independent of how many pairs fit into the 48 columns.
            row.Nitide = (short)auslass.Tabelle.Count;
            row.Flags = 0;
            // The outlet's modification time replaces the current time that SetRowDefault had no
            // part in here, since the tide default leaves Zeit unset.
            row.Zeit = auslass.LastModified;

            if (zeitGesetzt)
            {
              if (!m_ds.Tide.SaveRow(row))
              {
                // Unlike the other sections, the error is reported under the tide number and the
                // name "Tide", with the outlet type's display name in the message, and not under
                // the outlet object.
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, tideNummer.ToString(), "Tide", string.Format(Properties.Resources.DataBaseUpdateFehler, Business.Framework.BaseEntity.GetDisplayName<AuslassDO>(string.Empty), tideNummer, m_ds.Tide.ErrorMessage));
              }
            }
          }

          // The abort check is inside the tide branch, so only exported tide outlets can end the
          // loop early.
          if (m_bAbbruch)
          {
            break;
          }
        }
      }
    }

    /// <summary>
    /// Schreibt die Teileinzugsgebiete in der Mdb.
    /// </summary>
    private void WriteTeileinzugsgebiet()
    {
      bool zeitGesetzt = true;

      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittTezg);
      // Each subcatchment is imported by name, reset to defaults and then filled from its decimal
      // domain values converted to double.
      foreach (TeileinzugsgebietDO tezg in extranSystem.GetList<TeileinzugsgebietDO>())
      {
        DataSetHe6.TeileinzugsgebietRow row = m_ds.Teileinzugsgebiet.ImportRow(tezg.Name, (int)UpdateOption.NeuUndUpdate, ref zeitGesetzt);

        if (row != null)
        {
          SetRowDefault(row);

          row.Einwohnerdichte = (double)tezg.Einwohnerdichte;
          row.Fremdwasserzuschlag = (double)tezg.Fremdwasseranteil;
          row.Abflußspende = (double)tezg.Schmutzwasserabfluss;
          row.Stundenmittel = (double)tezg.Stundenmittel;
          row.Wasserverbrauch = (double)tezg.Wasserverbrauch;
          row.Zeit = tezg.LastModified;

          if (zeitGesetzt)
          {
            if (!m_ds.Teileinzugsgebiet.SaveRow(row))
            {
              extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, tezg, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, tezg.Objektart, tezg.Name, m_ds.Teileinzugsgebiet.ErrorMessage), "Export");
            }
          }
        }

        if (m_bAbbruch)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Schreiben Regenschreiber in die Datenbank
    /// </summary>
    private void WriteRegenschreiber()
    {
      bool zeitGesetzt = true;

      // Unlike the other writers, this section raises no progress event of its own.
      foreach (RegenschreiberDO regenschreiber in extranSystem.GetList<RegenschreiberDO>())
      {
        DataSetHe6.RegenschreiberRow row = m_ds.Regenschreiber.ImportRow(regenschreiber.Name, (int)UpdateOption.NeuUndUpdate, ref zeitGesetzt);

        if (row != null)
        {
          // A missing X, Y or Z coordinate is stored as 0, so a gauge without a position lands at
          // the origin.
          if (regenschreiber.XKoordinate.HasValue)
          {
            row.X = regenschreiber.XKoordinate.Value;
          }
          else
          {
            row.X = 0;
          }

          if (regenschreiber.YKoordinate.HasValue)
          {
            row.Y = regenschreiber.YKoordinate.Value;
          }
          else
          {
            row.Y = 0;
          }

          if (regenschreiber.ZKoordinate.HasValue)
          {
            row.Z = regenschreiber.ZKoordinate.Value;
          }
          else
          {
            row.Z = 0;
          }

          row.Zeit = regenschreiber.LastModified;

          if (zeitGesetzt)
          {
            if (!m_ds.Regenschreiber.SaveRow(row))
            {
              extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, regenschreiber, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, regenschreiber.Objektart, regenschreiber.Name, m_ds.Regenschreiber.ErrorMessage), "Export");
            }
          }
        }

        if (m_bAbbruch)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Schreiben Haltung in die Datenbank
    /// </summary>
    private void WriteHaltung_Verlust(RohrDO rohr)
    {
      // Called only after the pipe's main row has been saved. The loss row is imported by pipe
      // name, without an update option or a time flag, and the loss parameters are copied one to
      // one.
      DataSetHe6.Haltung_VerlustRow haltVerRow = m_ds.Haltung_Verlust.ImportRow(rohr.Name);

      if (haltVerRow != null)
      {
        haltVerRow.Name = rohr.Name;
        haltVerRow.FaktorVoll = rohr.HaltungVerlustExt_FaktorVoll;
        haltVerRow.RohrverbAnzahl = rohr.HaltungVerlustExt_RohrverbAnzahl;
        haltVerRow.VerlBeiwertRohrverb = rohr.HaltungVerlustExt_VerlBeiwertRohrverb;
        haltVerRow.HausAnschlAnzahl = rohr.HaltungVerlustExt_HausAnschlAnzahl;
        haltVerRow.HausAnschlDurchmesser = rohr.HaltungVerlustExt_HausAnschlDurchmesser;
        haltVerRow.VerlBeiwertHausAnschl = rohr.HaltungVerlustExt_VerlBeiwertHausAnschl;
        haltVerRow.StrassenEinlAnzahl = rohr.HaltungVerlustExt_StrassenEinlAnzahl;
        haltVerRow.StrassenEinlDurchmesser = rohr.HaltungVerlustExt_StrassenEinlDurchmesser;
        haltVerRow.VerlBeiWertStrEinlauf = rohr.HaltungVerlustExt_VerlBeiWertStrEinlauf;
        haltVerRow.Regelschacht = rohr.HaltungVerlustExt_Regelschacht;
        haltVerRow.WinkelSchacht = rohr.HaltungVerlustExt_WinkelSchacht;
        haltVerRow.VerlBeiwertSchacht = rohr.HaltungVerlustExt_VerlBeiwertSchacht;
        haltVerRow.EinzelrohrAnzahl = rohr.HaltungVerlustExt_EinzelrohrAnzahl;
        haltVerRow.Einzelrohr = rohr.HaltungVerlustExt_EinzelrohrLaenge;
        haltVerRow.VerlBeiwertRohr = rohr.HaltungVerlustExt_VerlBeiwertRohr;
        haltVerRow.VerlBeiwEinzelrohr = rohr.HaltungVerlustExt_VerlBeiwEinzelrohr;
        haltVerRow.RauheitRohr = rohr.HaltungVerlustExt_RauheitRohr;
        haltVerRow.VerlBeiwertRohr = rohr.HaltungVerlustExt_VerlBeiwertRohr;
        haltVerRow.SummeRaubeiwert = rohr.HaltungVerlustExt_SummeRaubeiwert;
        // The result of this save is not checked, so a failure here reaches no validator message.
        m_ds.Haltung_Verlust.SaveRow(haltVerRow);
      }
    }

    /// <summary>
    /// Schreiben Haltung in die Datenbank
    /// </summary>
    private void WriteHaltung()
    {
      // Shared time flag, as in the other writers. The pipe row, and with it its loss row, is
      // saved only while the flag is true.
      bool zeitGesetzt = true;

      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittHaltung);

      foreach (RohrDO rohr in extranSystem.GetList<RohrDO>())
      {
        // Progress advances once per pipe before the import, so skipped or failing pipes still
        // count toward m_lMax.
        RaiseExportEvent(++m_lCurrent, m_lMax, string.Empty);

        DataSetHe6.HaltungRow row = m_ds.Haltung.ImportRow(rohr.Name, (int)UpdateOption.NeuUndUpdate, ref zeitGesetzt);

        if (row != null)
        {
          SetRowDefault(row);

          row.Individualkonzept = rohr.Individualkonzept;

          // A street that WriteStrasse did not write yields no id. The pipe is still exported with
          // the default street 0, and an error is logged.
          if (!string.IsNullOrEmpty(rohr.Strasse))
          {
            int? strasseId = m_ds.GetStrasseId(rohr.Strasse);
            if (strasseId.HasValue)
            {
              row.Straße = strasseId.Value;
            }
            else
            {
              extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, rohr, "Strasse", string.Format(Properties.Resources.StrasseNichtGefunden, rohr.Strasse), "Export");
            }
          }

          // Shaft names are written only when the reference object resolved; otherwise the columns
          // keep their imported values.
          if (rohr.SchachtObenRef != null)
          {
            row.Schacht_oben = rohr.SchachtOben;
          }

          if (rohr.SchachtUntenRef != null)
          {
            row.Schacht_unten = rohr.SchachtUnten;
          }

          // The "Or0" properties give 0 where no invert level is set.
          row.Sohle_oben = rohr.SohlhoeheObenOr0;
          row.Sohle_unten = rohr.SohlhoeheUntenOr0;
          row.Länge = rohr.Laenge;
          row.Rauhigkeitsbeiwert = rohr.RauhigkeitAnzeige;

          // Profile type mapping. A trench profile only logs an error; values below 68 are cast
          // directly; a special profile takes its number from Sonderprofilbezeichnung; 900 and 901
          // pass through. Any other type leaves Profiltyp at the default 0 without an error.
          if (rohr.Profiltyp == Extran.Simulation.EProfiltyp.Grabenprofil)
          {
            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, rohr, "Name", string.Format(Properties.Resources.ExportMdbGerinneNichtMoegl, rohr.Name), "EXPORT");
          }
          else if ((int)rohr.Profiltyp < 68) // bis Offenes Sonderprofil
          {
            row.Profiltyp = (short)rohr.Profiltyp;
          }
          else if (rohr.Profiltyp == Extran.Simulation.EProfiltyp.Sonderprofil)   // Sonderprofil
          {
            int nr;
            // The designation must be a plain integer. For example, "105" gives Profiltyp 105,
            // while "A1" fails to parse and only logs an error.
            if (int.TryParse(rohr.Sonderprofilbezeichnung, out nr))
            {
              row.Profiltyp = (short)nr;
            }
            else
            {
              extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, rohr, "Name", string.Format(Properties.Resources.ExportMdbSoProNichtNummer, rohr.Sonderprofilbezeichnung), "EXPORT");
            }
          }
          else if ((int)rohr.Profiltyp == 901)  // Das doppelte Trapez 2
          {
            row.Profiltyp = 901;
          }
          else if ((int)rohr.Profiltyp == 900)  // Das trapez entspricht Profiltyp 900
          {
            row.Profiltyp = 900;
          }

          // The material enum is turned into the database's material text by Mdb6Helper.
          row.Rohrwerkstoff = Mdb6Helper.He6MaterialArtstring(rohr.Materialart, false);
          // Height and width are scaled by 1000 and truncated toward zero by the int cast, e.g.
          // 0.25 gives 250 and 0.2999 gives 299. A missing Geometrie2 becomes 0.
          row.Profilhöhe = (int)(rohr.Geometrie1 * 1000.0);
          row.Profilbreite = (int)(rohr.Geometrie2.GetValueOrDefault() * 1000.0);
          row.Querschnittsfläche = rohr.Querschnitt.GetValueOrDefault();
          row.Gefaelle = rohr.Gefaelle;
          // Full-flow discharge and velocity are written only when set; otherwise they stay at the
          // default 0.
          if (rohr.DurchflussVollfuellung != null)
          {
            row.Q_voll = (double)rohr.DurchflussVollfuellung;
          }

          if (rohr.GeschwindigkeitVollfuellung != null)
          {
            row.V_voll = (double)rohr.GeschwindigkeitVollfuellung;
          }

          // The catchment name is copied only when non-empty, and the column is left as imported
          // otherwise.
          if (!string.IsNullOrEmpty(rohr.Teileinzugsgebiet))
          {
            row.Tezg = rohr.Teileinzugsgebiet;
          }

          // The constant inflow is the sum of ZuflussModell over all EinzeleinleiterDO references,
          // e.g. 0.5 and 1.2 give 1.7, and 0 when there are none. The sum is also written back
          // into rohr.KonstanterZufluss, so the export changes the domain object.
          var list = rohr.ListRefs.Where(r => r is EinzeleinleiterDO).ToList();
          rohr.KonstanterZufluss = 0;
          foreach (EinzeleinleiterDO eleitung in list)
          {
            rohr.KonstanterZufluss += eleitung.ZuflussModell;
          }

          row.SW_Zufluß = rohr.KonstanterZufluss;

          // Trapezoid side slopes come from Geometrie3 and Geometrie4, and missing values become
          // 0. For a double trapezoid, WriteDoppeltrapez sets these columns itself.
          if ((int)rohr.Profiltyp == (int)Extran.Simulation.EProfiltyp.Trapez)
          {
            row.Trapez_links = rohr.Geometrie3.GetValueOrDefault();
            row.Trapez_rechts = rohr.Geometrie4.GetValueOrDefault();
          }

          // Double trapezoids set their own roughness unit and dimensions in WriteDoppeltrapez.
          // Every other profile takes its unit from Rauigkeitsansatz: ECA when true, ckb when
          // false.
          if ((int)rohr.Profiltyp == (int)Extran.Simulation.EProfiltyp.Doppeltrapez)
          {
            WriteDoppeltrapez(rohr, row);
          }
          else if (rohr.Profiltyp == Extran.Simulation.EProfiltyp.Doppeltrapez)
          {
            WriteDoppeltrapez(rohr, row);
          }
          else
          {
            row.Einheit_Rauhigkeit = rohr.Rauigkeitsansatz ? (byte)EIErauheitAnzeige.ECA : (byte)EIErauheitAnzeige.ckb;
          }

          // Pipe end points are taken from the referenced shafts' coordinates, with 0 for a
          // missing value. Without a reference, the defaults of 0 stay.
          if (rohr.SchachtObenRef != null)
          {
            row.p1X = rohr.SchachtObenRef.XKoordinate.GetValueOrDefault();
            row.p1Y = rohr.SchachtObenRef.YKoordinate.GetValueOrDefault();
          }

          if (rohr.SchachtUntenRef != null)
          {
            row.p2X = rohr.SchachtUntenRef.XKoordinate.GetValueOrDefault();
            row.p2Y = rohr.SchachtUntenRef.YKoordinate.GetValueOrDefault();
          }

          if (rohr.Kommentar != null)
          {
            row.Bemerkung = rohr.Kommentar;
          }

          // The planning status enum is stored as its byte value.
          row.Planungsstatus = (byte)rohr.Planungsstatus;

          // Kanalart
          switch (rohr.Kanalart)
          {
            // The drainage type becomes a two-letter code chosen by sewer kind and flow regime.
            // Pressure flow selects DM, DR or DS, and any other regime selects KM, KR or KS. Other
            // sewer kinds leave Kanalart untouched.
            case EKanalart.Mischwasser:
              if (rohr.Abflussart == EAbflussart.Druckabfluss)
              {
                row.Kanalart = entwaesserungsart.DM.ToString();
              }
              else
              {
                row.Kanalart = entwaesserungsart.KM.ToString();
              }

              break;

            case EKanalart.Regenwasser:
              if (rohr.Abflussart == EAbflussart.Druckabfluss)
              {
                row.Kanalart = entwaesserungsart.DR.ToString();
              }
              else
              {
                row.Kanalart = entwaesserungsart.KR.ToString();
              }
              break;

            case EKanalart.Schmutzwasser:
              if (rohr.Abflussart == EAbflussart.Druckabfluss)
              {
                row.Kanalart = entwaesserungsart.DS.ToString();
              }
              else
              {
                row.Kanalart = entwaesserungsart.KS.ToString();
              }
              break;
          }

          // The building class enum is stored as its integer value, replacing the default -1.
          row.ISYOrtSchadensPot = (int)rohr.HaltungLangzeitExt_Bebauungsklasse;

          if (rohr.HaltungLangzeitExt_RegenspendeHaeufigkeit.HasValue)
          {
            row.ISYRegSpenHfgk_erf = rohr.HaltungLangzeitExt_RegenspendeHaeufigkeit.Value;
          }

          // Hydrological data is optional. Without it, the area, runoff and gauge columns keep
          // their values from SetRowDefault.
          HaltungHystemDO hystem = rohr.GetHaltungHystem();
          if (hystem != null)
          {
            // Areas are multiplied by 10000, e.g. 0.35 becomes 3500. The area without surcharge
            // copies the impervious area, and the roof area is fixed at 0.
            row.FlaecheGesamt = hystem.Gesamtflaeche * 10000.0;
            row.FlaecheUndurchlaessig = hystem.UndurchlaessigeFlaeche * 10000.0;
            row.FlaecheOhneAufschlag = row.FlaecheUndurchlaessig;
            row.FlaecheDach = 0;

            // The gauge number is formatted as text and linked only if WriteRegenschreiber wrote a
            // gauge with exactly that name; otherwise Regenschreiber stays unset.
            if (m_ds.RegenschreiberExists(string.Format("{0}", hystem.RegenschreiberNr)))
            {
              row.Regenschreiber = string.Format("{0}", hystem.RegenschreiberNr);
            }

            row.Neigungsklasse = (short)hystem.Neigungsklasse;
            row.Csenkrecht = (short)hystem.csWert;
            row.Cwaagerecht = (short)hystem.cwWert;
            row.AlphaUndurchlaessig = hystem.FliesszeitUndurchlaessig;
            row.AlphaDurchlaessig = hystem.FliesszeitDurchlaessig;
            row.MuldenverlustUndurchlaessig = hystem.MuldenverlustUndurchlaessig;
            row.MuldenverlustDurchlaessig = hystem.MuldenverlustDurchlaessig;
            row.Rueckhalteparameter = hystem.Rueckhalteparameter;
          }

          // The pipe's modification time replaces the current time set by SetRowDefault.
          row.Zeit = rohr.LastModified;

          if (zeitGesetzt)
          {
            // The loss row is written only after a successful save, so it always has a saved pipe
            // row under the same name.
            if (!m_ds.Haltung.SaveRow(row))
            {
              extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, rohr, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, rohr.Objektart, rohr.Name, m_ds.Haltung.ErrorMessage), "Export");
            }
            else
            {
              WriteHaltung_Verlust(rohr);
            }
          }
        }

        // Abort is checked after each pipe, so a stop leaves the later pipes unwritten.
        if (m_bAbbruch)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Derives two stacked trapezoids of a double-trapezoid pipe from the eight points of the open
    /// special profile referenced by the pipe. The explicit cast throws InvalidCastException if the
    /// reference is another profile type, and a null reference writes nothing.
    /// </summary>
    private void WriteDoppeltrapez(RohrDO rohr, DataSetHe6.HaltungRow row)
    {
      var sonderprofil = (OffenesSonderprofilDO)rohr.SonderprofilbezeichnungRef;

      if (sonderprofil != null)
      {
        // The roughness unit is set before the point count is checked, so it applies even when the
        // count is wrong.
        row.Einheit_Rauhigkeit = (byte)EIErauheitAnzeige.ckb; // Doppeltrapez in Extran: immer Rauigkeit in mm

        int n = sonderprofil.Tabelle.Count;
        // Exactly eight points are required. Any other count only logs an error naming the count
        // and leaves the geometry columns as WriteHaltung set them.
        if (n == 8)
        {
          // Oeffnung oberhalb Sohle: von Profilunterkante (Stuetzstelle 1) bis unten Kanal (Stuetzstelle 2) 
          double doppeltrapezB = sonderprofil.Tabelle.ElementAt(0).Value - sonderprofil.Tabelle.ElementAt(1).Value;
          // With points (Key, Value) (0,3) (1,2) (1.5,1) (2,0) (3,0) (3.5,1) (4,2) (5,3): B = 3 -
          // 2 = 1, C = 4 - 1 = 3, DL = (1 - 0) / 1 = 1 and DR = (5 - 4) / 1 = 1. These describe
          // the upper trapezoid from points 0, 1, 6 and 7.
          double doppeltrapezC = sonderprofil.Tabelle.ElementAt(n - 2).Key - sonderprofil.Tabelle.ElementAt(1).Key;

          double doppeltrapezDL = 0;
          double doppeltrapezDR = 0;
          // A zero height B would divide by zero, so in that case both slopes stay 0.
          if (doppeltrapezB != 0)
          {
            doppeltrapezDL = (sonderprofil.Tabelle.ElementAt(1).Key - sonderprofil.Tabelle.ElementAt(0).Key) / doppeltrapezB;
            doppeltrapezDR = (sonderprofil.Tabelle.ElementAt(n - 1).Key - sonderprofil.Tabelle.ElementAt(n - 2).Key) / doppeltrapezB;
          }

          // The lower trapezoid uses points 2 to 5. For the example, H = 1 - 0 = 1, K = 3 - 2 = 1,
          // JL = (2 - 1.5) / 1 = 0.5 and JR = (3.5 - 3) / 1 = 0.5; a zero H leaves both slopes 0.
          double doppeltrapezH = sonderprofil.Tabelle.ElementAt(2).Value - sonderprofil.Tabelle.ElementAt(3).Value;
          double doppeltrapezK = sonderprofil.Tabelle.ElementAt(n - 4).Key - sonderprofil.Tabelle.ElementAt(3).Key;

          double doppeltrapezJL = 0;
          double doppeltrapezJR = 0;
          if (doppeltrapezH != 0)
          {
            doppeltrapezJL = (sonderprofil.Tabelle.ElementAt(3).Key - sonderprofil.Tabelle.ElementAt(2).Key) / doppeltrapezH;
            doppeltrapezJR = (sonderprofil.Tabelle.ElementAt(n - 3).Key - sonderprofil.Tabelle.ElementAt(n - 4).Key) / doppeltrapezH;
          }

          // Channel roughness is taken from NKanalAnzeige when it is set; otherwise the pipe value
          // written in WriteHaltung stays.
          if (sonderprofil.NKanalAnzeige.HasValue)
          {
            row.Rauhigkeitsbeiwert = (double)sonderprofil.NKanalAnzeige.Value;
          }

          row.Rauhigkeitsbeiwert_2 = 10; // Defaultwert für Beiwert Doppeltrapez B, Wird durch Einheit_Rauhigkeit = 30 oder 235 auf 0 oder negativ gesetzt und kann dann auf 0 belassen werden.
          // The second roughness comes from NLinksAnzeige if it is set, and from the pipe's
          // RauhigkeitAnzeige otherwise.
          if (!sonderprofil.NLinksAnzeige.HasValue)
          {
            row.Rauhigkeitsbeiwert_2 = rohr.RauhigkeitAnzeige;
          }
          else
          {
            row.Rauhigkeitsbeiwert_2 = (double)sonderprofil.NLinksAnzeige.Value;
          }

          // The lower trapezoid fills the first height, width and slope columns, and the upper one
          // the second set, after scaling by 1000. In the example both heights are 1000,
          // Profilbreite is 1000 and Profilbreite_2 is 3000. A negative lower width is stored as
          // 0.
          row.Profilhöhe = (int)(doppeltrapezH * 1000.0);
          row.Profilbreite = (int)(doppeltrapezK * 1000.0) < 0 ? 0 : (int)(doppeltrapezK * 1000.0); // Eigene interne konstruiert
          row.Profilhöhe_2 = (int)(doppeltrapezB * 1000.0);
          row.Profilbreite_2 = (int)(doppeltrapezC * 1000.0);
          row.Trapez_links_2 = doppeltrapezDL;
          row.Trapez_rechts_2 = doppeltrapezDR;
          row.Trapez_links = doppeltrapezJL;
          row.Trapez_rechts = doppeltrapezJR;
        }
        else
        {
          extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, rohr, string.Empty, string.Format(Properties.Resources.ExportMdbDoppeltrapez2Stuetzstellen, n), "Export");
        }
      }
    }

    /// <summary>
    /// Schreiben Grundseitenauslass in die Datenbank
    /// </summary>
    private void WriteGrundseitenAuslass()
    {
      bool zeitGesetzt = true;

      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittGSAuslass);
      // Each bottom/side outlet is imported by name with the shared time flag and reset to
      // defaults before its values are copied.
      foreach (GrundSeitenauslassDO gsauslass in extranSystem.GetList<GrundSeitenauslassDO>())
      {
        DataSetHe6._Grund__SeitenauslaßRow row = m_ds._Grund__Seitenauslaß.ImportRow(gsauslass.Name, (int)UpdateOption.NeuUndUpdate, ref zeitGesetzt);

        if (row != null)
        {
          SetRowDefault(row);

          if (gsauslass.SchachtObenRef != null)
          {
            row.Schacht_oben = gsauslass.SchachtOben;
          }

          if (gsauslass.SchachtUntenRef != null)
          {
            row.Schacht_unten = gsauslass.SchachtUnten;
          }

          // Typ 1 = "Freies Auslaufen", Typ 2 = "Aufstauendes Auslaufen"
          row.Auslaßtyp = (byte)gsauslass.Typ;
          // The cross-section is a circle with diameter Geometrie1, area d * d / 4 * pi; for
          // example 0.2 gives about 0.0314.
          row.Querschnittsfläche = gsauslass.Geometrie1 * gsauslass.Geometrie1 / 4 * Math.PI;
          row.Auslaßbeiwert = gsauslass.Auslassbeiwert;
          row.Unterkante = (double)gsauslass.HoeheUnterkante;

          row.Zeit = gsauslass.LastModified;

          if (zeitGesetzt)
          {
            if (!m_ds._Grund__Seitenauslaß.SaveRow(row))
            {
              extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, gsauslass, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, gsauslass.Objektart, gsauslass.Name, m_ds._Grund__Seitenauslaß.ErrorMessage), "Export");
            }
          }
        }

        if (m_bAbbruch)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Schreiben Pumpen in die Datenbank
    /// </summary>
    private void WritePumpe()
    {
      bool zeitGesetzt = true;

      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittPumpe);
      // Each pump is imported by name with the shared time flag. Even a pump that only logs an
      // error below is still saved.
      foreach (PumpeDO pumpe in extranSystem.GetList<PumpeDO>())
      {
        DataSetHe6.PumpeRow row = m_ds.Pumpe.ImportRow(pumpe.Name, (int)UpdateOption.NeuUndUpdate, ref zeitGesetzt);

        if (row != null)
        {
          SetRowDefault(row);

          if (pumpe.SchachtObenRef != null)
          {
            row.Schacht_oben = pumpe.SchachtOben;
          }

          if (pumpe.SchachtUntenRef != null)
          {
            row.Schacht_unten = pumpe.SchachtUnten;
          }

          // Both volumes are written as 0 for every pump, whatever the domain object holds.
          row.Anfangsvolumen = 0.0;
          row.Gesamtvolumen = 0.0;

          // The invert level comes from the upper shaft, so a pump without one keeps the default
          // 0.
          if (pumpe.SchachtObenRef != null)
          {
            row.Sohlhöhe = pumpe.SchachtObenRef.Sohlhoehe;
          }

          if (!string.IsNullOrEmpty(pumpe.Steuerschacht))
          {
            row.Steuerschacht = pumpe.Steuerschacht;
          }

          // Ideal pumps get neither a type nor stages. They only log an error, keep the default
          // Typ 2 and stage values, and the row is still saved.
          if ((pumpe.Typ != Extran.Simulation.EPumpentyp.Ideal))
          {
            row.Typ = (byte)pumpe.Typ;
            // Without a table, the stages keep their defaults: power stages 0 and switching levels
            // 9999.
            if (pumpe.Tabelle != null)
            {
              int nWerte, maxWert;
              int c = 0;

              // Power stages: T7 uses 8 columns, other types 5. The first min(max, Count) columns
              // take the table values, and the remaining ones repeat the value at index max(nWerte
              // - 1, 0). For example, a non-T7 table with values 10, 20, 30 fills stages 0 to 4 as
              // 10, 20, 30, 30, 30.
              if (pumpe.Typ == Extran.Simulation.EPumpentyp.T7)
              {
                maxWert = 8;
              }
              else
              {
                maxWert = 5;
              }

              nWerte = Math.Min(maxWert, pumpe.Tabelle.Count);
              for (int j = 0; j < nWerte; j++)
              {
                row[string.Format("Leistungsstufe {0}", j)] = pumpe.Tabelle[j].Value;
              }

              for (int j = nWerte; j < maxWert; j++)
              {
                row[string.Format("Leistungsstufe {0}", j)] = pumpe.Tabelle[Math.Max(nWerte - 1, 0)].Value;
              }

              // Schaltstufen Hochlaufstufen beginnend mit Key
              if (pumpe.Typ == Extran.Simulation.EPumpentyp.T7)
              {
                // Switching-on levels: T7 fills 8 columns from keys starting at index 0. Other
                // types fill 4 columns from keys starting at index 1, skipping the first entry.
                // With keys 0, 2, 5 a non-T7 pump gets nWerte = min(4, 3 - 1) = 2, so Schaltstufe
                // 0 = 2 and Schaltstufe 1 = 5.
                maxWert = 8;
              }
              else
              {
                maxWert = 4;
                c = 1;
              }

              nWerte = Math.Min(maxWert, pumpe.Tabelle.Count - c);
              for (int j = 0; j < nWerte; j++)
              {
                row[string.Format("Schaltstufe {0}", j)] = pumpe.Tabelle[j + c].Key;
              }

              for (int j = nWerte; j < maxWert; j++)
              {
                // Each unused switching column gets max(9990, key at index max(nWerte - 1, 0))
                // plus its column index. In the example the key at index 1 is 2, so columns 2 and
                // 3 get 9992 and 9993.
                row[string.Format("Schaltstufe {0}", j)] = Math.Max(9990, pumpe.Tabelle[Math.Max(nWerte - 1, 0)].Key) + j;
              }

              // Wenn nicht Ideal_mehrstufig, dann Schaltstufen Drosselstufen beginnend mit Value
              if (pumpe.Typ != Extran.Simulation.EPumpentyp.T7)
              {
                // For non-T7 pumps, the switch-off levels go to Schaltstufe 4 to 7, read from
                // TabelleRunter keys starting at index 1. Unused columns there are padded from
                // Tabelle's key with the same 9990 rule, using j + 4 only in the column name.
                nWerte = Math.Min(maxWert, pumpe.TabelleRunter.Count - c);
                for (int j = 0; j < nWerte; j++)
                {
                  row[string.Format("Schaltstufe {0}", j + 4)] = pumpe.TabelleRunter[j + c].Key;
                }

                for (int j = nWerte; j < maxWert; j++)
                {
                  row[string.Format("Schaltstufe {0}", j + 4)] = Math.Max(9990, pumpe.Tabelle[Math.Max(nWerte - 1, 0)].Key) + j;
                }
              }
            }
          }
          else
          {
            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, pumpe, string.Empty, Properties.Resources.HE6HatKeineIdealenPumen, string.Empty, "Export");
          }

          // The modification time is written for ideal and non-ideal pumps alike.
          row.Zeit = pumpe.LastModified;

          if (zeitGesetzt)
          {
            if (!m_ds.Pumpe.SaveRow(row))
            {
              extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, pumpe, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, pumpe.Objektart, pumpe.Name, m_ds.Pumpe.ErrorMessage), "Export");
            }
          }
        }

        if (m_bAbbruch)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Schreiben Schieber in die Datenbank
    /// </summary>
    private void WriteSchieber()
    {
      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittSchieber);
      foreach (SchieberDO schieber in extranSystem.GetList<SchieberDO>())
      {
        // Gates use the ImportRow overload without the time flag, so every imported gate row
        // reaches SaveRow.
        DataSetHe6.SchieberRow row = m_ds.Schieber.ImportRow(schieber.Name, (int)UpdateOption.NeuUndUpdate);

        if (row != null)
        {
          SetRowDefault(row);

          if (schieber.SchachtObenRef != null)
          {
            row.Schacht_oben = schieber.SchachtOben;
          }

          if (schieber.SchachtUntenRef != null)
          {
            row.Schacht_unten = schieber.SchachtUnten;
          }

          // The gate enum goes through ConvertSchiebertyp, giving 10 or 20.
          row.SchieberTyp = (short)ConvertSchiebertyp(schieber.Typ);
          row.Hubhoehe = schieber.MaximaleHubhoehe;
          row.Nullage = schieber.Nulllage;
          row.Überfallbeiwert = schieber.Auslassbeiwert;
          row.Schieberanfangsstellung = schieber.Stellung;
          row.Schieberverfahrgeschwindigkeit = schieber.Verfahrgeschwindigkeit;

          row.Zeit = schieber.LastModified;

          if (!m_ds.Schieber.SaveRow(row))
          {
            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, schieber, "Schieber", string.Format(Properties.Resources.DataBaseUpdateFehler, schieber.Objektart, schieber.Name, m_ds.Schieber.ErrorMessage), "Export");
          }
        }

        if (m_bAbbruch)
        {
          break;
        }
      }
    }

    /// <summary>Konvertiert den im UML6 definierten EnumeratorTyp in die entsprechenden Nummern der HE6-Datenbank. </summary>
    /// <param name="schiebertyp">Das Schiebertyp.</param>
    /// <returns>System.Int32</returns>
    private int ConvertSchiebertyp(Extran.Simulation.ESchieber schiebertyp)
    {
      // SchieberVonOben_2 maps to 20; SchieberVonOben_1 and every other value map to 10.
      switch (schiebertyp)
      {
        case Extran.Simulation.ESchieber.SchieberVonOben_1:
          return 10;

        case Extran.Simulation.ESchieber.SchieberVonOben_2:
          return 20;
      }
      return 10;
    }

    /// <summary>
    /// Schreiben Wehr in die Datenbank
    /// </summary>
    private void WriteWehr()
    {
      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittWehre);
      foreach (WehrDO wehr in extranSystem.GetList<WehrDO>())
      {
        // Weirs use the ImportRow overload without the time flag, so every imported row is saved
        // after the type is derived.
        DataSetHe6.WehrRow row = m_ds.Wehr.ImportRow(wehr.Name, (int)UpdateOption.NeuUndUpdate);

        if (row != null)
        {
          SetRowDefault(row);

          if (wehr.SchachtObenRef != null)
          {
            row.Schacht_oben = wehr.SchachtOben;
          }

          if (wehr.SchachtUntenRef != null)
          {
            row.Schacht_unten = wehr.SchachtUnten;
          }

          row.Schwellenhöhe = wehr.Schwellenhoehe;
          // Chamber height is the opening height added to the crest height, e.g. 0.5 + 1.2 = 1.7.
          // A missing crest length becomes 0.
          row.Kammerhöhe = wehr.Geometrie1 + wehr.Schwellenhoehe;
          row.Schwellenlänge = wehr.Geometrie2.GetValueOrDefault();
          row.Überfallbeiwert = wehr.Ueberfallbeiwert;
          row.Zeit = wehr.LastModified;
          row.Wehrtyp = ConvertWehrtyp(wehr);

          if (!m_ds.Wehr.SaveRow(row))
          {
            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, wehr, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, wehr.Objektart, wehr.Name, m_ds.Wehr.ErrorMessage), "Export");
          }
        }

        if (m_bAbbruch)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Chooses the database weir type. A non-return flap wins first; then a movable weir, meaning a
    /// positive speed or a set non-zero initial position, selects the flow model; otherwise the
    /// fixed-crest type is used. Trapezoidal weirs map to the broad-crested variants and cross
    /// weirs to the sharp-crested ones. For example, a cross weir with speed 0 and initial position
    /// 0.3 gives Wehrmodell2_Abfluss, and any other kind falls back to broad-crested.
    /// </summary>
    private byte ConvertWehrtyp(WehrDO wehr)
    {
      switch (wehr.Typ)
      {
        case Extran.Simulation.EWehr.Trapez:
          if (wehr.Rueckschlagklappe)
          {
            return (byte)EIEWehrtyp.Rueckschlagklappe;
          }
          if (wehr.Verfahrgeschwindigkeit != null && wehr.Verfahrgeschwindigkeit > 0 || wehr.Anfangsstellung != null && wehr.Anfangsstellung != 0)
          {
            return (byte)EIEWehrtyp.Wehrmodell1_Abfluss;
          }
          return (byte)EIEWehrtyp.Breitkroniges_Wehr;

        case Extran.Simulation.EWehr.Querwehr:
          if (wehr.Rueckschlagklappe)
          {
            return (byte)EIEWehrtyp.Krempe_Rueckschlagklappe;
          }
          if (wehr.Verfahrgeschwindigkeit != null && wehr.Verfahrgeschwindigkeit > 0 || wehr.Anfangsstellung != null && wehr.Anfangsstellung != 0)
          {
            return (byte)EIEWehrtyp.Wehrmodell2_Abfluss;
          }
          return (byte)EIEWehrtyp.Scharfkantiges_Wehr;
      }
      return (byte)EIEWehrtyp.Breitkroniges_Wehr;
    }

    /// <summary>
    /// Schreiben Schacht in die Datenbank
    /// </summary>
    private void WriteSchacht()
    {
      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittSchacht);

      // Iterates every KnotenDO, so plain shafts, outlets and storage structures each get a shaft
      // row, and the progress counter advances once per node.
      foreach (KnotenDO schacht in extranSystem.GetList<KnotenDO>())
      {
        RaiseExportEvent(++m_lCurrent, m_lMax, string.Empty);

        // Nodes use ImportRow without the time flag, and the shaft row is saved after any outlet
        // or storage row for the same node.
        DataSetHe6.SchachtRow row = m_ds.Schacht.ImportRow(schacht.Name, (int)UpdateOption.NeuUndUpdate);

        if (row != null)
        {
          SetRowDefault(row);

          // Missing coordinates become 0; both levels are cast to double for every node type.
          row.X = schacht.XKoordinate.GetValueOrDefault();
          row.Y = schacht.YKoordinate.GetValueOrDefault();
          row.Sohlhöhe = (double)schacht.Sohlhoehe;
          row.Geländehöhe = (double)schacht.Gelaendehoehe;

          // Only SchachtDO instances carry cover height, diameter, street, sewer kind and
          // long-term limits. Other node types keep the defaults for these, e.g. diameter 1000 and
          // street 0.
          if (schacht is SchachtDO)
          {
            SchachtDO realschacht = (SchachtDO)schacht;

            row.Deckelhöhe = (double)realschacht.Deckelhoehe;
            row.Sohlhöhe = realschacht.Sohlhoehe;
            if (realschacht.Durchmesser.HasValue)
            {
              row.Schachtdurchmesser = realschacht.Durchmesser.Value;
            }

            if (!string.IsNullOrEmpty(realschacht.Strasse))
            {
              // As for pipes, an unknown street name keeps street 0 and logs an error, while the
              // shaft is still exported.
              int? strasseId = m_ds.GetStrasseId(realschacht.Strasse);
              if (strasseId.HasValue)
              {
                row.Straße = strasseId.Value;
              }
              else
              {
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, schacht, "Strasse", string.Format(Properties.Resources.StrasseNichtGefunden, realschacht.Strasse), "Export");
              }
            }

            // Kanalart
            switch (realschacht.Kanalart)
            {
              // Shafts have no pressure variant: only KM, KR or KS is chosen, and other kinds
              // leave Kanalart untouched.
              case EKanalart.Mischwasser:
                row.Kanalart = entwaesserungsart.KM.ToString();
                break;

              case EKanalart.Regenwasser:
                row.Kanalart = entwaesserungsart.KR.ToString();
                break;

              case EKanalart.Schmutzwasser:
                row.Kanalart = entwaesserungsart.KS.ToString();
                break;
            }

            row.Druckdichter_Deckel = realschacht.DruckdichterDeckel;
            // The building class is stored as an integer. The three permissible limits are copied
            // only when set, so unset limits keep the row's values.
            row.ISYOrtSchadensPot = (int)realschacht.SchachtLangzeitExt_Bebauungsklasse;

            if (realschacht.SchachtLangzeitExt_ZulUeberstauhaeufigkeit.HasValue)
            {
              row.Ueberstauhaeufigkeit_zul = realschacht.SchachtLangzeitExt_ZulUeberstauhaeufigkeit.Value;
            }

            if (realschacht.SchachtLangzeitExt_ZulUeberstauvolumen.HasValue)
            {
              row.Ueberstauvolumen_max_zul = realschacht.SchachtLangzeitExt_ZulUeberstauvolumen.Value;
            }

            if (realschacht.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.HasValue)
            {
              row.ISYUfHfgkt_erf = realschacht.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.Value;
            }
          }

          row.Planungsstatus = (byte)schacht.Planungsstatus;

          if (schacht.Kommentar != null)
          {
            row.Bemerkung = schacht.Kommentar;
          }

          row.Zeit = schacht.LastModified;

          // Outlets also get a row in the outlet table under the same name. Its water-level number
          // comes from GetHe6Typ with the tide map, and the shaft's cover height is replaced by
          // the ground level.
          if (schacht is AuslassDO)
          {
            DataSetHe6.AuslaßRow auslassrow = m_ds.Auslaß.ImportRow(schacht.Name, (int)UpdateOption.NeuUndUpdate);

            if (auslassrow != null)
            {
              SetRowDefault(auslassrow);

              AuslassDO realauslass = (AuslassDO)schacht;

              auslassrow.Außenwasserstandskennziffer = (short)realauslass.GetHe6Typ(listeTideExport);
              row.Deckelhöhe = (double)realauslass.Gelaendehoehe;
              // Free and constant outlets are both typed Frei, and tide outlets Ganglinie; all
              // three mark the shaft with Art 2. Only the constant case writes an outside water
              // level, and only when one is set. Other outlet types keep the defaults and Art 0.
              switch (realauslass.Typ)
              {
                case Extran.Simulation.EAuslasstyp.Frei:
                  auslassrow.Typ = (byte)eAuslassTyp.Frei;
                  row.Art = 2;
                  break;

                case Extran.Simulation.EAuslasstyp.Konstant:
                  auslassrow.Typ = (byte)eAuslassTyp.Frei;
                  row.Art = 2;
                  if (realauslass.KonstanterWasserspiegel.HasValue)
                  {
                    auslassrow.Außenwasserstand = realauslass.KonstanterWasserspiegel.Value;
                  }

                  break;

                case Extran.Simulation.EAuslasstyp.Tide:
                  auslassrow.Typ = (byte)eAuslassTyp.Ganglinie;
                  row.Art = 2;
                  break;
              }

              auslassrow.Zeit = realauslass.LastModified;

              // Outlet save failures are reported against the outlet but use the shaft's type name
              // and name in the message.
              if (!m_ds.Auslaß.SaveRow(auslassrow))
              {
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, realauslass, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, schacht.Objektart, schacht.Name, m_ds.Auslaß.ErrorMessage), "Export");
              }
            }
          }
          else if (schacht is SpeicherbauwerkDO)
          {
            DataSetHe6.SpeicherschachtRow speicherrow = m_ds.Speicherschacht.ImportRow(schacht.Name, (int)UpdateOption.NeuUndUpdate);

            if (speicherrow != null)
            {
              SetRowDefault(speicherrow);

              SpeicherbauwerkDO speicher = (SpeicherbauwerkDO)schacht;
              // Only tabular storage shafts and tabular infiltration elements are exported with
              // geometry. Other kinds log an error, yet the storage row is still saved with zero
              // heights and areas.
              if (schacht is SpeicherschachtDO && (schacht as SpeicherschachtDO).Typ == Extran.Simulation.ESpeicherschacht.Tabellarisch ||
                  schacht is VersickerungselementDO && (schacht as VersickerungselementDO).Typ == Simulation.EVersickerungselement.Tabelle)
              {
                // Up to 8 points are copied, with heights shifted by the invert level. For
                // example, key 0.5 with Sohlhoehe 10 stores Höhe 1 = 10.5. From the ninth point
                // on, points are dropped and logged below.
                for (int i = 1; i <= speicher.Tabelle.Count && i < 9; ++i)
                {
                  EvdaniaKeyValuePair<double, double> item = speicher.Tabelle[i - 1];
                  string d = string.Format("Höhe {0}", i);
                  string a = string.Format("Oberfläche {0}", i);
                  speicherrow[d] = item.Key + speicher.Sohlhoehe;
                  speicherrow[a] = item.Value;
                }

                if (speicher.Tabelle.Count > 8)
                {
                  extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, schacht, string.Empty, string.Format(Properties.Resources.MdbExportZuvieleGanglinienWerte, speicher.Tabelle.Count), "Export");
                }
              }
              else
              {
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, speicher, "Typ", string.Format(Properties.Resources.SpeicherFunktionalNichtImportierbar, speicher.Name), "Export");
              }

              if (!m_ds.Speicherschacht.SaveRow(speicherrow))
              {
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, speicher, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, schacht.Objektart, schacht.Name, m_ds.Speicherschacht.ErrorMessage), "Export");
              }

              // Art 1 marks the shaft as storage, and is set only when the storage row was
              // imported.
              row.Art = 1;
            }
          }
        }

        if (!m_ds.Schacht.SaveRow(row))
        {
          extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, schacht, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, schacht.Objektart, schacht.Name, m_ds.Schacht.ErrorMessage), "Export");
        }

        // Abort is checked after each node, after its shaft row has been saved.
        if (m_bAbbruch)
        {
          break;
        }
      }
    }

    /// <summary>
    /// Schreiben Strassen in die Datenbank
    /// </summary>
    private void WriteStrasse()
    {
      RaiseExportEvent(m_lCurrent, m_lMax, Properties.Resources.AbschnittStrasse);

      foreach (StrasseDO strasse in extranSystem.GetList<StrasseDO>())
      {
        // Streets use the single-argument ImportRow, with no update option or time flag, so each
        // imported row is saved.
        DataSetHe6.StraßeRow row = m_ds.Straße.ImportRow(strasse.Name);

        if (row != null)
        {
          SetRowDefault(row);

          // Flags für Updateverlauf
          row.Flags = strasse.Id;
          row.Name = strasse.Name;

          // The abbreviation is copied only when non-empty.
          if (!string.IsNullOrEmpty(strasse.Kuerzel))
          {
            row.Kuerzel = strasse.Kuerzel;
          }

          row.Zeit = strasse.LastModified;

          if (!m_ds.Straße.SaveRow(row))
          {
            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, strasse, string.Empty, string.Format(Properties.Resources.DataBaseUpdateFehler, strasse.Objektart, strasse.Name, m_ds.Straße.ErrorMessage), "Export");
          }
        }

        if (m_bAbbruch)
        {
          break;
        }
      }
    }
    /// <summary>
    /// Datei schliessen
    /// </summary>
    public override void Close()
    {
      // The base is closed first. The dataset is closed only if WriteFile created it, and
      // WriteFile may already have closed it.
      base.Close();
      if (m_ds != null)
      {
        m_ds.Close();
      }
    }
    #endregion Implementierung Abstrakte Basisklasse Net.ExportBasis/Import
    /// <summary>
    /// Fills a street row with fixed starting values. WriteStrasse then overwrites Flags, Name and
    /// Zeit, so Color, Area, slope class and the depression loss keep these values, and the row
    /// stays marked for export.
    /// </summary>
    private void SetRowDefault(DataSetHe6.StraßeRow row)
    {
      row.Flags = 0;
      row.Color = 0;
      row.Zeit = DateTime.Now;
      row.Exportmarkierung = true;
      row.Bearbeitet = false;
      row.Area = 0;
      row.Neigungsklasse = 0;
      row.Muldenverlust = 0;
    }

    /// <summary>
    /// Zeroes gate geometry, coefficients and end-point coordinates. WriteSchieber then replaces
    /// the zero position, coefficient, start position, speed and Zeit, while width, length and
    /// coordinates stay 0.
    /// </summary>
    private void SetRowDefault(DataSetHe6.SchieberRow row)
    {
      row.Breite = 0.0;
      row.Nullage = 0.0;
      row.Länge = 0.0;
      row.Überfallbeiwert = 0.0;
      row.Zeit = DateTime.Now;
      row.Schieberanfangsstellung = 0.0;
      row.Schieberverfahrgeschwindigkeit = 0.0;
      row.p1X = 0.0;
      row.p1Y = 0.0;
      row.p1Z = 0.0;
      row.p2X = 0.0;
      row.p2Y = 0.0;
      row.p2Z = 0.0;
    }

    /// <summary>
    /// Resets the subcatchment's numeric fields, which WriteTeileinzugsgebiet then overwrites from
    /// the domain values together with Zeit. Flags stays 0 and the row stays marked for export.
    /// </summary>
    private void SetRowDefault(DataSetHe6.TeileinzugsgebietRow row)
    {
      row.Einwohnerdichte = 0;
      row.Wasserverbrauch = 0;
      row.Stundenmittel = 0;
      row.Fremdwasserzuschlag = 0;
      row.Flags = 0;
      row.Zeit = DateTime.Now;
      row.Exportmarkierung = true;
      row.Bearbeitet = false;
    }

    /// <summary>
    /// Clears all eight height/area pairs and the initial level, so any point the table does not
    /// supply remains 0.
    /// </summary>
    private void SetRowDefault(DataSetHe6.SpeicherschachtRow row)
    {
      row.Höhe_1 = 0;
      row.Oberfläche_1 = 0;
      row.Höhe_2 = 0;
      row.Oberfläche_2 = 0;
      row.Höhe_3 = 0;
      row.Oberfläche_3 = 0;
      row.Höhe_4 = 0;
      row.Oberfläche_4 = 0;
      row.Höhe_5 = 0;
      row.Oberfläche_5 = 0;
      row.Höhe_6 = 0;
      row.Oberfläche_6 = 0;
      row.Höhe_7 = 0;
      row.Oberfläche_7 = 0;
      row.Höhe_8 = 0;
      row.Oberfläche_8 = 0;
      row.Anfangswasserstand = 0;
      row.Exportmarkierung = true;
      row.Bearbeitet = false;
    }

    /// <summary>
    /// Starting values for an outlet row. WriteSchacht overwrites the water-level number and Zeit,
    /// sets the type only for the three known outlet kinds, and sets the outside level only for
    /// constant outlets with a value.
    /// </summary>
    private void SetRowDefault(DataSetHe6.AuslaßRow row)
    {
      // Default von HE6
      row.Typ = 1;
      row.Außenwasserstandskennziffer = 0;
      row.Außenwasserstand = 0;
      row.Flags = 0;
      row.Color = 0;
      row.Zeit = DateTime.Now;
      row.Exportmarkierung = true;
      row.Bearbeitet = false;
    }

    /// <summary>
    /// Starting values for a bottom/side outlet row. WriteGrundseitenAuslass never sets the
    /// coordinates or the length afterwards, so they remain 0.
    /// </summary>
    private void SetRowDefault(DataSetHe6._Grund__SeitenauslaßRow row)
    {
      // Default von HE6
      row.Auslaßtyp = 1;
      row.Auslaßbeiwert = 0;
      row.Unterkante = 0;
      row.Flags = 0;
      row.Color = 0;
      row.Zeit = DateTime.Now;
      row.Exportmarkierung = true;
      row.Bearbeitet = false;
      row.p1X = 0.0;
      row.p1Y = 0.0;
      row.p1Z = 0.0;
      row.p2X = 0.0;
      row.p2Y = 0.0;
      row.p2Z = 0.0;
      row.Laenge = 0.0;
    }

    /// <summary>
    /// Starting values for a weir row. WriteWehr replaces the type, heights, crest length,
    /// coefficient and Zeit, and leaves the coordinates and the length at 0.
    /// </summary>
    private void SetRowDefault(DataSetHe6.WehrRow row)
    {
      // Default von HE6
      row.Wehrtyp = 1;
      row.Kammerhöhe = 0;
      row.Schwellenhöhe = 0;
      row.Schwellenlänge = 0;
      row.Überfallbeiwert = 0;
      row.Flags = 0;
      row.Color = 0;
      row.Zeit = DateTime.Now;
      row.Exportmarkierung = true;
      row.Bearbeitet = false;
      row.p1X = 0.0;
      row.p1Y = 0.0;
      row.p1Z = 0.0;
      row.p2X = 0.0;
      row.p2Y = 0.0;
      row.p2Z = 0.0;
      row.Länge = 0.0;
    }

    /// <summary>
    /// Starting values for a pump row: Typ 2, power stages 0 and switching levels 9999. These
    /// remain for ideal pumps and for pumps without a table.
    /// </summary>
    private void SetRowDefault(DataSetHe6.PumpeRow row)
    {
      row.Typ = 2;
      row.Anfangsvolumen = 0;
      row.Gesamtvolumen = 0;
      row.Sohlhöhe = 0;
      row.Leistungsstufe_0 = 0;
      row.Leistungsstufe_1 = 0;
      row.Leistungsstufe_2 = 0;
      row.Leistungsstufe_3 = 0;
      row.Leistungsstufe_4 = 0;
      row.Leistungsstufe_5 = 0;
      row.Leistungsstufe_6 = 0;
      row.Leistungsstufe_7 = 0;
      row.Schaltstufe_0 = 9999;
      row.Schaltstufe_1 = 9999;
      row.Schaltstufe_2 = 9999;
      row.Schaltstufe_3 = 9999;
      row.Schaltstufe_4 = 9999;
      row.Schaltstufe_5 = 9999;
      row.Schaltstufe_6 = 9999;
      row.Schaltstufe_7 = 9999;
      row.Flags = 0;
      row.Color = 0;
      row.Zeit = DateTime.Now;
      row.Exportmarkierung = true;
      row.Bearbeitet = false;
      row.p1X = 0.0;
      row.p1Y = 0.0;
      row.p1Z = 0.0;
      row.p2X = 0.0;
      row.p2Y = 0.0;
      row.p2Z = 0.0;
      row.Länge = 0.0;
    }

    /// <summary>
    /// Starting values for every node's shaft row, including diameter and width 1000, material
    /// "---" and fixed ISY codes. WriteSchacht overwrites the coordinates, levels, planning status
    /// and Zeit, and for SchachtDO also the diameter, street and long-term values.
    /// </summary>
    private void SetRowDefault(DataSetHe6.SchachtRow row)
    {
      row.X = 0.0;
      row.Y = 0.0;
      row.Geländehöhe = 0.0;
      row.Deckelhöhe = 0.0;
      row.Sohlhöhe = 0.0;
      row.Schachtform = 0;
      row.Schachtdurchmesser = 1000;
      row.Schachtbreite = 1000;
      row.Schachtbaustoff = "---";
      row.Straße = 0;
      row.Planungsstatus = 0;
      row.Sanierungsstatus = 2;
      row.Baujahr = 0;
      row.Überstauhäufigkeit = 0.0;
      row.Flags = 0;
      row.Color = 0;
      row.Zeit = DateTime.Now;
      row.Exportmarkierung = true;
      row.Bearbeitet = false;
      row.Herstellungskosten = 0.0;
      row.Abschreibungsverfahren = 0;
      row.Abschreibungsprozentsatz = 0.0;
      row.Abschreibungsdauer = 0;
      row.Typ = 0;
      row.Art = 0;
      row.ISYLagegenauigkeitDeckel = 9;
      row.ISYHoehengenauigkeitDeckel = 9;
      row.ISYLaengeDeckel = 0.0;
      row.ISYBreiteDeckel = 0.0;
      row.ISYLaengeSchachtunterteil = 0.0;
      row.ISYBreiteSchachtunterteil = 0.0;
      row.ISYHoeheSchachtunterteil = 0.0;
      row.ISYGerinneform = 9;
      row.ISYAnzahlAnschluesse = 0;
      row.ISYBaustoffSchachthals = 0;
      row.ISYBaustoffSchachtUnterteil = 0;
      row.ISYBaustoffSchachtGerinne = 0;
      row.ISYSteigeisengaenge = 0;
      row.ISYHoehengenauigkeitSchachtsohle = 9;
      row.ISYOrtSchadensPot = -1;
      row.ISYHydZklassESimUs_auto = -1;
      row.ISYHydZklassESimUs_man = -1;
      row.ISYHydZklassESimUf_auto = -1;
      row.ISYHydZklassESimUf_man = -1;
      row.ISYHydZklassLzUs_auto = -1;
      row.ISYHydZklassLzUs_man = -1;
      row.ISYHydZklassLzUf_auto = -1;
      row.ISYHydZklassLzUf_man = -1;
    }

    /// <summary>
    /// Starting values for a pipe row, with roughness unit 1 and material "----". Fields
    /// WriteHaltung does not set keep these values, such as computed length, rainwater inflow and
    /// the ISY codes other than the building class and the rain frequency.
    /// </summary>
    private void SetRowDefault(DataSetHe6.HaltungRow row)
    {
      row.Länge = 0;
      row.berechnete_Länge = 0;
      row.Profiltyp = 0;
      row.Rauhigkeitsbeiwert = 0;
      row.Profilhöhe = 0;
      row.Profilbreite = 0;
      row.Trapez_rechts = 0;
      row.Trapez_links = 0;
      row.Rauheit_alt = 0;
      row.Rauhigkeitsbeiwert_2 = 0;
      row.Profilhöhe_2 = 0;
      row.Profilbreite_2 = 0;
      row.Trapez_rechts_2 = 0;
      row.Trapez_links_2 = 0;
      row.Querschnittsfläche = 0;
      row.FlaecheGesamt = 0;
      row.FlaecheUndurchlaessig = 0;
      row.FlaecheDach = 0;
      row.FlaecheOhneAufschlag = 0;
      row.Csenkrecht = 0;
      row.Cwaagerecht = 0;
      row.Neigungsklasse = 0;
      row.AlphaUndurchlaessig = 0;
      row.AlphaDurchlaessig = 0;
      row.MuldenverlustUndurchlaessig = 0;
      row.MuldenverlustDach = 0;
      row.MuldenverlustDurchlaessig = 0;
      row.Gefaelle = 0;
      row.Rueckhalteparameter = 0;
      row.Q_voll = 0;
      row.V_voll = 0;
      row.Art_SW_Zufluß = 0;
      row.SW_Zufluß = 0;
      row.Art_RW_Zufluß = 0;
      row.RW_Zufluß = 0;
      row.Rohrwerkstoff = "----";
      row.Straße = 0;
      row.Baujahr = 0;
      row.Planungsstatus = 0;
      row.Sanierungsstatus = 2;
      row.Hydraulische_Haltungsklasse = 1;
      row.Bewertung = 0;
      row.Flags = 0;
      row.Color = 0;
      row.Zeit = DateTime.Now;
      row.Einheit_Rauhigkeit = 1;
      row.Exportmarkierung = true;
      row.Bearbeitet = false;
      row.p1X = 0;
      row.p1Y = 0;
      row.p1Z = 0;
      row.p2X = 0;
      row.p2Y = 0;
      row.p2Z = 0;
      row.DefaultCs = 0;
      row.DefaultCw = 0;
      row.DefaultNeigkl = 0;
      row.DefaultAdach = 0;
      row.DefaultAund = 0;
      row.Schutzanstrich = 0;
      row.Rohrverbindung = 0;
      row.Herstellungskosten = 0;
      row.Abschreibungsverfahren = 0;
      row.Abschreibungsprozentsatz = 0;
      row.Abschreibungsdauer = 0;
      row.AufschlagBefestigt = 0;
      row.Gewaessertyp = 0;
      row.ISYHoehengenauigkeitVonSchacht = 9;
      row.ISYHoehengenauigkeitBisSchacht = 9;
      row.ISYAbwasserart = 9;
      row.ISYBodenart = 0;
      row.ISYGrundwasserabstand = 0;
      row.ISYFremdwasserZufluss = 0;
      row.ISYGewerblicherZufluss = 0;
      row.ISYHaeuslicherZufluss = 0;
      row.ISYIndustriellerZufluss = 0;
      row.ISYTrockenwetterZufluss = 0;
      row.ISYOrtSchadensPot = -1;
      row.ISYHydZklassZebAuto = -1;
      row.ISYHydZklassZebMan = -1;
      row.ISYRegSpenHfgk_erf = 0;
    }

    /// <summary>
    /// Zeroes every tide column. WriteTide sets each of these columns again explicitly, with
    /// Koeffizientenberechnung 2 and Nitide set to the table count, and fills the 48 time and level
    /// pairs from the table.
    /// </summary>
    private void SetRowDefault(DataSetHe6.TideRow row)
    {
      row.Koeffizientenberechnung = 0;
      row.Tidenperiode = 0;
      row.Tidenkoeffizient_0 = 0;
      row.Tidenkoeffizient_1 = 0;
      row.Tidenkoeffizient_2 = 0;
      row.Tidenkoeffizient_3 = 0;
      row.Tidenkoeffizient_4 = 0;
      row.Tidenkoeffizient_5 = 0;
      row.Tidenkoeffizient_6 = 0;
      row.Zeit_1 = 0;
      row.Wasserstand_1 = 0;
      row.Zeit_2 = 0;
      row.Wasserstand_2 = 0;
      row.Zeit_3 = 0;
      row.Wasserstand_3 = 0;
      row.Zeit_4 = 0;
      row.Wasserstand_4 = 0;
      row.Zeit_5 = 0;
      row.Wasserstand_5 = 0;
      row.Zeit_6 = 0;
      row.Wasserstand_6 = 0;
      row.Zeit_7 = 0;
      row.Wasserstand_7 = 0;
      row.Zeit_8 = 0;
      row.Wasserstand_8 = 0;
      row.Zeit_9 = 0;
      row.Wasserstand_9 = 0;
      row.Zeit_10 = 0;
      row.Wasserstand_10 = 0;
      row.Zeit_11 = 0;
      row.Wasserstand_11 = 0;
      row.Zeit_12 = 0;
      row.Wasserstand_12 = 0;
      row.Zeit_13 = 0;
      row.Wasserstand_13 = 0;
      row.Zeit_14 = 0;
      row.Wasserstand_14 = 0;
      row.Zeit_15 = 0;
      row.Wasserstand_15 = 0;
      row.Zeit_16 = 0;
      row.Wasserstand_16 = 0;
      row.Zeit_17 = 0;
      row.Wasserstand_17 = 0;
      row.Zeit_18 = 0;
      row.Wasserstand_18 = 0;
      row.Zeit_19 = 0;
      row.Wasserstand_19 = 0;
      row.Zeit_20 = 0;
      row.Wasserstand_20 = 0;
      row.Zeit_21 = 0;
      row.Wasserstand_21 = 0;
      row.Zeit_22 = 0;
      row.Wasserstand_22 = 0;
      row.Zeit_23 = 0;
      row.Wasserstand_23 = 0;
      row.Zeit_24 = 0;
      row.Wasserstand_24 = 0;
      row.Zeit_25 = 0;
      row.Wasserstand_25 = 0;
      row.Zeit_26 = 0;
      row.Wasserstand_26 = 0;
      row.Zeit_27 = 0;
      row.Wasserstand_27 = 0;
      row.Zeit_28 = 0;
      row.Wasserstand_28 = 0;
      row.Zeit_29 = 0;
      row.Wasserstand_29 = 0;
      row.Zeit_30 = 0;
      row.Wasserstand_30 = 0;
      row.Zeit_31 = 0;
      row.Wasserstand_31 = 0;
      row.Zeit_32 = 0;
      row.Wasserstand_32 = 0;
      row.Zeit_33 = 0;
      row.Wasserstand_33 = 0;
      row.Zeit_34 = 0;
      row.Wasserstand_34 = 0;
      row.Zeit_35 = 0;
      row.Wasserstand_35 = 0;
      row.Zeit_36 = 0;
      row.Wasserstand_36 = 0;
      row.Zeit_37 = 0;
      row.Wasserstand_37 = 0;
      row.Zeit_38 = 0;
      row.Wasserstand_38 = 0;
      row.Zeit_39 = 0;
      row.Wasserstand_39 = 0;
      row.Zeit_40 = 0;
      row.Wasserstand_40 = 0;
      row.Zeit_41 = 0;
      row.Wasserstand_41 = 0;
      row.Zeit_42 = 0;
      row.Wasserstand_42 = 0;
      row.Zeit_43 = 0;
      row.Wasserstand_43 = 0;
      row.Zeit_44 = 0;
      row.Wasserstand_44 = 0;
      row.Zeit_45 = 0;
      row.Wasserstand_45 = 0;
      row.Zeit_46 = 0;
      row.Wasserstand_46 = 0;
      row.Zeit_47 = 0;
      row.Wasserstand_47 = 0;
      row.Zeit_48 = 0;
      row.Wasserstand_48 = 0;
      row.Wtide = 0;
      row.Kotide = 0;
      row.Nitide = 0;
      row.Flags = 0;
    }
  }
}
