using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Evdania.Libs.KOSTRA2020.Core
{
    /// <summary>
    /// Wiederkehrzeit in Jahren. Für jede Standard-Wiederkehrzeit hält jede Dauerstufen-Tabelle die
    /// Spalten HN_, RN_ und UC_ mit dem <see cref="ColumnName"/>; andere werden aus den Verteilungsparametern berechnet.
    /// </summary>
    public class Wiederkehrzeit
    {
        /// <summary>
        /// Die Standard-Wiederkehrzeiten (Spalten der Datenbank) in Jahren, aufsteigend.
        /// </summary>
        private static readonly double[] StandardJahre = { 1, 2, 3, 5, 10, 20, 30, 50, 100 };

        /// <summary>
        /// Die Wiederkehrzeiten der Standard-Niederschlagsmatrix.
        /// </summary>
        public static readonly IEnumerable<Wiederkehrzeit> DEFAULT_WIEDERKEHRZEITEN_41 = new double[] { 1, 2, 3, 5, 7, 10, 15, 20, 30, 50, 75, 100 }.Select(Create).ToList();

        private Wiederkehrzeit(double jahre)
        {
            Jahre = jahre;
        }

        public double Jahre { get; }

        /// <summary>
        /// Spaltenkennung in der Datenbank, z.B. "T100" für HN_T100.
        /// </summary>
        public string ColumnName => "T" + Jahre.ToString(CultureInfo.InvariantCulture);

        public static Wiederkehrzeit Create(double jahre)
        {
            return new Wiederkehrzeit(jahre);
        }

        public static bool IsStandardWiederkehrzeit(Wiederkehrzeit wiederkehrzeit)
        {
            return StandardJahre.Contains(wiederkehrzeit.Jahre);
        }

        /// <summary>
        /// Die nächstkleinere und die nächstgrößere Standard-Wiederkehrzeit; eine Standard-Wiederkehrzeit liefert sich selbst.
        /// </summary>
        public static IEnumerable<Wiederkehrzeit> GetVorherigeNaechste(Wiederkehrzeit wiederkehrzeit)
        {
            if (IsStandardWiederkehrzeit(wiederkehrzeit))
                return new[] { wiederkehrzeit };
            var result = new List<Wiederkehrzeit>();
            double vorherige = StandardJahre.LastOrDefault(j => j < wiederkehrzeit.Jahre);
            double naechste = StandardJahre.FirstOrDefault(j => j > wiederkehrzeit.Jahre);
            if (vorherige > 0)
                result.Add(Create(vorherige));
            if (naechste > 0)
                result.Add(Create(naechste));
            return result;
        }

        public override bool Equals(object obj)
        {
            return obj is Wiederkehrzeit other && other.Jahre == Jahre;
        }

        public override int GetHashCode()
        {
            return Jahre.GetHashCode();
        }
    }
}
