using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Exportiert das Ergebnis eines EXTRAN- oder ZEBEV-Laufs in die CSV-Ergebnisdatei (<see cref="ErgebnisCSV"/>):
    /// Stammdaten, Trockenwetterwerte, die Ganglinien je Zeitpunkt aus LAU_GL_EL und LAU_GL_S und die Bilanz mit den Maxima.
    /// </summary>
    public class ExportErgebnisCSV : ExportErgebnisBasis
    {
        public ExportErgebnisCSV(DirectDatabase datenbank, string dateiname)
            : base(datenbank, dateiname)
        {
        }

        /// <summary>
        /// Nur die laufende Ausgabe (die Ganglinien), ohne Stammdaten, Trockenwetterwerte und Bilanz.
        /// </summary>
        public bool NurLaufendeAusgabe { get; set; }

        public override void Exportieren()
        {
            var datei = new ErgebnisCSV();
            datei.Dateiname = m_strDateiname;

            // Trägt die Datenbank beide Programme, gilt EXTRAN.
            string programm = GetProgInfos().Any(p => p.Programm.ToUpper() == "EXTRAN") ? "EXTRAN" : "ZEBEV";
            EvdaniaProgInfo info = GetProgInfo(programm, out DataRow parameter);
            datei.Programmname = programm;
            if (info != null)
            {
                datei.Version = info.Version3 ?? "";
            }
            if (parameter != null)
            {
                datei.Kommentar1 = parameter["KOMMENTAR1"].ToString();
                datei.Kommentar2 = parameter["KOMMENTAR2"].ToString();
                datei.Anwendername = parameter["ANWENDERNAME"].ToString();
            }

            datei.Open();
            if (!NurLaufendeAusgabe)
            {
                datei.StammdatenElement(GetStammdatenElement());
                datei.StammdatenKnoten(GetStammKnoten());
                datei.TrockenwetterElement(GetTrockendatenkante());
            }

            // Ganglinien: je Zeitpunkt erst die Kanten, dann die Knoten, wie die Simulation sie schreibt.
            var kanten = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteLaufend>(m_db)
                .ToLookup(k => k.Zeitpunkt);
            var knoten = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KnotenLaufend>(m_db)
                .ToLookup(k => k.Zeitpunkt);
            foreach (var zeitpunkt in kanten.Select(g => g.Key).Union(knoten.Select(g => g.Key)).OrderBy(z => z))
            {
                datei.LaufendeDatenKante(zeitpunkt, kanten[zeitpunkt].OrderBy(k => k.Id).Select(k => new LaufendeDatenKante
                {
                    id = k.Id,
                    bezeichnung = k.Kante,
                    durchfluss = k.Durchfluss,
                    geschwindigkeit = k.Geschwindigkeit,
                    wasserstandOben = k.WasserstandOben,
                    wasserstandUnten = k.WasserstandUnten
                }).ToList());
                datei.LaufendeDatenKnoten(zeitpunkt, knoten[zeitpunkt].OrderBy(k => k.Id).Select(k => new LaufendeDatenKnoten
                {
                    id = k.Id,
                    bezeichnung = k.Knoten,
                    wasserstand = k.Wasserstand,
                    zufluss = k.Zufluss,
                    durchfluss = k.Durchfluss,
                    ueberstauvolumen = k.Ueberstauvolumen
                }).ToList());
            }

            if (!NurLaufendeAusgabe)
            {
                datei.Bilanz(GetBilanzDaten(null));
            }
            datei.Close();
        }
    }
}
