/*
 * Returns the concentration of one substance, chosen by its index, at a node from the node's
 * simulation DTO. It returns 0 when the node or its DTO is missing.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Extran.Data.Control;

public class StoffMesselement : ModelobjektMesselement<KnotenDO>
{
    private int _stoffIndex = -1;

    public StoffMesselement(string name, int stoffIndex)
        : base(name)
    {
        this._stoffIndex = stoffIndex;
    }

    public override double GetValue(DateTime zeit)
    {
        double wert = 0;
        if (element != null && element.DTO != null)
        {
            var dto = (IKnotenDTO)element.DTO;
            // Unlike the flow and water level elements, this reads the value without calling
            // GetCurrentData first.
            wert = dto.StoffkonzentrationGet(_stoffIndex);
        }
        return wert;
    }
}
