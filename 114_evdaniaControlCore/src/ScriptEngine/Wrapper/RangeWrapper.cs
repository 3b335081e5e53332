/*
 * Exposes a range to scripts with its fulfillment rounded to two decimals. It reports whether that
 * rounded value differs from the snapshot taken at construction or at the last ResetChangeFlag.
 */
using System;
using evdania.Control.Core.Model;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.ScriptEngine.Wrapper
{
    public class RangeWrapper
    {
        private readonly Bereich _bereich;

        private double _oldFulfilled;

        public RangeWrapper(Bereich bereich)
        {
            _bereich = bereich;
            ResetChangeFlag();
        }

        public void ResetChangeFlag()
        {
            _oldFulfilled = Fulfilled;
        }

        public bool GetFulfilledChanged()
        {
            return _oldFulfilled != Fulfilled;
        }

        [DisplayNameLoc("Element")]
        public string Element => _bereich.Element.Name;

        [DisplayNameLoc("Name")]
        public string Name => _bereich.Name;

        /// <summary>
        /// Differences hidden by rounding to two decimals do not register as a change.
        /// </summary>
        [DisplayNameLoc("Fulfilled")]
        public double Fulfilled => Math.Round(_bereich.Erfuellt, 2);
    }
}
