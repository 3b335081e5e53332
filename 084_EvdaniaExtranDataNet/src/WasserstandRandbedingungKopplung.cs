/*
 * Reads water-level boundary values from a CSV file and evaluates them at arbitrary times. Read
 * groups rows by the name in their first field into per-name series sorted by time. Interpolate
 * takes one of those series and returns a linearly interpolated value, held at the first or last
 * value outside the covered range. Callers therefore look up the series by name in the dictionary
 * before interpolating. The dictionary uses the default string comparer, so names differing only
 * in case stay separate.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// GIPS-/Arbeitsdatei "WasserstandRandbedingungKopplung.csv" (Parsen, zeitbezogenes Lookup, lineare Interpolation).
    /// </summary>
    public static class WasserstandRandbedingungKopplung
    {
        public const string Dateiname = "WasserstandRandbedingungKopplung.csv";

        /// <summary>Unterstützte Zeitformate (CSV-Datei, europäisches Format): primär mit Sekunden-Anteil. Reihenfolge = Priorität beim Parsen.</summary>
        public static readonly string[] DateTimeFormats =
        {
            "dd.MM.yyyy HH:mm:ss",
            "dd.MM.yyyy HH:mm"
        };

        /// <summary>
        /// Liest die Datei. Rückgabe: pro GIPS-Wert (case-sensitiv verglichen) sortierte Zeitreihe (Zeit → Wert, lineare Interpolation).
        /// Toleriert Trennzeichen Semikolon und Tab; ungültige Werte werden still übersprungen.
        /// </summary>
        public static Dictionary<string, List<(DateTime, double)>> Read(string dateipfad)
        {
            Dictionary<string, List<(DateTime, double)>> d = new Dictionary<string, List<(DateTime, double)>>();
            // FileShare.ReadWrite lets the file be read even while another process has it open for
            // writing.
            using (FileStream stream = new FileStream(dateipfad, FileMode.Open, FileAccess.Read,
                       FileShare.ReadWrite))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    while (true)
                    {
                        var zeile = reader.ReadLine();
                        if (zeile == null)
                        { break; }
                        if (string.IsNullOrWhiteSpace(zeile))
                        {
                            continue;
                        }
                        // Semicolon and tab are both separators. Fields beyond the third are
                        // ignored, and rows with fewer than three fields are skipped.
                        string[] feld = zeile.Split(new[] { ';', '\t' });
                        if (feld.Length < 3)
                        {
                            continue;
                        }
                        string name = feld[0].Trim();
                        if (name.Length == 0)
                        {
                            continue;
                        }
                        // Only the two listed patterns are accepted, so the seconds part is
                        // optional. Any other time text skips the row.
                        if (!DateTime.TryParseExact(feld[1].Trim(), DateTimeFormats, CultureInfo.InvariantCulture,
                                DateTimeStyles.None, out DateTime zeitpunkt))
                        {
                            continue;
                        }
                        // The current culture is tried first, then the invariant culture. Under a
                        // German culture "1,5" parses as 1.5. "1.5" fails there, because
                        // NumberStyles.Float allows no group separators, and then parses as 1.5
                        // under the invariant culture.
                        if (!double.TryParse(feld[2].Trim(), NumberStyles.Float, CultureInfo.CurrentCulture,
                                out double wert))
                        {
                            if (!double.TryParse(feld[2].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture,
                                    out wert))
                            {
                                continue;
                            }
                        }
                        // Repeated name and time pairs are all kept, each added as a separate
                        // entry.
                        if (!d.TryGetValue(name, out var reihe))
                        {
                            reihe = new List<(DateTime, double)>();
                            d[name] = reihe;
                        }
                        reihe.Add((zeitpunkt, wert));
                    }
                    // Sortieren nach Zeit (von alt nach neu) -- garantiert Werteauswahl unabhängig von Dateireihenfolge
                    foreach (var reihe in d.Values)
                    {
                        // List.Sort is not stable, so entries sharing a timestamp can end up in
                        // any order.
                        reihe.Sort((a, b) => a.Item1.CompareTo(b.Item1));
                    }
                    return d;
                }
            }
        }

        /// <summary>
        /// Lineare Interpolation in der Zeitreihe (sortiert nach Zeit). Vor dem ersten Eintrag: erste bekannte Messung; nach dem letzten: letzte bekannte.
        /// </summary>
        public static double Interpolate(List<(DateTime, double)> reihe, DateTime zeitpunkt)
        {
            // Null or empty series throw rather than returning a default value.
            if (reihe == null || reihe.Count == 0)
            {
                throw new InvalidOperationException("Leere Zeitreihe.");
            }
            // A single entry, or any time at or before the first entry, returns the first value.
            if (reihe.Count == 1 || zeitpunkt <= reihe[0].Item1)
            {
                return reihe[0].Item2;
            }
            if (zeitpunkt >= reihe[reihe.Count - 1].Item1)
            {
                return reihe[reihe.Count - 1].Item2;
            }
            // The linear scan stops at the first entry whose time is not earlier than zeitpunkt.
            // The clamps above keep that index between 1 and Count - 1, so the left neighbour lies
            // strictly before zeitpunkt.
            int index = 1;
            for (; index < reihe.Count && reihe[index].Item1 < zeitpunkt; index++) { }
            var links = reihe[index - 1];
            DateTime t0 = links.Item1;
            double w0 = links.Item2;
            var rechts = reihe[index];
            DateTime t1 = rechts.Item1;
            double w1 = rechts.Item2;
            double dtGesamt = (t1 - t0).TotalSeconds;
            if (dtGesamt <= 0)
            {
                return w0;
            }
            // Example: 10:00 with value 2.0 and 10:10 with value 4.0, queried at 10:05, gives
            // alpha = 300 / 600 = 0.5 and a result of 3.0.
            double alpha = (zeitpunkt - t0).TotalSeconds / dtGesamt;
            return w0 + alpha * (w1 - w0);
        }
    }
}
