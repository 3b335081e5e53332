/*
 * Returns the water depth at a node, computed as the current water level from the DTO minus the
 * node's bottom elevation, and never less than 0.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Extran.Data.Control;

public class WasserstandMesselement : ModelobjektMesselement<KnotenDO>
{
    public WasserstandMesselement(string name)
        : base(name)
    {
    }

    public override double GetValue(DateTime zeit)
    {
        double wert = 0;
        if (element != null && element.DTO != null)
        {
            ((IKnotenDTO)element.DTO).GetCurrentData();
            wert = element.DTO.Wasserstand - element.Sohlhoehe;
        }
        // Example: a water level of 101.2 and a bottom elevation of 101.5 give -0.3, which is
        // returned as 0.
        return Math.Max(wert, 0);
    }
}
