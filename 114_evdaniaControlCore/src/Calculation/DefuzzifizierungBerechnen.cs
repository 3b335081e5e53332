/*
 * Computes the value of one element from the rules that assign to it. The constructor collects,
 * once, every rule assignment whose target is this very element object. Each Berechnen call then
 * sums fulfilment × area and fulfilment × area × centroid over active rules. It reads the Flaeche
 * and Schwerpunkt already stored on each assignment's Bereich, so those must be current
 * beforehand. Both sums go to a setter chosen in the constructor. An auxiliary element gets their
 * ratio. A Steuerelement gets a setpoint from that ratio, a fallback policy or its override value.
 */
using System;
using System.Collections.Generic;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Calculation
{
    public class DefuzzifizierungBerechnen
    {
        /// <summary>
        /// Chosen once in the constructor, depending on whether the element is a Steuerelement.
        /// </summary>
        private readonly Action<double, double> _wertSetzen;
        private readonly List<Relevant> _relevanteRegeln = new List<Relevant>();
        /// <summary>
        /// Keeps the Bereich that the assignment held at construction; a later change of
        /// zuweisung.Bereich is not seen here.
        /// </summary>
        private class Relevant
        {
            public Regel Regel { get; }

            public Bereich Bereich { get; }

            public RegelZuweisung Zuweisung { get; }

            public Relevant(Regel regel, RegelZuweisung zuweisung)
            {
                Regel = regel;
                Bereich = zuweisung.Bereich;
                Zuweisung = zuweisung;
            }
        }

        /// <summary>
        /// When true, each assignment's own Erfuellungsgrad replaces the rule's overall Erfuellt as
        /// the weight.
        /// </summary>
        private readonly bool _einflussBeruecksichtigen;

        private readonly Steuerelement _steuerelement;
        private readonly Element _element;

        private void WertSetzenHilfselement(double summeErfuellt, double summeSchwerpunkt)
        {
            // Example: sums 0.5 and 7.5 give 15. With no weight at all, the value is 0 and the
            // status is Unbekannt.
            if (summeErfuellt > 0.0)
            {
                _element.AktuellerWert = summeSchwerpunkt / summeErfuellt;
                _element.Status = Element.EElementStatus.OK;
            }
            else
            {
                _element.AktuellerWert = 0;
                _element.Status = Element.EElementStatus.Unbekannt;
            }
        }

        private void WertSetzenSteuerelement(double summeErfuellt, double summeSchwerpunkt)
        {
            // Status starts as OK; only the Fehler fallback below changes it.
            _steuerelement.Status = Element.EElementStatus.OK;
            if (!_steuerelement.Uebersteuert)
            {
                // ManuelleSteuerung never takes the rule result, even when rules fired, and falls
                // back to Standardwert.
                if (summeErfuellt > 0.0 && _steuerelement.Standardregelung != Steuerelement.EStandardregelung.ManuelleSteuerung)
                {
                    // Rounded to 6 decimals with round-half-to-even.
                    _steuerelement.Sollwert = Math.Round(summeSchwerpunkt / summeErfuellt, 6, MidpointRounding.ToEven);
                }
                else
                {
                    // Counts the passes in which no rule set the setpoint.
                    _steuerelement.Ungesteuert++;
                    switch (_steuerelement.Standardregelung)
                    {
                        case Steuerelement.EStandardregelung.ManuelleSteuerung:
                        case Steuerelement.EStandardregelung.Standardwert:
                            _steuerelement.Sollwert = _steuerelement.Standardwert;
                            break;
                        case Steuerelement.EStandardregelung.VorherigerZeitschritt:
                            _steuerelement.Sollwert = _steuerelement.AlterSollwert;
                            break;
                        case Steuerelement.EStandardregelung.Minimum:
                            _steuerelement.Sollwert = _steuerelement.Minimum;
                            break;
                        case Steuerelement.EStandardregelung.Maximum:
                            _steuerelement.Sollwert = _steuerelement.Maximum;
                            break;
                        case Steuerelement.EStandardregelung.LokaleSteuerung:
                            _steuerelement.Sollwert = _steuerelement.Minimum - 10;
                            break;
                        case Steuerelement.EStandardregelung.Fehler:
                            _steuerelement.Sollwert = double.NaN;
                            _steuerelement.Status = Element.EElementStatus.Fehler;
                            break;
                    }
                }
            }

            // Value-type adjustment runs only when the setpoint is overridden or rules fired.
            // Fallback setpoints are left exactly as chosen above.
            if (_steuerelement.Uebersteuert || summeErfuellt > 0.0)
            {
                if (_steuerelement.Uebersteuert)
                {
                    // An override replaces any computed or fallback setpoint.
                    _steuerelement.Sollwert = _steuerelement.SollwertUebersteuert;
                }

                WertartAnpassen(_steuerelement.Sollwert);
            }
        }

        private void WertartAnpassen(double sollwert)
        {
            switch (_steuerelement.WertArt)
            {
                case SimulationselementMitWerteListe.EWertArt.Float:
                    _steuerelement.Sollwert = sollwert;
                    break;
                case SimulationselementMitWerteListe.EWertArt.Integer:
                    if (_steuerelement.Status == Element.EElementStatus.OK)
                    {
                        // Rounds half away from zero: 2.5 gives 3, −2.5 gives −3, 2.4 gives 2.
                        _steuerelement.Sollwert = sollwert < 0 ? Math.Ceiling(sollwert - 0.5) : Math.Floor(sollwert + 0.5);
                    }
                    break;
                case SimulationselementMitWerteListe.EWertArt.Bool:
                    if (_steuerelement.Status == Element.EElementStatus.OK)
                    {
                        // Any nonzero value becomes 1; for example, 0.2 gives 1.
                        _steuerelement.Sollwert = sollwert == 0 ? 0 : 1;
                    }
                    else
                    {
                        _steuerelement.Sollwert = 0;
                    }
                    break;
                case SimulationselementMitWerteListe.EWertArt.ListeFloat:
                    if (_steuerelement.Status == Element.EElementStatus.OK)
                    {
                        // Snaps to the nearest list entry, keeping the earlier entry on a tie. For
                        // example, [0, 5, 10] with 7 gives 5, and with 7.5 also gives 5. Entry 0
                        // is read directly, so the list must not be empty.
                        var mindist = Math.Abs(sollwert - _steuerelement.Werteliste[0]);
                        var minidx = 0;
                        for (var i = 1; i < _steuerelement.Werteliste.Count; i++)
                        {
                            if (mindist > Math.Abs(sollwert - _steuerelement.Werteliste[i]))
                            {
                                mindist = Math.Abs(sollwert - _steuerelement.Werteliste[i]);
                                minidx = i;
                            }
                        }
                        _steuerelement.Sollwert = _steuerelement.Werteliste[minidx];
                    }
                    break;
            }
        }

        /// <summary>
        /// Scans every rule of the owning interpreter once. A rule that assigns to this element
        /// twice contributes two entries.
        /// </summary>
        public DefuzzifizierungBerechnen(Element element)
        {
            _element = element;
            var parent = element.Elementgruppe.Regelinterpreter;
            _einflussBeruecksichtigen = parent.EinflussBeruecksichtigung;
            foreach (var regel in parent.RegelListe)
            {
                foreach (var zuweis in regel.ZuweisungListe)
                {
                    // auch bedingte Zuweisungen
                    if (ReferenceEquals(zuweis.Element, element))
                    {
                        _relevanteRegeln.Add(new Relevant(regel, zuweis));
                    }
                }
            }

            _steuerelement = _element as Steuerelement;
            if (_steuerelement != null)
            {
                _wertSetzen = WertSetzenSteuerelement;
            }
            else
            {
                _wertSetzen = WertSetzenHilfselement;
            }
        }

        public void Berechnen()
        {
            var summeErfuellt = 0.0;
            var summeSchwerpunkt = 0.0;
            foreach (var relRegel in _relevanteRegeln)
            {
                // Inactive rules and rules with a fulfilment of exactly 0 add nothing.
                if (!relRegel.Regel.Inaktiv && !(relRegel.Regel.Erfuellt == 0.0))
                {
                    var erfuellt = relRegel.Regel.Erfuellt;
                    if (_einflussBeruecksichtigen)
                    {
                        erfuellt = relRegel.Zuweisung.Erfuellungsgrad;
                    }

                    // Example: weights 0.5 and 1.0, areas 20 and 10, centroids 15 and 30. The sums
                    // are 20 and 450, which gives 22.5.
                    summeErfuellt += erfuellt * relRegel.Bereich.Flaeche;
                    summeSchwerpunkt += erfuellt * relRegel.Bereich.Flaeche * relRegel.Bereich.Schwerpunkt;
                }
            }

            _wertSetzen(summeErfuellt, summeSchwerpunkt);
        }
    }
}
