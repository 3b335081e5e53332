using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using PelraRo.Properties;

namespace PelraRo
{
    /// <summary>
    /// Tabelle einer Zeitreihe und Zwischenablage: Zeitpunkt und Wert je Zeile, durch Tabulator getrennt.
    /// </summary>
    public class ZeitreiheGridHelper
    {
        private readonly DataGridView m_Grid;
        private MessdatenBindingList m_Liste;

        public ZeitreiheGridHelper(DataGridView grid)
        {
            m_Grid = grid;
        }

        /// <summary>
        /// Bindet die Tabelle an die Liste (null: leert sie).
        /// </summary>
        public void SetDatasource(MessdatenBindingList liste)
        {
            m_Liste = liste;
            m_Grid.DataSource = liste;
        }

        /// <summary>
        /// Überschriften und Formate der Spalten Zeitpunkt und Wert; <paramref name="nurLesen"/> sperrt die Werte.
        /// </summary>
        public void SetTableStyle(string kopfZeit, string kopfWert, bool nurLesen)
        {
            if (m_Grid.Columns.Count < 2)
                return;
            m_Grid.Columns[0].HeaderText = kopfZeit;
            m_Grid.Columns[0].DefaultCellStyle.Format = "dd.MM.yyyy HH:mm";
            m_Grid.Columns[1].HeaderText = kopfWert;
            m_Grid.Columns[1].DefaultCellStyle.Format = "0.00";
            m_Grid.Columns[1].ReadOnly = nurLesen;
        }

        /// <summary>
        /// Entfernt die markierten Zeilen aus der Reihe.
        /// </summary>
        public void DeleteSelectedRows()
        {
            if (m_Liste == null)
                return;
            m_Liste.RemoveRange(m_Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).ToList());
        }

        public string InsertFromClipboard(bool ungerundet)
        {
            return InsertFromClipboard(m_Liste, ungerundet);
        }

        /// <summary>
        /// Legt die Werte der Liste mit den Spaltenüberschriften als Text in die Zwischenablage.
        /// </summary>
        public static void SaveToClipboard(MessdatenBindingList liste, string kopfZeit, string kopfWert)
        {
            if (liste == null || liste.Count == 0)
                return;

            StringBuilder text = new StringBuilder();
            text.Append(kopfZeit).Append('\t').Append(kopfWert).Append(Helper.ENDL);
            foreach (var paar in liste)
                text.Append(paar.Key.ToString("dd.MM.yyyy HH:mm:ss")).Append('\t').Append(paar.Value.HasValue ? paar.Value.Value.ToString() : string.Empty).Append(Helper.ENDL);
            Clipboard.SetText(text.ToString());
        }

        /// <summary>
        /// Übernimmt Zeilen „Zeitpunkt, Wert“ (Tabulator oder Semikolon) aus der Zwischenablage in die Reihe der Liste;
        /// ein vorhandener Zeitpunkt bekommt den neuen Wert. Werte werden auf zwei Stellen gerundet, außer bei
        /// <paramref name="ungerundet"/>. Zeilen, die sich nicht lesen lassen (die Kopfzeile), werden übergangen;
        /// gibt den Fehlertext zurück, oder null.
        /// </summary>
        public static string InsertFromClipboard(MessdatenBindingList liste, bool ungerundet)
        {
            var neu = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            StringBuilder fehler = new StringBuilder();
            foreach (string zeile in Clipboard.GetText().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] felder = zeile.Split('\t', ';');
                DateTime zeit;
                if (felder.Length < 2 || !DateTime.TryParse(felder[0].Trim(), out zeit))
                    continue;

                double wert;
                string text = felder[1].Trim();
                if (text.Length == 0)
                {
                    neu.Add(new EvdaniaKeyValuePair<DateTime, double?>(zeit, null));
                }
                else if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out wert))
                {
                    neu.Add(new EvdaniaKeyValuePair<DateTime, double?>(zeit, ungerundet ? wert : Math.Round(wert, 2)));
                }
                else
                {
                    fehler.AppendLine(string.Format(Resource.KeineZahl, text));
                }
            }

            if (fehler.Length > 0)
                return fehler.ToString();

            foreach (var paar in neu)
            {
                int index = liste.Reihe.FindIndex(p => p.Key == paar.Key);
                if (index >= 0)
                    liste.Reihe[index].Value = paar.Value;
                else
                    liste.Reihe.Add(paar);
            }
            liste.Reihe.Sort((a, b) => a.Key.CompareTo(b.Key));
            liste.ClearFilter();
            return null;
        }
    }
}
