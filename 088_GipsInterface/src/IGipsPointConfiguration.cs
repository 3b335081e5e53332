/*
 * Point-specific settings on top of the common object configuration: drawing form, block name,
 * point class, flag, diameter factor, alignment and angle.
 */
using System;

namespace Gips.Interface
{
    public interface IGipsPointConfiguration : IGipsObjectConfiguration
    {
        EGipsPointConfigurationType Type { get; set; }
        string BlockName { get; set; }

        /// <summary>
        /// Sits beside the inherited Objekttyp. EPointConfigObjekttyp values are Gips7Classes
        /// values, so a cast links the two, but the interface itself does not tie them together.
        /// </summary>
        EPointConfigObjekttyp PointObjekttyp { get; set; }

        bool Fahne { get; set; }

        double? FaktorDurchmesser { get; set; }

        double FaktorDurchmesserEff { get;  }
        double FaktorBlockEff { get; }

        bool Ausrichten { get; set; }

        int? Winkel { get; set; }
        double? Angle { get; set; }
    }
}
