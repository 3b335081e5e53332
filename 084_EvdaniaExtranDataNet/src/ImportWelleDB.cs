/*
 * Reads an inflow wave from a result database (one timestamped row per step with a blob of
 * per-node doubles, and optionally per-substance load-rate blobs) and writes it into the model's
 * node objects. Open, or GetTimeStep, opens the file unless the database is already open. When the
 * file is the system's report database, that database is reused instead. Open then reads the
 * WelleKopf header, maps the stored node IDs to names and substance rows to StoffgroesseDO
 * entries, and prepares parameterised "first step after @zeit" commands. LeseNaechstenZeitschritt
 * uses these commands to move aktuellerZeitpunkt forward and copy each step into knotenliste,
 * while the LeseNaechsten…Wert methods instead walk long-lived readers that Close releases.
 */
namespace Evdania.Extran.Data.Net;

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

public class ImportWelleDB : ImportWelleBasis
{
    /// <summary>
    /// The database being read; Open and GetTimeStep may replace it with
    /// extranSystem.ReportDatabase.
    /// </summary>
    private DirectDatabase db;
    /// <summary>
    /// True only when Open or GetTimeStep opened the file itself, so Close never closes a reused
    /// report database or one that was handed in already open.
    /// </summary>
    private bool closeDB;

    /// <summary>
    /// Name given to substances found in the file but not in the model, so each keeps its position
    /// in stoffliste (and thus its index in the load-rate arrays) while being skipped when values
    /// are read.
    /// </summary>
    private const string DUMMYSTOFFFRACHT = "DUMMYSTOFFFRACHT@XYZ@";

    private DbCommand cmdSelect;
    private DbParameter selectParameter;

    /// <summary>
    /// Same one-row query per substance; only created by Open when substances are read.
    /// </summary>
    private DbCommand cmdSelectStoff;
    private DbParameter selectStoffParameter;
    private DbParameter selectStoffParameterZeit;
    /// <summary>
    /// Reader over all steps in time order for LeseNaechstenWert and LeseNaechstenZedanWert; opened
    /// on first use, closed and cleared in Close.
    /// </summary>
    private DbDataReader readerZeitschritt;
    /// <summary>
    /// One open reader per substance name for LeseNaechstenStoffWert, built on its first call.
    /// </summary>
    private Dictionary<string, DbDataReader> listReaderStoffe;

    /// <summary>
    /// Uses a database that the caller created; if it is already open, Open leaves it open and
    /// Close does not close it.
    /// </summary>
    public ImportWelleDB(DirectDatabase datenbank, EvdaniaSystem system)
        : base(datenbank.DatabaseName, system)
    {
        db = datenbank;
    }

    /// <summary>
    /// The new database is not opened here; Open or GetTimeStep opens it from Dateiname.
    /// </summary>
    public ImportWelleDB(string datenbankName, EvdaniaSystem system)
        : base(datenbankName, system)
    {
        db = new DirectDatabase();
    }

    /// <summary>
    /// Compares substance names in the file's STOFFGROESSE table with the model's names in both
    /// directions and returns true only when neither side has a name missing from the other; e.g.
    /// model {A, B} and file {B, C} give stoffeNichtInWelle [A], stoffeNichtImModell [C] and false.
    /// Matching is by exact string and ignores duplicates; db must already be open.
    /// </summary>
    public bool CheckStoffe(out bool stoffeImModellNichtInWelle, out bool stoffeInWelleNichtImModell, out List<string> stoffeNichtInWelle, out List<string> stoffeNichtImModell)
    {
        stoffeNichtInWelle = new List<string>();
        stoffeNichtImModell = new List<string>();
        stoffeImModellNichtInWelle = false;
        stoffeInWelleNichtImModell = false;

        DbDataReader readerStoffWelle = db.ReadSelect("SELECT NAME FROM STOFFGROESSE");
        List<string> stoffeNamenModel = extranSystem.GetList<StoffgroesseDO>().Select(ent => ent.Name).ToList();
        List<string> stoffeNamenWelle = new List<string>();
        // A null reader is treated as an empty table, so every model substance is then reported as
        // missing from the wave.
        while ((readerStoffWelle != null) && readerStoffWelle.Read())
        {
            string stoffname = readerStoffWelle.GetString(0);
            if (!String.IsNullOrEmpty(stoffname))
            {
                stoffeNamenWelle.Add(stoffname);
            }
        }
        if (readerStoffWelle != null)
        {
            readerStoffWelle.Close();
        }

        foreach (string namenmodel in stoffeNamenModel)
        {
            if (!stoffeNamenWelle.Contains(namenmodel))
            {
                stoffeImModellNichtInWelle = true;
                stoffeNichtInWelle.Add(namenmodel);
            }
        }

        foreach (string namenwelle in stoffeNamenWelle)
        {
            if (!stoffeNamenModel.Contains(namenwelle))
            {
                stoffeInWelleNichtImModell = true;
                stoffeNichtImModell.Add(namenwelle);
            }
        }

        return !stoffeImModellNichtInWelle && !stoffeInWelleNichtImModell;
    }

    public override int GetTimeStep()
    {
        if (!db.IsOpen)
        {
            // A failed file check is only remembered, because the file may turn out to be the
            // already open report database, which needs no check.
            string fehlertext = string.Empty;
            try
            {
                CheckFile(Evdania.Extran.Data.Net.Properties.Resources.WellendateiExistiertNicht);
            }
            catch (EvdaniaImportException e)
            {
                fehlertext = e.Message;
            }

            string fullDatabaseName = string.Empty;
            // A report database name without extension gets ".idbr" before comparing, e.g.
            // "result" becomes "result.idbr".
            if (!string.IsNullOrEmpty(extranSystem.ReportDatabaseName))
            {
                fullDatabaseName = extranSystem.ReportDatabaseName;
                if (!Path.HasExtension(fullDatabaseName))
                {
                    fullDatabaseName = Path.ChangeExtension(fullDatabaseName, ".idbr");
                }
            }

            // Full paths are compared so that relative and absolute spellings of the same file
            // match.
            if (!string.IsNullOrEmpty(fullDatabaseName) && (Path.GetFullPath(fullDatabaseName) == Path.GetFullPath(Dateiname)))
            {
                this.closeDB = false;
                this.db = extranSystem.ReportDatabase;
            }
            else
            {
                // Only when the file is not the report database does a failed file check become an
                // error.
                if (!string.IsNullOrEmpty(fehlertext))
                {
                    throw new EvdaniaImportException(fehlertext);
                }

                db.AllowNew = false;
                db.Open(this.Dateiname);
                this.closeDB = true;
                // A file with neither a HYSTEM nor a WELLE program-info entry is rejected.
                if ((db.GetProgInfo("HYSTEM") == null) && (db.GetProgInfo("WELLE") == null))
                {
                    throw new EvdaniaImportException(string.Format(Evdania.Extran.Data.Net.Properties.Resources.KeinHystemErgebnis, this.Dateiname));
                }
            }
        }

        DataTable welleKopf = db.GetTable("WelleKopf");
        if (welleKopf.Rows.Count == 0)
        {
            throw new EvdaniaImportException(string.Format(Evdania.Extran.Data.Net.Properties.Resources.KeineWelleVorhanden, this.Dateiname));
        }

        welleAnfang = EvdaniaDateTimeConverter.ToDateTime(welleKopf.Rows[0]["ZeitpunktAnfang"]);
        welleEnde = EvdaniaDateTimeConverter.ToDateTime(welleKopf.Rows[0]["ZeitpunktEnde"]);
        // SQLite uses LIMIT 1, the other manager type FIRST 1; both yield the earliest step
        // strictly after @zeit.
        string cmdText = this.db.DbManagerType == EnumDbManagerType.Sqlite ? "SELECT ZEITPUNKT, ARRAY FROM WELLEZEITSCHRITT WHERE ZEITPUNKT > @zeit ORDER BY ZEITPUNKT LIMIT 1" : "SELECT FIRST 1 ZEITPUNKT, ARRAY FROM WELLEZEITSCHRITT WHERE ZEITPUNKT > @zeit ORDER BY ZEITPUNKT";
        cmdSelect = this.db.NewCommand(cmdText);

        selectParameter = cmdSelect.CreateParameter();
        selectParameter.ParameterName = "@zeit";
        selectParameter.DbType = DbType.DateTime;
        cmdSelect.Parameters.Add(selectParameter);

        // Two calls read the first and second stored steps; e.g. 00:00 and 00:05 give 5 minutes,
        // and a file with a single step gives 0 because the second call leaves the time unchanged.
        DateTime welleStart = LeseNaechstenZeitschritt2();
        DateTime welleEnd = LeseNaechstenZeitschritt2();

        // Resets the clock so that later reading starts again from the first step.
        this.aktuellerZeitpunkt = DateTime.MinValue;
        this.vorherigerZeitpunkt = DateTime.MinValue;
        return (int)(welleEnd - welleStart).TotalMinutes;
    }

    /// <summary>
    /// Advances to the first step after aktuellerZeitpunkt, passed as is without the one-second
    /// offset used by LeseNaechstenZeitschritt. Without a further row it sets m_Ende and returns
    /// the unchanged time; it reads no values.
    /// </summary>
    public DateTime LeseNaechstenZeitschritt2()
    {
        selectParameter.Value = aktuellerZeitpunkt;

        DbDataReader reader = db.ReadSelect(cmdSelect);
        if (!reader.HasRows)
        {
            m_Ende = true;
        }

        if (!reader.Read())
        {
            m_Ende = true;
        }

        if (!m_Ende)
        {
            vorherigerZeitpunkt = aktuellerZeitpunkt;
            aktuellerZeitpunkt = reader.GetDateTimeEvdania(0);
            // WelleEnde grows to the latest step actually seen when the header's end time is
            // earlier.
            if (WelleEnde < aktuellerZeitpunkt)
            {
                WelleEnde = aktuellerZeitpunkt;
            }
        }
        reader.Close();

        return aktuellerZeitpunkt;
    }

    /// <summary>
    /// Öffnen und Initialisieren der Datenbank
    /// </summary>
    /// <param name="firstStep">Aktuelle Zeit ist die erste Zeit der Welle?</param>
    /// <param name="nrWelle">Nummer der Welle, für die gelesen werden soll</param>
    /// <param name="mitGuete">Bei true werden die Stoffe mit gelesen</param>
    public override void Open(bool firstStep, int nrWelle, bool mitGuete = true)
    {
        // nummerWelle == -1 selects the mode in which inflows are summed into Oberflaechenzufluss
        // instead of stored per wave.
        this.nummerWelle = nrWelle;
        // Same open-or-reuse sequence as in GetTimeStep.
        if (!db.IsOpen)
        {
            string fehlertext = string.Empty;
            try
            {
                CheckFile(Evdania.Extran.Data.Net.Properties.Resources.WellendateiExistiertNicht);
            }
            catch (EvdaniaImportException e)
            {
                fehlertext = e.Message;
            }

            string fullDatabaseName = string.Empty;
            if (!string.IsNullOrEmpty(extranSystem.ReportDatabaseName))
            {
                fullDatabaseName = extranSystem.ReportDatabaseName;
                if (!Path.HasExtension(fullDatabaseName))
                {
                    fullDatabaseName = Path.ChangeExtension(fullDatabaseName, ".idbr");
                }
            }

            if (!string.IsNullOrEmpty(fullDatabaseName) && (Path.GetFullPath(fullDatabaseName) == Path.GetFullPath(Dateiname)))
            {
                this.closeDB = false;
                this.db = extranSystem.ReportDatabase;
            }
            else
            {
                if (!string.IsNullOrEmpty(fehlertext))
                {
                    throw new EvdaniaImportException(fehlertext);
                }

                db.AllowNew = false;
                db.Open(this.Dateiname);
                this.closeDB = true;
                if ((db.GetProgInfo("HYSTEM") == null) && (db.GetProgInfo("WELLE") == null))
                {
                    throw new EvdaniaImportException(string.Format(Evdania.Extran.Data.Net.Properties.Resources.KeinHystemErgebnis, this.Dateiname));
                }
            }
        }

        DataTable welleKopf = db.GetTable("WelleKopf");
        if (welleKopf.Rows.Count == 0)
        {
            throw new EvdaniaImportException(string.Format(Evdania.Extran.Data.Net.Properties.Resources.KeineWelleVorhanden, this.Dateiname));
        }

        // Indexes on Zeitpunkt and on (Zeitpunkt, Stoff) serve the per-step queries built below.
        db.CreateIndex("IDX_WelleZeitschritt", "WelleZeitschritt", "Zeitpunkt", false);
        db.CreateIndex("IDX_WelleStoffZeitschritt", "WelleStoffZeitschritt", "Zeitpunkt,Stoff", false);

        welleAnfang = EvdaniaDateTimeConverter.ToDateTime(welleKopf.Rows[0]["ZeitpunktAnfang"]);
        welleEnde = EvdaniaDateTimeConverter.ToDateTime(welleKopf.Rows[0]["ZeitpunktEnde"]);
        // AnzahlKnoten fixes how many IDs are read below and how many doubles each step blob
        // holds.
        m_AnzahlSchaechte = Convert.ToInt32(welleKopf.Rows[0]["AnzahlKnoten"]);
        m_AnzahlStoffe = Convert.ToInt32(welleKopf.Rows[0]["AnzahlStoffe"]);
        if (!mitGuete)
        {
            m_AnzahlStoffe = 0;
        }

        // Schächte einlesen
        BinaryReader knotenwerte = new BinaryReader(new MemoryStream((byte[])welleKopf.Rows[0]["KnotenIDs"]));
        // The KnotenIDs blob holds AnzahlKnoten Int32 IDs; each ID is looked up in the four node
        // tables joined by UNION, all using the same @ID value.
        DbCommand cmdSelectKnoten = db.NewCommand("SELECT NAME FROM SCHACHT WHERE ID = @ID " +
            "UNION SELECT NAME FROM AUSLASS WHERE ID = @ID " +
            "UNION SELECT NAME FROM SPEICHERSCHACHT WHERE ID = @ID " +
            "UNION SELECT NAME FROM VERSICKERUNGSELEMENT WHERE ID = @ID");

        cmdSelectKnoten.Parameters.Add(cmdSelectKnoten.CreateParameter());
        cmdSelectKnoten.Parameters[0].DbType = DbType.Int32;
        cmdSelectKnoten.Parameters[0].ParameterName = "@ID";

        // When the model has nodes, names are matched against it; otherwise stand-alone SchachtDO
        // objects are created just to carry the values.
        bool listOKandKNOTEN = extranSystem.GetList<KnotenDO>().Count > 0;
        for (int i = 0; i < m_AnzahlSchaechte; i++)
        {
            int idschacht = knotenwerte.ReadInt32();
            KnotenDO schacht = null;
            cmdSelectKnoten.Parameters[0].Value = idschacht;
            DbDataReader readerschacht = db.ReadSelect(cmdSelectKnoten);
            // An ID with no matching row leaves schacht null, yet null is still added so list
            // positions stay aligned with the doubles of each step blob.
            if (readerschacht.HasRows && readerschacht.Read())
            {
                string name = readerschacht.GetString(0);

                // Name ist in der Datenbank nachgeschlagen
                if (listOKandKNOTEN)
                {
                    schacht = extranSystem.GetByName<KnotenDO>(name);
                    if (schacht == null)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Information, Dateiname, Evdania.Extran.Data.Net.Properties.Resources.ImportWelle, string.Format(Evdania.Extran.Data.Net.Properties.Resources.KnotenNichtGefunden, name));
                        // A name unknown to the model is reported as information and gets a
                        // detached SchachtDO, so its column is still read; the argument
                        // nummerWelle + 1 is one more than the slot index nummerWelle written per
                        // step.
                        schacht = new SchachtDO();
                        schacht.Name = name;
                        schacht.InitWelle(nummerWelle + 1);
                    }
                }
                else
                {
                    schacht = new SchachtDO();
                    schacht.Name = name;
                    // In summing mode (-1) no per-wave slots are set up.
                    if (nummerWelle != -1)
                    {
                        schacht.InitWelle(nummerWelle + 1);
                    }
                }
            }

            // Load-rate storage is set up only once; a non-null AktuelleFrachtrate later marks the
            // node as receiving substance values.
            if ((schacht != null) && (m_AnzahlStoffe > 0) && (schacht.AktuelleFrachtrate == null))
            {
                schacht.InitStoff(m_AnzahlStoffe);
            }

            knotenliste.Add(schacht);
            readerschacht.Close();
        }

        knotenwerte.Close();

        // Stoffnamen aufsuchen
        if (m_AnzahlStoffe > 0)
        {
            // The row order of STOFFGROESSE defines each substance's index in the load-rate
            // arrays.
            DbDataReader readerStoff = db.ReadSelect("SELECT NAME FROM STOFFGROESSE");
            bool listOKandSTOFFGROESSE = extranSystem.GetList<StoffgroesseDO>().Count > 0;
            while (readerStoff.Read())
            {
                string name = readerStoff.GetString(0);

                // Name ist in der Datenbank nachgeschlagen
                StoffgroesseDO stoff = null;
                if (listOKandSTOFFGROESSE)
                {
                    stoff = extranSystem.GetByName<StoffgroesseDO>(name);
                    if (stoff == null)
                    {
                        // A substance the model does not know keeps its position under the
                        // placeholder name.
                        stoff = new StoffgroesseDO
                        {
                            Name = DUMMYSTOFFFRACHT
                        };
                    }
                }
                else
                {
                    stoff = new StoffgroesseDO();
                    stoff.Name = name;
                }

                if (stoff != null)
                {
                    stoffliste.Add(stoff);
                }
            }
            readerStoff.Close();
        }

        // Vorbereiten zeitschritt lesen
        string cmdStr = db.DbManagerType == EnumDbManagerType.Sqlite ? 
            "SELECT ZEITPUNKT, ARRAY FROM WELLEZEITSCHRITT WHERE ZEITPUNKT > @zeit ORDER BY ZEITPUNKT LIMIT 1" : 
            "SELECT FIRST 1 ZEITPUNKT, ARRAY FROM WELLEZEITSCHRITT WHERE ZEITPUNKT > @zeit ORDER BY ZEITPUNKT";
        cmdSelect = db.NewCommand(cmdStr);

        selectParameter = cmdSelect.CreateParameter();
        selectParameter.ParameterName = "@zeit";
        selectParameter.DbType = DbType.DateTime;
        cmdSelect.Parameters.Add(selectParameter);

        if (AnzahlStoffe > 0)
        {
            // Returns the first load-rate row of one substance after @zeit;
            // LeseNaechstenZeitschritt passes the previous step time here.
            string cmdStrStoff = db.DbManagerType == EnumDbManagerType.Sqlite ? 
                "SELECT ZEITPUNKT, FRACHTRATE FROM WELLESTOFFZEITSCHRITT WHERE ZEITPUNKT > @zeit AND Stoff = @stoff ORDER BY ZEITPUNKT LIMIT 1" : 
                "SELECT FIRST 1 ZEITPUNKT, FRACHTRATE FROM WELLESTOFFZEITSCHRITT WHERE ZEITPUNKT > @zeit AND Stoff = @stoff ORDER BY ZEITPUNKT";
            cmdSelectStoff = db.NewCommand(cmdStrStoff);

            selectStoffParameterZeit = cmdSelectStoff.CreateParameter();
            selectStoffParameterZeit.ParameterName = "@zeit";
            selectStoffParameterZeit.DbType = DbType.DateTime;
            cmdSelectStoff.Parameters.Add(selectStoffParameterZeit);

            selectStoffParameter = cmdSelectStoff.CreateParameter();
            selectStoffParameter.ParameterName = "@stoff";
            selectStoffParameter.DbType = DbType.AnsiString;
            cmdSelectStoff.Parameters.Add(selectStoffParameter);
        }

        string cmdLastStrStoff = db.DbManagerType == EnumDbManagerType.Sqlite ? 
            "SELECT ZEITPUNKT FROM WELLEZEITSCHRITT ORDER BY ZEITPUNKT DESC LIMIT 1" : 
            "SELECT FIRST 1 ZEITPUNKT FROM WELLEZEITSCHRITT ORDER BY ZEITPUNKT DESC";
        // The latest stored step can lie beyond the header's end time; welleEnde is then moved to
        // it.
        object lastZeitpunkt = db.ReadSingleValue(cmdLastStrStoff);
        if ((lastZeitpunkt != null) && (welleEnde < EvdaniaDateTimeConverter.ToDateTime(lastZeitpunkt)))
        {
            welleEnde = EvdaniaDateTimeConverter.ToDateTime(lastZeitpunkt);
        }

        if (firstStep)
        {
            // DateTime.MinValue makes LeseNaechstenZeitschritt apply the first step's values
            // whatever the simulation time.
            this.LeseNaechstenZeitschritt(DateTime.MinValue);
        }
    }

    /// <summary>
    /// Moves the reader one row, updates the current and previous time and decodes the row's blob.
    /// It returns the double at position index, the sum of all doubles when index is -1, and 0 for
    /// any other index or once m_Ende is set. Example: blob [1.5, 2.0, 0.5] gives 2.0 for index 1
    /// and 4.0 for -1.
    /// </summary>
    private double LeseNachstenWertIntern(DbDataReader reader, int index)
    {
        double ergebnis = 0;

        if (!reader.HasRows)
        {
            m_Ende = true;
        }

        if (!reader.Read())
        {
            m_Ende = true;
        }

        if (!m_Ende)
        {
            vorherigerZeitpunkt = aktuellerZeitpunkt;
            aktuellerZeitpunkt = reader.GetDateTimeEvdania(0);
            if (WelleEnde < aktuellerZeitpunkt)
            {
                WelleEnde = aktuellerZeitpunkt;
            }

            BinaryReader zufluesse = new BinaryReader(new MemoryStream((byte[])(reader.GetValue(1))));

            for (int i = 0; i < m_AnzahlSchaechte; i++)
            {
                double zufluss = zufluesse.ReadDouble();
                if (i == index)
                {
                    ergebnis = zufluss;
                    break;
                }
                else if (index == -1)
                {
                    ergebnis += zufluss;
                }
            }

            zufluesse.Close();
        }

        return ergebnis;
    }

    /// <summary>
    /// Does not move the reader: it decodes the row the caller has already read, with the same
    /// index rules as LeseNachstenWertIntern.
    /// </summary>
    private double LeseNachstenZedanWertIntern(DbDataReader reader, int index)
    {
        double ergebnis = 0;

        if (!m_Ende)
        {
            BinaryReader zufluesse = new BinaryReader(new MemoryStream((byte[])(reader.GetValue(1))));

            for (int i = 0; i < m_AnzahlSchaechte; i++)
            {
                double zufluss = zufluesse.ReadDouble();
                if (i == index)
                {
                    ergebnis = zufluss;
                    break;
                }
                else if (index == -1)
                {
                    ergebnis += zufluss;
                }
            }

            zufluesse.Close();
        }

        return ergebnis;
    }

    /// <summary>
    /// Liest den nächsten Wert des Zuflusses des Indizierten Schachts
    /// </summary>
    /// <param name="index">Index des Schachts</param>
    /// <returns>Wert des Schachts</returns>
    public override double LeseNaechstenWert(int index)
    {
        // Every call consumes one row of the shared reader whatever the index, so the time moves
        // on with each call.
        if (readerZeitschritt == null)
        {
            DbCommand cmdSelect = db.NewCommand("SELECT ZEITPUNKT, ARRAY FROM WELLEZEITSCHRITT ORDER BY ZEITPUNKT");
            readerZeitschritt = db.ReadSelect(cmdSelect);
        }

        double ergebnis = LeseNachstenWertIntern(readerZeitschritt, index);

        return ergebnis;
    }

    /// <summary>
    /// Liest den nächsten Wert des Zuflusses des Indizierten Schachts
    /// </summary>
    /// <param name="index">Index des Schachts</param>
    /// <returns>Wert des Schachts</returns>
    public double LeseNaechstenZedanWert(int index)
    {
        if (readerZeitschritt == null)
        {
            DbCommand cmdSelect = db.NewCommand("SELECT ZEITPUNKT, ARRAY FROM WELLEZEITSCHRITT ORDER BY ZEITPUNKT");
            readerZeitschritt = db.ReadSelect(cmdSelect);
        }

        // The reader moves only for index <= 0 or before the first step, so later indexes read the
        // same row; e.g. calls with 0, 1, 2 return three nodes of step 1, and the next 0 moves to
        // step 2.
        if (index <= 0 || aktuellerZeitpunkt == DateTime.MinValue)
        {
            if (!readerZeitschritt.HasRows)
            {
                m_Ende = true;
            }

            if (!readerZeitschritt.Read())
            {
                m_Ende = true;
            }

            if (m_Ende)
            {
                return 0;
            }

            vorherigerZeitpunkt = aktuellerZeitpunkt;
            aktuellerZeitpunkt = readerZeitschritt.GetDateTimeEvdania(0);
            if (WelleEnde < aktuellerZeitpunkt)
            {
                WelleEnde = aktuellerZeitpunkt;
            }
        }

        double ergebnis = LeseNachstenZedanWertIntern(readerZeitschritt, index);

        return ergebnis;
    }

    /// <summary>
    /// Returns the next load-rate value of one node (or of all nodes with -1) for a substance named
    /// in Stoffliste. An unknown or placeholder name, or a wave without substances, gives 0.
    /// Because m_Ende is shared, once any reader runs out, every later call returns 0.
    /// </summary>
    public override double LeseNaechstenStoffWert(int index, string stoff)
    {
        double wert = 0;

        if (AnzahlStoffe > 0)
        {
            if (listReaderStoffe == null)
            {
                listReaderStoffe = new Dictionary<string, DbDataReader>(AnzahlStoffe);
                foreach (StoffgroesseDO knoten in Stoffliste)
                {
                    // Placeholder substances get no reader, so asking for them gives 0.
                    if (knoten.Name == DUMMYSTOFFFRACHT)
                    {
                        continue;
                    }

                    DbCommand db2 = db.NewCommand("SELECT  ZEITPUNKT, FRACHTRATE FROM WELLESTOFFZEITSCHRITT WHERE Stoff = @stoff ORDER BY ZEITPUNKT");
                    DbParameter paraStoff = db2.CreateParameter();
                    
                    paraStoff.ParameterName = "@stoff";
                    paraStoff.DbType = DbType.AnsiString;
                    db2.Parameters.Add(paraStoff);
                     
                    paraStoff.Value = knoten.Name;
                    DbDataReader cmdSelect = db.ReadSelect(db2);
                    // Dictionary.Add throws if two substances share a name.
                    listReaderStoffe.Add(knoten.Name, cmdSelect);
                }
            }

            if (listReaderStoffe.ContainsKey(stoff))
            {
                DbDataReader r = listReaderStoffe[stoff];

                // The reader is advanced once per call, in LeseNachstenWertIntern, which also
                // moves the current time on.
                wert = LeseNachstenWertIntern(r, index);
            }
        }

        return wert;
    }

    /// <summary>
    /// Liest den aktuellen Zeitstempel
    /// mechanismus von der Basisklasse muss überschrieben werden,
    /// da die Zeitstempel in der Datenbank nicht immer den gleichen Zeitabstand haben
    /// </summary>
    /// <param name="simzeitpunkt">Vorgabezeitpunkt von Extran</param>
    /// <returns>aktueller Zeitstempel</returns>
    public override DateTime LeseNaechstenZeitschritt(DateTime simzeitpunkt)
    {
        // Asks for the first step later than one second after the current one.
        selectParameter.Value = EvdaniaDateTimeConverter.ToDbObject(cmdSelect, AktuellerZeitpunkt.AddSeconds(1));

        DbDataReader reader = db.ReadSelect(cmdSelect);
        if (!reader.HasRows)
        {
            m_Ende = true;
        }

        if (!reader.Read())
        {
            m_Ende = true;
        }

        if (!m_Ende)
        {
            vorherigerZeitpunkt = aktuellerZeitpunkt;
            aktuellerZeitpunkt = reader.GetDateTimeEvdania(0);
            // Values are applied only when the simulation time lies between the previous and the
            // new step, or is MinValue; e.g. steps 10:00 and 10:05 with a simulation time of 10:03
            // apply, while 10:07 only moves the clock.
            bool lesen = (simzeitpunkt >= vorherigerZeitpunkt && simzeitpunkt <= aktuellerZeitpunkt) || (simzeitpunkt == DateTime.MinValue);
            if (WelleEnde < aktuellerZeitpunkt)
            {
                WelleEnde = aktuellerZeitpunkt;
            }

            // Even when values are skipped, the step has been consumed and the new time is
            // returned.
            if (!lesen)
            {
                reader.Close();
                return aktuellerZeitpunkt;
            }

            // Holds one double per knotenliste entry in the same order; each is read before the
            // null check so the stream stays aligned.
            BinaryReader zufluesse = new BinaryReader(new MemoryStream((byte[])(reader.GetValue(1))));

            bool useStoff = false;
            foreach (KnotenDO knoten in knotenliste)
            {
                double zufluss = zufluesse.ReadDouble();
                if (knoten == null)
                {
                    continue;
                }

                if (nummerWelle != -1)
                {
                    knoten.OberflaechenZuflussWelle[nummerWelle] = zufluss;
                }
                else
                {
                    // In summing mode a value already present is added to, e.g. 1.0 present plus
                    // 0.5 read gives 1.5.
                    if (!knoten.Oberflaechenzufluss.HasValue)
                    {
                        knoten.Oberflaechenzufluss = zufluss;
                    }
                    else
                    {
                        knoten.Oberflaechenzufluss += zufluss;
                    }
                }

                // Substance rows are queried only if at least one node carries load-rate storage.
                useStoff |= knoten.AktuelleFrachtrate != null;
            }

            zufluesse.Close();

            if ((AnzahlStoffe > 0) & useStoff)
            {
                int index = 0;
                foreach (StoffgroesseDO stoff in stoffliste)
                {
                    // Placeholder entries still advance the index, so with stoffliste [A,
                    // placeholder, C] the values of C go to index 2.
                    if (stoff.Name == DUMMYSTOFFFRACHT)
                    {
                        index++;
                        continue;
                    }

                    // The first substance row after the previous step is the one at the current
                    // step when it exists.
                    selectStoffParameterZeit.Value = vorherigerZeitpunkt;
                    selectStoffParameter.Value = stoff.Name;
                    DbDataReader readerStoff = db.ReadSelect(cmdSelectStoff);
                    // Without a row the nodes keep their previous load rates.
                    if (readerStoff.Read())
                    {
                        BinaryReader stoffwerte = new BinaryReader(new MemoryStream((byte[])(readerStoff.GetValue(1))));
                        foreach (KnotenDO knoten in knotenliste)
                        {
                            double wert = stoffwerte.ReadDouble();
                            if ((knoten != null) && (knoten.AktuelleFrachtrate != null))
                            {
                                if (nummerWelle != -1)
                                {
                                    knoten.AktuelleFrachtrateWelle[nummerWelle][index] = wert;
                                }
                                else
                                {
                                    knoten.AktuelleFrachtrate[index] = wert;
                                }
                            }
                        }

                        stoffwerte.Close();
                    }

                    readerStoff.Close();

                    index++;
                }
            }
        }

        reader.Close();
        return aktuellerZeitpunkt;
    }

    /// <summary>
    /// Datei schließen, wenn nummerWelle == -1
    /// </summary>
    public override void Close()
    {
        if (readerZeitschritt != null)
        {
            readerZeitschritt.Close();
        }

        if (listReaderStoffe != null)
        {
            foreach (DbDataReader r in listReaderStoffe.Values)
            {
                if (r != null)
                {
                    r.Close();
                }
            }
        }

        readerZeitschritt = null;
        listReaderStoffe = null;

        if (closeDB)
        {
            db.Close();
        }
    }
}
