using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gips.Core
{
    /// <summary>
    /// Ermöglicht das Setzen von Gefälle auf einem Strang
    /// </summary>
    internal class CmdStrangGefaelle
    {
        /// <summary>
        /// Die verschiedene Möglichkeiten das Gefälle eines Strangs zu setzen
        /// </summary>
        internal enum StrangGefaelleModus
        {
            /// <summary>
            /// Gefälle mitteln
            /// </summary>
            GefaelleAngleichen = 0,
            GefaelleNachVorgabe = 1
        }

        /// <summary>
        /// Helpers assume a non-empty chain ordered from upstream to downstream.
        /// </summary>
        internal class Helper
        {
            /// <summary>
            /// Berechnet die gesamte Länge des Strangs
            /// </summary>
            internal static double GetStrangLaenge(List<RohrDO> haltungen)
            {
                double strangLaenge = haltungen.Sum(h => h.Laenge);
                return strangLaenge;
            }

            /// <summary>
            /// Bestimmt das mittlere Gefälle eines Strangs
            /// </summary>
            internal static double GetMittleresStrangGefaelle(List<RohrDO> haltungen)
            {
                var strangLaenge = GetStrangLaenge(haltungen);
                // Height drop runs from the first pipe's upper invert to the last pipe's lower
                // invert; missing inverts count as 0.
                var gesamtHoehenUnterschied = haltungen.First().SohlhoeheObenOr0 - haltungen.Last().SohlhoeheUntenOr0;
                // Result is a percentage. Example: 1.5 m drop over 300 m gives 0.5. A chain of
                // total length 0 yields infinity or NaN.
                return (gesamtHoehenUnterschied / strangLaenge) * 100;
            }

            /// <summary>
            /// Berechnet die tiefste Rohrsohle bei Anschluss an Schacht
            /// </summary>
            internal static double GetTiefsteRohrsohleAnSchacht(KnotenDO knoten)
            {
                // Only sohle-bearing edges count; Min throws if the node has none.
                var rohre = knoten.GetKanten().Where(k => k is KanteSohleDO).Cast<KanteSohleDO>().ToList();

                var gesamt = new List<double>();
                foreach (var rohr in rohre)
                {
                    // Takes the pipe end that touches this node, so both incoming and outgoing
                    // pipes are compared.
                    var sohlhoehe = rohr.SchachtObenRef == knoten ? rohr.SohlhoeheObenOr0 : rohr.SohlhoeheUntenOr0;
                    gesamt.Add(sohlhoehe);
                }

                return gesamt.Min();
            }
        }

        private readonly StrangGefaelleModus _modus;

        internal CmdStrangGefaelle(StrangGefaelleModus modus)
        {
            _modus = modus;
        }

        /// <summary>
        /// In averaging mode gefaelle is ignored; in preset mode a missing value only shows a
        /// message.
        /// </summary>
        public void DoGefaelleSetzen(List<RohrDO> haltungen, double? gefaelle)
        {
            if (_modus == StrangGefaelleModus.GefaelleAngleichen)
            {
                GefaelleInStrangMitteln(haltungen);
            }
            else if (_modus == StrangGefaelleModus.GefaelleNachVorgabe)
            {
                if (gefaelle == null)
                {
                    MessageBox.Show(Resources.CmdStrangGefaelleFehler);
                    return;
                }

                VorgabeGefaelleInStrangSetzen(haltungen, gefaelle.Value);
            }
        }

        /// <summary>
        /// Der gesamte Strang wird auf sein gemitteltes Gefälle gesetzt
        /// </summary>
        private void GefaelleInStrangMitteln(List<RohrDO> haltungen)
        {
            // Only averaging is guarded by this check; the preset path runs without the manhole
            // test.
            if(!CheckInput(haltungen))
                return;

            var mittleresGefaelle = Helper.GetMittleresStrangGefaelle(haltungen);
            SetzeGefaelleInStrang(haltungen, mittleresGefaelle);
        }

        /// <summary>
        /// Das übergebene Gefälle wird auf den gesamten Strang angewandt
        /// </summary>
        private void VorgabeGefaelleInStrangSetzen(List<RohrDO> haltungen, double gefaelle)
        {
            SetzeGefaelleInStrang(haltungen, gefaelle);
        }

        private bool CheckInput(List<RohrDO> haltungen)
        {
            // First and Last throw on an empty list.
            var startschacht = haltungen.First().SchachtObenRef;
            var endschacht = haltungen.Last().SchachtUntenRef;

            if (startschacht == null || endschacht == null)
            {
                MessageBox.Show(Resources.CmdStrangGefaelleStartEndschachtFehlt);
                return false;
            }

            return true;
        }

        /// <summary>
        /// In der Liste von rohren, die einen Strang bilden, werden die Sohlhöhen so gesetzt,
        /// dass auf den gesamten Strang das übergebene Gefälle herrscht
        /// Schächte zw. den Rohren werden an das Gefälle angepasst
        /// </summary>
        private void SetzeGefaelleInStrang(List<RohrDO> haltungen, double gefaelle)
        {
            // Each pipe starts from its own upper invert, which the previous iteration has just
            // overwritten. This is how the slope carries down the chain, so the loop must run
            // upstream to downstream.
            for (var i = 0; i < haltungen.Count; i++)
            {
                var rohr = haltungen[i];
                var rohrLaenge = rohr.Laenge;
                // Slope is in percent. Example: 0.5 % over 40 m lowers the end by 0.2 m.
                var nachfolgendeSohlhoehe = rohr.SohlhoeheObenOr0 - ((gefaelle / 100) * rohrLaenge);
                // Name notwithstanding, this flags the last pipe, whose lower manhole ends the
                // chain.
                var isLetzterKnoten = i == haltungen.Count -1;

                // SH am Ende setzen
                if(_modus == StrangGefaelleModus.GefaelleNachVorgabe
                   || ( _modus == StrangGefaelleModus.GefaelleAngleichen && !isLetzterKnoten) )
                    haltungen[i].SohlhoeheUnten = nachfolgendeSohlhoehe;

                // SH am Anfang der nachfolgenden Haltung setzen
                if(!isLetzterKnoten)
                    haltungen[i + 1].SohlhoeheOben = nachfolgendeSohlhoehe;

                // Sohlhöhen der Schächte angleichen
                var schacht = rohr.SchachtUntenRef;
                // The manhole is moved to the lowest pipe invert touching it, which can also raise
                // it.
                if (KnotenSohlhoeheShallBeChanged(schacht, isLetzterKnoten))
                {
                    schacht.Sohlhoehe = Helper.GetTiefsteRohrsohleAnSchacht(schacht);
                }

                // Rohr neu berechnen
                (rohr.EvdaniaSystem as ExtranSystem)?.RohrFullCalculator?.CalcFull(rohr);
            }
        }

        /// <summary>
        /// Storage and infiltration nodes keep their own invert, and so does the end manhole when
        /// averaging.
        /// </summary>
        private bool KnotenSohlhoeheShallBeChanged(KnotenDO knoten, bool isLetzterKnoten)
        {
            if (knoten == null)
                return false;

            if (knoten is SpeicherschachtDO || knoten is VersickerungselementDO)
                return false;

            if (isLetzterKnoten && _modus == StrangGefaelleModus.GefaelleAngleichen)
                return false;

            return true;
        }
    }
}
