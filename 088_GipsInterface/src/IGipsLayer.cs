/*
 * Layer settings: name, color index, transparency, on/off, freeze and lock states, line type, an
 * on-demand creation flag, display text and an object class.
 */
using System;

namespace Gips.Interface
{
    public interface IGipsLayer
    {
        string Name { get; set; }
        string Kommentar { get; set; }
        Int16 ColorIndex { get; set; }
        Int16 Transparency { get; set; }
        bool OnOff { get; set; }

        bool Freeze { get; set; }
        bool Locked { get; set; }

        string LineType { get; set; }

        bool CreateOnDemand { get; set; }
        string DisplayText { get; set; }

        Gips7Classes Objekttyp { get; set; }
    }
}
