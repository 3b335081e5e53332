/*
 * Evaluates one Bereich, a range on an element's value given by the corners X1 to X4, and stores
 * the results on that Bereich. ErfuellungsgradBerechnen sets Erfuellt from the element's status or
 * current value and, outside pass 2, adds positive results to Treffer and SummeErfuellt.
 * SchwerpunktBerechnen sets the centroid and area that the defuzzification later weights by. The
 * second step reads the interpreter's Defuzzifizierung setting.
 */
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Calculation;

public class BereichBerechnen
{
    private readonly Bereich _bereich;

    public BereichBerechnen(Bereich bereich)
    {
        _bereich = bereich;
    }

    public void ErfuellungsgradBerechnen(int durchlauf)
    {
        // Erfuellt is reset first, so an invalid range ends with 0 and is not counted.
        _bereich.Erfuellt = 0;
        if (!_bereich.IsValid)
        {
            return;
        }
        var element = _bereich.Element;
        switch (_bereich.Art)
        {
            // An Ausfall range is fully met only while the element is in Ausfall or Fehler status.
            case Bereich.BereichArt.Ausfall:
                if (element.Status == Element.EElementStatus.Ausfall || element.Status == Element.EElementStatus.Fehler)
                {
                    _bereich.Erfuellt = 1.0;
                }
                break;
            // A Manuell range is fully met only when the element is a Steuerelement that is
            // currently overridden.
            case Bereich.BereichArt.Manuell:
                if (element is Steuerelement)
                {
                    var steuerelement = element as Steuerelement;
                    if (steuerelement != null && steuerelement.Uebersteuert)
                    {
                        _bereich.Erfuellt = 1.0;
                    }
                }
                break;
            case Bereich.BereichArt.Normal:
                if (element.Status != Element.EElementStatus.Ausfall && element.Status != Element.EElementStatus.Fehler)
                {
                    _bereich.Erfuellt = Erfuellungsgrad(_bereich, element.AktuellerWert);
                }
                else
                {
                    // -1 marks a Normal range whose element has failed. Because it is negative, it
                    // is not counted below.
                    _bereich.Erfuellt = -1.0;
                }
                break;
        }

        // Hits and summed degrees are collected in every pass except pass 2, and only for degrees
        // above zero.
        if (durchlauf != 2 && _bereich.Erfuellt > 0.0)
        {
            _bereich.Treffer++;
            _bereich.SummeErfuellt += _bereich.Erfuellt;
        }
    }

    /// <summary>
    /// Trapezoid membership. With corners 0, 10, 20, 30: a value of 5 gives 0.5, 15 gives 1, 25
    /// gives 0.5, and 0 or 30 give 0. The strict bounds keep equal corners (X1 == X2 or X3 == X4)
    /// from reaching a division by zero.
    /// </summary>
    public static double Erfuellungsgrad(Bereich bereich, double wert)
    {
        var result = 0.0;
        if (wert > bereich.X1 && wert < bereich.X2)
        {
            result = (wert - bereich.X1) / (bereich.X2 - bereich.X1);
        }
        else if (wert >= bereich.X2 && wert <= bereich.X3)
        {
            result = 1.0;
        }
        else if (wert > bereich.X3 && wert < bereich.X4)
        {
            result = 1.0 - (wert - bereich.X3) / (bereich.X4 - bereich.X3);
        }
        return result;
    }

    /// <summary>
    /// Resets the centroid and area, then fills them according to the defuzzification method. If
    /// the element is missing or is not a ControlElement, both stay 0.
    /// </summary>
    public void SchwerpunktBerechnen()
    {
        _bereich.Schwerpunkt = 0;
        _bereich.Flaeche = 0;
        if (_bereich.Element == null)
        {
            return;
        }

        // Schwerpunkt bei nichtÜbersteuerbaren Elementen berechnen wir nicht
        if (_bereich.Art != Bereich.BereichArt.Normal)
        {
            _bereich.Schwerpunkt = 0;
            _bereich.Flaeche = 1;
            return;
        }

        if (_bereich.Element is not ControlElement element)
        {
            return;
        }

        var parent = _bereich.Element.Elementgruppe.Regelinterpreter;
        switch (parent.Defuzzifizierung)
        {
            case Regelinterpreter.EDefuzzifizierung.Schwerpunktmethode:
            case Regelinterpreter.EDefuzzifizierung.SchwerpunktmethodeFlächenberücksichtigung:
                // Plain mean of the corners: 0, 10, 20, 30 gives 15.
                _bereich.Schwerpunkt = (_bereich.X1 + _bereich.X2 + _bereich.X3 + _bereich.X4) / 4;
                break;
            case Regelinterpreter.EDefuzzifizierung.ModifizierteSchwerpunktmethode:
            case Regelinterpreter.EDefuzzifizierung.ModifizierteSchwerpunktmethodeFlächenberücksichtigung:
                // A range that starts at the element's Minimum has X3 and X4 replaced by Minimum.
                // A range that ends at Maximum has X1 and X2 replaced by Maximum. Example: Min 0,
                // Max 100, corners 0, 0, 100, 100: 200 − 100 − 100 + 100 + 100 = 200, and 200 / 4
                // = 50.
                _bereich.Schwerpunkt = _bereich.X1 + _bereich.X2 + _bereich.X3 + _bereich.X4;
                if (_bereich.X2 == element.Minimum)
                {
                    _bereich.Schwerpunkt -= _bereich.X3 - element.Minimum;
                    _bereich.Schwerpunkt -= _bereich.X4 - element.Minimum;
                }

                if (_bereich.X3 == element.Maximum)
                {
                    _bereich.Schwerpunkt += element.Maximum - _bereich.X1;
                    _bereich.Schwerpunkt += element.Maximum - _bereich.X2;
                }
                _bereich.Schwerpunkt /= 4;
                break;
        }

        switch (parent.Defuzzifizierung)
        {
            case Regelinterpreter.EDefuzzifizierung.Schwerpunktmethode:
            case Regelinterpreter.EDefuzzifizierung.ModifizierteSchwerpunktmethode:
                _bereich.Flaeche = 1;
                break;
            case Regelinterpreter.EDefuzzifizierung.SchwerpunktmethodeFlächenberücksichtigung:
            case Regelinterpreter.EDefuzzifizierung.ModifizierteSchwerpunktmethodeFlächenberücksichtigung:
                // Trapezoid area. Corners 0, 10, 20, 30 give 5 + 10 + 5 = 20. An area of exactly 0
                // becomes 0.0001, so a single-point range still weighs in the later weighted sums.
                _bereich.Flaeche = (_bereich.X2 - _bereich.X1) / 2 + (_bereich.X3 - _bereich.X2) + (_bereich.X4 - _bereich.X3) / 2;
                if (_bereich.Flaeche == 0)
                {
                    _bereich.Flaeche = 0.0001;
                }
                break;
        }
    }
}
