using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace PelraRo
{
    /// <summary>
    /// Bindungsliste der Niederschlagswerte einer Regenreihe: wie die Messdatenliste, dazu das Raster der
    /// Intervallbreite (neue Zeitpunkte liegen auf ganzzahligen Vielfachen der Intervallbreite).
    /// </summary>
    public class PelraRoBindingList : MessdatenBindingList
    {
        public PelraRoBindingList(RegenreiheDO regen, int intervall) : base(regen)
        {
            Intervall = intervall;
        }

        /// <summary>
        /// Intervallbreite in Minuten.
        /// </summary>
        public int Intervall { get; set; }

        /// <summary>
        /// Die ganze Reihe für das Diagramm (fehlende Werte als 0; eine leere Reihe als ein Punkt 0 zu Beginn des Tages).
        /// </summary>
        public Dictionary<DateTime, double> GetChartList()
        {
            var liste = new Dictionary<DateTime, double>();
            foreach (var paar in Reihe)
                liste[paar.Key] = paar.Value ?? 0;
            if (liste.Count == 0)
                liste[DateTime.Today] = 0;
            return liste;
        }

        /// <summary>
        /// Liegt der Zeitpunkt auf dem Raster der Intervallbreite (ganze Minuten, Vielfaches der Intervallbreite)?
        /// </summary>
        public bool Test(DateTime zeitpunkt)
        {
            return Intervall > 0 && zeitpunkt.Second == 0 && zeitpunkt.Millisecond == 0
                && ((long)zeitpunkt.TimeOfDay.TotalMinutes) % Intervall == 0;
        }

        /// <summary>
        /// Ein Wert kann zu einem Zeitpunkt auf dem Raster hinzukommen, an dem noch keiner steht.
        /// </summary>
        public bool CanAddNew(DateTime zeitpunkt)
        {
            return Test(zeitpunkt) && !Reihe.Any(p => p.Key == zeitpunkt);
        }

        /// <summary>
        /// Fügt den Wert zeitlich geordnet in die Reihe ein.
        /// </summary>
        public void AddNew(DateTime zeitpunkt, double? wert)
        {
            int index = Reihe.FindIndex(p => p.Key > zeitpunkt);
            Einfuegen(index < 0 ? Reihe.Count : index, new EvdaniaKeyValuePair<DateTime, double?>(zeitpunkt, wert));
        }

        /// <summary>
        /// Liest die Werte neu aus der Reihe (nach einem Import).
        /// </summary>
        public void Refresh()
        {
            Fuellen();
        }
    }
}
