using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Maximum and summary values for one node. The time values are not nullable, so an unset time
    /// reads as DateTime.MinValue.
    /// </summary>
    public class MaxDatenKnoten
    {
        public string bezeichnung;
        public int id;
        public Double? wasserstand;
        public Double? maxvolumen;
        public Double? ueberstauvolumen;
        public Double? ueberstauvolumenAmEnde;
        public Double? einstaudauer;
        public Double? ueberstaudauer;
        public Double? abflussvolumen;
        public Double? summeZufluss;
        public Double? summeAbfluss;
        public Double? volumenfehler;
        public double sohlhoehe;
        public double? anzahlZeitkritisch;
        public Double? durchfluss;

        /// <summary>
        /// Field names with the spelling "Bilazn" are part of the public surface; renaming them
        /// breaks every caller.
        /// </summary>
        public Double? risoBilaznIn;
        public Double? risoBilaznOut;
        public Double? risoBilanzOutNetMin;
        public Double? risoBilanzOutNetMax;
        public Double? risoBilanzDirectManholeInflow;
        public Double? risoBilanzDirectManholeOutflow;

        public DateTime zeitpunktWasserstand;
        public DateTime zeitpunktUeberstauvolumen;
        public DateTime zeitpunktDurchfluss;

        public Double? anfangsvolumen;
        public Double? restvolumen;
        public Double? onlineAnpassung;

        /// <summary>
        /// Konzentrationen und Frachten je Stoff, in der Reihenfolge der Stoffliste der Simulation.
        /// </summary>
        public StoffwerteListe<StoffKonzKnoten> stoffKonz = new StoffwerteListe<StoffKonzKnoten>();
    }

    /// <summary>
    /// Mittlere Konzentrationen und Frachten eines Stoffs an einem Knoten.
    /// </summary>
    public class StoffKonzKnoten
    {
        public double mittelkonzNetto;
        public double mittelkonzGesamt;
        public double mittelkonzNetto85;
        public double mittelkonzGesamt85;
        public double frachtZulauf;
        public double frachtAbfluss;
        public double frachtUeberlauf;
        public double frachtAbgabe;
    }

    /// <summary>
    /// Werte je Stoff nach Position in der Stoffliste; der Zugriff auf eine Position legt sie und die davor an.
    /// </summary>
    public class StoffwerteListe<T> : System.Collections.Generic.List<T> where T : class, new()
    {
        public new T this[int index]
        {
            get
            {
                while (Count <= index)
                {
                    Add(new T());
                }
                return base[index];
            }
        }
    }
}
