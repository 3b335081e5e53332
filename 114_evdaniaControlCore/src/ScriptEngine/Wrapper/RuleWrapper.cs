/*
 * Exposes a rule to scripts with its fulfillment rounded to two decimals, plus a flag for changes
 * since the last ResetChangeFlag.
 */
using System;
using evdania.Control.Core.Model;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.ScriptEngine.Wrapper
{
    public class RuleWrapper
    {
        private readonly Regel _regel;

        private double _oldFulfilled;

        public RuleWrapper(Regel regel)
        {
            // No snapshot is taken here, so until the first reset the baseline is 0 and any
            // nonzero Fulfilled counts as changed.
            _regel = regel;
        }
        public void ResetChangeFlag()
        {
            _oldFulfilled = Fulfilled;
        }

        public bool GetFulfilledChanged()
        {
            return _oldFulfilled != Fulfilled;
        }

        [DisplayNameLoc("Name")]
        public string Name => _regel.Name;

        [DisplayNameLoc("Fulfilled")]
        public double Fulfilled => Math.Round(_regel.Erfuellt, 2);
    }
}
