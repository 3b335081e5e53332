namespace Evdania.Extran.Simulation
{
    using System;
    using System.Collections.Generic;
    using Evdania.Basestructures;

    /// <summary>
    /// Argumente eines Kalkulationsereignisses.
    /// </summary>
    internal class TimeStepEventArg : ITimeStepEventArgs
    {
        /// <summary>
        /// Tells handlers whether the event comes before or after the time advance, which decides
        /// what Zeit refers to.
        /// </summary>
        private ETimeStep m_EventType;

        private long m_Step;

        private DateTime m_Zeit;

        // Kalkulation anhalten?
        private bool m_Stop;

        // M_Zeit ist im Ereignis TimeStepBeforeTimeAdvance ist der letzte Zeitpunkt vor der Weiterschaltung bei TimeStepAfterTimeAdvance ist der neue Zeitpunkt.
        // Ist m_DatenGesetzt wahr, wurden der Rechenzeit entsprechende Daten zugewiesen.
        private bool m_DatenGesetzt;

        // Kennt Informiert darüber, dass es sich um einen Trockenwetterzeitschritt handelt, der bei der Trockenwetterinitialisierung durchlaufen wird.
        // Bei diesen Zeitschritten werden normalerweise keine Zu- und Abflüsse durch einen Simulationskernel gemeldet werden.
        private bool m_Trockenwetterinitialisierung;
        /// <summary>
        /// Defaults to 0 when the caller gives no step length.
        /// </summary>
        private double m_Zeitschritt;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="TimeStepEventArg"/>-Klasse.
        /// </summary>
        /// <param name="typ">Der Typ des Ereignis.</param>
        /// <param name="step">Die aktuelle Schrittnummer der Kalkulation.</param>
        /// <param name="zeit">Der Simulationszeitpunkt.</param>
        /// <param name="zeitschritt">Die Zeitschrittlänge des Ereignisses.</param>
        public TimeStepEventArg( ETimeStep typ, long step, DateTime zeit, double zeitschritt = 0 )
        {
            // A new event starts with no stop request, no data assigned and no dry-weather flag;
            // handlers set these afterwards.
            m_Stop = false;
            m_Step = step;
            m_EventType = typ;
            m_DatenGesetzt = false;
            m_Trockenwetterinitialisierung = false;
            m_Zeit = zeit;
            m_Zeitschritt = zeitschritt;
        }

        /// <summary>
        /// Die Art des Ereignis.
        /// </summary>
        public ETimeStep EventType => m_EventType;

        /// <summary>
        /// Gets die aktuelle Schritt (= ((Zeit-StartZeit)/Schrittlänge)).
        /// </summary>
        public long Step => m_Step;

        /// <summary>
        /// Gets die Simulationszeitpunkt (entspricht die Start des Kontrollblocke "Time").
        /// </summary>
        public DateTime Zeit => m_Zeit;

        /// <summary>
        /// Gets die Länge des Zeitschritts, der im Moment verwendet wird.
        /// </summary>
        public double LaengeZeitschritt => m_Zeitschritt;

        /// <summary>
        /// Gets or sets ein Flag, das die Simulation anhält, wenn auf true gesetzt.
        /// </summary>
        public bool Stop
        {
            get => m_Stop;
            // Any handler can set this to true to halt the run; the constructor always starts it
            // at false.
            set => m_Stop = value;
        }

        /// <summary>
        /// Gets or sets ein Flag, das angibt, ob die Daten einstellt worden sind.
        /// Eine Trockenwetterinitialisierung gilt auch als Einstellung von Daten.
        /// Wenn das Datum noch nicht eingestellt worden sind, setzt der Simulationskernel die Daten von der Ereignisbezieher.
        /// </summary>
        public bool DatenGesetzt
        {
            // The kernel reads this after the handlers run; while it stays false, the kernel
            // supplies the data itself.
            get => m_DatenGesetzt;
            set => m_DatenGesetzt = value;
        }

        /// <summary>
        /// Gets or sets ein Flag, das angibt, ob es sich um einen Trockenzeitfluss Schritt handelt.
        /// </summary>
        public bool Trockenwetterinitialisierung
        {
            // Marks steps run during dry-weather initialisation, where the kernel normally reports
            // no inflows or outflows.
            get => m_Trockenwetterinitialisierung;
            set => m_Trockenwetterinitialisierung = value;
        }
    }

    /// <summary>
    /// Splits a list of key/value pairs into two parallel arrays of equal length, so they can be
    /// passed to the native kernel as plain double arrays.
    /// </summary>
    internal class ConvertList
    {
        private readonly int count;
        private readonly double[] keys;
        private readonly double[] values;

        public ConvertList(IList<EvdaniaKeyValuePair<TimeSpan, double>> list_)
        {
            // A null list gives Count 0 with Keys and Values left null, unlike the other
            // constructor, which returns empty arrays.
            if (list_ == null)
            {
                count = 0;
                keys = null;
                values = null;
                return;
            }

            count = list_.Count;
            keys = new double[Count];
            values = new double[Count];

            for (int i = 0; i < Count; i++)
            {
                // Keys are stored in days as a fraction, e.g. a span of 36 hours gives 36 / 24 =
                // 1.5.
                keys[i] = ZeitarithmetikNet48.TotalHoursNet48(list_[i].Key) / 24;
                values[i] = list_[i].Value;
            }
        }

        public ConvertList(IList<EvdaniaKeyValuePair<double, double>> list_)
        {
            if (list_ == null)
            {
                count = 0;
            }
            else
            {
                count = list_.Count;
            }

            // Arrays are always allocated, so a null list yields two empty arrays rather than
            // null.
            keys = new double[Count];
            values = new double[Count];

            if (list_ != null)
            {
                for (int i = 0; i < Count; i++)
                {
                    keys[i] = list_[i].Key;
                    values[i] = list_[i].Value;
                }
            }
        }

        public int Count => count;

        public double[] Keys => keys;

        public double[] Values => values;
    }
}
