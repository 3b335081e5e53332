/*
 * Produces the hydraulic evaluation file from a report database. Long-term results for nodes,
 * edges and edge events are loaded first. The program information entries and the chosen
 * evaluation type then decide which LZKNOTEN and LZHALTUNG tables and which ZUSTANDSKLASSE column
 * are read into name and class pairs. A fresh system filled with pipes, the parameter set and all
 * lists are handed to ErgebnisIsy06Bewertung, whose Bilanz call runs the output, and the report
 * database is disconnected afterwards.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Extran.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evdania.Extran.Data.Net;

/// <summary>
/// Klasse zum Erstellen der Datei hyd_Bewertung.dat (Erstellt von der HY-Berechnung) <see cref="ExportHydBewertungIsy06"/>
/// </summary> 
public class ExportHydBewertungIsy06 : ExportErgebnisBasis
{
    /// <summary>
    /// Both fields are set only by the constructor and are passed on to the evaluation object in
    /// Exportieren.
    /// </summary>
    private EDlgArtAuswertung m_ArtAuswertung;
    private IsyBauNorm m_IsyBauNorm;

    /// <summary>
    /// Erzeugt eine Instanz der Klasse <see cref="ExportHydBewertungIsy06"/>.
    /// </summary>
    /// <param name="datenbank">Eine Instanz der <see cref="DirectDatabase"/>, die die Datenbasis impliziert.</param>
    /// <param name="dateiname">Dateiname des Export.</param>
    /// <param name="ArtAuswertung">Art der Auswertung.</param>
    /// <param name="Norm">Anzuwendende ISYBAU-Norm.</param>
    public ExportHydBewertungIsy06(DirectDatabase datenbank, string dateiname, EDlgArtAuswertung ArtAuswertung, IsyBauNorm Norm) : base(datenbank, dateiname)
    {
        m_ArtAuswertung = ArtAuswertung;
        m_IsyBauNorm = Norm;
    }

    /// <summary>
    /// führt den Export aus
    /// </summary>
    public override void Exportieren()
    {
        //Schritt 1: Daten aus der Report-Datenbank lesen
        List<LangzeitKnoten> listLzKnoten = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitKnoten>(m_db);
        List<LangzeitKante> listLzKanten = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitKante>(m_db);
        List<LangzeitKanteEreignis> listLzKanteEreignis = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitKanteEreignis>(m_db);

        //Schritt 2: Zustandsklassen wegen Asphaltgrenze modifizieren
        List<KeyValuePair<string, int>> knotenUebertrag = new List<KeyValuePair<string, int>>();
        List<KeyValuePair<string, int>> haltungUebertrag = new List<KeyValuePair<string, int>>();

        // Each flag only tests whether a program information entry with that key exists.
        bool bSerie = m_db.GetProgInfo("LZ-HE-SERIE") != null;
        bool bEinzel = m_db.GetProgInfo("LZ-HE-EINZEL") != null;
        bool bZEBev = m_db.GetProgInfo("LZ-ZEBEV") != null;

        string baseNameKnoten = "";
        string baseNameKante = "";
        string baseNameZKlasse = "";

        // The series check comes after the single check, so with both flags set the node table is
        // LZKNOTENUEBERSTAU2, while the class column stays ZUSTANDSKLASSEUEBERSTAU.
        if (m_ArtAuswertung == EDlgArtAuswertung.Ueberstau)
        {
            baseNameZKlasse = baseNameKnoten = baseNameKante = "UEBERSTAU";
            if (bEinzel)
            {
                baseNameKnoten = "UEBERSTAUEINZEL";
            }

            if (bSerie)
            {
                baseNameKnoten = "UEBERSTAU2";
            }
        }
        else
        {
            baseNameZKlasse = baseNameKnoten = baseNameKante = "UEBERFLUTUNG";
            if (bEinzel)
            {
                baseNameKnoten = "UEBERFLUTUNGEINZEL";
            }

            // ZEBev overrides all three names, including a node name already set by the single
            // flag.
            if (bZEBev)
            {
                baseNameZKlasse = baseNameKnoten = baseNameKante = "UEBERSTAU2";
            }
        }

        // A missing table or column is only logged, so the pairs read so far are kept and the
        // export goes on.
        try
        {
            foreach (DataRow dataRow in m_db.GetTable("LZKNOTEN" + baseNameKnoten).Rows)
            {
                knotenUebertrag.Add(new KeyValuePair<string, int>(dataRow["KNOTEN"].ToString(),
                    Convert.ToInt32(dataRow["ZUSTANDSKLASSE" + baseNameZKlasse])));
            }

            // Only edges with a positive length are taken over.
            foreach (DataRow dataRow in m_db.GetTableBySQL("SELECT * FROM LZHALTUNG" + baseNameKante + " WHERE LAENGE > 0").Rows)
            {
                haltungUebertrag.Add(new KeyValuePair<string, int>(dataRow["KANTE"].ToString(),
                    Convert.ToInt32(dataRow["ZUSTANDSKLASSE" + baseNameZKlasse])));
            }
        }
        catch (Exception e)
        {
            Evdania.IO.Logger.Log.Message(e.Message);
        }

        //Schritt 3: Ergebnis-Datei erstellen
        var ergBewertung = new ErgebnisIsy06Bewertung();
        var rohrDaten = new ExtranSystem();
        // Only pipes are loaded into this separate system, which is the one disconnected at the
        // end.
        rohrDaten.FillFromReportDatabase<RohrDO>(m_db);
        rohrDaten.GetList<RohrDO>();

        ergBewertung.IsyNorm = m_IsyBauNorm;
        ergBewertung.ExtranSystem = rohrDaten;
        ergBewertung.Dateiname = m_strDateiname;
        ergBewertung.ArtAuswertung = m_ArtAuswertung;
        // FirstOrDefault gives null when the database holds no long-term parameter set.
        ergBewertung.LzParam =
            DatabaseEntity.FillFromDatabase<ResultOutputAttribute, LangzeitParametersatzDO>(m_db).FirstOrDefault();
        ergBewertung.ListLzKnoten = listLzKnoten;
        ergBewertung.ListLzKanten = listLzKanten;
        ergBewertung.ListLzKanteEreignis = listLzKanteEreignis;

        ergBewertung.HaltungUebertrag = haltungUebertrag;
        ergBewertung.KnotenUebertrag = knotenUebertrag;
        ergBewertung.Bilanz(new Bilanzdaten());

        rohrDaten.DisconnectReportDatabase();
    }
}
