/*
 * Reads a simulation result file in CSV form, record by record, into the network objects of
 * extranSystem and the result database. ReadFile checks the header and resets the balance. It then
 * dispatches on each line's first field to a reader method that consumes that record's fields in
 * order; unknown record types are skipped. Series rows are buffered per timestamp in listeKanten
 * and listeKnoten and written through report when the time changes, before the balance, or at the
 * end. Maxima fill the balance dictionaries, the balance row is written once, and finally every
 * node and edge exports itself to the result database.
 */
namespace Evdania.Extran.Data.Net
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Text;
  using Evdania.Basestructures.Enums;
  using Evdania.Business.Framework;
  using Evdania.Extran.Data.DataObjects;
  using Evdania.IO;
  using Evdania.Extran.Data.Net.Properties;

  /// <summary>
  /// Importklasse für die CSV-Datei (Ergebnis)
  /// </summary>
  public class ImportErgebnisCSV : ImportBasis
  {
    /// <summary>
    /// Reader for the open file; created in ReadFile, set back to null by Close, and checked by the
    /// validation handler before it reads the current row.
    /// </summary>
    private CSVReaderMitException datei = null;

    /// <summary>
    /// Balance collected over the whole import: maxima dictionaries keyed by object id, overflow
    /// and Einstau counters, and the figures from the LAU_BILANZ record.
    /// </summary>
    private Bilanzdaten bilanz = new Bilanzdaten(); //// Bilanzdaten des Ergebnis
    private ReportDBExtran report = new ReportDBExtran(); //// DB-Zugriff für Ergebnisdatenbank
    /// <summary>
    /// Set once the balance row is written, so the end of ReadFile does not write a second one.
    /// </summary>
    private bool bilanzGeschrieben;

    /// <summary>
    /// Edge rows that share zeitpunktKante and are not yet written; starting the time at
    /// DateTime.MinValue lets the first row open a new group without writing anything.
    /// </summary>
    private List<LaufendeDatenKante> listeKanten = new List<LaufendeDatenKante>(); //// laufende Ganglinie einer Kante
    private DateTime zeitpunktKante = DateTime.MinValue; // aktueller Zeitpunkt zur Kante

    private List<LaufendeDatenKnoten> listeKnoten = new List<LaufendeDatenKnoten>(); //// läuende Ganglinien eines Knoten
    private DateTime zeitpunktKnoten = DateTime.MinValue; // aktueller Zeitpunkt zum Knoten

    /// <summary>
    /// Importfunktion der Ergebnis CSV-Datei
    /// </summary>
    protected override void ReadFile()
    {
      this.CheckFile(Resources.CSVDateiExisiertNicht);
      FileInfo f = new FileInfo(this.Dateiname);
      long lengthOfFile = f.Length;

      this.datei = new CSVReaderMitException(this.Dateiname, Encoding.Default);
      this.FireImportEvent(0, lengthOfFile);

      // The line the reader stands on right after opening must match the version header exactly;
      // any other first line aborts the import before the validator handler is attached.
      if (this.datei.CurrentLine != "EVDANIA LAU 6.3")
      {
        throw new EvdaniaImportException(string.Format(Resources.KeinCSVFormat, this.Dateiname));
      }

      // Attached here and detached at the end of ReadFile, also when a record throws.
      this.extranSystem.Validator.ValidationFailed += new System.EventHandler<ValidationFailedEventArgs>(this.Validator_ValidationFailed);
      try
      {

      // Moves past the header; the collections and counters below are reset so maxima and counts
      // from an earlier run do not carry over.
      this.datei.NextLine();
      this.bilanz.listeKanten = new Dictionary<int, MaxDatenKante>();
      this.bilanz.listeKnoten = new Dictionary<int, MaxDatenKnoten>();
      this.bilanz.listeStoffe = new List<StoffgroesseDO>();
      this.bilanz.anzahlEinstau = 0;
      this.bilanz.anzahlUeberstau = 0;

      // The report writer needs the system before the first series or balance row is written.
      report.ExtranSystem = this.extranSystem;

      int i = 0;
      while (!this.datei.EOF && !this.abbruch)
      {
        // The first field names the record type and each reader consumes the following fields in
        // file order; an unmatched type leaves the rest of the line to NextLine below.
        switch (this.datei.ReadString())
        {
          case "LAU_STAMM_S":
            this.ReadStammSchacht();
            break;
          case "LAU_STAMM_EL":
            this.ReadStammElement();
            break;
          case "LAU_TW_EL":
            this.ReadTrockenwetterElement();
            break;
          case "LAU_TW_S":
            this.ReadTrockenwetterSchacht();
            break;
          case "LAU_GL_EL":
            this.ReadGanglinieElement();
            break;
          case "LAU_GL_S":
            this.ReadGanglinieSchacht();
            break;
          case "LAU_BILANZ":
            this.ReadBilanz();
            break;
          case "LAU_MAX_EL":
            this.ReadMaxElement();
            break;
          case "LAU_MAX_S":
            this.ReadMaxSchacht();
            break;
          case "LAU_PUMPE":
            this.ReadMaxPumpe();
            break;
          case "VERSION":
            // The field after VERSION is skipped and the one after it is taken as the program
            // version.
            this.datei.ReadString();
            this.extranSystem.ProgrammVersion = this.datei.ReadString();
            break;
        }

        this.datei.NextLine();
        i++;
        // Progress is reported every 101 lines: i counts up to 101, fires, and restarts at 0.
        if (i > 100)
        {
          this.FireImportEvent(datei.BaseStream.Position, lengthOfFile);
          i = 0;
        }
      }

      // A file without a balance record still gets a balance row, and its running series are
      // flushed here before it.
      if (!this.bilanzGeschrieben)
      {
        this.RestGanglinie();
        this.report.Bilanz(this.bilanz);
      }

      // After all records, each node and edge writes its own data, including the values set by the
      // readers below, to the result database.
      this.extranSystem.GetList<KnotenDO>().ForEach(
                  delegate (KnotenDO s)
                {
                  s.ExportToResultDB(this.extranSystem.ReportDatabase);
                });

      this.extranSystem.GetList<KanteDO>().ForEach(
            delegate (KanteDO s)
            {
              s.ExportToResultDB(this.extranSystem.ReportDatabase);
            });

      }
      finally
      {
        this.extranSystem.Validator.ValidationFailed -= new System.EventHandler<ValidationFailedEventArgs>(this.Validator_ValidationFailed);
      }
    }

    /// <summary>
    /// Runs for each failed validation while the file is read: errors and fatal results mark the
    /// import as failed, warnings do not, and each result is stamped with the reader's current row.
    /// </summary>
    private void Validator_ValidationFailed(object sender, ValidationFailedEventArgs e)
    {
      if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Fatal)
      {
        this.HatFehler = true;
      }

      if (this.datei != null)
      {
        e.Result.Zeile = this.datei.CurrentRow;
      }
    }

    /// <summary>
    /// Reads a shaft master record: name, sole, crown and ground height. An existing node of that
    /// name is updated; otherwise the SchachtDO lookup with the flag set supplies the object. For
    /// shafts the lid height is taken from the ground height.
    /// </summary>
    private void ReadStammSchacht()
    {
      KnotenDO knoten;
      var name = this.datei.ReadString();

      knoten = this.extranSystem.GetByName<KnotenDO>(name);
      if (knoten == null)
      {
        knoten = this.extranSystem.GetByName<SchachtDO>(name, true);
      }

      knoten.Sohlhoehe = this.datei.ReadDouble();
      knoten.Scheitelhoehe = this.datei.ReadDouble();
      knoten.Gelaendehoehe = this.datei.ReadDouble();

      if (knoten is SchachtDO)
      {
        (knoten as SchachtDO).Deckelhoehe = knoten.Gelaendehoehe;
      }
    }

    /// <summary>
    /// Reads an edge master record; shaft names only fill ends that had no shaft reference before
    /// this record, and the two sole heights follow the same rule.
    /// </summary>
    private void ReadStammElement()
    {
      KanteDO element;
      bool stubStrasse = false;
      bool unten;

      var name = this.datei.ReadString();

      element = this.extranSystem.GetByName<KanteDO>(name);

      if (element == null)
      {
        element = this.extranSystem.GetByName<RohrDO>(name, true);
      }

      name = this.datei.ReadString();

      bool isObenNull = element.SchachtObenRef == null;
      unten = element.SchachtUntenRef == null;

      if (name.Length > 0 & isObenNull)
      {
        element.SchachtOben = name;
      }

      name = this.datei.ReadString();

      // With no lower shaft given, the element is closed at its upper shaft and marked as stub;
      // for such an element neither the length nor the two full-flow values are read.
      if (unten)
      {
        if (name.Length > 0)
        {
          element.SchachtUnten = name;
        }
        else
        {
          element.SchachtUnten = element.SchachtOben;
          stubStrasse = true;
        }
      }

      // Weirs and non-profile edges do not read this field; the integer is divided by 1000, so 300
      // becomes 0.3.
      if (element is KanteProfilDO && !(element is WehrDO))
      {
        (element as KanteProfilDO).Geometrie1 = (double)this.datei.ReadLong() / 1000;
      }

      if (element is RohrDO && !stubStrasse)
      {
        (element as RohrDO).Laenge = this.datei.ReadDouble();
      }

      double sohlhoehe = this.datei.ReadDouble();
      // A sole height of 0 counts as not given and leaves the existing value.
      if (sohlhoehe != 0 && element is KanteSohleDO && isObenNull)
      {
        (element as KanteSohleDO).SohlhoeheOben = sohlhoehe;
      }

      sohlhoehe = this.datei.ReadDouble();
      if (sohlhoehe != 0 && element is KanteSohleDO && unten)
      {
        (element as KanteSohleDO).SohlhoeheUnten = sohlhoehe;
      }

      // Read only to move past these two fields.
      this.datei.ReadDouble(); // IfAnfang
      this.datei.ReadDouble(); // IfEnde

      if (element is RohrDO && !stubStrasse)
      {
        (element as RohrDO).DurchflussVollfuellung = this.datei.ReadDouble();
        (element as RohrDO).GeschwindigkeitVollfuellung = this.datei.ReadDouble();
      }
    }

    /// <summary>
    /// Dry-weather record for an edge: flow for any edge, speed only for pipes, though both are
    /// read so the fields stay in step. Unknown names leave the fields to be skipped with the line.
    /// </summary>
    private void ReadTrockenwetterElement()
    {
      KanteDO element;

      var name = this.datei.ReadString();

      element = this.extranSystem.GetByName<KanteDO>(name);
      if (element != null)
      {
        element.DurchflussTrocken = this.datei.ReadDouble();
        var geschw = this.datei.ReadDouble();

        if (element is RohrDO)
        {
          (element as RohrDO).GeschwindigkeitTrocken = geschw;
        }
      }
    }

    /// <summary>
    /// Dry-weather record for a node: water level and constant inflow; unknown names are ignored.
    /// </summary>
    private void ReadTrockenwetterSchacht()
    {
      KnotenDO psd;

      var name = this.datei.ReadString();

      psd = this.extranSystem.GetByName<KnotenDO>(name);
      if (psd != null)
      {
        psd.WasserstandTrocken = this.datei.ReadDouble();
        psd.KonstanterZufluss = this.datei.ReadDouble();
      }
    }

    /// <summary>
    /// Buffers one edge series row. When its time differs from the current group, the buffered rows
    /// are written under the old time first. Example: rows at t1, t1, t2 write the two t1 rows when
    /// the t2 row arrives, and the t2 row waits for the next change, the balance or the end of the
    /// file.
    /// </summary>
    private void ReadGanglinieElement()
    {
      LaufendeDatenKante laufend = new LaufendeDatenKante();
      laufend.bezeichnung = this.datei.ReadString();
      laufend.durchfluss = this.datei.ReadDouble();
      laufend.geschwindigkeit = this.datei.ReadDouble();
      laufend.wasserstandOben = this.datei.ReadDouble();
      laufend.wasserstandUnten = this.datei.ReadDouble();
      var zeit = this.datei.ReadDateTime();
      if (zeit != this.zeitpunktKante)
      {
        if (this.listeKanten.Count > 0)
        {
          this.report.LaufendeDatenKante(this.zeitpunktKante, this.listeKanten);
          this.listeKanten.Clear();
        }

        this.zeitpunktKante = zeit;
      }

      this.listeKanten.Add(laufend);
    }

    /// <summary>
    /// Writes whatever is still buffered for edges and nodes under their last timestamps and
    /// empties both buffers; called before the balance row so the buffered series rows are written
    /// ahead of it.
    /// </summary>
    private void RestGanglinie()
    {
      if (this.listeKanten.Count > 0)
      {
        this.report.LaufendeDatenKante(this.zeitpunktKante, this.listeKanten);
        this.listeKanten.Clear();
      }

      if (this.listeKnoten.Count > 0)
      {
        this.report.LaufendeDatenKnoten(this.zeitpunktKnoten, this.listeKnoten);
        this.listeKnoten.Clear();
      }
    }

    /// <summary>
    /// Same grouping by timestamp as ReadGanglinieElement, with its own buffer and time for nodes.
    /// </summary>
    private void ReadGanglinieSchacht()
    {
      LaufendeDatenKnoten laufend = new LaufendeDatenKnoten();

      laufend.bezeichnung = this.datei.ReadString();
      laufend.wasserstand = this.datei.ReadDouble();
      laufend.zufluss = this.datei.ReadDouble();
      laufend.ueberstauvolumen = this.datei.ReadDouble();
      var zeit = this.datei.ReadDateTime();
      if (zeit != this.zeitpunktKnoten)
      {
        if (this.listeKnoten.Count > 0)
        {
          this.report.LaufendeDatenKnoten(this.zeitpunktKnoten, this.listeKnoten);
          this.listeKnoten.Clear();
        }

        this.zeitpunktKnoten = zeit;
      }

      this.listeKnoten.Add(laufend);
    }

    /// <summary>
    /// Reads the balance record, flushing the buffered series first and then writing the balance
    /// together with the maxima and counters gathered so far.
    /// </summary>
    private void ReadBilanz()
    {
      this.RestGanglinie();
      this.bilanz.anfangsvolumen = this.datei.ReadDouble();
      this.bilanz.trockenwetterzufluss = this.datei.ReadDouble();
      this.bilanz.oberflaechenzufluss = this.datei.ReadDouble();
      // External inflow is set to 0; the groundwater, sediment and evaporation fields are read and
      // dropped to keep the column position.
      this.bilanz.externerzufluss = 0;
      this.datei.ReadDouble(); //// Grundwasserzufluss
      this.bilanz.gesamtabfluss = this.datei.ReadDouble();
      this.bilanz.restvolumen = this.datei.ReadDouble();
      var dummy = this.datei.ReadDouble(); //// VSED
      dummy = this.datei.ReadDouble(); //// VVERDUNST

      this.bilanz.ueberstauvolumen = this.datei.ReadDouble();
      this.bilanz.volumenfehler = this.datei.ReadDouble();
      this.bilanz.zeitschritt = this.datei.ReadDouble();

      try
      {
        this.extranSystem.GetList<KanteDO>()
              .ForEach(k =>
              {
                if (k.SchachtOben != null)
                {
                  k.SchachtOben = k.SchachtOben;
                }

                if (k.SchachtUnten != null)
                {
                  k.SchachtUnten = k.SchachtUnten;
                }
              });
      }
      catch (Exception)
      {
      }

      this.report.Bilanz(this.bilanz);

      this.bilanzGeschrieben = true;
    }

    /// <summary>
    /// Reads edge maxima; volume, duration and the four times may be empty and are read as nullable
    /// values.
    /// </summary>
    private void ReadMaxElement()
    {
      MaxDatenKante maximal = new MaxDatenKante();
      maximal.bezeichnung = this.datei.ReadString();
      maximal.durchfluss = this.datei.ReadDouble();
      maximal.geschwindigkeit = this.datei.ReadDouble();
      maximal.wasserstandOben = this.datei.ReadDouble();
      maximal.wasserstandUnten = this.datei.ReadDouble();
      maximal.ganglinienvolumen = this.datei.ReadDoubleNull();
      maximal.gangliniendauer = this.datei.ReadDoubleNull();
      maximal.zeitpunktDurchfluss = this.datei.ReadDateTimeNull();
      maximal.zeitpunktGeschwindigkeit = this.datei.ReadDateTimeNull();
      maximal.zeitpunktWasserstandOben = this.datei.ReadDateTimeNull();
      maximal.zeitpunktWasserstandUnten = this.datei.ReadDateTimeNull();

      maximal.kante = this.extranSystem.GetByName<KanteDO>(maximal.bezeichnung);
      if (maximal.kante != null)
      {
        // Maxima of edges not found in the network have no id to key them by and are not kept.
        maximal.id = maximal.kante.Id;
        // Keyed by edge id with Add, so a second maxima record for the same edge throws
        // ArgumentException.
        this.bilanz.listeKanten.Add(maximal.id, maximal);
      }
    }

    /// <summary>
    /// Reads node maxima and counts flooded nodes for the balance. Every record except outlets is
    /// counted, also names not in the network: an overflow volume above zero after rounding to
    /// three decimals counts as Ueberstau, else a positive Einstau duration counts as Einstau.
    /// Example: 0.0004 rounds to 0, so a node with Einstau duration 120 counts as Einstau.
    /// </summary>
    private void ReadMaxSchacht()
    {
      MaxDatenKnoten maximal = new MaxDatenKnoten();

      maximal.bezeichnung = this.datei.ReadString();
      maximal.wasserstand = this.datei.ReadDouble();
      maximal.ueberstauvolumen = this.datei.ReadDouble();
      maximal.ueberstauvolumenAmEnde = this.datei.ReadDouble();
      maximal.einstaudauer = this.datei.ReadDouble();
      maximal.ueberstaudauer = this.datei.ReadDouble();
      maximal.zeitpunktWasserstand = this.datei.ReadDateTime();

      var knoten = this.extranSystem.GetByName<KnotenDO>(maximal.bezeichnung);

      if (knoten == null || !(knoten is AuslassDO))
      {
        if (Math.Round((double)maximal.ueberstauvolumen, 3) > 0)
        {
          this.bilanz.anzahlUeberstau += 1;
        }
        else if (maximal.einstaudauer > 0)
        {
          this.bilanz.anzahlEinstau += 1;
        }
      }

      // Only nodes found in the network are kept, keyed by id with their sole height; a duplicate
      // id throws as for edges.
      if (knoten != null)
      {
        maximal.sohlhoehe = knoten.Sohlhoehe;
        maximal.id = knoten.Id;
        this.bilanz.listeKnoten.Add(maximal.id, maximal);
      }
    }

    /// <summary>
    /// Reads up to eight duration/volume pairs into the pump's table rows in order; pairs beyond
    /// the table's row count stay unread and are dropped with the line.
    /// </summary>
    private void ReadMaxPumpe()
    {
      PumpeDO pumpe;

      var name = this.datei.ReadString();
      pumpe = this.extranSystem.GetByName<PumpeDO>(name);
      if (pumpe != null)
      {
        for (int i = 0; i < 8; i++)
        {
          if (i < pumpe.DBTabelle.Count)
          {
            pumpe.DBTabelle[i].Dauer = this.datei.ReadDouble();
            pumpe.DBTabelle[i].Volumen = this.datei.ReadDouble();
          }
        }
      }
    }

    /// <summary>
    /// Datei schließen
    /// </summary>
    public override void Close()
    {
      // Closes the reader and nulls it so later validation events leave the row alone; series rows
      // still buffered are discarded, not written.
      if (this.datei != null)
      {
        this.datei.Close();
        this.datei.Dispose();
        this.datei = null;
      }

      this.listeKanten.Clear();
      this.listeKnoten.Clear();
      this.bilanz.Close();
    }
  }
}
