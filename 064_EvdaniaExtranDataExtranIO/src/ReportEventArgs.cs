using System;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Fortschrittsmeldung eines Laufs; ein Empfänger setzt abbruch, um den Lauf anzuhalten.
    /// </summary>
    public class ReportEventArgs
    {
        public DateTime? simulationszeit;
        public string abschnitt = string.Empty;
        public ReportState status;
        public bool abbruch;
        public long aktuellerSchritt;
        public long maxSchritte;
    }

    /// <summary>
    /// Ende eines Laufs.
    /// </summary>
    public class FinishEventArgs
    {
    }

    /// <summary>
    /// Ende eines Extran-Laufs mit der Volumenbilanz.
    /// </summary>
    public class FinishEventArgsExtran : FinishEventArgs
    {
        public DateTime simulationszeit;
        public double volumenfehler;
        public double oberflaechenzufluss;
        public double restvolumen;
        public double trockenwetterzufluss;
        public double gesamtabfluss;
        public double anfangsvolumen;
    }

    /// <summary>
    /// Ende eines Hystem-Laufs mit der Abflussbilanz.
    /// </summary>
    public class FinishEventArgsHystem : FinishEventArgs
    {
        public Evdania.Extran.Data.Net.BilanzdatenHystem bilanz;
    }
}
