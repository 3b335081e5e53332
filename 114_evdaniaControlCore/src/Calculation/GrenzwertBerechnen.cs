/*
 * Keeps a combined setpoint of several elements inside a limit. It merges each listed element's
 * Sollwert by sum, mean, minimum or maximum, then compares the result with the limit's Minimum and
 * Maximum. On a violation it counts the hit and pushes the setpoints back toward the bound. The
 * proportional reaction scales the setpoints by a common factor. The sequential reaction moves
 * them one at a time to their own Maximum or Minimum until the gap is used up. Elements marked
 * Uebersteuert are skipped by the sequential reaction and, with Addieren, by the proportional one.
 */
using evdania.Control.Core.Model;
using System;
using System.Linq;

namespace evdania.Control.Core.Calculation
{
    internal class GrenzwertBerechnen
    {
        private readonly Grenzwert _grenzwert;

        public GrenzwertBerechnen(Grenzwert grenzwert)
        {
            _grenzwert = grenzwert;
        }

        public void Berechnen()
        {
            // A limit tied to an inactive rule package does nothing; a limit without a package is
            // always evaluated.
            if (_grenzwert.Regelpaket != null && !_grenzwert.Regelpaket.IstAktiv)
            {
                return;
            }

            if (_grenzwert.GrenzelementListe.Count == 0 )
            {
                return;
            }

            var firstElement = true;
            var aktuellerWert = 0.0;
            var aktuellerWertUebersteuert = 0.0;
            foreach (var grenzelement in _grenzwert.GrenzelementListe)
            {
                // One element whose status is not OK aborts the whole check before anything
                // changes, including the hit counters.
                if (grenzelement.Element.Status != Element.EElementStatus.OK)
                {
                    return;
                }

                // The first element seeds the combined value, so Minimum and Maximum compare real
                // setpoints instead of a 0.0 start.
                if (firstElement)
                {
                    aktuellerWert = grenzelement.Element.Sollwert;
                    // Collects only the overridden share of the sum; the Addieren branches below
                    // use it so that only the free part is scaled.
                    aktuellerWertUebersteuert = grenzelement.Element.Uebersteuert ? aktuellerWert : 0.0;
                    firstElement = false;
                }
                else
                {
                    // With Minimum or Maximum only aktuellerWert changes; later overridden shares
                    // are not added.
                    switch (_grenzwert.Formel)
                    {
                        case Grenzwert.EFormel.Addieren:
                        case Grenzwert.EFormel.Mittelwert:
                            if (grenzelement.Element.Uebersteuert)
                            {
                                aktuellerWertUebersteuert += grenzelement.Element.Sollwert;
                            }

                            aktuellerWert += grenzelement.Element.Sollwert;
                            break;
                        case Grenzwert.EFormel.Minimum:
                            aktuellerWert = Math.Min(aktuellerWert, grenzelement.Element.Sollwert);
                            break;
                        case Grenzwert.EFormel.Maximum:
                            aktuellerWert = Math.Max(aktuellerWert, grenzelement.Element.Sollwert);
                            break;
                    }
                }
            }

            if (_grenzwert.Formel == Grenzwert.EFormel.Mittelwert)
            {
                // Mittelwert sums in the loop and divides once here: setpoints 4, 6 and 8 give 6.
                aktuellerWert /= _grenzwert.GrenzelementListe.Count;
            }

            // faktor stays 0.0 when the combined value is 0; the loops below test aktuellerWert
            // before they use it.
            var faktor = 0.0;
            if (aktuellerWert < _grenzwert.Minimum)
            {
                // Only values strictly below Minimum are counted and corrected; a value equal to a
                // bound is left alone.
                _grenzwert.TrefferMinimum++;
                switch (_grenzwert.Reaktion)
                {
                    case Grenzwert.EReaktion.Proportional:
                        {
                            if (aktuellerWert != 0.0)
                            {
                                // Scaling every setpoint by Minimum over current moves a sum or
                                // mean exactly onto the bound: a sum of 8 with minimum 10 gives
                                // faktor 1.25.
                                faktor = _grenzwert.Minimum / aktuellerWert;
                            }

                            // With Addieren and overridden parts, only the free part is scaled.
                            // Example: minimum 10, sum 8, overridden 2 gives faktor (10-2)/6 =
                            // 1.333. The loop then multiplies only the non-overridden elements.
                            if (_grenzwert.Formel == Grenzwert.EFormel.Addieren &&
                                aktuellerWertUebersteuert != 0.0)
                            {
                                aktuellerWert -= aktuellerWertUebersteuert;
                                if (aktuellerWert != 0.0)
                                {
                                    faktor = (_grenzwert.Minimum - aktuellerWertUebersteuert) / aktuellerWert;
                                }
                            }

                            foreach (var grenzelement in _grenzwert.GrenzelementListe)
                            {
                                if (_grenzwert.Formel == Grenzwert.EFormel.Addieren &&
                                    grenzelement.Element.Uebersteuert)
                                {
                                    continue;
                                }

                                // When the Addieren branch subtracted the overridden share,
                                // aktuellerWert is only the free part here. If it is 0, no factor
                                // exists, and each element falls back to its own Minimum.
                                if (aktuellerWert != 0.0)
                                {
                                    grenzelement.Element.Sollwert *= faktor;
                                }
                                else
                                {
                                    grenzelement.Element.Sollwert = grenzelement.Element.Minimum;
                                }
                            }
                            break;
                        }
                    case Grenzwert.EReaktion.Sequentiell:
                        {
                            // rest is the shortfall. For Mittelwert it is multiplied by the
                            // element count, because raising one setpoint by d raises the mean by
                            // only d over the count. A mean of 5 over 3 elements with minimum 6
                            // needs a total raise of 3.
                            var rest = _grenzwert.Minimum - aktuellerWert;
                            if (_grenzwert.Formel == Grenzwert.EFormel.Mittelwert)
                            {
                                rest *= _grenzwert.GrenzelementListe.Count;
                            }
                            // Non-overridden elements are raised in list order. Each is filled to
                            // its own Maximum while the rest exceeds its headroom, and the first
                            // one with enough room takes the remainder and ends the loop. Example:
                            // rest 5 with headrooms 3 and 4 sends the first to Maximum and raises
                            // the second by 2. If all headroom together is too small, part of rest
                            // stays unapplied.
                            foreach (var grenzelement in _grenzwert.GrenzelementListe)
                            {
                                if (!grenzelement.Element.Uebersteuert)
                                {
                                    if (rest > (grenzelement.Element.Maximum - grenzelement.Element.Sollwert))
                                    {
                                        rest -= (grenzelement.Element.Maximum - grenzelement.Element.Sollwert);
                                        grenzelement.Element.Sollwert = grenzelement.Element.Maximum;
                                    }
                                    else
                                    {
                                        grenzelement.Element.Sollwert += rest;
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                }
            }
            else if (aktuellerWert > _grenzwert.Maximum)
            {
                // Mirrors the minimum case for values strictly above Maximum.
                _grenzwert.TrefferMaximum++;
                switch (_grenzwert.Reaktion)
                {
                    case Grenzwert.EReaktion.Proportional:
                        {
                            if (aktuellerWert != 0.0)
                            {
                                faktor = _grenzwert.Maximum / aktuellerWert;
                            }

                            if (_grenzwert.Formel == Grenzwert.EFormel.Addieren &&
                                aktuellerWertUebersteuert != 0.0)
                            {
                                aktuellerWert -= aktuellerWertUebersteuert;
                                if (aktuellerWert != 0.0)
                                {
                                    faktor = (_grenzwert.Maximum - aktuellerWertUebersteuert) / aktuellerWert;
                                }
                            }

                            foreach (var grenzelement in _grenzwert.GrenzelementListe)
                            {
                                if (_grenzwert.Formel == Grenzwert.EFormel.Addieren &&
                                    grenzelement.Element.Uebersteuert)
                                {
                                    continue;
                                }

                                // Unlike the minimum case, a free part of 0 leaves the setpoints
                                // unchanged instead of setting them to a bound.
                                if (aktuellerWert != 0.0)
                                {
                                    grenzelement.Element.Sollwert *= faktor;
                                }
                            }
                            break;
                        }
                    case Grenzwert.EReaktion.Sequentiell:
                        {
                            // The excess is removed in list order by lowering each non-overridden
                            // element to its own Minimum until the remainder fits into one
                            // element's room. Example: excess 4 with rooms 1 and 5 drops the first
                            // to Minimum and lowers the second by 3.
                            var rest = aktuellerWert - _grenzwert.Maximum;
                            if (_grenzwert.Formel == Grenzwert.EFormel.Mittelwert)
                            {
                                rest *= _grenzwert.GrenzelementListe.Count;
                            }
                            foreach (var grenzelement in _grenzwert.GrenzelementListe)
                            {
                                if (!grenzelement.Element.Uebersteuert)
                                {
                                    if (rest > (grenzelement.Element.Sollwert - grenzelement.Element.Minimum))
                                    {
                                        rest -= (grenzelement.Element.Sollwert - grenzelement.Element.Minimum);
                                        grenzelement.Element.Sollwert = grenzelement.Element.Minimum;
                                    }
                                    else
                                    {
                                        grenzelement.Element.Sollwert -= rest;
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                }
            }
        }
    }
}
