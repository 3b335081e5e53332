using System;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Basisklasse der Manager: meldet den Fortschritt (ReportEvent) und das Ende eines Laufs (FinishEvent)
    /// und leitet die Meldungen untergeordneter Manager weiter.
    /// </summary>
    public abstract class ManagerBase
    {
        public delegate void ReportEventHandler(ReportEventArgs args);

        public delegate void FinishEventHandler(ProgrammTyp programm, FinishEventArgs args);

        public delegate void DoneEventHandler(ProgrammTyp programm, EventArgs args);

        public event DoneEventHandler DoneEvent;

        protected bool m_CreateReportDb = true;

        /// <summary>
        /// Hat ein Empfänger einer Meldung den Abbruch verlangt, bleibt er für den Lauf bestehen.
        /// </summary>
        protected bool abbruch;

        /// <summary>
        /// Vom Aufrufer gesetzt (extran.exe, 2D-Lauf). Einen selbst gemeldeten Abbruch (ReportState.Abort) wirft
        /// FireReportEvent nicht: der Manager schreibt danach Meldungen und Laufinfo und wirft selbst (Demo-Grenze).
        /// </summary>
        public bool DoesThrowExceptionDuringAbortEvent { get; set; }

        /// <summary>
        /// Ob eine Ergebnisdatenbank geschrieben wird.
        /// </summary>
        public bool CreateReportDb
        {
            get { return m_CreateReportDb; }
            set { m_CreateReportDb = value; }
        }

        public event ReportEventHandler ReportEvent;

        public event FinishEventHandler FinishEvent;

        /// <summary>
        /// Meldet einen Abschnitt; gibt zurück, ob ein Empfänger den Abbruch verlangt.
        /// </summary>
        protected bool FireReportEvent(DateTime? simulationszeit, string abschnitt, ReportState status)
        {
            var args = new ReportEventArgs { simulationszeit = simulationszeit, abschnitt = abschnitt, status = status };
            ReportEvent?.Invoke(args);
            abbruch |= args.abbruch;
            return args.abbruch;
        }

        protected void FireFinishEvent(ProgrammTyp programm, FinishEventArgs args)
        {
            FinishEvent?.Invoke(programm, args);
        }

        /// <summary>
        /// Gibt die Meldung eines untergeordneten Managers an die eigenen Empfänger weiter.
        /// </summary>
        protected void reportEvent_Weiterleitung(ReportEventArgs args)
        {
            ReportEvent?.Invoke(args);
        }

        protected void FireDoneEvent(ProgrammTyp programm, EventArgs args = null)
        {
            DoneEvent?.Invoke(programm, args);
        }

        protected void doneEvent_Weiterleitung(ProgrammTyp programm, EventArgs args)
        {
            DoneEvent?.Invoke(programm, args);
        }

        /// <summary>
        /// Fortschritt eines Imports als Meldung weitergeben; ein Abbruch des Empfängers hält den Import an.
        /// </summary>
        protected void import_ImportEvent(Evdania.Extran.Data.Net.ImportEventArgs args)
        {
            var report = new ReportEventArgs { abschnitt = "Import", status = ReportState.ReadFiles, aktuellerSchritt = args.aktuell, maxSchritte = args.max };
            ReportEvent?.Invoke(report);
            args.abbruch = report.abbruch;
        }

        protected void finishEvent_Weiterleitung(ProgrammTyp programm, FinishEventArgs args)
        {
            FinishEvent?.Invoke(programm, args);
        }
    }
}
