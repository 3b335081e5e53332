/*
 * Adds to the common object configuration the flow-direction and incline arrows with their layers,
 * the line type scale, the profile layer and color, and the infobox frame flag.
 */
using System;

namespace Gips.Interface
{
    public interface IGipsLineConfiguration : IGipsObjectConfiguration
    {
        /// <summary>
        /// Both arrow objects are get-only, so callers change their properties rather than
        /// replacing them.
        /// </summary>
        IGipsArrowConfiguration FlowDirectionArrowObj { get;  }
        IGipsArrowConfiguration InclineArrowObj { get; }
        string LayerFlowDirectionArrow { get; set; }
        string LayerInclineArrow { get; set; }
        double LineTypeScale { get; set; }
        string LayerProfil { get; set; }
        Int16 ProfilColorIndex { get; set; }

        bool InfoboxRahmen{ get; set; }

        bool ShowInclineArrowAlways { get; set; }
    }
}
