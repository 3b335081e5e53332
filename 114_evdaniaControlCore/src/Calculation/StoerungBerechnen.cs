/*
 * Applies one configured disturbance to its element per step. The step counter decides whether the
 * disturbance is active. While active, it sets the element to Ausfall, to a random value within
 * its range, or to a fixed value, and when it ends it restores the element's status.
 */
using System;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Calculation;

public class StoerungBerechnen
{
    private readonly Stoerung _stoerung;
    private readonly Regelinterpreter _regelinterpreter;
    private readonly Random _random;
    private bool _active;

    public StoerungBerechnen(Stoerung stoerung)
    {
        this._stoerung = stoerung;
        this._regelinterpreter = stoerung.Element.Elementgruppe.Regelinterpreter;
        // The disturbance protocol is reset whenever a calculator is built.
        stoerung.ResetProtokoll();
        _random = new Random();
        this._active = false;
    }

    public void Berechnen()
    {
        var active = false;
        switch (_stoerung.Art)
        {
            case Stoerung.EStoerungArt.Kontinuierlich:
                // Active from Startzeitschritt on, and Dauer 0 means it never ends. For example,
                // start 10 with Dauer 5 is active in steps 10 to 14.
                if (_regelinterpreter.Step >= _stoerung.Startzeitschritt)
                {
                    if (_stoerung.Dauer == 0 || _regelinterpreter.Step < _stoerung.Startzeitschritt + _stoerung.Dauer)
                    {
                        active = true;
                    }
                }
                break;
            case Stoerung.EStoerungArt.Intervall:
                // The interval is half-open. At its end step the window shifts, for example end
                // 20, DauerKorrekt 30 and Dauer 5 give the next window 50 to 55.
                if (_regelinterpreter.Step >= _stoerung.IntervallStart && _regelinterpreter.Step < _stoerung.IntervallEnde)
                {
                    active = true;
                }
                // In der letzten Minute der Störung wird der Abstand auf das nächste Störintervall zugeschlagen
                else if (_regelinterpreter.Step == _stoerung.IntervallEnde)
                {
                    _stoerung.IntervallStart = _stoerung.IntervallEnde + _stoerung.DauerKorrekt;
                    _stoerung.IntervallEnde = _stoerung.IntervallStart + _stoerung.Dauer;
                }
                break;
        }

        if (active)
        {
            // A Wert of 0 means the element fails instead of receiving a value.
            if (_stoerung.Wert == 0)
            {
                _stoerung.Element.Status = Element.EElementStatus.Ausfall;
            }
            else if (_stoerung.Zufall)
            {
                // Uniform within [Minimum, Maximum).
                _stoerung.Element.AktuellerWert = (_stoerung.Element.Maximum - _stoerung.Element.Minimum) * _random.NextDouble() + _stoerung.Element.Minimum;
            }
            else
            {
                _stoerung.Element.AktuellerWert = _stoerung.Wert;
            }
        }

        // On the step the disturbance ends, Ausfall returns to OK and a NaN value is replaced by
        // 0.
        if (active != _active)
        {
            if (_active)
            {
                if (_stoerung.Element.Status == Element.EElementStatus.Ausfall)
                {
                    _stoerung.Element.Status = Element.EElementStatus.OK;
                }

                if (Double.IsNaN(_stoerung.Element.AktuellerWert))
                {
                    _stoerung.Element.AktuellerWert = 0;
                }
            }

            _active = active;
        }
    }
}
