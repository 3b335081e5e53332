// The layout bookkeeping of a bar's link collection that its file does not hold, written from
// the bar add-ins that call it: whether the links changed since the bar last laid them out, and
// the requests to measure them again.
using System.Collections;

namespace C1.Win.Command
{
    public partial class C1CommandLinks
    {
        private object[] _laidOut;

        /// <summary>The links differ (added, removed or moved) from those the bar last laid out.</summary>
        internal bool HasChanged()
        {
            if (_laidOut == null || _laidOut.Length != Count)
                return true;
            for (int i = 0; i < Count; i++)
                if (_laidOut[i] != this[i])
                    return true;
            return false;
        }

        internal bool IsModified() => HasChanged();

        /// <summary>The bar laid the links out: the current links become the reference.</summary>
        internal void ResetModified(bool laidOut)
        {
            _laidOut = laidOut ? ToArray() : null;
        }

        /// <summary>The links the last layout moved into the "More" menu are back on the bar and measured again.</summary>
        internal void RestoreLinks() => SetAllSuppressed(false);

        internal void RefreshCommandLinks() => SetAllSuppressed(false);

        /// <summary>Links whose command's visibility changed are measured again.</summary>
        internal void UpdateVisibility(bool remeasure)
        {
            if (remeasure)
                SetAllSuppressed(false);
        }

        /// <summary>The bar moved to another side of its dock: it lays its links out again for the new orientation.</summary>
        internal void VerifyBarPlacement(bool keepMeasures)
        {
            if (!keepMeasures)
                SetAllSuppressed(false);
            OwnerBar?.BarAddIn?.OnLayout();
        }
    }
}
