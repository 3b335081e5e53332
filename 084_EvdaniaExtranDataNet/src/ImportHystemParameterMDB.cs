/*
 * Reads one HYSTEM parameter record from an OleDb database and builds a HysParParametersatzDO
 * entity in the EvdaniaSystem, with its rain gauge assignments. The record is selected by
 * designation or by numeric Id, depending on which constructor was used. ReadFile opens the
 * connection and subscribes a validation handler that sets HatFehler. It then reads the main row,
 * the assignment rows keyed by that row's Id, and the optional export directory variable, and
 * finally adds standard parameter sets and unsubscribes the handler. Which columns fill the
 * pervious and impervious values depends on the model approach read from the row. GetList opens
 * and closes the connection itself and only lists the designations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data.OleDb;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// HYSTEM-Parameterdatei einlesen.
    /// </summary>
    public class ImportHystemParameterMDB : ImportMDB
    {
        #region Attribute

        /// <summary>
        /// Designation to look up, set only by the first constructor; when it is null or empty,
        /// m_ParameterId selects the record instead.
        /// </summary>
        private string m_Parametersatz;
        private HysParParametersatzDO par;
        /// <summary>
        /// Stays -1 unless the Id constructor is used; it goes into the WHERE clause whenever no
        /// designation was given.
        /// </summary>
        private int m_ParameterId = -1;
        #endregion

        ///<summary>
        ///Der aus der HYSTEM-Parameterdatei erzeugte Parametersatz.
        ///</summary>
        public HysParParametersatzDO Parametersatz
        {
            // Null until ReadFile has run past the validity check.
            get { return par; }
        }

        //Konstruktor

        /// <summary>
        /// Konstruktor von <see cref="ImportHystemParameterMDB"> ImportHystemParameterMDB</see>.
        /// </summary>
        public ImportHystemParameterMDB (string dateiname, string parametersatz, EvdaniaSystem system)
            : base (dateiname, false, system)
        {
            m_Parametersatz = parametersatz;
        }

        /// <summary>
        /// Konstruktor von <see cref="ImportHystemParameterMDB"> ImportHystemParameterMDB</see>.
        /// </summary>
        public ImportHystemParameterMDB(string dateiname, int parameterId, EvdaniaSystem system)
            : base(dateiname, false, system)
        {
            m_ParameterId = parameterId;
        }

        /// <summary>
        /// Liest die HYSTEM-Parameterdatei in eine <see cref="HysParParametersatzDO"/>.
        /// </summary>
        protected override void ReadFile ()
        {
            Open();
            // Subscribed before any message is raised during the import, including the
            // unsupported-approach error below, so every error or warning sets HatFehler.
            extranSystem.Validator.ValidationFailed += new EventHandler<ValidationFailedEventArgs>(Import_ValidationFailed);

            // All reads below go by column ordinal, so the column order here is binding: for
            // example Gueltig is ordinal 39 and Anfang is ordinal 10, and inserting a column
            // shifts every later index.
            string SQL = "SELECT Id, Bezeichnung, Bildschirm, Ergebnisdatei, ErgebnisdateiCSV, Kanalnetzdatei,  Wellendatei, User, Text1, Text2, Anfang, Ende, Modell, DownJunction,  Benetzungsverlust, MuldenverlustUnd, AnteilAnfang, AnteilEnde, FliesszeitUnd, Bodenklasse, MuldenverlustDur, Anfangswassergehalt, AnteilDur, FliesszeitDur,  Benetzungsverlust_Kon, MuldenverlustUnd_Kon, AnteilAnfang_Kon, AnteilEnde_Kon, Muldenauffuellgrad_Kon, Verdunstungsfaktor_Kon,  FliesszeitUnd_Kon, SpeicherkonstanteUnd_Kon,  SpeicheranzahlUnd_Kon, Bodenklasse_Kon, MuldenverlustDur_Kon,   AnteilDur_Kon, FliesszeitDur_Kon, SpeicherkonstanteDur_Kon, SpeicheranzahlDur_Kon, Gueltig " +
                    "FROM [HYSTEM-Parameter]";
            // The designation is bound as a positional OleDb parameter through the "?"
            // placeholder, while the integer Id is appended as text.
            if (!string.IsNullOrEmpty(m_Parametersatz))
                SQL += " WHERE Bezeichnung = ?";
            else
                SQL += " WHERE Id = " + m_ParameterId.ToString();
            OleDbCommand command = new OleDbCommand(SQL, connection);
            // Must use the same condition as the WHERE choice above, so that the parameter count
            // matches the single placeholder.
            if (!string.IsNullOrEmpty(m_Parametersatz))
                command.Parameters.AddWithValue("@Bezeichnung", m_Parametersatz);

            OleDbDataReader reader = command.ExecuteReader();
            // Only the first matching row is used; if no row matches, the exception names either
            // the designation or the Id, whichever was searched for.
            if (!reader.Read())
            {
                if (!string.IsNullOrEmpty(m_Parametersatz))
                    throw new EvdaniaImportException(string.Format(Properties.Resources.HystemParametersatzExistiertNicht, m_Parametersatz));
                else
                    throw new EvdaniaImportException(string.Format(Properties.Resources.HystemParametersatzExistiertNicht, m_ParameterId));
            }

            par = extranSystem.CreateEntity<HysParParametersatzDO>();
            // Kept for the rain gauge query, which joins on this source Id and not on the
            // designation.
            int paramId = reader.GetInt32(0);
            par.Name = reader.GetString(1);
            par.Dateiname = Dateiname;
            par.AlteAusgabe = null;
            // A longer name is cut to its first 30 characters, so a 35-character designation keeps
            // characters 1 to 30.
            if (par.Name.Length > 30)
                par.Name = par.Name.Substring(0, 30);

            // A null or false Gueltig removes the entity that was just created before throwing, so
            // no half-filled parameter set stays in the system.
            if (reader.IsDBNull(39) || !reader.GetBoolean(39)) // Gueltig
            {
                // Datensatz löschen, da nicht gültig.
                extranSystem.Delete (par);
                throw new EvdaniaImportException(string.Format(Properties.Resources.HystemParametersatzNichtGueltig, par.Name));
            }

            par.Bildschirmausgabe = reader.GetBoolean(2);

            // Only the file name part is kept, and any directory path from the record is dropped.
            if (!reader.IsDBNull(3))
                par.ErgebnisAusgabedatei = Path.GetFileName(reader.GetString(3));
            par.SetErgebnisdatenbankExtension();

            if (!reader.IsDBNull(5))
                par.Kanalnetzdatei = Path.GetFileName(reader.GetString(5));
            if (!reader.IsDBNull(6))
                par.Wellendatei = Path.GetFileName(reader.GetString(6));

            // The Wellendatei entity is fetched by the name cut to 30 characters, but it is given
            // the full file name, so long names stay recoverable.
            if (par.Wellendatei.Length > 30)
            {
                extranSystem.GetByName<Wellendatei>(Path.GetFileName(par.Wellendatei.Substring(0, 30)), true).Dateiname = par.Wellendatei;
            }
            else
            {
                extranSystem.GetByName<Wellendatei>(Path.GetFileName(par.Wellendatei), true).Dateiname = par.Wellendatei;
            }

            if (!reader.IsDBNull(7))
                par.Anwendername = reader.GetString(7);
            if (!reader.IsDBNull(8))
                par.Kommentar1 = reader.GetString(8);
            else
                par.Kommentar = "";
            if (!reader.IsDBNull(9))
                par.Kommentar2 = reader.GetString(9);
            else
                par.Kommentar2 = "";

            if (!reader.IsDBNull(10))
                par.SimulationAnfang = Evdania.Extran.Database.EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 10);
            if (!reader.IsDBNull(11))
                par.SimulationEnde = Evdania.Extran.Database.EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 11);
            // Stored as a 16-bit integer and cast directly to the model approach enum.
            if (!reader.IsDBNull(12))
                par.Modellansatz = (HystemParametersatzDO.EHystemModellAnsatz)reader.GetInt16(12);

            // This approach only adds an error to the validator, which sets HatFehler through the
            // handler; the import itself carries on.
            if (par.Modellansatz == HystemParametersatzDO.EHystemModellAnsatz.LinearerEinzelspeicher)
            {
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, this.Dateiname, Properties.Resources.ImportHysPar, Properties.Resources.Ansatz3NichtUnterstuetzt, "", "Import");
            }

            // Read for every approach, before the approach-specific columns.
            par.AnteilUntererSchacht = reader.GetDouble(13);

            // Impervious-area values come from columns 14–18 for Standardeinheitsganglinie and
            // from the _Kon columns 24–32 for Speicherkaskade; any other approach leaves these
            // properties untouched.
            switch (par.Modellansatz)
            {
                case HystemParametersatzDO.EHystemModellAnsatz.Standardeinheitsganglinie:
                    par.BenetzungsverlustU = reader.GetDouble(14);
                    par.MuldenverlustU = reader.GetDouble(15);
                    par.AbflusswirksamerAnteilAnfU = reader.GetDouble(16);
                    par.AbflusswirksamerAnteilEndeU = reader.GetDouble(17);
                    par.FliesszeitParameterU = reader.GetDouble(18);
                    break;
                case HystemParametersatzDO.EHystemModellAnsatz.Speicherkaskade:
                    par.BenetzungsverlustU = reader.GetDouble(24);
                    par.MuldenverlustU = reader.GetDouble(25);
                    par.AbflusswirksamerAnteilAnfU = reader.GetDouble(26);
                    par.AbflusswirksamerAnteilEndeU = reader.GetDouble(27);
                    par.MuldenauffuellgradU = reader.GetDouble(28);
                    par.VerdunstungsfaktorU = reader.GetDouble(29);
                    // A zero in these cascade columns counts as unset and is replaced: the
                    // evaporation factor becomes 1, the flow-time parameter 11, and the storage
                    // count 3.
                    if (par.VerdunstungsfaktorU == 0)
                        par.VerdunstungsfaktorU = 1;
                    par.FliesszeitParameterU = reader.GetDouble(30);
                    if (par.FliesszeitParameterU == 0)
                        par.FliesszeitParameterU = 11;
                    par.SpeicherkonstanteU = reader.GetDouble(31);
                    par.SpeicheranzahlU = reader.GetDouble(32);
                    if (par.SpeicheranzahlU == 0)
                        par.SpeicheranzahlU = 3;
                    break;
            }

            // Pervious-area values come from columns 19–23 for the unit hydrograph and from
            // columns 33–38 for the storage cascade.
            switch (par.Modellansatz)
            {
                case HystemParametersatzDO.EHystemModellAnsatz.Standardeinheitsganglinie:
                    par.BodenklasseD = (HystemParametersatzDO.EBodenklasse)reader.GetInt16(19);
                    par.MuldenverlustD = reader.GetDouble(20);
                    par.AnfangswassergehaltD = reader.GetDouble(21);
                    // The column holds a percentage, and it is stored as a fraction: for example
                    // 40 becomes 0.4.
                    par.AnteilFlaecheDurchlaessig = reader.GetDouble(22) / 100.0;
                    par.FliesszeitParameterD = reader.GetDouble(23);
                    break;
                case HystemParametersatzDO.EHystemModellAnsatz.Speicherkaskade:

                    reader.GetValue (32);
                    par.BodenklasseD = (HystemParametersatzDO.EBodenklasse)reader.GetInt16(33);
                    par.MuldenverlustD = reader.GetDouble(34);
                    par.AbflusswirksamerAnteilEndeD = reader.GetDouble(35);
                    par.FliesszeitParameterD = reader.GetDouble(36);
                    par.SpeicherkonstanteD = reader.GetDouble(37);
                    par.SpeicheranzahlD = reader.GetDouble(38);

                    // The same zero-means-unset rule as for the impervious storage count applies
                    // here.
                    if (par.SpeicheranzahlD == 0)
                        par.SpeicheranzahlD = 3;
                    // These values have no column in the record and are set to fixed values for
                    // the cascade.
                    par.BenetzungsverlustD = 0;
                    par.JahreszeitlicheVariation = false;
                    par.MuldenauffuellgradStart = 0;
                    // The initial infiltration rate is taken from the soil class as a value
                    // divided by 25; a class not listed here keeps its existing value.
                    switch (par.BodenklasseD)
                    {
                        case HystemParametersatzDO.EBodenklasse.Ton:
                            par.InfiltrationsrateAnfang = 0;
                            break;
                        case HystemParametersatzDO.EBodenklasse.Sand:
                            par.InfiltrationsrateAnfang = 25 / 25; //1
                            break;
                        case HystemParametersatzDO.EBodenklasse.SandigerLehm:
                            par.InfiltrationsrateAnfang = 12.5 / 25; // 0.5
                            break;
                        case HystemParametersatzDO.EBodenklasse.K3G:
                            par.InfiltrationsrateAnfang = 12.5 / 25; // 0.5
                            break;
                        case HystemParametersatzDO.EBodenklasse.LehmLoess:
                            par.InfiltrationsrateAnfang = 5.0 / 25; // 0.2
                            break;
                    }
                    break;
            }
            // The reader has to be closed before the next command is executed on the same
            // connection.
            reader.Close();

            #region Regenreihen einlesen
            // ID in the assignment table refers to the Id of the parameter row read above.
            SQL = "SELECT Regenschreiber, Regenschreibername, Regendatei " +
                  "FROM [HYSTEM-Parameter Regenschreiber] " +
                  "WHERE ID = " + paramId.ToString();
            command = new OleDbCommand(SQL, connection);
            reader = command.ExecuteReader();
            HashSet<string> dateiMenge = new HashSet<string>();
            while (reader.Read())
            {
                short schreiberNummer = reader.GetInt16(0);
                // Each row fetches the rain gauge by its number as the name and creates a new
                // assignment that links it to par.
                RegenschreiberDO schreiber = extranSystem.GetByName<RegenschreiberDO>(schreiberNummer.ToString(), true);
                RegenschreiberZuordnungDO zuordnung = extranSystem.CreateEntity<RegenschreiberZuordnungDO>();
                schreiber.Nummer = schreiberNummer;
                schreiber.Name = schreiber.Nummer.ToString();
                if (!reader.IsDBNull(2))
                    zuordnung.Dateiname = reader.GetString(2);
                if (!reader.IsDBNull(1))
                    schreiber.Station = reader.GetString(1).Trim();
                // A station text of five question marks is replaced by the default model station.
                if (schreiber.Station == "?????")
                    schreiber.Station = RegenreiheDO.DEFAULTMODELLSTATION;
                zuordnung.HystemParametersatzRef = par;
                zuordnung.RegenschreiberRef = schreiber;
                if (zuordnung.Dateiname != null)
                {
                    // The series name is the lower-cased file name without its extension, at most
                    // 30 characters long: "C:\Regen\Reihe_A.dat" becomes "reihe_a".
                    zuordnung.Regenreihe = Path.GetFileNameWithoutExtension(zuordnung.Dateiname).ToLower();
                    if (zuordnung.Regenreihe.Length > 30)
                        zuordnung.Regenreihe = zuordnung.Regenreihe.Substring(0, 30);
                }
                zuordnung.Name = RegenschreiberZuordnungDO.GenerateName();
                // Distinct non-empty rain file names are collected here; if more than one exists,
                // HerkunftRegenreihe is set after the loop.
                if (!string.IsNullOrEmpty (zuordnung.Dateiname))
                    dateiMenge.Add (zuordnung.Dateiname);
            }
            reader.Close();
            #endregion

            #region Export-Verzeichnis einlesen
            SQL = "SELECT Wert FROM Variable WHERE Name = 'ExportVerzeichnis'";
            command = new OleDbCommand(SQL, connection);
            reader = command.ExecuteReader();
            // The variable row is optional; when it exists and is not null, its value is stored as
            // the system variable DatenDir2.
            if (reader.Read() && !reader.IsDBNull(0))
            {
                string exportVerzeichnis = reader.GetString(0);
                VariablenDO.SetVariable(extranSystem, "DatenDir2", exportVerzeichnis);
            }
            reader.Close();
            #endregion //Export-Verzeichnis

            // Standard-Parametersätze.
            AbflussParameterDO.CreateStandardParametersaetzeAusHystem(extranSystem, par);

            // Herkunft der Regenreihe setzen.
            if (dateiMenge.Count > 1)
                par.HerkunftRegenreihe = HystemParametersatzDO.EHerkunftRegenreihe.RegenschreiberGleichmaessig;

            // Removal matches the earlier subscription because delegates for the same method and
            // target compare equal.
            extranSystem.Validator.ValidationFailed -= new EventHandler<ValidationFailedEventArgs>(Import_ValidationFailed);
        }

        /// <summary>
        /// Das Validierungsereignis auswerten.
        /// </summary>
        void Import_ValidationFailed(object sender, ValidationFailedEventArgs e)
        {
            // Errors and warnings mark the import as failed, and any other validation type is
            // ignored.
            if (e.Result.Typ == Evdania.Basestructures.Enums.ValidationType.Error || e.Result.Typ == Evdania.Basestructures.Enums.ValidationType.Warning)
                HatFehler = true;
        }

        /// <summary>
        /// Erzeugt eine Liste mit den Parametersätzen aus der HYSTEM-Parameterdatei.
        /// </summary>
        public List<string> GetList()
        {
            // Each returned designation can be passed to the designation constructor; the list
            // follows the order in which the reader returns the rows.
            Open();
            List<string> ls = new List<string>();
            OleDbCommand command = new OleDbCommand("SELECT Bezeichnung FROM [HYSTEM-Parameter]", connection);
            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                ls.Add(reader.GetString(0));
            }
            reader.Close();
            Close();
            return ls;
        }
    }
}
