/*
 * Turns the fulfilment of a condition's range into the fulfilment of the condition according to
 * its comparison kind. It uses the element's current value, the element's Minimum and Maximum and
 * the range points X1 to X4. The range's Erfuellt is read as already computed, and only the
 * condition's Erfuellt is written. Comparison kinds without a case leave the result at 0.
 */
using evdania.Control.Core.Model;

namespace evdania.Control.Core.Calculation
{
    public class RegelbedingungBerechnen
    {
        private readonly Regelbedingung _bedingung;
        private readonly ControlElement _element;
        private readonly Bereich _bereich;

        /// <summary>
        /// The condition's element must be a ControlElement; otherwise _element is null and reading
        /// its value throws a NullReferenceException.
        /// </summary>
        public RegelbedingungBerechnen(Regelbedingung bedingung)
        {
            _bedingung = bedingung;
            _element = _bedingung.Element as ControlElement;
            _bereich = _bedingung.Bereich;
        }

        public void ErfuellungsgradBerechnen()
        {
            // A negative range degree yields 0 without reading the element.
            if (_bedingung.Bereich.Erfuellt < 0)
            {
                _bedingung.Erfuellt = 0;
                return;
            }

            var element = _element.AktuellerWert;
            var ergebnis = 0.0;
            switch (_bedingung.RegelbedingungArt)
            {
                case Regelbedingung.ERegelbedingungArt.Equal:
                    {
                        ergebnis = _bereich.Erfuellt;
                        break;
                    }
                case Regelbedingung.ERegelbedingungArt.NotEqual:
                    {
                        // NotEqual is the complement of the range degree, but only within the
                        // element's Minimum to Maximum; outside that span it stays 0.
                        if (element >= _element.Minimum &&
                            element <= _element.Maximum)
                        {
                            ergebnis = 1.0 - _bereich.Erfuellt;
                        }
                        break;
                    }
                case Regelbedingung.ERegelbedingungArt.LessOrEqual:
                    {
                        // LessOrEqual is fully met from the element's Minimum up to X2 and
                        // otherwise takes the range degree, so a value above X2 with range degree
                        // 0.4 gives 0.4.
                        if (element >= _element.Minimum &&
                            element <= _bereich.X2)
                        {
                            ergebnis = 1.0;
                        }
                        else
                        {
                            ergebnis = _bereich.Erfuellt;
                        }
                        break;
                    }
                case Regelbedingung.ERegelbedingungArt.GreaterOrEqual:
                    {
                        // Mirrors LessOrEqual: fully met from X3 up to the element's Maximum,
                        // otherwise the range degree.
                        if (element <= _element.Maximum &&
                            element >= _bereich.X3)
                        {
                            ergebnis = 1.0;
                        }
                        else
                        {
                            ergebnis = _bereich.Erfuellt;
                        }
                        break;
                    }
                case Regelbedingung.ERegelbedingungArt.Less:
                    {
                        // Less is fully met from Minimum to just below X1. A value that does not
                        // exceed X2 otherwise takes the complement, so range degree 0.3 gives 0.7,
                        // and anything above X2 gives 0.
                        if (element >= _element.Minimum &&
                            element < _bereich.X1)
                        {
                            ergebnis = 1.0;
                        }
                        else if (element <= _bereich.X2)
                        {
                            ergebnis = 1.0 - _bereich.Erfuellt;
                        }
                        break;
                    }
                case Regelbedingung.ERegelbedingungArt.Greater:
                    {
                        // Mirrors Less: fully met above X4 up to Maximum; from X3 on it takes the
                        // complement, and anything below X3 gives 0.
                        if (element <= _element.Maximum &&
                            element > _bereich.X4)
                        {
                            ergebnis = 1.0;
                        }
                        else if (element >= _bereich.X3)
                        {
                            ergebnis = 1.0 - _bereich.Erfuellt;
                        }
                        break;
                    }
            }

            _bedingung.Erfuellt = ergebnis;
        }
    }
}
