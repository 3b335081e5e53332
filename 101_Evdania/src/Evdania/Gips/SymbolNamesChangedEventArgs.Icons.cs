/*
 * Carries flags telling handlers of a symbol-name change whether icons were plugged and which
 * icons changed. Also declares the handler delegate for that event.
 */
using System;

namespace Evdania.Gips
{
    public partial class SymbolNamesChangedEventArgs : EventArgs
    {
        public bool IconPlugging;
        public bool HasIconsChanged;

        public bool HeaderIconHasChanged = false;
        public bool ToolbarIconsHaveChanged = false;

        /// <summary>
        /// Sets only the combined change flag, so the header and toolbar flags stay false.
        /// </summary>
        public SymbolNamesChangedEventArgs(bool aIconPlugging, bool aHasIconsChanged)
        {
            IconPlugging = aIconPlugging;
            HasIconsChanged = aHasIconsChanged;
        }

        /// <summary>
        /// HasIconsChanged stays false here, so changes are reported only through the header and
        /// toolbar flags.
        /// </summary>
        public SymbolNamesChangedEventArgs(bool aIconPlugging, bool headerIconHasChanged, bool toolbarIconsHaveChanged)
        {
            IconPlugging = aIconPlugging;
            HeaderIconHasChanged = headerIconHasChanged;
            ToolbarIconsHaveChanged = toolbarIconsHaveChanged;
        }

    }

    public delegate void SymbolNamesChangedEventHandler(object sender, SymbolNamesChangedEventArgs e);
}
