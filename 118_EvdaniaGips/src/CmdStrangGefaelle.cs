/*
 * Rewrites the bottom heights of a chain of pipes so that each pipe falls by a fixed percentage of
 * its length. The percentage is either a value passed in, or, in the mode chosen at construction,
 * the mean slope from the first pipe's upper height to the last pipe's lower height. Each pipe's
 * new lower height is copied to the next pipe's upper height, so the chain stays continuous. Each
 * lower node is then lowered to the deepest edge bottom attached to it.
 */
using Evdania.Extran.Base;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Evdania.Gips
{
    /// <summary>
    /// Ermöglicht die Angabe von Gefaellen in einem Strang
    /// </summary>
    class CmdStrangGefaelle
    {
        internal enum StrangGefaelleModus
        {
            GefaelleAngleichen,
            GefaelleNachVorgabe
        }

        private StrangGefaelleModus _modus;

        internal CmdStrangGefaelle(StrangGefaelleModus modus)
        {
            _modus = modus;
        }

        /// <summary>
        /// In given-slope mode a null gefaelle shows an error message and changes nothing. In
        /// averaging mode the gefaelle argument is ignored.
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
                VorgabeGefaelleInStrangSetzen(haltungen, (double)gefaelle);
            }
        }

        private void GefaelleInStrangMitteln(List<RohrDO> haltungen)
        {
            // Only averaging mode checks that the first pipe has an upper node and the last pipe a
            // lower node. First() throws on an empty list.
            if (!CheckInput(haltungen)) return;

            // Example: first upper height 100, last lower height 97, total length 150 gives (100 -
            // 97) / 150 * 100 = 2 percent.
            double gefaelle = Helper.GetMittleresStrangGefaelle(haltungen);
            SetzeGefaelleInStrang(haltungen, gefaelle);
        }

        private void VorgabeGefaelleInStrangSetzen(List<RohrDO> haltungen, double gefaelle)
        {
            SetzeGefaelleInStrang(haltungen, gefaelle);
        }

        private bool CheckInput(List<RohrDO> haltungen)
        {
            KnotenDO startschacht = haltungen.First().SchachtObenRef;
            KnotenDO endschacht = haltungen.Last().SchachtUntenRef;
            
            if (startschacht == null || endschacht == null)
            {
                MessageBox.Show(Resources.CmdStrangGefaelleStartEndschachtFehlt);
                return false;
            }
            return true;
        }
        
        private void SetzeGefaelleInStrang(List<RohrDO> haltungen, double gefaelle)
        {
            for (int i = 0; i < haltungen.Count; i++)
            {
                RohrDO haltung = haltungen[i];
                double haltungslaenge = haltung.Laenge;
                // gefaelle is a percentage. Example: 2 percent over 50 m from 100.0 gives 100.0 -
                // 0.02 * 50 = 99.0.
                double neueSohle = haltung.SohlhoeheOben - (gefaelle / 100.0) * haltungslaenge;
                bool isLetzterKnoten = i == haltungen.Count - 1;

                bool gefaelleNachVorgabe = _modus == StrangGefaelleModus.GefaelleNachVorgabe;
                bool gefaelleAngleichen = _modus == StrangGefaelleModus.GefaelleAngleichen;
                // In averaging mode the last pipe's lower height is left as it is, because the
                // mean slope was derived from it. Example: pipes of 50 and 100 at 2 percent from
                // 100 end at 97, the existing value.
                if (gefaelleNachVorgabe || (gefaelleAngleichen && !isLetzterKnoten))
                {
                    haltungen[i].SohlhoeheUnten = neueSohle;
                }
                if (!isLetzterKnoten)
                {
                    // Copying the height to the next pipe's upper end keeps the chain without
                    // steps. The next iteration then starts from this height.
                    haltungen[i + 1].SohlhoeheOben = neueSohle;
                }


                var knoten = haltung.SchachtUntenRef;
                if (KnotenSohlhoeheShallBeChanged(knoten, isLetzterKnoten))
                {
                   // This runs after the next pipe's upper height was set, so the minimum already
                   // sees the new heights at both sides of the node.
                   knoten.Sohlhoehe = Helper.GetTiefsteRohrsohleAnSchacht(knoten);   
                }
            }
        }

        private bool KnotenSohlhoeheShallBeChanged(KnotenDO knoten, bool isLetzterKnoten)
        {
            // Missing nodes and these two node types are never changed. In averaging mode the
            // final node also keeps its height, matching its unchanged pipe end.
            if (knoten == null || knoten is SpeicherschachtDO || knoten is VersickerungselementDO) return false;
            if (isLetzterKnoten && _modus == StrangGefaelleModus.GefaelleAngleichen) return false;
            return true;
        }


        internal class Helper
        {
            internal static double GetStrangLaenge(List<RohrDO> haltungen)
            {
                return haltungen.Sum(h => h.Laenge);
            }

            internal static double GetMittleresStrangGefaelle(List<RohrDO> haltungen)
            {
                double stranglaenge = GetStrangLaenge(haltungen);
                double sohlhoeheOben = haltungen.First().SohlhoeheOben;
                double sohlhoeheUnten = haltungen.Last().SohlhoeheUnten;

                return (sohlhoeheOben - sohlhoeheUnten) / stranglaenge * 100;
            }

            internal static double GetTiefsteRohrsohleAnSchacht(KnotenDO knoten)
            {
                var kanten = knoten.GetKanten().Where(k => k is KanteSohleDO).Cast<KanteSohleDO>().ToList();
                List<double> kantenSohlhoehenAnKnoten = new List<double>();

                foreach (var kante in kanten)
                {
                    // An edge can touch the node at either end, so the height is taken from the
                    // end that lies at this node.
                    double sohlhoeheKnotenAnKante = kante.SchachtObenRef == knoten ? kante.SohlhoeheOben : kante.SohlhoeheUnten;
                    kantenSohlhoehenAnKnoten.Add(sohlhoeheKnotenAnKante);
                } 
                
                // If the node has no KanteSohleDO edges, Min() throws InvalidOperationException.
                return kantenSohlhoehenAnKnoten.Min();
            }
        }
    }
}
