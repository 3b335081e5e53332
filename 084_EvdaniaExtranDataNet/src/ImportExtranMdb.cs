/*
 * Imports a sewer network from an Access database into the in-memory Evdania system over OLE DB.
 * ReadFile opens the connection, subscribes a validator handler and checks the file version. It
 * then reads one table after another, creating a data object per row or converting an existing
 * one. The order is load-bearing: streets come before the shafts and pipes that look them up by
 * name, tides before the outlets that take their tables from listeTideImport, shafts before the
 * storage shafts and outlets that convert them, and all elements before the groups that collect
 * them. Row problems go to extranSystem.Validator, and any Error or Fatal message sets HatFehler.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;

using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.IO;
using Evdania.IO.Logger;
using Evdania.ImportExport;
using Evdania.Gis.Base;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Importiert die Daten aus einer Extran MDB Datei in die Datenbank
    /// </summary>
    public class ImportExtranMdb : ImportMDB
    {
        /// <summary>
        /// Parameter für Hyperstruktur
        /// </summary>
        private HysParParametersatzDO hyspar = null;
        /// <summary>
        /// Parameter für Extran
        /// </summary>
        private ExtranParametersatzDO extpar = null;

        /// <summary>
        /// Liste aller importierten Zeitreihenwerte der Tiden
        /// </summary>
        private Dictionary<int, FullyObservableCollection<EvdaniaKeyValuePair<double, double>>> listeTideImport;

        #region Konstruktor

        /// <summary>
        /// Initalisiert die Klasse 
        /// </summary>
        /// <param name="dateiname">Dateiname der Access-Datenbank</param>
        /// <param name="exportOnly">true, wenn nur markierte Objekte exportiert werden sollen</param>
        /// <param name="system">ExtranSystem-Objekt</param>
        public ImportExtranMdb(string dateiname, bool exportOnly, EvdaniaSystem system)
            : base(dateiname, exportOnly, system)
        {
        }

        #endregion

        #region Abstrakten Methoden

        /// <summary>
        /// Liest die Datei in die Datenbank ein
        /// </summary>
        protected override void ReadFile()
        {
            // Progress counter. It is passed before it is incremented, so the twelve
            // FireImportEvent calls below report 0 through 11, each against the fixed second
            // argument 11.
            int aktuelleProzent = 0;
            // The Hyperstruktur parameter set is only loaded when terrain objects are to be
            // created. ReadHaltung uses hyspar only under the same flag, when it calls
            // FlaecheDO.CreateFromHaltung.
            if (gelaendeobjekteAnlegen)
            {
                hyspar = extranSystem.GetFirst<HysParParametersatzDO>();
            }
            // extpar stays null when the system holds no Extran parameter set. ReadHaltung then
            // falls back to fixed roughness defaults instead of the parameter set's
            // Rauigkeitsansatz.
            extpar = extranSystem.GetFirst<ExtranParametersatzDO>();

            // A fresh dictionary on every run, keyed by tide number. ReadTide fills it and
            // ReadAuslass later looks outlets' tide tables up in it, so ReadTide must run first.
            listeTideImport = new Dictionary<int, FullyObservableCollection<EvdaniaKeyValuePair<double, double>>>();

            // Every query below runs on connection, so Open has to come before CheckVersion and
            // the first reader.
            Open();

            // The handler is attached before any row is read, so every Error or Fatal message
            // raised during the import marks this importer as failed.
            extranSystem.Validator.ValidationFailed += ImportExtranNetzdatei_ValidationFailed;

            // CheckVersion throws for unsupported files. The exception leaves ReadFile before any
            // table has been read into the system.
            CheckVersion();

            // Streets are read first because ReadSchacht and ReadHaltung accept a street name only
            // if GetByName<StrasseDO> already finds it.
            ReadStrasse();
            FireImportEvent(aktuelleProzent++, 11);

            // Catchment areas and rain gauges share one progress step; neither depends on tables
            // read later.
            ReadTeileinzugsgebiet();
            ReadRegenschreiber();
            FireImportEvent(aktuelleProzent++, 11);

            // Tides must be complete before ReadAuslass, which resolves tide outlets through
            // listeTideImport.
            ReadTide();
            FireImportEvent(aktuelleProzent++, 11);

            // Shafts come before outlets and storage shafts, because those readers find an
            // existing SchachtDO by name and convert it.
            ReadSchacht();
            FireImportEvent(aktuelleProzent++, 11);

            // Outlets are read before storage shafts: ReadSpeicherschacht checks for an AuslassDO
            // when a name no longer resolves to a shaft, and reports that case as a warning rather
            // than an error.
            ReadAuslass();
            FireImportEvent(aktuelleProzent++, 11);

            ReadSpeicherschacht();
            FireImportEvent(aktuelleProzent++, 11);

            // Pipes follow all node readers, since they refer to their upper and lower nodes by
            // name.
            ReadHaltung();
            FireImportEvent(aktuelleProzent++, 11);

            ReadGrundseitenauslass();
            FireImportEvent(aktuelleProzent++, 11);

            // Pumps read heights from their control or upper shaft through SchachtObenRef and
            // SteuerschachtRef, so the nodes must already exist.
            ReadPumpe();
            FireImportEvent(aktuelleProzent++, 11);

            // Weirs may create extra outlets, and ReadSchieber turns some gates into weirs, so
            // both run after the node tables.
            ReadWehr();
            FireImportEvent(aktuelleProzent++, 11);

            ReadSchieber();
            FireImportEvent(aktuelleProzent++, 11);

            // Groups are read last because they look up pipes, nodes, weirs, outlets, pumps and
            // gates by name.
            ReadGruppe();
            FireImportEvent(aktuelleProzent++, 11);

            // All reading is done here; the remaining steps work only on the objects in
            // extranSystem.
            connection.Close();

            // Runs once over the complete network, after every node and connecting element has
            // been created.
            KnotenDO.BerechneScheitelhoehe(extranSystem);

            // Tabellen der Einzelpumpen anlegen
            PumpeDO.CreateTables(extranSystem);

            // Detaching the handler keeps later validation in the same system from changing this
            // importer's HatFehler.
            extranSystem.Validator.ValidationFailed -= ImportExtranNetzdatei_ValidationFailed;
        }

        #endregion

        #region Lesen der einzelnen Tabellen

        /// <summary>
        /// Prüft, ob die Version der Datei unterstützt wird. Falls nein, wird eine Exception geworfen.
        /// </summary>
        private void CheckVersion()
        {
            // Becomes true only for a version string whose first part parses to 6 and whose second
            // part parses to at least 6.
            bool ext6 = false;

            int versionInt;

            // Looks for the single KNVersionNeu row in the Variable table; column 1 holds the
            // version text.
            OleDbDataReader reader = new OleDbCommand("select Name, Wert from Variable where Name=\"KNVersionNeu\"", connection).ExecuteReader();
            string version = null;
            if (reader.Read())
            {
                // A KNVersionNeu row with a null value leaves version null and ext6 false, and the
                // final check accepts that case.
                if (!reader.IsDBNull(1))
                {
                    version = reader.GetString(1);
                    try
                    {
                        // Worked examples: "6.7.1" splits into 6 and 7, so ext6 is true. "6.5"
                        // fails the minor test and later throws with the version text. "7.0" fails
                        // the major test. "a.b" fails TryParse and also throws later. "6" has no
                        // second part, so the index access throws and the catch reports it as
                        // unsupported.
                        string[] versionSplit = version.Split('.');

                        if (int.TryParse(versionSplit[0], out versionInt) && versionInt == 6 &&
                            int.TryParse(versionSplit[1], out versionInt) && versionInt >= 6)
                        {
                            ext6 = true;
                        }
                    }
                    catch (Exception)
                    {
                        // The reader is closed before the exception leaves the method, so the open
                        // reader does not block the connection.
                        reader.Close();
                        throw new Exception(Resources.MdbVersionWirdNichtUnterstuetzt);
                    }
                }
            }
            else
            {
                // Without a KNVersionNeu row the file is probed instead: if Haltung has no
                // ISYRegSpenHfgk_erf column the query fails and the file is rejected. If the probe
                // succeeds, version stays null and the file is accepted.
                try
                {
                    reader = new OleDbCommand("SELECT Name, ISYRegSpenHfgk_erf FROM Haltung ", connection).ExecuteReader();
                }
                catch
                {
                    reader.Close();
                    throw new Exception(Resources.MdbVersionWirdNichtUnterstuetzt);
                }
            }
            reader.Close();

            // Only a version string that was found but did not qualify reaches this throw; the
            // message appends that string, e.g. "(Version 6.5).".
            if (!ext6 && version != null)
            {
                throw new Exception(Resources.MdbVersionWirdNichtUnterstuetzt + " (Version " + version + ").");
            }
        }

        /// <summary>
        /// Lest die Variablen aus der Datenbank
        /// </summary>
        private void ReadVariable()
        {
            // Walks every row of the Variable table. Only the row named Netzname has an effect:
            // its value is written into Inhalt of the VariablenDO named Kommentar.
            OleDbDataReader reader = new OleDbCommand("select Name, Wert from Variable", connection).ExecuteReader();
            while (reader.Read())
            {
                string name = reader.GetString(0);
                string wert = null;
                // Rows with a null value are skipped, including a Netzname row without content.
                if (!reader.IsDBNull(1))
                {
                    wert = reader.GetString(1);
                    if (name == "Netzname")
                    {
                        extranSystem.GetByName<VariablenDO>("Kommentar", true).Inhalt = wert;
                    }
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Strassen aus der Datenbank
        /// </summary>
        private void ReadStrasse()
        {
            // The same filter pattern appears in most readers: with m_ExportOnly set, the boolean
            // column Exportmarkierung is used directly as the WHERE condition, so only marked rows
            // are imported.
            string sql = "select Name, Kuerzel, Id from Straße";
            if (m_ExportOnly)
            {
                sql += " WHERE Exportmarkierung";
            }

            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            while (reader.Read())
            {
                // The entity is created before the name is checked, so every row yields a street,
                // even one without a name.
                StrasseDO strasse = extranSystem.CreateEntity<StrasseDO>();

                // A null name is stored as an empty string and recorded as an Error naming the
                // abbreviation, or an empty text if there is none.
                string name = string.Empty;
                bool validateName = true;
                if (!reader.IsDBNull(0))
                {
                    name = reader.GetString(0);
                }
                else
                {
                    validateName = false;
                }
                if (!reader.IsDBNull(1))
                {
                    strasse.Kuerzel = reader.GetString(1);
                }
                strasse.Name = name;

                if (!validateName)
                {
                    extranSystem.Validator.AddErrorMessage(ValidationType.Error, strasse, "Strasse", string.Format(Resources.StrassenNameFehlt, string.IsNullOrEmpty(strasse.Kuerzel) ? "" : strasse.Kuerzel));
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Tiden aus der Datenbank
        /// </summary>
        private void ReadTide()
        {
            // Column layout: 0 Nummer, 1 calculation method, 2 tide period, 3 Nitide count, 4 to
            // 10 the seven coefficients. Pair n (1 to 48) sits at columns 11+2(n-1) for time and
            // 12+2(n-1) for level, so pair 48 occupies 105 and 106 and Zeit is column 107.
            string sql = "select Nummer, Koeffizientenberechnung, Tidenperiode, Nitide, " +
                        "[Tidenkoeffizient 0], [Tidenkoeffizient 1], [Tidenkoeffizient 2], " +
                        "[Tidenkoeffizient 3], [Tidenkoeffizient 4], [Tidenkoeffizient 5], [Tidenkoeffizient 6]  , " +
                        "[Zeit 1],  [Wasserstand 1],  [Zeit 2],  [Wasserstand 2],  [Zeit 3],  [Wasserstand 3],  " +
                        "[Zeit 4],  [Wasserstand 4], [Zeit 5],  [Wasserstand 5],  [Zeit 6],  [Wasserstand 6],  " +
                        "[Zeit 7],  [Wasserstand 7],  [Zeit 8],  [Wasserstand 8], [Zeit 9],  [Wasserstand 9],  " +
                        "[Zeit 10], [Wasserstand 10], [Zeit 11], [Wasserstand 11], [Zeit 12], [Wasserstand 12], " +
                        "[Zeit 13], [Wasserstand 13], [Zeit 14], [Wasserstand 14], [Zeit 15], [Wasserstand 15], " +
                        "[Zeit 16], [Wasserstand 16], [Zeit 17], [Wasserstand 17], [Zeit 18], [Wasserstand 18], " +
                        "[Zeit 19], [Wasserstand 19], [Zeit 20], [Wasserstand 20], [Zeit 21], [Wasserstand 21], " +
                        "[Zeit 22], [Wasserstand 22], [Zeit 23], [Wasserstand 23], [Zeit 24], [Wasserstand 24], " +
                        "[Zeit 25], [Wasserstand 25], [Zeit 26], [Wasserstand 26], [Zeit 27], [Wasserstand 27], " +
                        "[Zeit 28], [Wasserstand 28], [Zeit 29], [Wasserstand 29], [Zeit 30], [Wasserstand 30], " +
                        "[Zeit 31], [Wasserstand 31], [Zeit 32], [Wasserstand 32], [Zeit 33], [Wasserstand 33], " +
                        "[Zeit 34], [Wasserstand 34], [Zeit 35], [Wasserstand 35], [Zeit 36], [Wasserstand 36], " +
                        "[Zeit 37], [Wasserstand 37], [Zeit 38], [Wasserstand 38], [Zeit 39], [Wasserstand 39], " +
                        "[Zeit 40], [Wasserstand 40], [Zeit 41], [Wasserstand 41], [Zeit 42], [Wasserstand 42], " +
                        "[Zeit 43], [Wasserstand 43], [Zeit 44], [Wasserstand 44], [Zeit 45], [Wasserstand 45], " +
                        "[Zeit 46], [Wasserstand 46], [Zeit 47], [Wasserstand 47], [Zeit 48], [Wasserstand 48], " +
                        "Zeit from Tide";

            // Export filter as in ReadStrasse.
            if (m_ExportOnly)
            {
                sql += " WHERE Exportmarkierung";
            }

            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            while (reader.Read())
            {
                // Nummer becomes the dictionary key that ReadAuslass later matches against an
                // outlet's Außenwasserstandskennziffer. A duplicate Nummer makes Dictionary.Add
                // throw.
                int id = reader.GetInt32(0);
                FullyObservableCollection<EvdaniaKeyValuePair<double, double>> tideImport = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                // The empty collection is registered first and filled in place by the branches
                // below.
                listeTideImport.Add(id, tideImport);

                EvdaniaTidenkoeffizientenberechnungType berechnungsmethode = (EvdaniaTidenkoeffizientenberechnungType)reader.GetByte(1);
                // Note the inversion: manuell is false only for AusgewoehlteZeitpunkte, and that
                // is the one method that computes points from the coefficients; every other method
                // reads stored time and level pairs.
                bool manuell = (berechnungsmethode != EvdaniaTidenkoeffizientenberechnungType.AusgewoehlteZeitpunkte);
                double tidenperiode = reader.GetDouble(2);

                // Number of stored pairs to read. Stuendlich reads the first 4 pairs,
                // AlleZeitpunkte reads as many as Nitide says, and any other method keeps 0 and
                // reads none.
                int anzahlZeitwerte = 0;
                if (berechnungsmethode == EvdaniaTidenkoeffizientenberechnungType.Stuendlich)
                {
                    anzahlZeitwerte = 4;
                }
                else if (berechnungsmethode == EvdaniaTidenkoeffizientenberechnungType.AlleZeitpunkte)
                {
                    anzahlZeitwerte = reader.GetInt16(3);
                }
                if (manuell == false)
                {
                    // Berechnung der 48 Zeitwerte aus den 7 Tidenkoeffizienten
                    double difTide = tidenperiode / 48;
                    // Time runs from 0 in 48 equal steps of period/48. For example, a period of 12
                    // gives steps of 0.25 and times 0, 0.25, up to 11.75, so the period end itself
                    // is not sampled.
                    double t = 0;
                    double[] a = new double[7];
                    for (int i = 0; i < 7; i++)
                    {
                        // The seven coefficients are read from columns 4 to 10 in order, a[0] to
                        // a[6].
                        a[i] = reader.GetDouble(4 + i);
                    }

                    // The sine and cosine arguments use the angular frequency 2π divided by the
                    // tide period.
                    double omega = 2 * Math.PI / tidenperiode;
                    // Each sample is a constant plus the first three sine and cosine harmonics. At
                    // t = 0 every sine is 0 and every cosine is 1, so the first value is
                    // a[0]+a[4]+a[5]+a[6]. With only a[0] set, all 48 values equal a[0].
                    for (int i = 0; i < 48; i++)
                    {
                        double wert = a[0] +
                                        a[1] * Math.Sin(omega * t) +
                                        a[2] * Math.Sin(2 * omega * t) +
                                        a[3] * Math.Sin(3 * omega * t) +
                                        a[4] * Math.Cos(omega * t) +
                                        a[5] * Math.Cos(2 * omega * t) +
                                        a[6] * Math.Cos(3 * omega * t);
                        tideImport.Add(new EvdaniaKeyValuePair<double, double>(t, wert));
                        t += difTide;
                    }
                }
                else
                {
                    // anzahl is the index of the last pair to read. With 0 pairs it is -1, and the
                    // guard below then adds nothing.
                    int anzahl = anzahlZeitwerte - 1;
                    // With all 48 pairs, trailing unused pairs are trimmed by scanning backward
                    // for the last pair whose time and level both exceed 0.00001 in magnitude. For
                    // example, with pairs 1 to 10 filled and 11 to 48 zero, the scan stops at
                    // index 9 and 10 pairs are read. If no pair qualifies, anzahl ends at -1.
                    if (anzahlZeitwerte == 48)
                    {
                        anzahl = anzahlZeitwerte - 1;
                        for (; anzahl >= 0; anzahl--)
                        {
                            double zeit = reader.GetDouble(11 + (2 * anzahl));
                            double wasserstand = reader.GetDouble(12 + (2 * anzahl));
                            if (Math.Abs(zeit) > 0.00001 && Math.Abs(wasserstand) > 0.00001)
                            {
                                break;
                            }
                        }
                    }
                    // Pairs are read from index 0 up to anzahl in file order. Zero pairs before
                    // the last non-zero pair are kept, not skipped.
                    if (anzahl >= 0)
                    {
                        for (int i = 0; i < anzahl + 1; i++)
                        {
                            double zeit = reader.GetDouble(11 + (2 * i));
                            double wasserstand = reader.GetDouble(12 + (2 * i));
                            tideImport.Add(new EvdaniaKeyValuePair<double, double>(zeit, wasserstand));
                        }
                    }
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Schächte aus der Datenbank
        /// </summary>
        private void ReadSchacht()
        {
            // Column layout: 0 name, 1 and 2 coordinates, 3 ground, 4 cover, 5 bottom height, 6
            // street name from the LEFT JOIN, 7 planning status, 8 remark, 9 sewer type code, 10
            // pressure-tight cover, 11 Zeit. Then 12 ISYOrtSchadensPot, 13 and 14 the two
            // frequencies, 15 permitted overflow volume, and 24 shaft diameter.
            string sql = "select Schacht.Name, x, y, Geländehöhe, Deckelhöhe, Sohlhöhe, Straße.Name, Planungsstatus, Bemerkung, Kanalart, [Druckdichter Deckel], Schacht.Zeit" +
            ", ISYOrtSchadensPot, Ueberstauhaeufigkeit_zul, ISYUfHfgkt_erf,  Ueberstauvolumen_max_zul, Ueberstauvolumen_max, Ueberstauvolumen_mittl" +
            ", Ueberstaudauer_mittl, Ueberstau_Anzahl, Einstau_Anzahl, Einstauhaeufigkeit, Einstaudauer_mittl, ISYHydZklassLzUs_auto, Schachtdurchmesser" +
            " from Schacht LEFT JOIN Straße ON Schacht.Straße = Straße.Id";

            // The filter names Schacht explicitly because the joined Straße table has columns of
            // the same names.
            if (m_ExportOnly)
            {
                sql += " WHERE Schacht.Exportmarkierung";
            }

            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            while (reader.Read())
            {
                SchachtDO schacht = extranSystem.CreateEntity<SchachtDO>();
                // The name is read without a null check, so every shaft row is expected to carry
                // one; the other columns are optional.
                schacht.Name = reader.GetString(0);

                if (!reader.IsDBNull(1))
                {
                    schacht.XKoordinate = reader.GetDouble(1);
                }
                if (!reader.IsDBNull(2))
                {
                    schacht.YKoordinate = reader.GetDouble(2);
                }
                if (!reader.IsDBNull(3))
                {
                    schacht.Gelaendehoehe = reader.GetDouble(3);
                }
                if (!reader.IsDBNull(4))
                {
                    schacht.Deckelhoehe = reader.GetDouble(4);
                }
                if (!reader.IsDBNull(5))
                {
                    schacht.Sohlhoehe = reader.GetDouble(5);
                }
                // The LEFT JOIN yields null when no street matches. An empty name is ignored, and
                // a name not found among the imported streets only warns and leaves Strasse unset.
                if (!reader.IsDBNull(6))
                {
                    string strasse = reader.GetString(6);
                    if (strasse.Length > 0)
                    {
                        if (extranSystem.GetByName<StrasseDO>(strasse.ToString()) == null)
                        {
                            extranSystem.Validator.AddErrorMessage(ValidationType.Warning, schacht, "Strasse", string.Format(Resources.StrasseNichtGefunden, strasse));
                        }
                        else
                        {
                            schacht.Strasse = strasse;
                        }
                    }
                }
                if (!reader.IsDBNull(7))
                {
                    // The stored byte is cast directly to EPlanungsstatus, with no range check.
                    schacht.Planungsstatus = (EPlanungsstatus)reader.GetByte(7);
                }
                if (!reader.IsDBNull(8))
                {
                    schacht.Kommentar = reader.GetString(8);
                }
                if (!reader.IsDBNull(9))
                {
                    // The codes map by their middle letter: M to Mischwasser, R to Regenwasser, S
                    // to Schmutzwasser, each with a D or K prefix and an optional E suffix. Any
                    // other code, including SO, leaves the shaft's Kanalart unchanged.
                    string kanalart = reader.GetString(9);
                    if (kanalart == "DM" || kanalart == "KM" || kanalart == "KME")
                    {
                        schacht.Kanalart = EKanalart.Mischwasser;
                    }
                    else if (kanalart == "DR" || kanalart == "KR" || kanalart == "KRE")
                    {
                        schacht.Kanalart = EKanalart.Regenwasser;
                    }
                    else if (kanalart == "DS" || kanalart == "KS" || kanalart == "KSE")
                    {
                        schacht.Kanalart = EKanalart.Schmutzwasser;
                    }
                }
                if (!reader.IsDBNull(10))
                {
                    schacht.DruckdichterDeckel = reader.GetBoolean(10);
                }
                if (!reader.IsDBNull(11))
                {
                    schacht.LastModified = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 11);
                }
                if (!reader.IsDBNull(12))
                {
                    // ISYOrtSchadensPot is taken as the integer value of EBebauungsklasse.
                    schacht.SchachtLangzeitExt_Bebauungsklasse = (EBebauungsklasse)reader.GetInt32(12);
                }
                // Both frequency columns are passed as nullable values. When
                // RisikoklasseBasedOnHaeufigkt returns null, the shaft keeps no risk class name.
                RisikoklasseDO risikoklasse = RisikoklasseDO.RisikoklasseBasedOnHaeufigkt(extranSystem,
                    reader.IsDBNull(13) ? null : reader.GetDouble(13),
                    reader.IsDBNull(14) ? null : reader.GetDouble(14));
                if (risikoklasse != null)
                {
                    schacht.SchachtLangzeitExt_Risikoklasse = risikoklasse.Name;
                }
                if (!reader.IsDBNull(15))
                {
                    schacht.SchachtLangzeitExt_ZulUeberstauvolumen = reader.GetDouble(15);
                }

                if (!reader.IsDBNull(24))
                {
                    double durchmesser = reader.GetDouble(24);
                    // The diameter is truncated toward zero by the int cast; for example, 1000.9
                    // becomes 1000.
                    schacht.Durchmesser = (int)(durchmesser);
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Teileinzugggebiete aus der Datenbank
        /// </summary>
        private void ReadTeileinzugsgebiet()
        {
            // Columns: 0 name, 1 population density, 2 water use, 3 hourly mean, 4 infiltration
            // surcharge, 5 Zeit.
            string sql = "select Name, Einwohnerdichte, Wasserverbrauch, Stundenmittel, Fremdwasserzuschlag, Zeit from Teileinzugsgebiet";
            if (m_ExportOnly)
            {
                sql += " WHERE Exportmarkierung";
            }
            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            while (reader.Read())
            {
                TeileinzugsgebietDO teileinzugsgebiet = extranSystem.CreateEntity<TeileinzugsgebietDO>();
                // The name is read without a null check; the four numeric values stay unset when
                // null.
                teileinzugsgebiet.Name = reader.GetString(0);
                if (!reader.IsDBNull(1))
                {
                    teileinzugsgebiet.Einwohnerdichte = reader.GetDouble(1);
                }
                if (!reader.IsDBNull(2))
                {
                    teileinzugsgebiet.Wasserverbrauch = reader.GetDouble(2);
                }
                if (!reader.IsDBNull(3))
                {
                    teileinzugsgebiet.Stundenmittel = reader.GetDouble(3);
                }
                if (!reader.IsDBNull(4))
                {
                    // Column Fremdwasserzuschlag is stored in the property Fremdwasseranteil.
                    teileinzugsgebiet.Fremdwasseranteil = reader.GetDouble(4);
                }
                teileinzugsgebiet.LastModified = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 5);
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Regenschreiber aus der Datenbank
        /// </summary>
        private void ReadRegenschreiber()
        {
            // Unlike the other tables, no export filter is applied here, so every rain gauge row
            // is imported.
            OleDbDataReader reader = new OleDbCommand("select Name, Beschreibung, X, Y, Z,Zeit from Regenschreiber", connection).ExecuteReader();
            while (reader.Read())
            {
                // Trimmed so that surrounding blanks affect neither the object name nor the
                // numeric parse below.
                string name = reader.GetString(0).Trim();
                RegenschreiberDO regenschreiber = extranSystem.GetByName<RegenschreiberDO>(name, true);
                if (!reader.IsDBNull(1))
                {
                    regenschreiber.Kommentar = reader.GetString(1);
                }
                if (!reader.IsDBNull(2))
                {
                    regenschreiber.XKoordinate = reader.GetDouble(2);
                }
                if (!reader.IsDBNull(3))
                {
                    regenschreiber.YKoordinate = reader.GetDouble(3);
                }
                if (!reader.IsDBNull(4))
                {
                    regenschreiber.ZKoordinate = reader.GetDouble(4);
                }
                try
                {
                    // The gauge number is the name read as a short. For example, "12" gives 12,
                    // while "R1" or "40000" makes short.Parse throw, which records an Error and
                    // leaves Nummer as it was.
                    regenschreiber.Nummer = short.Parse(name);
                }
                catch
                {
                    extranSystem.Validator.AddErrorMessage(ValidationType.Error, regenschreiber, "Name", string.Format(Resources.RegenschreiberNameNotNum, name));
                }
                regenschreiber.LastModified = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 5);
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die Verlustwerte des Individualkonzepts einer Haltung
        /// </summary>
        private void ReadIndividualkonzeptWerte(RohrDO rohr, OleDbDataReader reader)
        {
            // Reads the 19 loss columns that ReadHaltung's SELECT places directly after
            // Haltung_Verlust.Name, by position relative to that column. Adding, removing or
            // reordering a column in that SELECT shifts every value read here.
            try
            {
                // Any exception in this method, for example from the name lookup or a type
                // mismatch in one column, is only logged. Loss values already assigned stay set,
                // later ones stay unset, and the pipe import carries on.
                int ordinal = reader.GetOrdinal("Haltung_Verlust.Name");

                // A null Name means the LEFT JOIN found no Haltung_Verlust row for this pipe, so
                // none of the loss values are touched.
                if (!reader.IsDBNull(ordinal))
                {
                    int i = 1;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.Individualkonzept = reader.GetBoolean(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_FaktorVoll = reader.GetDouble(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        // Column Einzelrohr is stored as the single pipe length.
                        rohr.HaltungVerlustExt_EinzelrohrLaenge = reader.GetDouble(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_EinzelrohrAnzahl = reader.GetInt32(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_VerlBeiwEinzelrohr = reader.GetDouble(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_RohrverbAnzahl = reader.GetInt32(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_VerlBeiwertRohrverb = reader.GetDouble(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_HausAnschlDurchmesser = reader.GetInt32(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_HausAnschlAnzahl = reader.GetInt32(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_VerlBeiwertHausAnschl = reader.GetDouble(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_StrassenEinlDurchmesser = reader.GetInt32(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_StrassenEinlAnzahl = reader.GetInt32(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_VerlBeiWertStrEinlauf = reader.GetDouble(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_RauheitRohr = reader.GetDouble(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_VerlBeiwertRohr = reader.GetDouble(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_Regelschacht = reader.GetBoolean(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_WinkelSchacht = reader.GetDouble(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_VerlBeiwertSchacht = reader.GetDouble(ordinal + i);
                    }

                    i++;
                    if (!reader.IsDBNull(ordinal + i))
                    {
                        rohr.HaltungVerlustExt_SummeRaubeiwert = reader.GetDouble(ordinal + i);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log.Message(e.Message);
            }
        }

        /// <summary>
        /// Liest die einzelnen Haltungen aus der Datenbank
        /// </summary>
        private void ReadHaltung()
        {
            // Positions 0 to 39 are read by index: 0 to 2 name and nodes, 3 to 11 geometry and
            // areas, 12 to 21 surface parameters, 22 Tezg, 23 dry weather inflow, 24 to 30
            // trapezoid and second-profile values, 31 street, 32 status, 33 remark, 34 type code,
            // 35 Zeit, 38 and 39 long-term values. 40 is Haltung_Verlust.Name with its 19 loss
            // columns after it, so Einheit Rauhigkeit is 60, HaltungsGrenze.Handle 61 and
            // Rohrwerkstoff 62.
            string sql = "SELECT Haltung.Name, [Schacht oben], [Schacht unten], [Sohle oben], [Sohle unten]," +
                         " Länge, Profiltyp, Rauhigkeitsbeiwert, Profilhöhe, Profilbreite, Querschnittsfläche, FlaecheGesamt, FlaecheUndurchlaessig," +
                         " Csenkrecht, Cwaagerecht, Regenschreiber, Haltung.Neigungsklasse, AlphaUndurchlaessig, AlphaDurchlaessig," +
                         " MuldenverlustUndurchlaessig, MuldenverlustDurchlaessig, Rueckhalteparameter, Tezg, [SW Zufluß], [Trapez rechts], [Trapez links]," +
                         " [Rauhigkeitsbeiwert 2], [Profilhöhe 2], [Profilbreite 2], [Trapez rechts 2], [Trapez links 2]," +
                         " Straße.Name AS Straße, Planungsstatus, Bemerkung, Kanalart, Haltung.Zeit, [Hydraulische Haltungsklasse]," +
                         " Bewertung, ISYRegSpenHfgk_erf, ISYOrtSchadensPot" +
                         ", Haltung_Verlust.Name, Individualkonzept, Haltung_Verlust.FaktorVoll, Haltung_Verlust.Einzelrohr, Haltung_Verlust.EinzelrohrAnzahl" +
                         ", Haltung_Verlust.VerlBeiwEinzelrohr, Haltung_Verlust.RohrverbAnzahl, Haltung_Verlust.VerlBeiwertRohrverb, Haltung_Verlust.HausAnschlDurchmesser" +
                         ", Haltung_Verlust.HausAnschlAnzahl, Haltung_Verlust.VerlBeiwertHausAnschl, Haltung_Verlust.StrassenEinlDurchmesser, Haltung_Verlust.StrassenEinlAnzahl" +
                         ", Haltung_Verlust.VerlBeiWertStrEinlauf, Haltung_Verlust.RauheitRohr, Haltung_Verlust.VerlBeiwertRohr, Haltung_Verlust.Regelschacht" +
                         ", Haltung_Verlust.WinkelSchacht, Haltung_Verlust.VerlBeiwertSchacht, Haltung_Verlust.SummeRaubeiwert, Haltung.[Einheit Rauhigkeit], " +
                         "HaltungsGrenze.Handle, Haltung.Rohrwerkstoff " +
                         "FROM ((Haltung LEFT JOIN Straße ON Haltung.Straße = Straße.Id) LEFT JOIN Haltung_Verlust " +
                         "ON Haltung.Name = Haltung_Verlust.Name) LEFT JOIN HaltungsGrenze ON Haltung.Name = HaltungsGrenze.Haltung";

            // Qualified with Haltung because the joined tables also carry an
            // Exportmarkierung-style layout.
            if (m_ExportOnly)
            {
                sql += " WHERE Haltung.Exportmarkierung";
            }

            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            // These two ordinals are resolved by name once, before the first row, and reused for
            // every row.
            int rauigkeit = reader.GetOrdinal("Einheit Rauhigkeit");
            int rohrwerkstoff = reader.GetOrdinal("Rohrwerkstoff");
            while (reader.Read())
            {
                RohrDO rohr = extranSystem.CreateEntity<RohrDO>();

                // Name and both node names are read without null checks. The node names lose
                // trailing blanks so that they match shaft names read elsewhere.
                rohr.Name = reader.GetString(0);
                rohr.SchachtOben = reader.GetString(1).TrimEnd();
                rohr.SchachtUnten = reader.GetString(2).TrimEnd();

                // The loss values come from their own column block and do not depend on anything
                // assigned below.
                ReadIndividualkonzeptWerte(rohr, reader);

                if (!reader.IsDBNull(3))
                {
                    rohr.SohlhoeheOben = reader.GetDouble(3);
                }
                if (!reader.IsDBNull(4))
                {
                    rohr.SohlhoeheUnten = reader.GetDouble(4);
                }
                if (!reader.IsDBNull(5))
                {
                    rohr.Laenge = reader.GetDouble(5);
                }
                if (!reader.IsDBNull(6))
                {
                    // The raw profile code is cast to EProfiltyp; codes of 100 and above are
                    // rewritten a few lines further on.
                    rohr.Profiltyp = (EProfiltyp)reader.GetInt16(6);
                }
                if (!reader.IsDBNull(7))
                {
                    rohr.Rauigkeitsbeiwert = reader.GetDouble(7);
                }
                // The raw code is kept as an int before Profiltyp may be replaced by Sonderprofil.
                int profiltyp = (int)rohr.Profiltyp;
                // Roughness approach in three steps. A stored unit byte gives true only for 1.
                // Without it, the parameter set's Manning_Strickler choice is used. Without a
                // parameter set, the value is true.
                if (!reader.IsDBNull(rauigkeit))
                {
                    rohr.Rauigkeitsansatz = reader.GetByte(rauigkeit) == 1;
                }
                else if (extpar != null)
                {
                    rohr.Rauigkeitsansatz = extpar.Rauigkeitsansatz == EKBWert.Manning_Strickler;
                }
                else
                {
                    rohr.Rauigkeitsansatz = true;
                }
                if (!reader.IsDBNull(8))
                {
                    // Integer profile height divided by 1000.0, for example 800 becomes 0.8.
                    rohr.Geometrie1 = reader.GetInt32(8) / 1000.0;
                }
                if (!reader.IsDBNull(9))
                {
                    // The width goes into both Geometrie2 and TemporProfilWidth in one assignment.
                    rohr.Geometrie2 = rohr.TemporProfilWidth = reader.GetInt32(9) / 1000.0;
                }
                // A code of 100 or more, other than Trapez or Doppeltrapez, becomes a Sonderprofil
                // named by the code. For example, 105 gives Sonderprofilbezeichnung "105".
                if (profiltyp >= 100 && rohr.Profiltyp != EProfiltyp.Trapez && rohr.Profiltyp != EProfiltyp.Doppeltrapez)
                {
                    rohr.Sonderprofilbezeichnung = profiltyp.ToString();
                    rohr.Profiltyp = EProfiltyp.Sonderprofil;
                }
                if (!reader.IsDBNull(11))
                {
                    // Divided by 10000, for example 25000 becomes 2.5. The impervious area in
                    // column 12 uses the same divisor further down.
                    rohr.Gesamtflaeche = reader.GetDouble(11) / 10000.0;
                }
                // A Tezg value of only blanks counts as empty and leaves Teileinzugsgebiet unset.
                if (!reader.IsDBNull(22))
                {
                    string tgg = reader.GetString(22);
                    if (tgg.Trim().Length > 0)
                    {
                        rohr.Teileinzugsgebiet = tgg;
                    }
                }
                if (!reader.IsDBNull(23))
                {
                    // Divided by 1000, for example 5 becomes 0.005.
                    rohr.KonstanterZufluss = reader.GetDouble(23) / 1000;
                }
                if (!reader.IsDBNull(31))
                {
                    string strasse = reader.GetString(31);
                    if (strasse.Length > 0)
                    {
                        // Unlike ReadSchacht, the name is taken from the found street object
                        // rather than from the raw column text.
                        StrasseDO str = extranSystem.GetByName<StrasseDO>(strasse);
                        if (str == null)
                        {
                            extranSystem.Validator.AddErrorMessage(ValidationType.Warning, rohr, "Strasse", string.Format(Resources.StrasseNichtGefunden, strasse));
                        }
                        else
                        {
                            rohr.Strasse = str.Name;
                        }
                    }
                }
                if (!reader.IsDBNull(32))
                {
                    rohr.Planungsstatus = (EPlanungsstatus)reader.GetByte(32);
                }
                // Any pipe shorter than 0.015 in height is set out of operation, overriding the
                // status just read from column 32.
                if (rohr.Geometrie1 < 0.015)
                {
                    // Rohrhöhe kleiner 15mm
                    rohr.Planungsstatus = EPlanungsstatus.AusserBetrieb;
                }
                if (!reader.IsDBNull(33))
                {
                    rohr.Kommentar = reader.GetString(33);
                }
                if (!reader.IsDBNull(34))
                {
                    // Same code mapping as for shafts, plus SO, which is accepted as Mischwasser
                    // with a warning. Other codes leave Kanalart unchanged.
                    string kanalart = reader.GetString(34);
                    if (kanalart == "DM" || kanalart == "KM" || kanalart == "KME")
                    {
                        rohr.Kanalart = EKanalart.Mischwasser;
                    }
                    else if (kanalart == "DR" || kanalart == "KR" || kanalart == "KRE")
                    {
                        rohr.Kanalart = EKanalart.Regenwasser;
                    }
                    else if (kanalart == "DS" || kanalart == "KS" || kanalart == "KSE")
                    {
                        rohr.Kanalart = EKanalart.Schmutzwasser;
                    }
                    else if (kanalart == "SO")
                    {
                        rohr.Kanalart = EKanalart.Mischwasser;
                        extranSystem.Validator.AddErrorMessage(ValidationType.Warning, rohr, "Kanalart", Resources.KanalartSO);
                    }

                    // The pipe material is only read inside this block, so a pipe with a null
                    // Kanalart keeps its default material.
                    if (!reader.IsDBNull(rohrwerkstoff))
                    {
                        string rohrwerkstt = reader.GetString(rohrwerkstoff);
                        // Bei hergeleiteten Haltungen ist hier ein "--" , also:
                        if (rohrwerkstt.Contains("--"))
                        {
                            rohr.Materialart = EMaterialart.KST;
                        }
                        else
                        {
                            rohr.Materialart = Mdb6Helper.GetKanalart(rohrwerkstt);
                        }

                    }
                    // The flow regime comes from the same code. A D prefix means pressure flow,
                    // for example "DM" or "DME". Otherwise an E suffix warns and uses free surface
                    // flow, for example "KME". Every other code, SO included, gives free surface
                    // flow.
                    if (kanalart.StartsWith("D"))
                    {
                        rohr.Abflussart = EAbflussart.Druckabfluss;
                    }
                    else if (kanalart.EndsWith("E"))
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Warning, rohr, "Kanalart", Resources.KanalartE);
                        rohr.Abflussart = EAbflussart.Freispiegelabfluss;
                    }
                    else
                    {
                        rohr.Abflussart = EAbflussart.Freispiegelabfluss;
                    }
                }
                if (!reader.IsDBNull(35))
                {
                    rohr.LastModified = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 35);
                }
                // For both trapezoid kinds, Trapez links (column 25) becomes Geometrie3 and Trapez
                // rechts (column 24) becomes Geometrie4.
                if (rohr.Profiltyp == EProfiltyp.Trapez || rohr.Profiltyp == EProfiltyp.Doppeltrapez)
                {
                    if (!reader.IsDBNull(25))
                    {
                        rohr.Geometrie3 = reader.GetDouble(25);
                    }
                    if (!reader.IsDBNull(24))
                    {
                        rohr.Geometrie4 = reader.GetDouble(24);
                    }
                }

                // The second profile of a double trapezoid is read from columns 26 to 30.
                // Profilhöhe 2 and Profilbreite 2 are integers divided by 1000; Trapez rechts 2
                // goes to schalenbreiteHaltung and Trapez links 2 to trapezUntenKreis.
                if (rohr.Profiltyp == EProfiltyp.Doppeltrapez)
                {
                    double rauigkeitsbeiwert = 0.0;
                    double breiteObenKreis = 0.0;
                    double trapezObenKreis = 0.0;
                    double trapezUntenKreis = 0.0;
                    double schalenbreiteHaltung = 0.0;

                    if (!reader.IsDBNull(26))
                    {
                        rauigkeitsbeiwert = reader.GetDouble(26);
                    }
                    if (!reader.IsDBNull(27))
                    {
                        breiteObenKreis = reader.GetInt32(27) / 1000.0;
                    }
                    if (!reader.IsDBNull(28))
                    {
                        trapezObenKreis = reader.GetInt32(28) / 1000.0;
                    }
                    if (!reader.IsDBNull(30))
                    {
                        trapezUntenKreis = reader.GetDouble(30);
                    }
                    if (!reader.IsDBNull(29))
                    {
                        schalenbreiteHaltung = reader.GetDouble(29);
                    }

                    // A missing or zero second roughness falls back to 0.04 under
                    // Manning_Strickler and to 100.0 otherwise. A stored value is inverted, for
                    // example 50 becomes 0.02, before it goes to DoppeltrapezBerechnen.
                    if (rauigkeitsbeiwert == 0.0)
                    {
                        if (extpar != null && extpar.Rauigkeitsansatz == EKBWert.Manning_Strickler)
                        {
                            rauigkeitsbeiwert = 0.04;
                        }
                        else
                        {
                            rauigkeitsbeiwert = 100.0;
                        }
                    }
                    else
                    {
                        rauigkeitsbeiwert = 1 / rauigkeitsbeiwert;
                    }

                    // The computation needs every second-profile value gathered above, so it runs
                    // only after all five have been read.
                    rohr.DoppeltrapezBerechnen(extranSystem, rauigkeitsbeiwert, breiteObenKreis, trapezObenKreis, trapezUntenKreis, schalenbreiteHaltung);

                    // Setze Profilbreite/Höhe auf verschobene Werte
                    rohr.SetProfilbreite();
                }

                // Regenspende frequency from ISYRegSpenHfgk_erf, the same column CheckVersion
                // probes for.
                if (!reader.IsDBNull(38))
                {
                    rohr.HaltungLangzeitExt_RegenspendeHaeufigkeit = reader.GetDouble(38);
                }
                if (!reader.IsDBNull(39))
                {
                    rohr.HaltungLangzeitExt_Bebauungsklasse = (EBebauungsklasse)reader.GetInt32(39);
                }
                // A frequency of 0.0 is treated as missing, so the class below is derived from
                // null.
                if (rohr.HaltungLangzeitExt_RegenspendeHaeufigkeit == 0.0)
                {
                    rohr.HaltungLangzeitExt_RegenspendeHaeufigkeit = null;
                }
                // The stored class ends up equal to the one derived from the frequency in every
                // case: it is replaced whenever the two differ, so column 39 never survives a
                // mismatch.
                EBebauungsklasse bebauungsklasse = HaltungLangzeitExt.GetBebauungsklasseBasedOnHaeufigkt(rohr.HaltungLangzeitExt_RegenspendeHaeufigkeit);
                if (bebauungsklasse != rohr.HaltungLangzeitExt_Bebauungsklasse)
                {
                    rohr.HaltungLangzeitExt_Bebauungsklasse = bebauungsklasse;
                }

                // Terrain objects exist only under this flag. One is fetched by the pipe name,
                // with true as the second argument, linked back to the pipe, and given the pipe's
                // total area.
                if (gelaendeobjekteAnlegen)
                {
                    HaltungHystemDO gelaendeobjekt = extranSystem.GetByName<HaltungHystemDO>(rohr.Name, true);
                    gelaendeobjekt.RohrRef = rohr;
                    gelaendeobjekt.Gesamtflaeche = rohr.Gesamtflaeche;

                    if (!reader.IsDBNull(12))
                    {
                        gelaendeobjekt.UndurchlaessigeFlaeche = reader.GetDouble(12) / 10000;
                    }

                    if (!reader.IsDBNull(15))
                    {
                        string regenschreiber2 = reader.GetString(15);
                        short regenschr;
                        // The gauge number is set only when the text parses as a short. Unlike
                        // ReadRegenschreiber, a non-numeric value here is dropped without any
                        // message.
                        if (regenschreiber2.Trim().Length > 0 && short.TryParse(regenschreiber2, out regenschr))
                        {
                            gelaendeobjekt.RegenschreiberNr = regenschr;
                        }
                    }
                    if (!reader.IsDBNull(16))
                    {
                        gelaendeobjekt.Neigungsklasse = (Evdania.Extran.Data.DataObjects.ENeigungsklasse)reader.GetInt16(16);
                    }
                    // Missing slope values default to 2 for cs and 3 for cw. They are assigned
                    // before SetzeStandardwerte so that method sees them.
                    if (!reader.IsDBNull(13))
                    {
                        gelaendeobjekt.csWert = reader.GetInt16(13);
                    }
                    else
                    {
                        gelaendeobjekt.csWert = 2;
                    }
                    if (!reader.IsDBNull(14))
                    {
                        gelaendeobjekt.cwWert = reader.GetInt16(14);
                    }
                    else
                    {
                        gelaendeobjekt.cwWert = 3;
                    }
                    gelaendeobjekt.SetzeStandardwerte();

                    // Columns 17 to 21 are assigned after SetzeStandardwerte, so where present
                    // they are the final values. AlphaUndurchlaessig and AlphaDurchlaessig become
                    // the two flow times.
                    if (!reader.IsDBNull(17))
                    {
                        gelaendeobjekt.FliesszeitUndurchlaessig = reader.GetDouble(17);
                    }
                    if (!reader.IsDBNull(18))
                    {
                        gelaendeobjekt.FliesszeitDurchlaessig = reader.GetDouble(18);
                    }
                    if (!reader.IsDBNull(19))
                    {
                        gelaendeobjekt.MuldenverlustUndurchlaessig = reader.GetDouble(19);
                    }
                    if (!reader.IsDBNull(20))
                    {
                        gelaendeobjekt.MuldenverlustDurchlaessig = reader.GetDouble(20);
                    }
                    if (!reader.IsDBNull(21))
                    {
                        gelaendeobjekt.Rueckhalteparameter = reader.GetDouble(21);
                    }

                    // Column 61 is HaltungsGrenze.Handle from the last LEFT JOIN, and it becomes
                    // the terrain object's Kommentar.
                    if (!reader.IsDBNull(61))
                    {
                        gelaendeobjekt.Kommentar = reader.GetString(61);
                    }

                    // Builds the area from the fully populated terrain object, so this call must
                    // stay last in the block.
                    FlaecheDO.CreateFromHaltung(this.hyspar, gelaendeobjekt, true);
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Grund- bzw. Seitenauslässe aus der Datenbank
        /// </summary>
        private void ReadGrundseitenauslass()
        {
            // Columns: 0 name, 1 and 2 nodes, 3 outlet type, 4 cross-section area, 5 coefficient,
            // 6 lower edge height, 7 Zeit.
            string sql = "select Name, [Schacht oben],[Schacht unten], Auslaßtyp, Querschnittsfläche, Auslaßbeiwert, Unterkante, Zeit " +
                "FROM [Grund-/Seitenauslaß]";

            if (m_ExportOnly)
            {
                sql += " WHERE Exportmarkierung";
            }

            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            while (reader.Read())
            {
                GrundSeitenauslassDO grundseitenauslass = extranSystem.CreateEntity<GrundSeitenauslassDO>();
                grundseitenauslass.Name = reader.GetString(0);
                grundseitenauslass.SchachtOben = reader.GetString(1).TrimEnd();
                grundseitenauslass.SchachtUnten = reader.GetString(2).TrimEnd();
                // The type byte is read without a null check and cast directly to
                // EGrundSeitenauslass.
                grundseitenauslass.Typ = (EGrundSeitenauslass)reader.GetByte(3);
                if (!reader.IsDBNull(4))
                {
                    // The stored area is turned into the diameter of a circle of that area,
                    // 2·sqrt(A/π), rounded to three decimals. For example, A = 0.5 gives 0.798.
                    grundseitenauslass.Geometrie1 = Math.Round(Math.Sqrt(reader.GetDouble(4) / Math.PI) * 2, 3);
                }
                if (!reader.IsDBNull(5))
                {
                    grundseitenauslass.Auslassbeiwert = reader.GetDouble(5);
                }
                if (!reader.IsDBNull(6))
                {
                    grundseitenauslass.HoeheUnterkante = reader.GetDouble(6);
                }
                grundseitenauslass.LastModified = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 7);

                // The profile is always a circle, which matches the diameter derived above.
                grundseitenauslass.Profiltyp = EProfiltyp.Kreis;
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Pumpen aus der Datenbank
        /// </summary>
        private void ReadPumpe()
        {
            // Columns: 0 to 2 name and nodes, 3 control shaft, 4 type, 5 total volume, 6 bottom
            // height. Leistungsstufe i and Schaltstufe i sit at columns 7+2i and 8+2i for i from 0
            // to 7, and Zeit is column 23.
            string sql = "select Name, [Schacht oben],[Schacht unten], Steuerschacht, Typ, Gesamtvolumen, Sohlhöhe, [Leistungsstufe 0], [Schaltstufe 0], " +
                "[Leistungsstufe 1], [Schaltstufe 1], [Leistungsstufe 2], [Schaltstufe 2], [Leistungsstufe 3], [Schaltstufe 3], [Leistungsstufe 4], " +
                "[Schaltstufe 4], [Leistungsstufe 5], [Schaltstufe 5], [Leistungsstufe 6], [Schaltstufe 6], [Leistungsstufe 7], [Schaltstufe 7], Zeit " +
                "FROM Pumpe";

            if (m_ExportOnly)
            {
                sql += " WHERE Exportmarkierung";
            }

            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            double gesamtVol = 0.0;
            while (reader.Read())
            {
                // Name and both nodes are read without null checks; trailing blanks are removed
                // from node names.
                PumpeDO pumne = extranSystem.CreateEntity<PumpeDO>();
                pumne.Name = reader.GetString(0);
                pumne.SchachtOben = reader.GetString(1).TrimEnd();
                pumne.SchachtUnten = reader.GetString(2).TrimEnd();
                if (!reader.IsDBNull(3))
                {
                    pumne.Steuerschacht = reader.GetString(3).TrimEnd();
                }
                if (!reader.IsDBNull(4))
                {
                    pumne.Typ = (EPumpentyp)reader.GetByte(4);
                }
                if (!reader.IsDBNull(5))
                {
                    gesamtVol = reader.GetDouble(5);
                }

                // 8 Leitungsstufen und 8 Schaltstufen
                double[] leistung = new double[8];
                double[] schalt = new double[8];

                for (int i = 0; i < 8; i++)
                {
                    // Null stages keep 0.0 in both arrays, so an empty switch level reads as 0 in
                    // the checks below.
                    if (!reader.IsDBNull(i * 2 + 7))
                        leistung[i] = reader.GetDouble(i * 2 + 7);
                    if (!reader.IsDBNull(i * 2 + 8))
                        schalt[i] = reader.GetDouble(i * 2 + 8);
                }

                // Pumpe<PumpenName>
                pumne.NameTabelle = "TP_" + pumne.Name;

                double sohleSteuer = 0.0;
                double gelaendeSteuer = 0.0;

                // Ground height comes from the control shaft when one is set, otherwise from the
                // upper shaft.
                if (pumne.SteuerschachtRef != null)
                {
                    sohleSteuer = pumne.SteuerschachtRef.Sohlhoehe;
                    gelaendeSteuer = pumne.SteuerschachtRef.Gelaendehoehe;
                }
                else
                {
                    sohleSteuer = pumne.SchachtObenRef.Sohlhoehe;
                    gelaendeSteuer = pumne.SchachtObenRef.Gelaendehoehe;
                }

                // Only the three types handled below get curve tables. For any other pump type
                // both tables are left as they are.
                switch (pumne.Typ)
                {
                    // Kennlinienpumpe
                    case EPumpentyp.OnLineWasserstandKontinuierlich:
                    case EPumpentyp.T7:
                        {
                            // For T7 the upper limit for switch levels becomes the reference
                            // shaft's ground height instead of the stored total volume.
                            if (pumne.Typ == EPumpentyp.T7)
                            {
                                gesamtVol = gelaendeSteuer;
                            }

                            // Tabelle für Einschaltkurve
                            double oberwas = double.MinValue;
                            // The first point is (double.MinValue, Leistung 0), so the curve also
                            // covers every level below the first switch level.
                            pumne.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                            // Einschaltkurve vom Kanal / Schacht
                            pumne.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(oberwas, leistung[0]));

                            double schaltstufe = oberwas;
                            // The switch-on curve uses levels 0 to 3, each paired with the next
                            // power level (level i with Leistung i+1). For example, with limit 5
                            // and levels 1, 2, 7, 999: points (1, L1) and (2, L2) are added, 7
                            // warns as above the limit, and 999 is skipped silently.
                            for (int i = 0; i < 4; i++)
                            {
                                if (schalt[i] <= gesamtVol && schaltstufe <= schalt[i])
                                {
                                    pumne.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(schalt[i], leistung[i + 1]));
                                    schaltstufe = schalt[i];
                                }
                                // Levels above the limit warn unless they equal 999, 9999 or
                                // 99999, which are skipped without a message. The message text
                                // depends on whether the limit is a ground height (T7) or a total
                                // volume.
                                if (schalt[i] > gesamtVol && schaltstufe <= schalt[i] && schalt[i] != 999 && schalt[i] != 9999 && schalt[i] != 99999)
                                {
                                    if (pumne.Typ == EPumpentyp.T7)
                                    {
                                        extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumne, "", string.Format(Resources.SchaltstufeUeberGelaende, schalt[i], gesamtVol));
                                    }
                                    else
                                    {
                                        extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumne, "", string.Format(Resources.SchachtstufeUeberGesamtvolumen, schalt[i], gesamtVol));
                                    }
                                }
                                // A level below the previous accepted one warns and is not added.
                                // An equal level passes the test above and is added again.
                                if (schalt[i] <= gesamtVol && schaltstufe > schalt[i])
                                {
                                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumne, "", string.Format(Resources.PumpeSchaltstufeAufsteigend, schalt[i], schaltstufe));
                                }
                            }

                            // Tabelle für Auschaltkurve
                            pumne.TabelleRunter.Add(new EvdaniaKeyValuePair<double, double>(oberwas, leistung[0]));
                            schaltstufe = oberwas;
                            // The switch-off curve uses levels 4 to 7, paired with Leistung 1 to 4
                            // through i-3, so both curves share the same four power levels.
                            for (int i = 4; i < 8; i++)
                            {
                                if (schalt[i] <= gesamtVol && schaltstufe <= schalt[i])
                                {
                                    pumne.TabelleRunter.Add(new EvdaniaKeyValuePair<double, double>(schalt[i], leistung[i - 3]));
                                    schaltstufe = schalt[i];
                                }
                                if (schalt[i] > gesamtVol && schaltstufe <= schalt[i] && schalt[i] != 999 && schalt[i] != 9999 && schalt[i] != 99999)
                                {
                                    if (pumne.Typ == EPumpentyp.T7)
                                    {
                                        extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumne, "", string.Format(Resources.SchaltstufeUeberGelaende, schalt[i], gesamtVol));
                                    }
                                    else
                                    {
                                        extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumne, "", string.Format(Resources.SchachtstufeUeberGesamtvolumen, schalt[i], gesamtVol));
                                    }
                                }
                                if (schalt[i] <= gesamtVol && schaltstufe > schalt[i])
                                {
                                    extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumne, "", string.Format(Resources.PumpeSchaltstufeAufsteigend, schalt[i], schaltstufe));
                                }
                            }
                        }
                        break;
                    // Water level pump: the curve starts at (Schaltstufe 0, Leistung 0) rather
                    // than at double.MinValue, and its seven further points use the matching power
                    // level Leistung i.
                    case EPumpentyp.OnLineWasserstand:
                        // Tabelle
                        pumne.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                        // Einschaltkurve vom Kanal / Schacht
                        pumne.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(schalt[0], leistung[0]));
                        // The limit is set to the reference shaft's ground height before the loop,
                        // replacing the stored total volume.
                        gesamtVol = gelaendeSteuer;

                        double schaltstufe2 = schalt[0];
                        for (int i = 1; i < 8; i++)
                        {
                            // Here the order test is strict, so a level equal to the previous one
                            // is neither added nor warned about.
                            if (schalt[i] <= gesamtVol && schaltstufe2 < schalt[i])
                            {
                                pumne.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(schalt[i], leistung[i]));
                                schaltstufe2 = schalt[i];
                            }
                            if (schalt[i] > gesamtVol && schaltstufe2 < schalt[i] && schalt[i] != 999 && schalt[i] != 9999 && schalt[i] != 99999)
                            {
                                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumne, "", string.Format(Resources.SchaltstufeUeberGelaende, schalt[i], gesamtVol));
                            }
                            if (schalt[i] <= gesamtVol && schaltstufe2 > schalt[i])
                            {
                                extranSystem.Validator.AddErrorMessage(ValidationType.Warning, pumne, "", string.Format(Resources.PumpeSchaltstufeAufsteigend, schalt[i], schaltstufe2));
                            }
                        }
                        break;
                }

                // Zeit is read last from column 23, regardless of the pump type.
                pumne.LastModified = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 23);
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Wehre aus der Datenbank
        /// </summary>
        private void ReadWehr()
        {
            // Columns: 0 name, 1 and 2 nodes, 3 weir type, 4 chamber height, 5 sill height, 6 sill
            // length, 7 overflow coefficient, 8 Zeit.
            string sql = "select Name, [Schacht oben], [Schacht unten], Wehrtyp,  Kammerhöhe, Schwellenhöhe, Schwellenlänge, " +
                "Überfallbeiwert, Zeit FROM Wehr";

            if (m_ExportOnly)
            {
                sql += " WHERE Exportmarkierung";
            }

            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            while (reader.Read())
            {
                WehrDO wehr = extranSystem.CreateEntity<WehrDO>();
                wehr.Name = reader.GetString(0);
                wehr.SchachtOben = reader.GetString(1).TrimEnd();
                // The lower node may be null; such a weir gets a generated outlet at the end of
                // this loop body.
                if (!reader.IsDBNull(2))
                {
                    wehr.SchachtUnten = reader.GetString(2).TrimEnd();
                }
                // A null type counts as code 1. Codes 1 and 2 give Trapez, 3 and 4 give Querwehr,
                // and the even codes add a flap valve. Any other code leaves Typ and
                // Rueckschlagklappe untouched.
                int wehrInt = 1;
                if (!reader.IsDBNull(3))
                {
                    wehrInt = reader.GetByte(3);
                }
                switch (wehrInt)
                {
                    case 1:
                        wehr.Typ = EWehr.Trapez;
                        wehr.Rueckschlagklappe = false;
                        break;
                    case 2:
                        wehr.Typ = EWehr.Trapez;
                        wehr.Rueckschlagklappe = true;
                        break;
                    case 3:
                        wehr.Typ = EWehr.Querwehr;
                        wehr.Rueckschlagklappe = false;
                        break;
                    case 4:
                        wehr.Typ = EWehr.Querwehr;
                        wehr.Rueckschlagklappe = true;
                        break;
                }
                // The sill height is read before the chamber height because Geometrie1 subtracts
                // it. For example, 102.5 minus 101.0 gives 1.5.
                if (!reader.IsDBNull(5))
                {
                    wehr.Schwellenhoehe = reader.GetDouble(5);
                }
                if (!reader.IsDBNull(4))
                {
                    // Kammerhoehe ist Kammerhöhe - Schwellenhöhe
                    wehr.Geometrie1 = reader.GetDouble(4) - wehr.Schwellenhoehe;
                }
                if (!reader.IsDBNull(6))
                {
                    wehr.Geometrie2 = reader.GetDouble(6);
                }
                if (!reader.IsDBNull(7))
                {
                    wehr.Ueberfallbeiwert = reader.GetDouble(7);
                }
                wehr.LastModified = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 8);

                // A height below 0.015 sets the weir out of operation, for example when the
                // chamber height equals the sill height.
                if (wehr.Geometrie1 < 0.015)
                {
                    // Hoehe weniger 15mm
                    wehr.Planungsstatus = EPlanungsstatus.AusserBetrieb;
                }

                // A weir without a lower node gets a free outlet as its target. The outlet is
                // named "WR" plus the new entity's Id, placed at the upper shaft's bottom and
                // ground height, and offset by 10 in x and y. For example, (1000, 2000) becomes
                // (1010, 2010); a missing coordinate becomes 0.
                if (string.IsNullOrEmpty(wehr.SchachtUnten))
                {
                    // erstelle einen Auslass an der Stelle
                    AuslassDO auslass = extranSystem.CreateEntity<AuslassDO>();
                    auslass.Name = "WR" + auslass.Id.ToString();
                    auslass.Kommentar = string.Format(Resources.AutomGenerierteFRAUSLASS, wehr.Name);
                    auslass.Typ = EAuslasstyp.Frei;
                    wehr.SchachtUnten = auslass.Name;
                    if (wehr.SchachtObenRef != null)
                    {
                        auslass.Sohlhoehe = wehr.SchachtObenRef.Sohlhoehe;
                        auslass.Gelaendehoehe = wehr.SchachtObenRef.Gelaendehoehe;
                        auslass.XKoordinate = wehr.SchachtObenRef.XKoordinate.HasValue ? wehr.SchachtObenRef.XKoordinate.Value + 10 : 0;
                        auslass.YKoordinate = wehr.SchachtObenRef.YKoordinate.HasValue ? wehr.SchachtObenRef.YKoordinate.Value + 10 : 0;
                    }
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Schieber aus der Datenbank
        /// </summary>
        private void ReadSchieber()
        {
            // Columns: 0 name, 1 and 2 nodes, 3 gate type, 4 zero position, 5 stroke height, 6
            // overflow coefficient, 7 start position, 8 travel speed, 9 width, 10 Zeit.
            string sql = "select Name, [Schacht oben], [Schacht unten], SchieberTyp,  Nullage, Hubhoehe, Überfallbeiwert, " +
            "Schieberanfangsstellung, Schieberverfahrgeschwindigkeit, Breite, Zeit FROM Schieber";
            if (m_ExportOnly)
            {
                sql += " WHERE Exportmarkierung";
            }

            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            while (reader.Read())
            {
                SchieberDO schieber = extranSystem.CreateEntity<SchieberDO>();
                schieber.Name = reader.GetString(0);
                schieber.SchachtOben = reader.GetString(1).TrimEnd();
                schieber.SchachtUnten = reader.GetString(2).TrimEnd();
                // Every gate gets a rectangular profile, with the width from column 9 as
                // Geometrie2.
                schieber.Profiltyp = EProfiltyp.Rechteck;

                // A null type counts as 20. The type is first read as Int16, and if that read
                // throws it is read again as a byte.
                int schiebertypInt = 20;
                if (!reader.IsDBNull(3))
                {
                    try
                    {
                        schiebertypInt = reader.GetInt16(3);
                    }
                    catch
                    {
                        schiebertypInt = reader.GetByte(3);
                    }
                }
                // Only codes 10, 11, 20 and 21 assign a Typ; any other code leaves the gate's Typ
                // unchanged.
                switch (schiebertypInt)
                {
                    case 10:
                        schieber.Typ = ESchieber.SchieberVonOben_1;
                        break;
                    case 11:
                        schieber.Typ = ESchieber.SchieberVonOben_1;
                        break;
                    case 20:
                        schieber.Typ = ESchieber.SchieberVonOben_1;
                        break;
                    case 21:
                        schieber.Typ = ESchieber.SchieberVonOben_1;
                        break;
                }

                if (!reader.IsDBNull(4))
                {
                    schieber.Nulllage = reader.GetDouble(4);
                }
                if (!reader.IsDBNull(5))
                {
                    schieber.MaximaleHubhoehe = reader.GetDouble(5);
                }
                if (!reader.IsDBNull(9))
                {
                    schieber.Geometrie2 = reader.GetDouble(9);
                }
                if (!reader.IsDBNull(6))
                {
                    schieber.Auslassbeiwert = reader.GetDouble(6);
                }

                // The flap valve is always switched off for gates; the table offers no column for
                // it.
                schieber.Rueckschlagklappe = false;

                if (!reader.IsDBNull(7))
                {
                    schieber.Anfangsstellung = reader.GetDouble(7);
                }
                if (!reader.IsDBNull(8))
                {
                    schieber.Verfahrgeschwindigkeit = reader.GetDouble(8);
                }
                schieber.LastModified = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 10);

                // Wehr wird bei QUmkehrbar erstellt anstatt Schieber
                if (schiebertypInt == 10 || schiebertypInt == 11)
                {
                    // Codes 10 and 11 turn the fully populated gate into a movable weir.
                    // ReValidate then re-checks the converted object.
                    WehrDO wehr = schieber.Convert<WehrDO>();
                    wehr.Verfahrbar = true;
                    wehr.ReValidate();
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Speicherschächte aus der Datenbank
        /// </summary>
        private void ReadSpeicherschacht()
        {
            // Height i sits at column 2i+1 and area i at column 2i+2, for i from 0 to 7.
            string sql = "select Name, [Höhe 1], [Oberfläche 1], [Höhe 2], [Oberfläche 2], [Höhe 3], [Oberfläche 3], [Höhe 4], [Oberfläche 4], [Höhe 5], [Oberfläche 5], " +
                         "[Höhe 6], [Oberfläche 6], [Höhe 7], [Oberfläche 7], [Höhe 8], [Oberfläche 8] FROM Speicherschacht";

            if (m_ExportOnly)
            {
                sql += " WHERE Exportmarkierung";
            }

            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            while (reader.Read())
            {
                // A storage row must name an existing shaft. A name that now resolves to an
                // outlet, because ReadAuslass already converted that shaft, only warns; an unknown
                // name is an Error. Both cases skip the row.
                string name = reader.GetString(0);
                SchachtDO schacht = extranSystem.GetByName<SchachtDO>(name);
                if (schacht == null)
                {
                    AuslassDO auslass = extranSystem.GetByName<AuslassDO>(name);
                    if (auslass == null)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, name, "SchachtDO", Resources.SpeicherschachtFehlt);
                    }
                    else
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Warning, auslass, string.Empty, Resources.AuslassSpeicherschacht);
                    }
                    continue;
                }

                // The shaft is converted into a tabular storage shaft; the table is rebuilt from
                // the eight pairs below.
                SpeicherschachtDO speicher = schacht.Convert<SpeicherschachtDO>();
                speicher.Typ = ESpeicherschacht.Tabellarisch;
                double tiefe;
                // Suche Schachthöhe
                double schachthoehe = double.MinValue;
                speicher.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                // Null heights and areas count as 0.0.
                for (int i = 0; i < 8; i++)
                {
                    if (!reader.IsDBNull(i * 2 + 1))
                    {
                        tiefe = reader.GetDouble(i * 2 + 1);
                    }
                    else
                    {
                        tiefe = 0.0;
                    }
                    if (i == 0)
                    {
                        // The first height sets the bottom to the lower of itself and the shaft
                        // bottom. For example, 98.2 against 98.5 gives 98.2.
                        speicher.Sohlhoehe = Math.Min(tiefe, schacht.Sohlhoehe);
                    }
                    // The full height is the largest absolute height of all eight pairs, with
                    // nulls counted as 0.
                    schachthoehe = Math.Max(schachthoehe, tiefe);
                    double flaeche;
                    if (!reader.IsDBNull(i * 2 + 2))
                    {
                        flaeche = reader.GetDouble(i * 2 + 2);
                    }
                    else
                    {
                        flaeche = 0.0;
                    }
                    // Pairs where both values are 0 are skipped. The others are stored relative to
                    // the bottom, for example height 100.2 over bottom 98.2 becomes 2.0.
                    if (flaeche > 0.0 || tiefe > 0.0)
                    {
                        tiefe = tiefe - speicher.Sohlhoehe;
                        speicher.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(tiefe, flaeche));
                    }
                }
                speicher.HoeheVollfuellung = schachthoehe;
                // Table names use the prefix TS_ plus the storage shaft name.
                speicher.NameTabelle = "TS_" + speicher.Name;
            }
            reader.Close();
        }

        /// <summary>
        /// Liest die einzelnen Auslässe aus der Datenbank
        /// </summary>
        private void ReadAuslass()
        {
            // Columns: 0 name, 1 type, 2 outside water level number, 3 outside water level, 4
            // Zeit.
            string sql = "select Name, Typ, Außenwasserstandskennziffer, Außenwasserstand, Zeit FROM Auslaß";

            if (m_ExportOnly)
            {
                sql += " WHERE Exportmarkierung";
            }

            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            while (reader.Read())
            {
                // An outlet row must name an existing shaft; otherwise an Error is recorded and
                // the row is skipped.
                string name = reader.GetString(0);
                SchachtDO schacht = extranSystem.GetByName<SchachtDO>(name);
                if (schacht == null)
                {
                    extranSystem.Validator.AddErrorMessage(ValidationType.Error, name, "SchachtDO", Resources.AuslassFehlt);
                    continue;
                }

                AuslassDO auslass = schacht.Convert<AuslassDO>();

                // A null type counts as 1. Only type 2 sets the flap valve, and every other value
                // clears it.
                int typInt = 1;
                if (!reader.IsDBNull(1))
                {
                    typInt = reader.GetByte(1);
                }

                // A null number counts as 0 and a null level as 0.0. SetTyp receives both together
                // with the tide dictionary and decides the outlet's Typ.
                int kennzeichen = 0;
                if (!reader.IsDBNull(2))
                {
                    kennzeichen = reader.GetInt16(2);
                }

                double au = 0.0;
                if (!reader.IsDBNull(3))
                {
                    au = reader.GetDouble(3);
                }

                auslass.SetTyp(kennzeichen, au, listeTideImport);
                if (auslass.Typ == EAuslasstyp.Tide)
                {
                    // For tide outlets the table is looked up under the number. A number ReadTide
                    // did not import makes the indexer throw, which records an Error and leaves
                    // Tabelle and NameTabelle unset.
                    try
                    {
                        auslass.Tabelle = listeTideImport[kennzeichen];
                        auslass.NameTabelle = "TT_" + kennzeichen.ToString();
                    }
                    catch (Exception)
                    {
                        extranSystem.Validator.AddErrorMessage(ValidationType.Error, auslass, "Tabelle", string.Format(Resources.TideNichtGefunden, kennzeichen), "Extran");
                    }
                }

                if (typInt == 2)
                {
                    auslass.Rueckschlagklappe = true;
                }
                else
                {
                    auslass.Rueckschlagklappe = false;
                }

                auslass.LastModified = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 4);
            }
            reader.Close();
        }

        #region Gruppen lesen

        /// <summary>
        /// Liest die Gruppen aus der Datenbank
        /// </summary>
        private void ReadGruppe()
        {
            // The two membership tables are united and inner-joined to Gruppe, giving one row per
            // group member. A group without members returns no rows and is therefore not created.
            string sql = "SELECT Gruppe.AutoId, Gruppe.Name, Gruppe.Bemerkung, Elemente.AuswahlId, Elemente.Name, Elemente.Typ " +
                        "FROM Gruppe INNER JOIN [SELECT AuswahlId, Name, Typ FROM Elemente2Gruppe UNION " +
                        "SELECT  AuswahlId, Name, Typ FROM Haltung2Gruppe]. AS Elemente ON Gruppe.AutoId =  Elemente.AuswahlId";
            if (m_ExportOnly)
            {
                // Qualified with Gruppe so that the filter applies to the group's own export mark.
                sql += " WHERE Gruppe.Exportmarkierung";
            }
            OleDbDataReader reader = new OleDbCommand(sql, connection).ExecuteReader();
            while (reader.Read())
            {
                // Gruppenname, Kommentar
                string bemerkung = string.Empty;
                string gruppenname = string.Empty;

                // Element, Typ
                string elname = string.Empty;

                if (!reader.IsDBNull(1))
                {
                    gruppenname = reader.GetString(1);
                }
                if (!reader.IsDBNull(2))
                {
                    bemerkung = reader.GetString(2);
                }

                // Neue Gruppe / Gruppe abrufen
                GruppeDO gruppe = extranSystem.GetByName<GruppeDO>(gruppenname, true);
                if (string.IsNullOrEmpty(gruppe.Kommentar))
                {
                    gruppe.Kommentar = bemerkung;
                }

                int eltyp = -1;

                // Element auslesen
                if (!reader.IsDBNull(5))
                {
                    // A null type becomes -1 and is skipped by the range test below.
                    eltyp = reader.GetInt32(5);
                }

                // Codes 0 to 5 select pipes, nodes, weirs, bottom or side outlets, pumps and
                // gates, in that order. Other codes are ignored.
                if (eltyp >= 0 && eltyp < 6)
                {
                    if (!reader.IsDBNull(4))
                    {
                        elname = reader.GetString(4);
                    }

                    // Neuen Datensatz rein
                    ElementDO data = null;
                    switch (eltyp)
                    {
                        case 0:
                            data = extranSystem.GetByName<RohrDO>(elname);
                            break;
                        case 1:
                            data = extranSystem.GetByName<KnotenDO>(elname);
                            break;
                        case 2:
                            data = extranSystem.GetByName<WehrDO>(elname);
                            break;
                        case 3:
                            data = extranSystem.GetByName<GrundSeitenauslassDO>(elname);
                            break;
                        case 4:
                            data = extranSystem.GetByName<PumpeDO>(elname);
                            break;
                        case 5:
                            data = extranSystem.GetByName<SchieberDO>(elname);
                            break;
                    }
                    // A name that matches no imported element of the chosen kind is skipped
                    // without a message.
                    if (data != null)
                    {
                        gruppe.AddEntity(data);
                    }
                }
            }
            reader.Close();
        }

        #endregion
       
        /// <summary>
        /// Setzt bei Fehlern oder kritischen Meldungen das Fehlerkennzeichen
        /// </summary>
        private void ImportExtranNetzdatei_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            // Warnings leave the flag alone. Once an Error or Fatal message arrives, the flag
            // stays set for the rest of the import, since nothing here clears it.
            if (e.Result.Typ == ValidationType.Error || e.Result.Typ == ValidationType.Fatal)
            {
                HatFehler = true;
            }
        }

        #endregion
    }
}
