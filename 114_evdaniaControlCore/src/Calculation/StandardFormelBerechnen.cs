/*
 * Computes a standard formula element from a single source element. The constructor fills in
 * default Minimum and Maximum when both are zero. Berechnen checks the source's status and skips
 * formulas that belong to the other pass: pass 1 handles sources that are not non-special helpers,
 * and pass 2 handles those that are. When NeedListe is set, a queue keeps a sliding window of
 * recent source values, from which the mean, minimum, maximum, difference, oldest value, slope or
 * sum is taken. Calendar sums and event counters accumulate on the element's own value instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Calculation;

public class StandardFormelBerechnen : IFormelBerechnen
{
    public BerechnetesElementStandard Formel { get; }
    public string Name => Formel.Name;
    public Element Element => Formel;

    private readonly Regelinterpreter _regelinterpreter;
    /// <summary>
    /// Created only when NeedListe is set. Holds at most SchritteInDieVergangenheit source values,
    /// oldest at the front.
    /// </summary>
    private readonly Queue<double> _werteListe;

    public StandardFormelBerechnen(BerechnetesElement formel)
    {
        Formel = formel as BerechnetesElementStandard;
        if (Formel.NeedListe)
            _werteListe = Formel.InitWerteListe();
        _regelinterpreter = Formel.Elementgruppe.Regelinterpreter;

        BerechneMinimumMaximum();
    }

    private void BerechneMinimumMaximum()
    {
        // Derives limits only when both are zero; configured limits are kept otherwise.
        if (Formel.Minimum == 0 && Formel.Maximum == 0)
        {
            switch (Formel.FormelArt)
            {
                default:
                    return;
                case BerechnetesElementStandard.EFormelArt.Differenz:
                    // Spans all possible differences, for example a source range of 0..100 gives
                    // -100..100.
                    Formel.Minimum = Formel.Element.Minimum - Formel.Element.Maximum;
                    Formel.Maximum = Formel.Element.Maximum - Formel.Element.Minimum;
                    break;
                case BerechnetesElementStandard.EFormelArt.Maximum:
                case BerechnetesElementStandard.EFormelArt.Minimum:
                case BerechnetesElementStandard.EFormelArt.Old:
                case BerechnetesElementStandard.EFormelArt.Steigung:
                    Formel.Minimum = Formel.Element.Minimum;
                    Formel.Maximum = Formel.Element.Maximum;
                    break;
                case BerechnetesElementStandard.EFormelArt.Summe:
                    Formel.Minimum = 0;
                    // Upper bound is the source maximum times the window length, for example 5 ×
                    // 10 steps = 50.
                    Formel.Maximum = Formel.Element.Maximum * Formel.SchritteInDieVergangenheit;
                    break;
                case BerechnetesElementStandard.EFormelArt.SummeTag:
                    // Steps per day, for example 86400 / 60 = 1440 with a 60-second step.
                    double korrFaktorTag = 24d*
                        60*
                        60 //One day in seconds
                                  / _regelinterpreter.ControlParameter.Steuerungszeitschrittlaenge;
                    Formel.Minimum = 0;
                    Formel.Maximum = Formel.Element.Maximum * korrFaktorTag;
                    break;
                case BerechnetesElementStandard.EFormelArt.SummeMonat:
                    // Uses 31 days per month for the upper bound.
                    double korrFaktorMonat = 31d*
                        24*
                        60*
                        60 //One month in seconds
                                    / _regelinterpreter.ControlParameter.Steuerungszeitschrittlaenge;
                    Formel.Minimum = 0;
                    Formel.Maximum = Formel.Element.Maximum * korrFaktorMonat;
                    break;
                case BerechnetesElementStandard.EFormelArt.SummeJahr:
                    double korrFaktorJahr = 365d *
                        24 *
                        60 *
                        60 //One year in seconds
                        / _regelinterpreter.ControlParameter.Steuerungszeitschrittlaenge;
                    Formel.Minimum = 0;
                    Formel.Maximum = Formel.Element.Maximum * korrFaktorJahr;
                    break;
                case BerechnetesElementStandard.EFormelArt.AusfallEreignis:
                    Formel.Minimum = 0;
                    // The failure counter has no practical upper bound.
                    Formel.Maximum = Double.MaxValue;
                    break;
            }
        }
    }

    public void Berechnen(int durchlauf)
    {
        // Without a source element the formula reports Fehler and NaN.
        if (Formel.Element == null)
        {
            Formel.Status = Element.EElementStatus.Fehler;
            Formel.AktuellerWert = Double.NaN;
            return;
        }

        // AusfallEreignis skips this check because it must keep counting while the source is
        // failed.
        if (Formel.FormelArt != BerechnetesElementStandard.EFormelArt.AusfallEreignis)
        {
            if (Formel.Element.Status == Element.EElementStatus.Fehler ||
                Formel.Element.Status == Element.EElementStatus.Ausfall)
            {
                // OKEreignis drops to 0 with status OK, and every other kind reports NaN and
                // Fehler. The window is cleared, so averaging restarts after the outage.
                Formel.AktuellerWert = 0;
                if (Formel.FormelArt != BerechnetesElementStandard.EFormelArt.OKEreignis)
                {
                    Formel.AktuellerWert = Double.NaN;
                    Formel.Status = Element.EElementStatus.Fehler;
                }
                else
                {
                    Formel.Status = Element.EElementStatus.OK;
                }
                _werteListe?.Clear();
                return;
            }
        }

        // Pass 1 skips formulas on non-special helper elements, and pass 2 handles only those.
        if (durchlauf == 1 && Formel.Element.IsA == Element.EIsA.Hilfselement && 
            !Formel.Element.SpecialElement) return;
        if (durchlauf == 2 && !(Formel.Element.IsA == Element.EIsA.Hilfselement && 
             !Formel.Element.SpecialElement)) return;
        Formel.Status = Element.EElementStatus.OK;

        if (Formel.NeedListe)
        {
            // A window length of zero or less is reported as Fehler with NaN.
            if (Formel.SchritteInDieVergangenheit <= 0)
            {
                Formel.Status = Element.EElementStatus.Fehler;
                Formel.AktuellerWert = Double.NaN;
                return;
            }

            // Drops the oldest value before adding the new one, for example N=3 turns [a,b,c] into
            // [b,c,d].
            if (_werteListe.Count == Formel.SchritteInDieVergangenheit)
                _werteListe.Dequeue();

            _werteListe.Enqueue(Formel.Element.AktuellerWert);
        }

        switch (Formel.FormelArt)
        {
            default:
                return;
            case BerechnetesElementStandard.EFormelArt.ArithmetischesMittel:
                // Divides by the current count, so while the window fills up it averages fewer
                // values.
                double sum = _werteListe.Aggregate(0d, (total, next) => total += next);
                Formel.AktuellerWert = sum / _werteListe.Count;
                break;
            case BerechnetesElementStandard.EFormelArt.Minimum:
                Formel.AktuellerWert = _werteListe.Aggregate(_werteListe.Peek(), (total, next) => total = Math.Min(total, next));
                break;
            case BerechnetesElementStandard.EFormelArt.Maximum:
                Formel.AktuellerWert = _werteListe.Aggregate(_werteListe.Peek(), (total, next) => total = Math.Max(total, next));
                break;
            case BerechnetesElementStandard.EFormelArt.Differenz:
                // Current value minus the oldest in the window, for example window 1,2,4 gives 3.
                // With a window of one, the result is 0.
                Formel.AktuellerWert = Formel.Element.AktuellerWert - _werteListe.Peek();
                break;
            case BerechnetesElementStandard.EFormelArt.Old:
                // Returns the oldest value in the window, which is N-1 steps back once the window
                // is full.
                Formel.AktuellerWert = _werteListe.Peek();
                break;
            case BerechnetesElementStandard.EFormelArt.Steigung:
                // Divides by the step distance; with a full window of 3 the difference spans 2
                // steps and is divided by 2.
                Formel.AktuellerWert = (Formel.Element.AktuellerWert - _werteListe.Peek()) / Math.Max(1, _werteListe.Count - 1);
                break;
            case BerechnetesElementStandard.EFormelArt.Summe:
                Formel.AktuellerWert = _werteListe.Aggregate(0d, (total, next) => total += next);
                break;
            case BerechnetesElementStandard.EFormelArt.SummeJahr:
                // Resets when the year differs from the stored one, then adds the current source
                // value each step.
                if (Formel.LastDMYEntry != _regelinterpreter.AktuellerZeitpunkt.Year)
                {
                    Formel.LastDMYEntry = _regelinterpreter.AktuellerZeitpunkt.Year;
                    Formel.AktuellerWert = 0;
                }
                Formel.AktuellerWert += Formel.Element.AktuellerWert;
                break;
            case BerechnetesElementStandard.EFormelArt.SummeMonat:
                // Compares only the month number, so the sum resets when the month changes.
                if (Formel.LastDMYEntry != _regelinterpreter.AktuellerZeitpunkt.Month)
                {
                    Formel.LastDMYEntry = _regelinterpreter.AktuellerZeitpunkt.Month;
                    Formel.AktuellerWert = 0;
                }
                Formel.AktuellerWert += Formel.Element.AktuellerWert;
                break;
            case BerechnetesElementStandard.EFormelArt.SummeTag:
                // Compares only the day of month, so the sum resets when the day changes.
                if (Formel.LastDMYEntry != _regelinterpreter.AktuellerZeitpunkt.Day)
                {
                    Formel.LastDMYEntry = _regelinterpreter.AktuellerZeitpunkt.Day;
                    Formel.AktuellerWert = 0;
                }
                Formel.AktuellerWert += Formel.Element.AktuellerWert;
                break;
            case BerechnetesElementStandard.EFormelArt.AusfallEreignis:
                // Counts consecutive steps in which the source is not OK, and resets to 0 when it
                // is OK.
                if (Formel.Element.Status == Element.EElementStatus.OK)
                {
                    Formel.AktuellerWert = 0;
                }
                else
                {
                    Formel.AktuellerWert += 1;
                }
                break;
            case BerechnetesElementStandard.EFormelArt.OKEreignis:
                // Counts steps with a non-failed source, because the failure case has already
                // returned with 0.
                Formel.AktuellerWert += 1;
                break;
        }
    }
}
