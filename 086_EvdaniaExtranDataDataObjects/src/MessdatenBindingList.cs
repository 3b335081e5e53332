using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Basestructures;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Bindungsliste über die Datenreihe einer Zeitreihe (Tabelle und Diagramm der Messdaten): zeigt die Werte
    /// im gesetzten Zeitfilter, Änderungen gehen in die Datenreihe des Datenobjekts.
    /// Written from the callers in 130 (UCPlotTable, UCRangeSelector).
    /// </summary>
    public class MessdatenBindingList : BindingList<EvdaniaKeyValuePair<DateTime, double?>>
    {
        private readonly ZeitreiheDO m_Daten;

        /// <summary>
        /// Werte wurden hinzugefügt oder entfernt (Anfang und Ende der Reihe können sich geändert haben).
        /// </summary>
        public event EventHandler RangeChanged;

        /// <summary>
        /// Der Zeitfilter wurde gesetzt oder aufgehoben.
        /// </summary>
        public event EventHandler FilterChanged;

        /// <summary>
        /// Ein Wert der Liste wurde geändert (Tabelle der Messdaten).
        /// </summary>
        public event EventHandler ItemChanged;

        public MessdatenBindingList(ZeitreiheDO daten)
        {
            m_Daten = daten;
            FilterBegin = FilterEnd = DateTime.MinValue;
            Fuellen();
        }

        /// <summary>
        /// Die ganze Datenreihe des Datenobjekts (ohne Filter).
        /// </summary>
        public List<EvdaniaKeyValuePair<DateTime, double?>> Reihe
        {
            get { return m_Daten.Datenreihe; }
        }

        /// <summary>
        /// Beginn des Filters (DateTime.MinValue: kein Filter).
        /// </summary>
        public DateTime FilterBegin { get; private set; }

        /// <summary>
        /// Ende des Filters, eingeschlossen (DateTime.MinValue: kein Filter).
        /// </summary>
        public DateTime FilterEnd { get; private set; }

        public bool IsFiltered
        {
            get { return FilterBegin != DateTime.MinValue || FilterEnd != DateTime.MinValue; }
        }

        /// <summary>
        /// Anzahl der Werte der ganzen Reihe, ohne Filter.
        /// </summary>
        public int UnfilterdCount
        {
            get { return Reihe.Count; }
        }

        public DateTime GetMinDate()
        {
            return Reihe.Count > 0 ? Reihe.Min(p => p.Key) : DateTime.MinValue;
        }

        public DateTime GetMaxDate()
        {
            return Reihe.Count > 0 ? Reihe.Max(p => p.Key) : DateTime.MinValue;
        }

        /// <summary>
        /// Zeigt nur die Werte von <paramref name="von"/> bis <paramref name="bis"/>; beide DateTime.MinValue heben den Filter auf.
        /// </summary>
        public void SetFilter(DateTime von, DateTime bis)
        {
            FilterBegin = von;
            FilterEnd = bis;
            Fuellen();
            FilterChanged?.Invoke(this, EventArgs.Empty);
        }

        public void ClearFilter()
        {
            SetFilter(DateTime.MinValue, DateTime.MinValue);
        }

        private bool ImFilter(DateTime zeit)
        {
            return !IsFiltered || (zeit >= FilterBegin && zeit <= FilterEnd);
        }

        /// <summary>
        /// Liest die Werte im Filter neu aus der Datenreihe.
        /// </summary>
        protected void Fuellen()
        {
            bool raise = RaiseListChangedEvents;
            RaiseListChangedEvents = false;
            base.ClearItems();
            foreach (var paar in Reihe.Where(p => ImFilter(p.Key)))
                base.InsertItem(Count, paar);
            RaiseListChangedEvents = raise;
            ResetBindings();
        }

        /// <summary>
        /// Liest die Werte neu aus der Datenreihe des Datenobjekts (nach einer Änderung der Reihe).
        /// </summary>
        public void UpdateDatenreihe()
        {
            Fuellen();
        }

        /// <summary>
        /// Leert die Liste und die Datenreihe.
        /// </summary>
        protected override void ClearItems()
        {
            Reihe.Clear();
            base.ClearItems();
        }

        protected override void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);
            if (e.ListChangedType == ListChangedType.ItemChanged)
                ItemChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Abstand der letzten beiden Zeitpunkte (ohne zwei Werte: eine Minute).
        /// </summary>
        private TimeSpan Schritt
        {
            get { return Reihe.Count > 1 ? Reihe[Reihe.Count - 1].Key - Reihe[Reihe.Count - 2].Key : TimeSpan.FromMinutes(1); }
        }

        /// <summary>
        /// Hängt einen leeren Wert einen Schritt nach dem letzten Zeitpunkt an.
        /// </summary>
        public void AppendNew()
        {
            DateTime zeit = Reihe.Count > 0 ? Reihe[Reihe.Count - 1].Key + Schritt : DateTime.Today;
            Einfuegen(Reihe.Count, new EvdaniaKeyValuePair<DateTime, double?>(zeit, null));
        }

        /// <summary>
        /// Fügt einen leeren Wert einen Schritt vor dem ersten Zeitpunkt ein.
        /// </summary>
        public void InsertNew()
        {
            DateTime zeit = Reihe.Count > 0 ? Reihe[0].Key - Schritt : DateTime.Today;
            Einfuegen(0, new EvdaniaKeyValuePair<DateTime, double?>(zeit, null));
        }

        protected void Einfuegen(int indexReihe, EvdaniaKeyValuePair<DateTime, double?> paar)
        {
            Reihe.Insert(indexReihe, paar);
            Fuellen();
            RangeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Entfernt die Werte an den angegebenen Zeilen der (gefilterten) Liste aus der Datenreihe.
        /// </summary>
        public void RemoveRange(IEnumerable<int> zeilen)
        {
            var paare = zeilen.Where(i => i >= 0 && i < Count).Select(i => this[i]).ToList();
            foreach (var paar in paare)
                Reihe.Remove(paar);
            Fuellen();
            RangeChanged?.Invoke(this, EventArgs.Empty);
        }
    
        /// <summary>
        /// Entfernt die angegebenen Werte aus der Datenreihe.
        /// </summary>
        public void RemoveValues(ICollection<EvdaniaKeyValuePair<DateTime, double?>> paare)
        {
            Reihe.RemoveAll(paare.Contains);
            Fuellen();
            RangeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Beginnt das Einlesen mehrerer Werte (AddNew): die Liste meldet bis EndImport keine Änderungen.
        /// </summary>
        public void BeginImport()
        {
            RaiseListChangedEvents = false;
        }

        public void EndImport()
        {
            RaiseListChangedEvents = true;
            Fuellen();
            RangeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Ob ein Wert zu diesem Zeitpunkt angefügt werden kann: die Reihe hat noch keinen Wert zu diesem Zeitpunkt.
        /// </summary>
        public bool Test(DateTime zeit)
        {
            return !Reihe.Any(p => p.Key == zeit);
        }

        public string TestFaildMessage(DateTime zeit)
        {
            return string.Format("Zum Zeitpunkt {0} gibt es schon einen Wert.", zeit);
        }

        /// <summary>
        /// Hängt einen Wert an die Datenreihe an.
        /// </summary>
        public void AddNew(DateTime zeit, double? wert)
        {
            var paar = new EvdaniaKeyValuePair<DateTime, double?>(zeit, wert);
            Reihe.Add(paar);
            if (ImFilter(zeit))
                base.InsertItem(Count, paar);
        }
    }
}
