/*
 * Event arguments for Rechenlauf changes: both types carry Nummer, and the non-graph one adds a
 * result, a flag and a curve type, which only this assembly can set.
 */
using System;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    public sealed class RechenlaufUpdatedEventArgs : EventArgs
    {
        public short Nummer { get; internal set; }
        public ResultWrapper Rechenlauf { get; internal set; }
        public bool Schriftband { get; internal set; }
        public short GanglinienTyp { get; internal set; }
    }

    public sealed class RechenlaufGraphUpdatedEventArgs : EventArgs
    {
        public short Nummer { get; internal set; }
    }
}
