/*
 * Builds calculators from a Regelinterpreter for ranges, rule conditions, rules, rule packages,
 * defuzzification, limits and disturbances, then drives them once per time step. PrepareStep
 * advances the step counter and timestamp and resets control and helper elements. Berechnen runs
 * the step's calculations in a fixed order. Pass 1 is followed by packages and rule fulfilment.
 * When non-special helper elements exist, the helpers are defuzzified, pass 2 runs and the rules
 * are recomputed. Control-element defuzzification and limits come last. DoScript collects script
 * output and exception text in a shared StringBuilder, which PrepareStep clears and
 * GetScriptOutput returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using evdania.Control.Core.Model;
using evdania.Control.Core.ScriptEngine;
using Serilog;

namespace evdania.Control.Core.Calculation;

public class RegelinterpreterSollwerteBerechnen
{
    private readonly Regelinterpreter _regelinterpreter;
    private readonly List<BereichBerechnen> _bereicheBerechnen = new();
    private readonly List<RegelbedingungBerechnen> _bedingungenBerechnen = new();
    private readonly List<RegelpaketBerechnen> _regelpaketeBerechnen = new();
    private readonly List<RegelBerechnen> _regelBerechnen = new();
    private readonly List<DefuzzifizierungBerechnen> _defuzzifizierungSteuerelemente = new();
    /// <summary>
    /// Holds only helper elements that are not special elements; control elements are kept
    /// separately in the list above.
    /// </summary>
    private readonly List<DefuzzifizierungBerechnen> _defuzzifizierungHilfselemente = new();
    private readonly List<GrenzwertBerechnen> _grenzwerteBerechnen = new();
    private readonly List<StoerungBerechnen> _stoerungenBerechnen = new();
    private readonly BerechneteElementeBerechnen _berechneteElemente;
    /// <summary>
    /// True when at least one non-special helper element exists. Berechnen then runs a second pass
    /// and a second rule calculation.
    /// </summary>
    private readonly bool _hatHilfselemente;
    private readonly ExpressionHost _expressionHost;
    /// <summary>
    /// Collects script output and script exception messages for the current step. It is cleared at
    /// the start of PrepareStep.
    /// </summary>
    private StringBuilder _sb = new();

    #region Konstruktor

    /// <summary>
    /// Gibt die Klasse zur Bearbeitung der Steuerung anhand der im Regelinterpreter
    /// übergebenen Regelparameter frei. Alle relevanten Objekte (Regeln, Bereiche, Elemente
    /// Defuuzifizierung) entsprechen im wesentlichen denen des Regelparameters. Darüberhinaus wird
    /// zusätzlich die Standardberechnung je Element durchgeführt.
    /// </summary>
    /// <param name="regelinterpreter">Regelinterpreter, der sich auf Elemente, Regeln und Bereiche bezieht</param>
    public RegelinterpreterSollwerteBerechnen(Regelinterpreter regelinterpreter)
    {
        // The expression host is created first because the formula calculator built next receives
        // it.
        this._expressionHost = new ExpressionHost(regelinterpreter.ControlParameter);
        this._berechneteElemente = new BerechneteElementeBerechnen(regelinterpreter, this._expressionHost);
        this._regelinterpreter = regelinterpreter;

        foreach (var element in regelinterpreter.ElementListe)
        {
            // Bereiche für alle Elemente bestimmen
            foreach (var bereich in element.BereichMap.Values)
            {
                var b = new BereichBerechnen(bereich);
                // Each range's centre of gravity is computed once here, not per step.
                b.SchwerpunktBerechnen();
                _bereicheBerechnen.Add(b);
            }

            // Special helper elements get no defuzzifier and do not set _hatHilfselemente.
            if ((element.IsA == Element.EIsA.Hilfselement) && 
                !element.SpecialElement)
            {
                _hatHilfselemente = true;
                _defuzzifizierungHilfselemente.Add(new DefuzzifizierungBerechnen(element));
            }

            if (element.IsA == Element.EIsA.Steuerelement)
            {
                _defuzzifizierungSteuerelemente.Add(new DefuzzifizierungBerechnen(element));
            }
        }

        // Regeln für alle Elemente und alle Regeln
        foreach (var regel in regelinterpreter.RegelListe)
        {
            _regelBerechnen.Add(new RegelBerechnen(regel));

            foreach (var bedingung in regel.RegelbedingungListe)
            {
                _bedingungenBerechnen.Add(new RegelbedingungBerechnen(bedingung));
            }
        }

        // Regelpakete für alle Regelpakete
        foreach (var paket in regelinterpreter.RegelpaketListe)
        {
            _regelpaketeBerechnen.Add(new RegelpaketBerechnen(paket));
        }

        // Grenzwerte für alle Grenzwerte
        foreach (var grenzwert in regelinterpreter.GrenzwertListe)
        {
            _grenzwerteBerechnen.Add(new GrenzwertBerechnen(grenzwert));
        }

        // Without MitStoerungen the list stays empty, so StoerungenBerechnen does nothing.
        if (regelinterpreter.MitStoerungen)
        {
            // Störungen für alle Störungen
            foreach (var stoerung in regelinterpreter.StoerungListe)
            {
                _stoerungenBerechnen.Add(new StoerungBerechnen(stoerung));
            }
        }
    }

    #endregion Konstruktor

    /// <summary>
    /// Bereitet den Zeitschritt vor. Erhöht den Schrittzähler, schreibt den aktuellen
    /// Zeitpunkt fort und aktualisiert Steuer- und Hilfselemente für den neuen Schritt.
    /// </summary>
    public void PrepareStep()
    {
        _sb.Clear();
        // Disturbance activity is decided from this counter, so it must be raised before
        // disturbances are evaluated for the step.
        _regelinterpreter.Step++;

        // Aktuellen Zeistempel bestimmen. Die Zeitschrittlänge kann aber nur ganzzahlig
        // angegeben werden. Bruchteile von Zeitabständen werden also nicht unterstützt.
        _regelinterpreter.AktuellerZeitpunkt = _regelinterpreter.AktuellerZeitpunkt.AddSeconds
                                              (_regelinterpreter.ControlParameter.Steuerungszeitschrittlaenge);
        foreach (var element in _regelinterpreter.ElementListe)
        {
            if (element is Steuerelement el)
            {
                // Keeps the previous setpoint before the new step overwrites Sollwert.
                el.AlterSollwert = el.Sollwert;
                // For Zustand control elements, the last setpoint becomes the current value and
                // the status is reset to OK.
                if (el.Art == Steuerelement.ESteuerelementArt.Zustand)
                {
                    el.AktuellerWert = el.Sollwert;
                    el.Status = Element.EElementStatus.OK;
                }
            }

            if (element is Hilfselement hilfs)
            {
                // Wertvorgabe helpers keep both their value and their status untouched.
                if (hilfs.Art == Hilfselement.EArt.Wertvorgabe)
                    continue;

                // All other helpers are set to OK. Minute, Stunde, Tag and Monat helpers take that
                // component of the new timestamp, and any other kind keeps its value.
                hilfs.Status = Element.EElementStatus.OK;
                switch (hilfs.Art)
                {
                    case Hilfselement.EArt.Minute:
                        hilfs.AktuellerWert = this._regelinterpreter.AktuellerZeitpunkt.Minute;
                        break;
                    case Hilfselement.EArt.Stunde:
                        hilfs.AktuellerWert = this._regelinterpreter.AktuellerZeitpunkt.Hour;
                        break;
                    case Hilfselement.EArt.Tag:
                        hilfs.AktuellerWert = this._regelinterpreter.AktuellerZeitpunkt.Day;
                        break;
                    case Hilfselement.EArt.Monat:
                        hilfs.AktuellerWert = this._regelinterpreter.AktuellerZeitpunkt.Month;
                        break;
                }
                continue;
            }
        }
    }

    /// <summary>
    /// Berechnet einen Simulationsschritt für die letzte Defuzzifizierung
    /// </summary>
    public void Berechnen(bool calcFormulas = true)
    {
        foreach (var element in _regelinterpreter.ElementListe)
        {
            // Elements in Ausfall or Fehler get NaN so no stale value is carried into this step's
            // calculations.
            if (element.Status == Element.EElementStatus.Ausfall || element.Status == Element.EElementStatus.Fehler)
                element.AktuellerWert = Double.NaN;
        }

        // Pass 1 computes formulas, range fulfilment and condition fulfilment before packages and
        // rules use them.
        Durchlauf(1, calcFormulas);

        // Packages are evaluated sequentially, after pass 1 and before the rules.
        _regelpaketeBerechnen.ForEach(r => r.Berechnen());

        Parallel.ForEach(_regelBerechnen, r =>
            {
                // The flag is true here only when there are no helper elements. With helpers it is
                // passed as true in the second rule calculation below.
                r.ErfuellungsgradBerechnen(!this._hatHilfselemente);
            }
        );

        if (_hatHilfselemente)
        {
            // Helper elements are defuzzified first so pass 2 and the repeated rule calculation
            // see their new values.
            _defuzzifizierungHilfselemente.ForEach(d => d.Berechnen());

            // Pass 2 computes the formulas based on non-special helper elements, then recomputes
            // range and condition fulfilment.
            Durchlauf(2, calcFormulas);

            Parallel.ForEach(_regelBerechnen, r =>
                {
                    r.ErfuellungsgradBerechnen(true);
                }
            );
        }

        // Control elements are defuzzified only after every rule pass has finished.
        _defuzzifizierungSteuerelemente.ForEach(s => s.Berechnen());

        // Limits are evaluated last, on the final values of the step.
        _grenzwerteBerechnen.ForEach(g => g.Berechnen());
    }

    /// <summary>
    /// Formulas run first, then ranges, then conditions. Each Parallel.ForEach completes before the
    /// next one starts, so this order holds.
    /// </summary>
    private void Durchlauf(int durchlauf, bool calcFormulas)
    {
        if (calcFormulas)
        {
            _berechneteElemente.Berechnen(durchlauf);
        }

        Parallel.ForEach(_bereicheBerechnen, bereich =>
            {
                bereich.ErfuellungsgradBerechnen(durchlauf);
            }
        );

        Parallel.ForEach(_bedingungenBerechnen, bedingung =>
            {
                bedingung.ErfuellungsgradBerechnen();
            }
        );

    }

    /// <summary>
    /// Returns true when no script exists, its text is empty, or evaluation succeeds. Returns false
    /// on an exception, after appending it to _sb and logging it with errorMsg as the message
    /// template.
    /// </summary>
    private bool DoScript(Script.ScriptTyp scriptTyp, string errorMsg)
    {
        Script? script = null;

        try
        {
            script = this._regelinterpreter.Scripte.GetScript(scriptTyp);
            // A missing or empty script counts as success.
            if (script is null || string.IsNullOrEmpty(script.Text)) return true;
            script.Evaluate();
            return true;
        }
        catch (Exception e)
        {
            _sb.AppendLine();
            _sb.AppendLine($"Exception in script {scriptTyp}: {e.Message}");
            Log.Error(e, errorMsg, e.Message);
            return false;
        }
        finally
        {
            // The finally block also runs after a return or an exception, so output from a failed
            // script is still captured and logged.
            if (script != null)
            {
                var output = script.Host?.GetOutput();
                if (!string.IsNullOrEmpty(output))
                {
                    _sb.AppendLine();
                    _sb.AppendLine($"Scripte {scriptTyp}");
                    _sb.Append(output);
                    Log.Debug(output);
                }
            }
        }
    }

    /// <summary>
    /// Returns everything the scripts produced since the last PrepareStep.
    /// </summary>
    public string GetScriptOutput() => _sb.ToString();

    public bool ScriptAfter() => DoScript(Script.ScriptTyp.After, 
        Core.Properties.Description.RegelinterpreterSollwerteBerechnen_ScriptAfter_Fehler_in_Script_After___0_);

    public bool ScriptBefore() => DoScript(Script.ScriptTyp.Before,
        Core.Properties.Description.RegelinterpreterSollwerteBerechnen_ScriptBefore_Fehler_in_Script_Before___0_);

    public bool ScriptSimulation() => DoScript(Script.ScriptTyp.Simulation,
        Core.Properties.Description.RegelinterpreterSollwerteBerechnen_ScriptSimulation_Fehler_in_Script_Simulation___0_);

    public void StoerungenBerechnen()
    {
        // Disturbances are evaluated in parallel, separately from Berechnen.
        Parallel.ForEach(_stoerungenBerechnen, s => s.Berechnen());
    }
}
