using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Libs.KOSTRA2020.Core
{
    /// <summary>
    /// Dauerstufe eines Niederschlags in Minuten. Für jede Standard-Dauerstufe hält die KOSTRA-Datenbank
    /// eine Tabelle; andere Dauern werden aus den Verteilungsparametern berechnet.
    /// </summary>
    public class Dauer
    {
        /// <summary>
        /// Die Standard-Dauerstufen (Tabellen der Datenbank) in Minuten, aufsteigend.
        /// </summary>
        private static readonly int[] StandardMinuten = { 5, 10, 15, 20, 30, 45, 60, 90, 120, 180, 240, 360, 540, 720, 1080, 1440, 1800, 2880, 4320 };

        /// <summary>
        /// Die Dauerstufen der Standard-Niederschlagsmatrix.
        /// </summary>
        public static readonly IEnumerable<Dauer> DEFAULT_DAUERSTUFEN_41 = StandardMinuten.Select(Create).ToList();

        private Dauer(int minuten)
        {
            DauerMinuten = minuten;
        }

        public int DauerMinuten { get; }

        public double DauerStunden => DauerMinuten / 60d;

        public int DauerSekunden => DauerMinuten * 60;

        /// <summary>
        /// Name der Datenbanktabelle dieser Dauerstufe, z.B. "D60".
        /// </summary>
        public string TableName => "D" + DauerMinuten;

        public static Dauer Create(int minuten)
        {
            return new Dauer(minuten);
        }

        public static bool IsStandardDauer(Dauer dauer)
        {
            return StandardMinuten.Contains(dauer.DauerMinuten);
        }

        /// <summary>
        /// Die nächstkleinere und die nächstgrößere Standard-Dauerstufe; eine Standard-Dauerstufe liefert sich selbst.
        /// </summary>
        public static IEnumerable<Dauer> GetVorherigeNaechste(Dauer dauer)
        {
            if (IsStandardDauer(dauer))
                return new[] { dauer };
            var result = new List<Dauer>();
            int vorherige = StandardMinuten.LastOrDefault(m => m < dauer.DauerMinuten);
            int naechste = StandardMinuten.FirstOrDefault(m => m > dauer.DauerMinuten);
            if (vorherige > 0)
                result.Add(Create(vorherige));
            if (naechste > 0)
                result.Add(Create(naechste));
            return result;
        }

        public override bool Equals(object obj)
        {
            return obj is Dauer other && other.DauerMinuten == DauerMinuten;
        }

        public override int GetHashCode()
        {
            return DauerMinuten;
        }
    }
}
