/*
 * Computes how far one fuzzy rule is fulfilled by folding the degrees of its conditions together
 * with the AND operator that the package's interpreter selects. With influence weighting on, each
 * assignment gets its own degree, with every condition weighted by the absolute influence of the
 * condition's element on the assigned control element. The rule then takes the largest of these
 * degrees. Without weighting, the rule gets one combined degree. Each condition's Erfuellt, as set
 * by RegelbedingungBerechnen, is read here, so those conditions must be computed first.
 */
using evdania.Control.Core.Model;
using System;
using System.Linq;

namespace evdania.Control.Core.Calculation
{
    public class RegelBerechnen
    {
        private readonly Regel _regel;
        private readonly Regelpaket _regelpaket;
        private readonly Regelinterpreter _regelinterpreter;

        public RegelBerechnen(Regel regel)
        {
            _regel = regel;
            _regelpaket = regel.Regelgruppe.Regelpaket;
            _regelinterpreter = _regelpaket.Regelinterpreter;
        }

        /// <summary>
        /// Folds one more condition degree into a running degree. The start value is neutral for
        /// each operator: 1.0 for Minimum and the products, and 0.0 for ArithmetischesMittel, which
        /// only sums here and is divided later. With 0.8 and 0.5 the results are: Minimum 0.5,
        /// Lukasiewicz 0.3, product 0.4, Hamacher 0.4/0.9 = 0.444 and Einstein 0.4/1.1 = 0.364.
        /// </summary>
        private double ErfuellungsgradBedingung(double regel, double bedingung)
        {
            switch (_regelinterpreter.UndAlgorithmus)
            {
                case Regelinterpreter.EUndAlgorithmus.Minimum:
                    {
                        regel = Math.Min(regel, bedingung);
                        break;
                    }
                case Regelinterpreter.EUndAlgorithmus.Lukasiewicz:
                    {
                        regel = Math.Max(0.0, regel + bedingung - 1.0);
                        break;
                    }
                case Regelinterpreter.EUndAlgorithmus.ArithmetischesMittel:
                    {
                        regel += bedingung;
                        break;
                    }
                case Regelinterpreter.EUndAlgorithmus.AlgebraischesProdukt:
                    {
                        regel *= bedingung;
                        break;
                    }
                case Regelinterpreter.EUndAlgorithmus.HamacherProdukt:
                    {
                        // The guard avoids 0 divided by 0 when both degrees are 0; the running
                        // degree then stays 0.
                        if (regel > 0.0 || bedingung > 0.0)
                        {
                            regel = (regel * bedingung / ((regel + bedingung) - (regel * bedingung)));
                        }
                        break;
                    }
                case Regelinterpreter.EUndAlgorithmus.EinsteinProdukt:
                    {
                        regel = (regel * bedingung / (2.0 - ((regel + bedingung) - (regel * bedingung))));
                        break;
                    }
            }
            return regel;
        }

        public void ErfuellungsgradBerechnen(bool mitSummenbildung)
        {
            if (_regelpaket.IstAktiv == false || _regel.Inaktiv)
            {
                _regel.Erfuellt = 0.0;
                return;
            }

            _regel.Erfuellt = _regelinterpreter.UndAlgorithmus !=
                              Regelinterpreter.EUndAlgorithmus.ArithmetischesMittel
                ? 1.0
                : 0.0;
            foreach (var zuweisung in _regel.ZuweisungListe)
            {
                // Every assignment starts from the same neutral value; its degree is folded
                // further only when influence weighting is on.
                zuweisung.Erfuellungsgrad = _regel.Erfuellt;
            }

            foreach (var bedingung in _regel.RegelbedingungListe)
            {
                var bedingungErfuellt = bedingung.Erfuellt;
                if (_regelinterpreter.EinflussBeruecksichtigung)
                {
                    foreach (var zuweisung in _regel.ZuweisungListe)
                    {
                        var einfluss = 1.0;
                        var steuerelement = zuweisung.Element as Steuerelement;
                        if (steuerelement != null)
                        {
                            // Only assignments to a Steuerelement are weighted, and other elements
                            // count the condition fully. The sign is dropped, so an influence of
                            // -0.5 halves the condition degree.
                            einfluss = Math.Abs(steuerelement.GetEinfluss(bedingung.Element));
                        }
                        zuweisung.Erfuellungsgrad = ErfuellungsgradBedingung(zuweisung.Erfuellungsgrad,
                            bedingungErfuellt * einfluss);
                    }
                }
                else
                {
                    _regel.Erfuellt = ErfuellungsgradBedingung(_regel.Erfuellt, bedingungErfuellt);
                }
            }

            // With weighting, the rule degree is the largest assignment degree, after any
            // per-assignment mean: degrees 0.3 and 0.7 give 0.7.
            if (_regelinterpreter.EinflussBeruecksichtigung)
            {
                _regel.Erfuellt = 0.0;
                foreach (var zuweisung in _regel.ZuweisungListe)
                {
                    if (_regelinterpreter.UndAlgorithmus == Regelinterpreter.EUndAlgorithmus.ArithmetischesMittel)
                    {
                        zuweisung.Erfuellungsgrad /= _regel.RegelbedingungListe.Count;
                    }
                    _regel.Erfuellt = Math.Max(_regel.Erfuellt, zuweisung.Erfuellungsgrad);
                }
            }
            else if (_regelinterpreter.UndAlgorithmus == Regelinterpreter.EUndAlgorithmus.ArithmetischesMittel)
            {
                _regel.Erfuellt = _regel.Erfuellt / _regel.RegelbedingungListe.Count;
            }

            // Hits and the running sum grow only when the caller asks for it and the rule fired
            // above 0.
            if (mitSummenbildung)
            {
                if (_regel.Erfuellt > 0.0)
                {
                    _regel.Treffer++;
                    _regel.SummeErfuellt += _regel.Erfuellt;
                }
            }
        }
    }
}
