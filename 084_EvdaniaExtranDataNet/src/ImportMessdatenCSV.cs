/*
 * Reads a delimited text file of measured time series line by line and stores it either in the
 * pipe table LAU_GL_EL or in the manhole table LAU_GL_S, depending on the configured table name.
 * Each line is split by the separator, and its fields are mapped by position to the column names
 * in spalten. Each accepted row updates a running maximum per element name. In normal mode, rows
 * are batched by timestamp and handed to the report database. After SetDoAddUpdate, rows are
 * instead collected and merged into the existing rows: matching timestamps are updated and the
 * rest are inserted. After the read loop, open batches are flushed, the maxima are rebuilt from
 * the table when the merge says so, and the matching LAU_MAX_* table is rewritten by deleting and
 * reinserting every maximum.
 */
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Extran.Database;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Importiert Messdaten (Ganglinien) aus CSV-Dateien in die Extran-Messdatenbank
    /// </summary>
    public class ImportMessdatenCSV : ImportBasis
    {
        /// <summary>
        /// die CSV-Datei
        /// </summary>
        private CSVReaderMitException datei;
        /// <summary>
        /// Dateigröße der CSV-Datei
        /// </summary>
        private long gesamtLaenge;
        /// <summary>
        /// die Zähler
        /// </summary>
        private int counterDatenzeilenQuelle = 0;
        /// <summary>
        /// Counts lines whose ZEITPUNKT field cannot be parsed as a date; such lines are dropped
        /// completely.
        /// </summary>
        private int counterInvalidDateTime = 0;
        /// <summary>
        /// Counts lines with fewer fields than configured columns, which are dropped. Also counts
        /// numeric fields that fail to parse, which are stored as null while the line is kept.
        /// </summary>
        private int counterInvalidValues = 0;
        /// <summary>
        /// Counts fields equal to their column's failure marker; those values are stored as null.
        /// </summary>
        private int counterAusfallkennung = 0;
        /// <summary>
        /// Counts numeric values that fall outside MinWert/MaxWert after offset and factor are
        /// applied; those values are stored as null.
        /// </summary>
        private int counterMinMaxInvalid = 0;

        /// <summary>
        /// Set only by SetDoAddUpdate. When false, ReadFile batches rows straight into the report.
        /// When true, it collects rows and merges them through ManageImportAddUpdate.
        /// </summary>
        private bool doAddUpdate;
        /// <summary>
        /// Number of source lines the read loop visited, including rejected lines. ReadFile
        /// subtracts the header line when ignoreFirstRow is set.
        /// </summary>
        public int CounterDatenzeilenQuelle
        {
            get { return counterDatenzeilenQuelle; }
        }
        public int CounterInvalidDateTime
        {
            get { return counterInvalidDateTime; }
        }
        public int CounterInvalidValues
        {
            get { return counterInvalidValues; }
        }
        public int CounterAusfallkennung
        {
            get { return counterAusfallkennung; }
        }
        public int CounterMinMaxInvalidValues
        {
            get { return counterMinMaxInvalid; }
        }
        /// <summary>
        /// Must be called before ReadFile. The given database supplies the insert and update
        /// commands for the merge. If it is null, ReadFile returns without importing anything.
        /// </summary>
        public void SetDoAddUpdate(DirectDatabase zielDatenbank)
        {
            doAddUpdate = true;
            updateDB = zielDatenbank;
        }

        /// <summary>
        /// Target table name. Only "LAU_GL_EL" and "LAU_GL_S" lead to parsing; with any other
        /// value, lines are counted but not read.
        /// </summary>
        private string tabelleLfd;
        /// <summary>
        /// Column name for each field position. An empty entry skips that field but still uses up
        /// its position, and names that are not recognised are ignored the same way.
        /// </summary>
        private string[] spalten;
        /// <summary>
        /// Failure marker for each column, parallel to spalten. Positions past its end use "" as
        /// the marker.
        /// </summary>
        private string[] spaltenAusfallkenngen;
        /// <summary>
        /// Element name given to each row when the columns contain no KANTE or KNOTEN field.
        /// </summary>
        private string elementname;
        private DirectDatabase updateDB;
        private bool ignoreFirstRow;
        private string dezimalTrennzeichen;
        private string seperatorTyp;
        private bool seperatorZusammenfassen;
        /// <summary>
        /// RemoveEmptyEntries treats consecutive separators as one. An empty field then disappears
        /// and every later field shifts one position to the left.
        /// </summary>
        private StringSplitOptions splitOption = StringSplitOptions.None;
        /// <summary>
        /// ReadFile splits these into paramKanten and paramKnoten by their Tabelle value.
        /// </summary>
        private List<MessdatenImportParameter> listImportParameter;
        private List<MessdatenImportParameter> paramKanten;
        /// <summary>
        /// Returns the first pipe-table parameter whose Spalte equals the column name. Returns null
        /// when ReadFile has not yet filled paramKanten or when nothing matches; the readers then
        /// take the value unchanged.
        /// </summary>
        private MessdatenImportParameter GetParamKante(string spaltenname)
        {
            if(paramKanten != null)
            {
                return paramKanten.Find(e => e.Spalte.Equals(spaltenname));
            }
            return null;
        }
        /// <summary>
        /// Manhole counterpart of paramKanten, filled by ReadFile from the entries whose Tabelle is
        /// LAU_GL_S.
        /// </summary>
        private List<MessdatenImportParameter> paramKnoten;
        private MessdatenImportParameter GetParamKnoten(string spaltenname)
        {
            if (paramKnoten != null)
            {
                return paramKnoten.Find(e => e.Spalte.Equals(spaltenname));
            }
            return null;
        }
        /// <summary>
        /// Running maxima keyed by element name. They start empty from the constructor. In
        /// add/update mode, ReadFile replaces them with the stored LAU_MAX_S and LAU_MAX_EL rows,
        /// so new values are compared against the stored maxima.
        /// </summary>
        private Dictionary<string, MaxDatenKnoten> myMaxKnoten;
        private Dictionary<string, MaxDatenKante> myMaxKante;
        /// <summary>
        /// Built in the constructor from the chosen decimal separator with an empty group
        /// separator, and used for every numeric field.
        /// </summary>
        private NumberFormatInfo numberFormat;
        private Bilanzdaten bilanz = new Bilanzdaten();

        //daten für Ganglinienbelegung
        private ReportDBExtran report = new ReportDBExtran();
        /// <summary>
        /// Pipe rows that share zeitpunktKante, waiting to be passed to the report as one batch.
        /// </summary>
        private List<LaufendeDatenKante> listeKanten = new List<LaufendeDatenKante>();
        /// <summary>
        /// Timestamp of the open pipe batch. It is DateTime.MinValue until the first row arrives.
        /// </summary>
        private DateTime zeitpunktKante = DateTime.MinValue;
        private List<LaufendeDatenKnoten> listeKnoten = new List<LaufendeDatenKnoten>();
        private DateTime zeitpunktKnoten = DateTime.MinValue;

        /// <summary>
        /// Rows collected in add/update mode and sorted and merged later by ManageImportAddUpdate;
        /// nothing is written while reading.
        /// </summary>
        private List<KanteLaufend> listeKanteLfd = new List<KanteLaufend>();
        private List<KnotenLaufend> listeKnotenLfd = new List<KnotenLaufend>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ImportMessdatenCSV(string tabelle, string[] spalten, string[] spaltenAusfallkenngen, string elementname, 
            string dezimalTrennz, string seperatortyp, bool feldtrennzeichenZusammen, bool ignoreErsteZeile, 
            List<MessdatenImportParameter> listImportParameter)
        {
            this.tabelleLfd = tabelle;
            this.spalten = spalten;
            this.spaltenAusfallkenngen = spaltenAusfallkenngen;
            // GetDecimalSeperatorTyp lower-cases its argument, so a null separator name throws
            // here.
            this.dezimalTrennzeichen = GetDecimalSeperatorTyp(dezimalTrennz);
            this.seperatorTyp = seperatortyp;
            this.seperatorZusammenfassen = feldtrennzeichenZusammen;
            this.elementname = elementname;
            this.ignoreFirstRow = ignoreErsteZeile;
            this.myMaxKnoten = new Dictionary<string, MaxDatenKnoten>();
            this.myMaxKante = new Dictionary<string, MaxDatenKante>();
            this.listImportParameter = listImportParameter;
            if(seperatorZusammenfassen)
            {
                splitOption =  StringSplitOptions.RemoveEmptyEntries;
            }
            // Example: with the decimal separator "komma", the field "12,5" parses as 12.5, and
            // "12.5" is not read as twelve and a half.
            numberFormat = new NumberFormatInfo();
            numberFormat.NumberDecimalSeparator = dezimalTrennzeichen;
            numberFormat.NumberGroupSeparator = "";
        }
        /// <summary>
        /// Order of work: validate the settings, optionally load the stored maxima, read and
        /// dispatch every line, merge in add/update mode, flush the batches, finalize the maxima,
        /// write them, and build the balance report.
        /// </summary>
        protected override void ReadFile()
        {
            // Existenz des Pfades, Dateinamens etc. überprüfen
            CheckFile(Resources.CSVDateiExisiertNicht);
            // A missing table or missing columns stop the import with a message before the file is
            // opened and before the validation handler is attached.
            if (string.IsNullOrEmpty(tabelleLfd) || spalten == null || spalten.Length == 0)
            {
                MessageBox.Show(Resources.MessdatenImportTabelleOSpalteFehlt);
                return;
            }
            // A mismatched marker count only shows a warning and the import goes on. A null array
            // becomes empty, so every column then uses "" as its marker.
            if (spaltenAusfallkenngen == null || spaltenAusfallkenngen.Length != spalten.Length)
            {
                MessageBox.Show(Resources.MessdatenImportFehlerAusfallkennung);
                if (spaltenAusfallkenngen == null)
                {
                    spaltenAusfallkenngen = new string[0];
                }
            }
            List<string> namenKnoten = null;
            List<string> namenKanten = null;
            // In add/update mode the maxima are loaded from the database first, so the stored
            // maxima are included in the comparisons. ManageImportAddUpdate only checks the
            // captured name lists for null.
            if(doAddUpdate)
            {
                // With no target database set, the method returns silently: no file is read and no
                // message is shown.
                if (updateDB == null)
                {
                    return;
                }
                myMaxKnoten = GetListKnotenMaxFromDB();
                myMaxKante = GetListKanteMaxFromDB();
                namenKnoten = myMaxKnoten.Keys.ToList();
                namenKanten = myMaxKante.Keys.ToList();
            }
            
            // CSV-Datei einlesen
            datei = new CSVReaderMitException(Dateiname, System.Text.Encoding.Default);
            datei.Separator = GetCSVReaderSeperatorTyp(seperatorTyp);
            FileInfo fi = new FileInfo(Dateiname);
            gesamtLaenge = fi.Length;
            if(doAddUpdate)
            {
                gesamtLaenge = 2 + gesamtLaenge;
            }
            FireImportEvent(0, gesamtLaenge);
            extranSystem.Validator.ValidationFailed += new EventHandler<ValidationFailedEventArgs>(Validator_ValidationFailed);
            // Bilanzlisten
            bilanz.listeKanten = new Dictionary<int, MaxDatenKante>();
            bilanz.listeKnoten = new Dictionary<int, MaxDatenKnoten>();
            report.ExtranSystem = extranSystem;

            // Without import parameters both lists stay null and no offset, factor or range check
            // is applied.
            if (listImportParameter != null)
            {
                paramKanten = listImportParameter.FindAll(e => e.Tabelle.Equals("LAU_GL_EL"));
                paramKnoten = listImportParameter.FindAll(e => e.Tabelle.Equals("LAU_GL_S"));
            }

            //Laufende Zeile
            int importCount = 0;
            // An empty line ends the loop, even in the middle of the file, as do end of file and a
            // user cancel through abbruch.
            string aktuelleZeile = datei.CurrentLine;
            while (!string.IsNullOrEmpty(aktuelleZeile) && !datei.EOF && !abbruch)
            {
                // The header line is counted and skipped. The counter is corrected after the loop
                // so that the total excludes it.
                if (counterDatenzeilenQuelle == 0 && ignoreFirstRow)
                {
                    counterDatenzeilenQuelle++;
                    aktuelleZeile = datei.ReadLine();
                    continue;
                }
                else
                {
                    counterDatenzeilenQuelle++;
                    // Any other table name falls through without parsing the line, but the line
                    // still counts toward progress.
                    switch (tabelleLfd)
                    {
                        case "LAU_GL_EL":
                            ReadGanglinieElement(aktuelleZeile);
                            break;
                        case "LAU_GL_S":
                            ReadGanglinieSchacht(aktuelleZeile);
                            break;
                    }
                    importCount++;
                    // Reports progress as the stream byte position after every 101 dispatched
                    // lines.
                    if(importCount > 100)
                    {
                        FireImportEvent(datei.BaseStream.Position, gesamtLaenge);
                        importCount = 0;
                    }
                    aktuelleZeile = datei.ReadLine();
                }
            }
            if(ignoreFirstRow)
                counterDatenzeilenQuelle--;

            // ManageImportAddUpdate's result decides below whether the maxima are rebuilt from the
            // table's rows instead of being kept from the running values.
            bool doDeleteAdd = false;
            if (doAddUpdate)
            {
                if (tabelleLfd.Equals("LAU_GL_S"))
                {
                    doDeleteAdd = ManageImportAddUpdate<KnotenLaufend>(namenKnoten);
                }
                else if (tabelleLfd.Equals("LAU_GL_EL"))
                {
                    doDeleteAdd = ManageImportAddUpdate<KanteLaufend>(namenKanten);
                }
            }
            // Sends the last open batch. In add/update mode the batch lists stay empty, so this
            // does nothing.
            RestGanglinie();
            if(doDeleteAdd)
            {
                // Rebuilds each maximum from all rows now stored for that name. Names with no rows
                // keep their running values. Single quotes in a name are doubled so it fits inside
                // the SQL string literal.
                DbDataReader reader = null;
                if (tabelleLfd.Equals("LAU_GL_EL"))
                {
                    foreach (MaxDatenKante maxKante in myMaxKante.Values)
                    {
                        // A fresh object, so the first non-null value read fills each maximum
                        // through the HasValue test. Example: rows 0.4, 0.9, 0.7 give 0.9 with its
                        // timestamp. Because the comparison is strict, of two equal values the one
                        // read first is kept.
                        MaxDatenKante maxes = new MaxDatenKante();
                        string bez = maxKante.bezeichnung;
                        string command = string.Format("SELECT * FROM {0} WHERE KANTE = '{1}'", tabelleLfd, bez.Replace("'", "''"));
                        reader = extranSystem.ReportDatabase.ReadSelect(command);
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                DateTime zeitpunkt = reader.GetDateTime(reader.GetOrdinal("ZEITPUNKT"));
                                double? value;
                                if (!DBNull.Value.Equals(reader.GetValue(reader.GetOrdinal("DURCHFLUSS"))))
                                {
                                    value = reader.GetDouble(reader.GetOrdinal("DURCHFLUSS"));
                                    if (value.HasValue)
                                    {
                                        if (!maxes.zeitpunktDurchfluss.HasValue || maxes.durchfluss < value.Value)
                                        {
                                            maxes.zeitpunktDurchfluss = zeitpunkt;
                                            maxes.durchfluss = value.Value;
                                        }
                                    }
                                }
                                if (!DBNull.Value.Equals(reader.GetValue(reader.GetOrdinal("GESCHWINDIGKEIT"))))
                                {
                                    value = reader.GetDouble(reader.GetOrdinal("GESCHWINDIGKEIT"));
                                    if (value.HasValue)
                                    {
                                        if (!maxes.zeitpunktGeschwindigkeit.HasValue || maxes.geschwindigkeit < value.Value)
                                        {
                                            maxes.zeitpunktGeschwindigkeit = zeitpunkt;
                                            maxes.geschwindigkeit = value.Value;
                                        }
                                    }
                                }
                                if (!DBNull.Value.Equals(reader.GetValue(reader.GetOrdinal("WASSERSTANDOBEN"))))
                                {
                                    value = reader.GetDouble(reader.GetOrdinal("WASSERSTANDOBEN"));
                                    if (value.HasValue)
                                    {
                                        if (!maxes.zeitpunktWasserstandOben.HasValue || maxes.wasserstandOben < value.Value)
                                        {
                                            maxes.zeitpunktWasserstandOben = zeitpunkt;
                                            maxes.wasserstandOben = value.Value;
                                        }
                                    }
                                }
                                if (!DBNull.Value.Equals(reader.GetValue(reader.GetOrdinal("WASSERSTANDUNTEN"))))
                                {
                                    value = reader.GetDouble(reader.GetOrdinal("WASSERSTANDUNTEN"));
                                    if (value.HasValue)
                                    {
                                        if (!maxes.zeitpunktWasserstandUnten.HasValue || maxes.wasserstandUnten < value.Value)
                                        {
                                            maxes.zeitpunktWasserstandUnten = zeitpunkt;
                                            maxes.wasserstandUnten = value.Value;
                                        }
                                    }
                                }

                            }
                            // The rebuilt values overwrite the running maximum only when the
                            // select returned rows.
                            maxKante.zeitpunktDurchfluss = maxes.zeitpunktDurchfluss;
                            maxKante.durchfluss = maxes.durchfluss;
                            maxKante.zeitpunktGeschwindigkeit = maxes.zeitpunktGeschwindigkeit;
                            maxKante.geschwindigkeit = maxes.geschwindigkeit;
                            maxKante.zeitpunktWasserstandOben = maxes.zeitpunktWasserstandOben;
                            maxKante.wasserstandOben = maxes.wasserstandOben;
                            maxKante.zeitpunktWasserstandUnten = maxes.zeitpunktWasserstandUnten;
                            maxKante.wasserstandUnten = maxes.wasserstandUnten;
                        }
                        // Each name's reader is closed before the next select is issued.
                        reader.Close();
                    }
                }
                else if (tabelleLfd.Equals("LAU_GL_S"))
                {
                    foreach (MaxDatenKnoten maxKnoten in myMaxKnoten.Values)
                    {
                        // Same rebuild for manholes, over the water level, flow and overflow
                        // volume columns.
                        MaxDatenKnoten maxes = new MaxDatenKnoten();
                        string bez = maxKnoten.bezeichnung;
                        string command = string.Format("SELECT * FROM {0} WHERE KNOTEN = '{1}'", tabelleLfd, bez.Replace("'", "''"));
                        reader = extranSystem.ReportDatabase.ReadSelect(command);
                        if (reader.HasRows)
                        {
                            while (reader.Read())
                            {
                                DateTime zeitpunkt = reader.GetDateTime(reader.GetOrdinal("ZEITPUNKT"));
                                double? value;
                                if (!DBNull.Value.Equals(reader.GetValue(reader.GetOrdinal("WASSERSTAND"))))
                                {
                                    value = reader.GetDouble(reader.GetOrdinal("WASSERSTAND"));
                                    if (value.HasValue)
                                    {
                                        if (!maxes.wasserstand.HasValue || maxes.wasserstand < value.Value)
                                        {
                                            maxes.zeitpunktWasserstand = zeitpunkt;
                                            maxes.wasserstand = value.Value;
                                        }
                                    }
                                }

                                if (!DBNull.Value.Equals(reader.GetValue(reader.GetOrdinal("DURCHFLUSS"))))
                                {
                                    value = reader.GetDouble(reader.GetOrdinal("DURCHFLUSS"));
                                    if (value.HasValue)
                                    {
                                        if (!maxes.durchfluss.HasValue || maxes.durchfluss < value.Value)
                                        {
                                            maxes.zeitpunktWasserstand = zeitpunkt;
                                            maxes.durchfluss = value.Value;
                                        }
                                    }
                                }
                                if (!DBNull.Value.Equals(reader.GetValue(reader.GetOrdinal("UEBERSTAUVOLUMEN"))))
                                {
                                    value = reader.GetDouble(reader.GetOrdinal("UEBERSTAUVOLUMEN"));
                                    if (value.HasValue)
                                    {
                                        if (!maxes.ueberstauvolumen.HasValue || maxes.ueberstauvolumen < value.Value)
                                        {
                                            maxes.zeitpunktWasserstand = zeitpunkt;
                                            maxes.ueberstauvolumen = value.Value;
                                        }
                                    }
                                }
                            }
                            maxKnoten.zeitpunktWasserstand = maxes.zeitpunktWasserstand;
                            maxKnoten.wasserstand = maxes.wasserstand;
                            maxKnoten.durchfluss = maxes.durchfluss;
                            maxKnoten.ueberstauvolumen = maxes.ueberstauvolumen;
                        }
                        reader.Close();
                    }
                }
            }
            else
            {
                // New elements all carry id -1, so a later entry with the same ID replaces an
                // earlier one in these lists.
                foreach (MaxDatenKnoten maxKnoten in myMaxKnoten.Values)
                {
                    bilanz.listeKnoten[maxKnoten.id] = maxKnoten;
                }
                foreach (MaxDatenKante maxKante in myMaxKante.Values)
                {
                    bilanz.listeKanten[maxKante.id] = maxKante;
                }
            }

            // Runs after the maxima are final, so the LAU_MAX_* table gets the merged or rebuilt
            // values. The balance report is built after that.
            UpdateMaxValuesInDatabase();
            report.BilanzMessdatenImport();
            extranSystem.Validator.ValidationFailed -= new EventHandler<ValidationFailedEventArgs>(Validator_ValidationFailed);
        }
        /// <summary>
        /// Rewrites the maxima table: first deletes every current maximum, then inserts each one
        /// again. Example: "LAU_GL_EL" becomes the table "LAU_MAX_EL".
        /// </summary>
        private void UpdateMaxValuesInDatabase()
        {
            string table = tabelleLfd.Replace("GL", "MAX");
            DbCommand deleteCmd = extranSystem.ReportDatabase.GetDeleteCommand(table);
            DbCommand insertCmd = extranSystem.ReportDatabase.GetInsertCommand(table);

            if (tabelleLfd.Equals("LAU_GL_EL"))
            {
                foreach (MaxDatenKante listeKante in myMaxKante.Values)
                {
                    KanteMax kanteMax = ReportDBExtran.ConvertMaxDatenKante2KanteMax(listeKante);
                    kanteMax.ExecuteDbCommand(deleteCmd);
                }
                foreach (MaxDatenKante listeKante in myMaxKante.Values)
                {
                    KanteMax kanteMax = ReportDBExtran.ConvertMaxDatenKante2KanteMax(listeKante);
                    // Id is set to -1 before the insert, the same value given to maxima that are
                    // first created during reading.
                    kanteMax.Id = -1;
                    kanteMax.ExecuteDbCommand(insertCmd);
                }
            }
            else if (tabelleLfd.Equals("LAU_GL_S"))
            {
                foreach (MaxDatenKnoten listeKnoten in myMaxKnoten.Values)
                {
                    KnotenMax knotenMax = ReportDBExtran.ConvertMaxDatenKnoten2KnotenMax(listeKnoten);
                    knotenMax.ExecuteDbCommand(deleteCmd);
                }
                foreach (MaxDatenKnoten listeKnoten in myMaxKnoten.Values)
                {
                    KnotenMax knotenMax = ReportDBExtran.ConvertMaxDatenKnoten2KnotenMax(listeKnoten);
                    knotenMax.Id = -1;
                    knotenMax.ExecuteDbCommand(insertCmd);
                }
            }
        }
        /// <summary>
        /// Error and Fatal results mark the whole import as failed, while other results only
        /// receive the current CSV row number so they can be located.
        /// </summary>
        private void Validator_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            if(e.Result.Typ == ValidationType.Error ||
                e.Result.Typ == ValidationType.Fatal)
            {
                HatFehler = true;
            }
            if(datei != null)
            {
                e.Result.Zeile = datei.CurrentRow;
            }
        }
        #region LaufendeZeile
        /// <summary>
        /// Parses one pipe line into LaufendeDatenKante, then either batches it or collects it for
        /// the merge, and then updates that pipe's running maxima. A line with too few fields, or
        /// with an unreadable or out-of-range time, stops here and affects neither the batches nor
        /// the maxima.
        /// </summary>
        private void ReadGanglinieElement(string line)
        {
            if(line == null)
                return;

            LaufendeDatenKante datenKante = new LaufendeDatenKante();
            datenKante.bezeichnung = elementname;
            // Plain string splitting: a quoted field that contains the separator is still cut at
            // it.
            string[] feldarray = line.Split(new string[] { GetSeperatorString(datei.Separator)}, splitOption);
            if (feldarray.Length < spalten.Length)
            {
                counterInvalidValues++;
                return;
            }
            DateTime zeitpunkt = DateTime.MinValue;
            // The position counter grows for every column, including empty ones, so field i always
            // belongs to spalten[i].
            int arrzaehler = 0;
            for (int i = 0; i < spalten.Length; i++)
            {
                string spaltenname = spalten[i];
                string ausfallkenngen = "";
                if (i < spaltenAusfallkenngen.Length)
                {
                    ausfallkenngen = spaltenAusfallkenngen[i];
                }

                if (!string.IsNullOrEmpty(spaltenname))
                {
                    if (spaltenname.Equals("KANTE"))
                    {
                        // Trimmed, because the name becomes the key of the maxima dictionary and
                        // of the merge grouping.
                        datenKante.bezeichnung = feldarray[arrzaehler].Trim();
                    }
                    else if (spaltenname.Equals("ZEITPUNKT"))
                    {
                        // Returning here discards the fields already parsed in this line, although
                        // their counters have already been raised. Without a ZEITPUNKT column the
                        // time stays DateTime.MinValue.
                        if (!MyReadZeitpunkt(feldarray[arrzaehler], ref zeitpunkt, GetParamKante("ZEITPUNKT")))
                        {
                            return;
                        }
                    }
                    else if (spaltenname.Equals("DURCHFLUSS"))
                    {
                        MyReadNullableDouble(feldarray[arrzaehler], ref datenKante.durchfluss, ausfallkenngen, GetParamKante("DURCHFLUSS"));
                    }
                    else if (spaltenname.Equals("GESCHWINDIGKEIT"))
                    {
                        MyReadNullableDouble(feldarray[arrzaehler], ref datenKante.geschwindigkeit, ausfallkenngen, GetParamKante("GESCHWINDIGKEIT"));
                    }
                    else if (spaltenname.Equals("WASSERSTANDOBEN"))
                    {
                        MyReadNullableDouble(feldarray[arrzaehler], ref datenKante.wasserstandOben, ausfallkenngen, GetParamKante("WASSERSTANDOBEN"));
                    }
                    else if (spaltenname.Equals("WASSERSTANDUNTEN"))
                    {
                        MyReadNullableDouble(feldarray[arrzaehler], ref datenKante.wasserstandUnten, ausfallkenngen, GetParamKante("WASSERSTANDUNTEN"));
                    }
                }
                arrzaehler++;

            }
            // Consecutive rows with the same time form one batch, which is sent when the time
            // changes. Example: 10:00, 10:00, 10:05 sends the two 10:00 rows when 10:05 arrives,
            // and 10:05 waits for the next change or for RestGanglinie. Equal times that are not
            // adjacent become separate batches.
            if (doAddUpdate == false)
            {
                if (zeitpunkt != this.zeitpunktKante)
                {
                    if (listeKanten.Count > 0)
                    {
                        //LAU_GL_EL
                        report.LaufendeDatenKante(this.zeitpunktKante, listeKanten);
                        listeKanten.Clear();
                    }
                    this.zeitpunktKante = zeitpunkt;
                }
                listeKanten.Add(datenKante);
            }
            else
            {
                // In add/update mode the row is converted with its timestamp at once and kept for
                // ManageImportAddUpdate.
                listeKanteLfd.Add(ReportDBExtran.ConvertLaufendeDatenKante2KanteLaufend(zeitpunkt, datenKante));
            }

            // A name seen for the first time gets a new maximum with id -1.
            MaxDatenKante maxKante = null;
            if (!myMaxKante.TryGetValue(datenKante.bezeichnung, out maxKante))
            {
                maxKante = new MaxDatenKante();
                maxKante.bezeichnung = datenKante.bezeichnung;
                maxKante.id = -1;
                myMaxKante.Add(datenKante.bezeichnung, maxKante);
            }
            // A value replaces the maximum only when it is strictly greater, so for equal values
            // the earlier time is kept.
            if(datenKante.durchfluss.HasValue)
            {
                if (maxKante.durchfluss < datenKante.durchfluss)
                {
                    maxKante.durchfluss = datenKante.durchfluss.Value;
                    maxKante.zeitpunktDurchfluss = zeitpunkt;
                }
            }
            if (datenKante.geschwindigkeit.HasValue)
            {
                if (maxKante.geschwindigkeit < datenKante.geschwindigkeit)
                {
                    maxKante.geschwindigkeit = datenKante.geschwindigkeit.Value;
                    maxKante.zeitpunktGeschwindigkeit = zeitpunkt;
                }
            }
            if (datenKante.wasserstandOben.HasValue)
            {
                if (maxKante.wasserstandOben < datenKante.wasserstandOben)
                {
                    maxKante.wasserstandOben = datenKante.wasserstandOben.Value;
                    maxKante.zeitpunktWasserstandOben = zeitpunkt;
                }
            }
            if (datenKante.wasserstandUnten.HasValue)
            {
                if (maxKante.wasserstandUnten < datenKante.wasserstandUnten)
                {
                    maxKante.wasserstandUnten = datenKante.wasserstandUnten.Value;
                    maxKante.zeitpunktWasserstandUnten = zeitpunkt;
                }
            }
            MaxDatenKante temp = null;
            if(!myMaxKante.TryGetValue(maxKante.bezeichnung, out temp))
            {
                myMaxKante.Add(maxKante.bezeichnung, maxKante);
            }
        }
        /// <summary>
        /// Manhole counterpart of ReadGanglinieElement, using the KNOTEN, WASSERSTAND, DURCHFLUSS
        /// and UEBERSTAUVOLUMEN columns and the same rules for short lines, bad times and batching.
        /// </summary>
        private void ReadGanglinieSchacht(string line)
        {
            if (line == null)
                return;

            LaufendeDatenKnoten datenKnoten = new LaufendeDatenKnoten();
            datenKnoten.bezeichnung = elementname;
            string[] feldarray = line.Split(new string[] { GetSeperatorString(datei.Separator) }, splitOption);
            if (feldarray.Length < spalten.Length)
            {
                counterInvalidValues++;
                return;
            }
            DateTime zeitpunkt = DateTime.MinValue;
            int arrzaehler = 0;
            for (int i = 0; i < spalten.Length; i++)
            {
                string spaltenname = spalten[i];
                string ausfallkenngen = "";
                if (i < spaltenAusfallkenngen.Length)
                {
                    ausfallkenngen = spaltenAusfallkenngen[i];
                }

                if (!string.IsNullOrEmpty(spaltenname))
                {
                    if (spaltenname.Equals("KNOTEN"))
                    {
                        datenKnoten.bezeichnung = feldarray[arrzaehler].Trim();
                    }
                    else if (spaltenname.Equals("ZEITPUNKT"))
                    {
                        if (!MyReadZeitpunkt(feldarray[arrzaehler], ref zeitpunkt, GetParamKnoten("ZEITPUNKT")))
                        {
                            return;
                        }
                    }
                    else if (spaltenname.Equals("WASSERSTAND"))
                    {
                        MyReadNullableDouble(feldarray[arrzaehler], ref datenKnoten.wasserstand, ausfallkenngen, GetParamKnoten("WASSERSTAND"));
                    }
                    else if (spaltenname.Equals("DURCHFLUSS"))
                    {
                        MyReadNullableDouble(feldarray[arrzaehler], ref datenKnoten.durchfluss, ausfallkenngen, GetParamKnoten("DURCHFLUSS"));
                    }
                    else if (spaltenname.Equals("UEBERSTAUVOLUMEN"))
                    {
                        MyReadNullableDouble(feldarray[arrzaehler], ref datenKnoten.ueberstauvolumen, ausfallkenngen, GetParamKnoten("UEBERSTAUVOLUMEN"));
                    }
                }
                arrzaehler++;
           
            }
            // Same timestamp batching as for pipes, using zeitpunktKnoten and listeKnoten.
            if (doAddUpdate == false)
            {
                if (zeitpunkt != this.zeitpunktKnoten)
                {
                    if (listeKnoten.Count > 0)
                    {
                        //LAU_GL_S
                        report.LaufendeDatenKnoten(this.zeitpunktKnoten, listeKnoten);
                        listeKnoten.Clear();
                    }
                    this.zeitpunktKnoten = zeitpunkt;
                }
                listeKnoten.Add(datenKnoten);
            }
            else
            {
                listeKnotenLfd.Add(ReportDBExtran.ConvertLaufendeDatenKnoten2KnotenLaufend(zeitpunkt, datenKnoten));
            }

            MaxDatenKnoten maxKnoten = null;
            if (!myMaxKnoten.TryGetValue(datenKnoten.bezeichnung, out maxKnoten))
            {
                maxKnoten = new MaxDatenKnoten();
                maxKnoten.bezeichnung = datenKnoten.bezeichnung;
                maxKnoten.id = -1;
                myMaxKnoten.Add(datenKnoten.bezeichnung, maxKnoten);
            }
            // An empty maximum takes the first value read. Only the water level records the time
            // at which its maximum occurred.
            if(datenKnoten.wasserstand.HasValue)
            {
                if(!maxKnoten.wasserstand.HasValue || 
                    (maxKnoten.wasserstand < datenKnoten.wasserstand))
                {
                    maxKnoten.wasserstand = datenKnoten.wasserstand.Value;
                    maxKnoten.zeitpunktWasserstand = zeitpunkt;
                }
            }
            // Overflow volume and flow keep only their maximum value here; no time is set for
            // them.
            if (datenKnoten.ueberstauvolumen.HasValue)
            {
                if (!maxKnoten.ueberstauvolumen.HasValue || 
                    (maxKnoten.ueberstauvolumen < datenKnoten.ueberstauvolumen))
                {
                    maxKnoten.ueberstauvolumen = datenKnoten.ueberstauvolumen.Value;
                }
            }
            if (datenKnoten.durchfluss.HasValue)
            {
                if (!maxKnoten.durchfluss.HasValue || 
                    (maxKnoten.durchfluss < datenKnoten.durchfluss))
                {
                    maxKnoten.durchfluss = datenKnoten.durchfluss.Value;
                }
            }
            MaxDatenKnoten temp = null;
            if (!myMaxKnoten.TryGetValue(maxKnoten.bezeichnung, out temp))
            {
                myMaxKnoten.Add(maxKnoten.bezeichnung, maxKnoten);
            }
        }
        /// <summary>
        /// Sends whatever is left in the pipe and manhole batches, using the times of their open
        /// batches.
        /// </summary>
        private void RestGanglinie()
        {
            if (listeKanten.Count > 0)
            {
                report.LaufendeDatenKante(this.zeitpunktKante, listeKanten);
                listeKanten.Clear();
            }
            if (listeKnoten.Count > 0)
            {
                report.LaufendeDatenKnoten(this.zeitpunktKnoten, listeKnoten);
                listeKnoten.Clear();
            }
        }
        #endregion
        /// <summary>
        /// Clears the batch lists without sending them to the report. Rows are therefore only
        /// written if ReadFile has already flushed them through RestGanglinie.
        /// </summary>
        public override void Close()
        {
            if (datei != null)
            {
                datei.Close();
                datei.Dispose();
                datei = null;
            }
            listeKanten.Clear();
            listeKnoten.Clear();
            bilanz.Close();
        }
        /// <summary>
        /// Maps the configured separator name to the reader's type. Matching is case-sensitive, and
        /// an unknown name falls back to semicolon.
        /// </summary>
        private static BaseCSVReader.SeparatorType GetCSVReaderSeperatorTyp( string seperatorString)
        {
            switch(seperatorString)
            {
                case ";":
                case "Semikolon":
                case "Semicolon":
                    return BaseCSVReader.SeparatorType.Semicolon;
                case ",":
                case "Komma":
                case "Comma":
                    return BaseCSVReader.SeparatorType.Comma;
                case "\t":
                case "Tabulator":
                    return BaseCSVReader.SeparatorType.Tab;
                default:
                    return BaseCSVReader.SeparatorType.Semicolon;
            }
        }
        /// <summary>
        /// Turns the reader's separator type back into the string that each line is split on.
        /// </summary>
        private static string GetSeperatorString(BaseCSVReader.SeparatorType seperator)
        {
            switch (seperator)
            {
                case BaseCSVReader.SeparatorType.Comma:
                    return ",";
                case BaseCSVReader.SeparatorType.Tab:
                    return "\t";
                case BaseCSVReader.SeparatorType.Semicolon:
                default:
                    return ";";
            }
        }
        /// <summary>
        /// Case-insensitive mapping to the decimal character, with comma for unknown names.
        /// Example: "Punkt" gives ".".
        /// </summary>
        private static string GetDecimalSeperatorTyp(string dezimalSeperatorString)
        {
            switch (dezimalSeperatorString.ToLower())
            {
                case ",":
                case "komma":
                case "comma":
                    return ",";
                case ".":
                case "punkt":
                case "point":
                    return ".";
                default:
                    return ",";
            }
        }

        /// <summary>
        /// Parses a time with the current culture's DateTime.TryParse. It returns false for a parse
        /// failure, which is counted, or for a range violation, which is not counted. On false the
        /// ref value is left unchanged and the caller drops the line.
        /// </summary>
        private bool MyReadZeitpunkt(string valueString, ref DateTime zeitpunkt, MessdatenImportParameter parameter)
        {
            bool validPattern = true;
            DateTime dtZeitpunkt;
            if (!DateTime.TryParse(valueString, out dtZeitpunkt))
            {
                validPattern = false;
                counterInvalidDateTime++;
            }
            else
            {
                if(parameter != null)
                {
                    // The offset and the bounds are in seconds, and the bounds are measured from
                    // DateTime.MinValue. Example: an offset of 3600 moves 10:00 to 11:00 before
                    // the range check.
                    dtZeitpunkt += TimeSpan.FromSeconds(parameter.Offset);
                    DateTime min = DateTime.MinValue + TimeSpan.FromSeconds(parameter.MinWert);
                    DateTime max = DateTime.MinValue + TimeSpan.FromSeconds(parameter.MaxWert);
                    if ((parameter.MinWertSpecified && dtZeitpunkt < min) ||
                        (parameter.MaxWertSpecified && dtZeitpunkt > max))
                    {
                        validPattern = false;
                    }
                    else
                    {
                        zeitpunkt = dtZeitpunkt;
                    }
                }
                else
                {
                    zeitpunkt = dtZeitpunkt;
                }                
            }
            return validPattern;
        }
        /// <summary>
        /// Parses a number into the ref field. Marker matches and out-of-range values give null. A
        /// parse failure also gives null and is the only case that returns false, which both
        /// callers ignore.
        /// </summary>
        private bool MyReadNullableDouble(string valueString, ref double? elementProperty, string ausfallkennung, MessdatenImportParameter parameter)
        {
            bool validPattern = true;
            // The marker is compared as exact text before parsing, so a marker "-999" does not
            // match the field "-999,0".
            if (valueString.Equals(ausfallkennung))
            {
                elementProperty = null;
                counterAusfallkennung++;
            }
            else
            {
                double value;
                // NumberStyles.Any also accepts surrounding spaces, a leading sign and exponent
                // notation.
                if (!double.TryParse(valueString, NumberStyles.Any, numberFormat, out value))
                {
                    validPattern = false;
                    counterInvalidValues++;
                    elementProperty = null;
                }
                else
                {
                    if (parameter != null)
                    {
                        // The offset is applied before the factor. Example: value 2, Offset 1 and
                        // Umrechnungsfaktor 0.5 give (2+1)*0.5 = 1.5, and the range is checked
                        // against 1.5.
                        value += parameter.Offset;
                        value *= parameter.Umrechnungsfaktor;
                        if ((parameter.MinWertSpecified && value < parameter.MinWert) ||
                            (parameter.MaxWertSpecified && value > parameter.MaxWert))
                        {
                            elementProperty = null;
                            counterMinMaxInvalid++;
                        }
                        else
                        {
                            elementProperty = value;
                        }
                    }
                    else
                    {
                        elementProperty = value;
                    }
                }
            }
            return validPattern;
        }
        /// <summary>
        /// Loads the stored manhole maxima keyed by KNOTEN. A name stored twice makes
        /// Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, MaxDatenKnoten> GetListKnotenMaxFromDB()
        {
            DbDataReader reader = extranSystem.ReportDatabase.ReadSelect("SELECT * FROM LAU_MAX_S ORDER BY KNOTEN");
            Dictionary<string, MaxDatenKnoten> list = new Dictionary< string, MaxDatenKnoten>();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    DateTime zeitpunkt = DateTime.MinValue;
                    MaxDatenKnoten maxes = new MaxDatenKnoten();
                    maxes.bezeichnung = reader.GetString(reader.GetOrdinal("KNOTEN"));
                    // GetString requires the time column to be stored as text. A null value skips
                    // the manhole.
                    if (!reader.IsDBNull(reader.GetOrdinal("ZEITPUNKTWASSERSTAND")) &&
                        DateTime.TryParse(reader.GetString(reader.GetOrdinal("ZEITPUNKTWASSERSTAND")), out zeitpunkt))
                    {
                        maxes.zeitpunktWasserstand = zeitpunkt;
                        // Null columns are detected by the type of the value the reader returns.
                        if (reader["WASSERSTAND"].GetType() != typeof(DBNull))
                        {
                            maxes.wasserstand = reader.GetDouble(reader.GetOrdinal("WASSERSTAND"));
                        }
                        else
                        {
                            maxes.wasserstand = null;
                        }
                        if (reader["UEBERSTAUVOLUMEN"].GetType() != typeof(DBNull))
                        {
                            maxes.ueberstauvolumen = reader.GetDouble(reader.GetOrdinal("UEBERSTAUVOLUMEN"));
                        }
                        else
                        {
                            maxes.ueberstaudauer = null;
                        }
                        if (reader["DURCHFLUSS"].GetType() != typeof(DBNull))
                        {
                            maxes.durchfluss = reader.GetDouble(reader.GetOrdinal("DURCHFLUSS"));
                        }
                        else
                        {
                            maxes.durchfluss = null;
                        }
                        // Keeps the stored row ID, which is used when the maxima are rewritten.
                        maxes.id = reader.GetInt32(reader.GetOrdinal("ID"));
                        list.Add(maxes.bezeichnung, maxes);
                    }
                }
            }
            reader.Close();    
            return list;
        }
        /// <summary>
        /// Loads the stored pipe maxima keyed by KANTE. Unlike the manhole load, every row is kept,
        /// and each time is set only when its text parses.
        /// </summary>
        private Dictionary<string, MaxDatenKante> GetListKanteMaxFromDB()
        {
            DbDataReader reader = extranSystem.ReportDatabase.ReadSelect("SELECT * FROM LAU_MAX_EL ORDER BY KANTE");
            Dictionary<string, MaxDatenKante> list = new Dictionary<string, MaxDatenKante>();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    DateTime zeitpunkt = DateTime.MinValue;
                    MaxDatenKante maxes = new MaxDatenKante();
                    maxes.bezeichnung = reader.GetString(reader.GetOrdinal("KANTE"));
                    if(!reader.IsDBNull(reader.GetOrdinal("ZEITPUNKTDURCHFLUSS")) && DateTime.TryParse(reader.GetString(reader.GetOrdinal("ZEITPUNKTDURCHFLUSS")), out zeitpunkt))
                    {
                        maxes.zeitpunktDurchfluss = zeitpunkt;
                    }
                    if(!reader.IsDBNull(reader.GetOrdinal("ZEITPUNKTGESCHWINDIGKEIT")) && DateTime.TryParse(reader.GetString(reader.GetOrdinal("ZEITPUNKTGESCHWINDIGKEIT")), out zeitpunkt))
                    {
                        maxes.zeitpunktGeschwindigkeit = zeitpunkt;
                    }
                    if(!reader.IsDBNull(reader.GetOrdinal("ZEITPUNKTWASSERSTANDOBEN")) && DateTime.TryParse(reader.GetString(reader.GetOrdinal("ZEITPUNKTWASSERSTANDOBEN")), out zeitpunkt))
                    {
                        maxes.zeitpunktWasserstandOben = zeitpunkt;
                    }
                    if(!reader.IsDBNull(reader.GetOrdinal("ZEITPUNKTWASSERSTANDUNTEN")) && DateTime.TryParse(reader.GetString(reader.GetOrdinal("ZEITPUNKTWASSERSTANDUNTEN")), out zeitpunkt))
                    {
                        maxes.zeitpunktWasserstandUnten = zeitpunkt;
                    }

                    // Pipe maxima stored as null keep their default value.
                    if (!reader.IsDBNull(reader.GetOrdinal("DURCHFLUSS"))) maxes.durchfluss = reader.GetDouble(reader.GetOrdinal("DURCHFLUSS"));
                    if (!reader.IsDBNull(reader.GetOrdinal("GESCHWINDIGKEIT"))) maxes.geschwindigkeit = reader.GetDouble(reader.GetOrdinal("GESCHWINDIGKEIT"));
                    if (!reader.IsDBNull(reader.GetOrdinal("WASSERSTAND"))) maxes.wasserstand = reader.GetDouble(reader.GetOrdinal("WASSERSTAND"));
                    if (!reader.IsDBNull(reader.GetOrdinal("WASSERSTANDOBEN"))) maxes.wasserstandOben = reader.GetDouble(reader.GetOrdinal("WASSERSTANDOBEN"));
                    if (!reader.IsDBNull(reader.GetOrdinal("WASSERSTANDUNTEN"))) maxes.wasserstandUnten = reader.GetDouble(reader.GetOrdinal("WASSERSTANDUNTEN"));
                    maxes.id = reader.GetInt32(reader.GetOrdinal("ID"));
                    list.Add(maxes.bezeichnung, maxes);
                }
            }
            reader.Close();
            return list;
        }
        /// <summary>
        /// Merges the collected rows of type T into the target table, name by name. A name with no
        /// stored rows, or whose stored time range lies entirely before or after the new rows, gets
        /// plain inserts. Otherwise, rows whose time matches a stored row update it, and all others
        /// are inserted. Returns false when there is nothing to merge.
        /// </summary>
        private bool ManageImportAddUpdate<T>(List<string> alteMaxWerte) where T : IMessdaten
        {
            if(updateDB == null ||  alteMaxWerte == null)
            {
                return false;
            }
            // The runtime type of a new T instance selects which collected list to merge, so T
            // needs a parameterless constructor.
            object tItem = Activator.CreateInstance(typeof(T));
            List<T> list = null;
            if (tItem is KnotenLaufend)
            {
                list = (object)listeKnotenLfd as List<T>;
            }
            else if (tItem is KanteLaufend)
            {
                list = (object)listeKanteLfd as List<T>;
            }

            if (list == null || list.Count == 0)
            {
                return false;
            }
            int stepDeleteAdd = 0;
            int stepSize = list.Count;
            // List.Sort uses T's own comparison. The grouping and the merge walk below require
            // equal names to be adjacent and times to rise within each name.
            list.Sort();
            List<string> sortedNames = new List<string>();
            string lastName = "";
            // Collects each distinct name once, relying on the sort placing equal names next to
            // each other.
            foreach (T item in list)
            {
                IMessdaten myItem = item;
                if (!myItem.Name.Equals(lastName))
                {
                    sortedNames.Add(myItem.Name);
                    lastName = myItem.Name;
                }
            }
            bool doDeleteAdd = false;
            DbDataReader reader = null;
            // Inserts and updates go to updateDB, while the existing rows are read from the report
            // database.
            DbCommand insertCommand = updateDB.GetInsertCommand(tabelleLfd);
            int importCount = 0;
            foreach (string name in sortedNames)
            {
                string feldname = "";
                if (tItem is KanteLaufend)
                {
                    feldname = "KANTE";
                }
                else if (tItem is KnotenLaufend)
                {
                    feldname = "KNOTEN";
                }
                // Loads only the name, time and ID of the stored rows for this name, in time
                // order, for the merge walk.
                string command = string.Format("SELECT * FROM {0} WHERE {1} = '{2}' ORDER BY ZEITPUNKT", 
                    tabelleLfd, feldname, name.Replace("'", "''"));
                reader = extranSystem.ReportDatabase.ReadSelect(command);
                List<IMessdaten> alleMesswerte = new List<IMessdaten>();
                if(reader.HasRows)
                {
                    while(reader.Read())
                    {
                        IMessdaten nextItem = Activator.CreateInstance(typeof(T)) as IMessdaten;
                        nextItem.Name = reader.GetString(reader.GetOrdinal(feldname));
                        nextItem.Zeitpunkt = reader.GetDateTime(reader.GetOrdinal("ZEITPUNKT"));
                        nextItem.Id = reader.GetInt32(reader.GetOrdinal("ID"));
                        alleMesswerte.Add(nextItem);
                    }
                }
                reader.Close();
                List<IMessdaten> addMessageItems = new List<IMessdaten>();
                // The new rows for this name, in the sorted order of the list.
                foreach (T item in list)
                {
                    IMessdaten msdItem = item;
                    if (msdItem.Name.Equals(name))
                    {
                        addMessageItems.Add(msdItem);
                    }
                }
                if (alleMesswerte.Count == 0)
                {
                    doDeleteAdd = false;
                    foreach (IMessdaten newItem in addMessageItems)
                    {
                        newItem.ExecuteDbCommand(insertCommand);
                        HandleImportEvent(ref importCount, ++stepDeleteAdd, stepSize);
                    }
                    continue;
                }

                // Stored rows exist for this name. The caller uses this result to decide whether
                // to rebuild the maxima from the table.
                doDeleteAdd = true;
                IMessdaten firstMsm = alleMesswerte[0];
                IMessdaten lastMsm = alleMesswerte[alleMesswerte.Count - 1];
                IMessdaten firstAddItem = addMessageItems[0];
                IMessdaten lastAddItem = addMessageItems[addMessageItems.Count - 1];

                // The new and stored time ranges do not overlap, so no row can match and all new
                // rows are inserted. Example: stored 01:00–05:00 and new 06:00–08:00.
                if ((firstMsm.Zeitpunkt < firstAddItem.Zeitpunkt && lastMsm.Zeitpunkt < firstAddItem.Zeitpunkt)
                        ||
                    (firstMsm.Zeitpunkt > lastAddItem.Zeitpunkt && lastMsm.Zeitpunkt > lastAddItem.Zeitpunkt))
                {
                    foreach (IMessdaten newItem in addMessageItems)
                    {
                        newItem.ExecuteDbCommand(insertCommand);
                        HandleImportEvent(ref importCount, ++stepDeleteAdd, stepSize);
                    }
                    continue;
                }
                // Blöcke werden gefüllt
                List<string> setFeldnamen = new List<string>();
                // Every named column not marked as ignored is written by the update, including the
                // key columns themselves.
                for (int i = 0; i < spalten.Length; i++)
                {
                    if (!string.IsNullOrEmpty(spalten[i]) && !spalten[i].Equals(Resources.Ignorieren))
                    {
                        setFeldnamen.Add(spalten[i]);
                    }
                }
                List<string> whereFeldnamen = new List<string>();
                // An update matches a stored row by its time together with its pipe or manhole
                // name.
                whereFeldnamen.Add("ZEITPUNKT");
                whereFeldnamen.Add(feldname);
                DbCommand updateCommand = updateDB.GetUpdateCommandFromKey(tabelleLfd, setFeldnamen.ToArray(), whereFeldnamen.ToArray());
                // Walks the stored rows forward alongside the sorted new rows without going back.
                // Example: stored 10:00, 10:05, 10:10 and new 10:05, 10:07. The 10:05 row updates
                // the stored row with that ID. For 10:07 the walk reaches 10:10, finds no match
                // and inserts.
                int j = 0;
                foreach (IMessdaten newItem in addMessageItems)
                {
                    DateTime zeit = alleMesswerte[j].Zeitpunkt;
                    // j stops at the last stored row, so new times after the last stored time
                    // compare against it and are inserted.
                    while (zeit < newItem.Zeitpunkt && j < alleMesswerte.Count - 1)
                    {
                        zeit = alleMesswerte[++j].Zeitpunkt;
                    }
                    if (zeit.Equals(newItem.Zeitpunkt))
                    {
                        newItem.Id = alleMesswerte[j].Id;
                        newItem.ExecuteDbCommand(updateCommand);
                        HandleImportEvent(ref importCount, ++stepDeleteAdd, stepSize);
                    }
                    else
                    {
                        newItem.ExecuteDbCommand(insertCommand);
                        HandleImportEvent(ref importCount, ++stepDeleteAdd, stepSize);
                    }
                }
            }
            return doDeleteAdd;
        }
        /// <summary>
        /// Counts calls and fires progress after every 101. Positions start at half of a doubled
        /// total, so the merge fills the second half of the bar. Example: 1000 items with 505 done
        /// reports 1505 of 2000.
        /// </summary>
        private void HandleImportEvent(ref int schritt, int anzahlItemsErledigt, int anzahlItems)
        {
            schritt++;
            if (schritt > 100)
            {
                FireImportEvent(anzahlItems + anzahlItemsErledigt, anzahlItems * 2);
                schritt = 0;
            }
        }
    }
}
