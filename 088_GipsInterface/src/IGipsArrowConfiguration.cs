/*
 * Arrow display settings. LaengeEff has no setter, so each implementation supplies the effective
 * length next to the settable Laenge.
 */
using System;

namespace Gips.Interface
{
    public interface IGipsArrowConfiguration
    {
        Int16 ColorIndex { get; set; }
        bool MidPosition { get; set; }
        double Laenge { get; set; }
        double LaengeEff { get; }
        double Angle { get; set; }
    }
}
