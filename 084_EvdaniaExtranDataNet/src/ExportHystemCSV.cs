/*
 * Rebuilds the data needed for the Hystem result files in a new in-memory system from the report
 * database: the project name, the first row of HYSTEMPARAMETER, the simulation end, the number of
 * pipes and every rain gauge together with its assignments. These values are then written through
 * ErgebnisHystemCSV by calling Open, Bilanz and Close in that order. Open receives the start
 * information and Bilanz receives the collected balance values.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using System;
using System.Linq;

namespace Evdania.Extran.Data.Net;

/// <summary>
/// Klasse zum Export von hystem1.out und hystem2.out (Erstellt von der HY-Berechnung) <see cref="ExportHystemCSV"/>
/// </summary>
public class ExportHystemCSV : ExportErgebnisBasis
{
    /// <summary>
    /// Erstellt eine Instanz der Klasse <see cref="ExportHystemCSV"/>.
    /// </summary>
    /// <param name="datenbank">Eine Instanz der <see cref="DirectDatabase"/>, die die Datenbasis impliziert.</param>
    /// <param name="dateiname">Dateiname des Export.</param>
    public ExportHystemCSV(DirectDatabase datenbank, string dateiname) : base(datenbank, dateiname) { }

    /// <summary>
    /// führt den Export aus
    /// </summary>
    public override void Exportieren()
    {
        // Export nur im Falle von Hystem
        var csvErgebnisdatei = new ErgebnisHystemCSV();
        csvErgebnisdatei.Dateiname = this.m_strDateiname;
        ExtranSystem extranSystem = new ExtranSystem();
        csvErgebnisdatei.ExtranSystem = extranSystem;

        // The program name is compared in upper case, so entries spelled in any mix of cases are
        // matched.
        var ssd = m_db.GetProgInfos().Where(p => p.Programm.ToUpper() == "HYSTEM").FirstOrDefault();
        extranSystem.Projektbezeichnung = ssd.Projekt;

        var infoStart = new StartinformationHystem();
        var parameterDaten = m_db.GetTable("HYSTEMPARAMETER");
        // An empty parameter table stops the export, and only the first row is used when there are
        // several.
        if (parameterDaten.Rows.Count == 0)
            throw new Exception(Properties.Resources.KeinHystemparametersatz);
        var parameter = parameterDaten.Rows[0];
        var parametersatz = extranSystem.CreateEntity<HystemParametersatzDO>();
        // The chained assignment stores each time in both the parameter set and the start
        // information.
        parametersatz.SimulationAnfang = infoStart.ZeitpunktAnfang = EvdaniaDateTimeConverter.ToDateTime(parameter["SIMULATIONANFANG"]);
        parametersatz.SimulationEnde = infoStart.ZeitpunktEnde = EvdaniaDateTimeConverter.ToDateTime(parameter["SIMULATIONENDE"]);
        parametersatz.Kommentar1 = parameter["KOMMENTAR1"].ToString();
        parametersatz.Kommentar2 = parameter["KOMMENTAR2"].ToString();
        parametersatz.Anwendername = parameter["ANWENDERNAME"].ToString();
        parametersatz.Wellendatei = parameter["WELLENDATEI"].ToString();
        parametersatz.ErgebnisAusgabedatei = parameter["ERGEBNISAUSGABEDATEI"].ToString();
        parametersatz.LaufendeAusgabedateiCSV = parameter["LAUFENDEAUSGABEDATEICSV"].ToString();
        // The direct cast expects the column value to be a double; any other value, including a
        // database null, raises an InvalidCastException.
        parametersatz.AnteilUntererSchacht = (double)parameter["ANTEILUNTERERSCHACHT"];
        infoStart.SchachtListe = null;
        infoStart.StoffListe = null;
        infoStart.Hystem = true;

        var bilanz = new BilanzdatenHystem();
        // Simulationsdauer
        var reader = m_db.ReadSelect("SELECT SIMULATIONENDE FROM HYSTEMBILANZ");
        // Only the first row is used, and without rows SimulationEnde keeps its default value.
        if (reader.Read())
        {
            bilanz.SimulationEnde = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader, 0);
        }

        reader.Close();

        // Anzahl der Haltungne im Abflusssystem
        reader = m_db.ReadSelect("select ANZAHLHALTUNGENFLAECHE from NETZSTATISTIK");
        if (reader.Read())
        {
            bilanz.AnzahlHaltungen = reader.GetInt32(0);
        }

        reader.Close();

        // Regenschreiber
        reader = m_db.ReadSelect("Select ID, NUMMER,AnzahlHaltungen,FlaecheUndurchlaessig,FlaecheDurchlaessig,FlaecheGesamt,AbflussUndurchlaessig,AbflussDurchlaessig,AbflussGesamt " +
           " FROM REGENSCHREIBER");
        while (reader.Read())
        {
            var regenschreiber = extranSystem.CreateEntity<RegenschreiberDO>();
            regenschreiber.Nummer = reader.GetInt16(1);
            regenschreiber.AnzahlHaltungen = reader.GetInt32(2);
            regenschreiber.FlaecheUndurchlaessig = reader.GetDouble(3);
            regenschreiber.FlaecheDurchlaessig = reader.GetDouble(4);
            regenschreiber.FlaecheGesamt = reader.GetDouble(5);
            regenschreiber.AbflussUndurchlaessig = reader.GetDouble(6);
            regenschreiber.AbflussDurchlaessig = reader.GetDouble(7);
            regenschreiber.AbflussGesamt = reader.GetDouble(8);

            // The ID is used only to find the assignments of this rain gauge and is not stored on
            // the entity.
            var id = reader.GetInt32(0);
            var reader2 = m_db.ReadSelect(string.Format("SELECT Regensumme, RegenBeginn, RegenEnde, Dateiname " +
             "FROM Regenschreiberzuordnung where RegenschreiberRef = {0} ", id));
            // Each assignment is tied to its rain gauge and to the parameter set through
            // references, and none is added to a list here.
            while (reader2.Read())
            {
                var regenschreiberzuordnung = extranSystem.CreateEntity<RegenschreiberZuordnungDO>();
                regenschreiberzuordnung.RegenschreiberRef = regenschreiber;
                regenschreiberzuordnung.HystemParametersatzRef = parametersatz;
                regenschreiberzuordnung.Regensumme = reader2.GetDouble(0);
                regenschreiberzuordnung.RegenBeginn = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader2, 1);
                regenschreiberzuordnung.RegenEnde = EvdaniaDateTimeConverter.GetDateTimeEvdania(reader2, 2);
                // The file name is set only when the column is not null.
                if (!reader2.IsDBNull(3))
                {
                    regenschreiberzuordnung.Dateiname = reader2.GetString(3);
                }
            }
            reader2.Close();
        }

        reader.Close();

        // Open must come before Bilanz, and Close finishes the output.
        csvErgebnisdatei.Open(infoStart);
        csvErgebnisdatei.Bilanz(bilanz);
        csvErgebnisdatei.Close();
    }
}
