/*
 * Returns the current flow through an edge from its simulation DTO, after calling GetCurrentData
 * on it. It returns 0 when the edge or its DTO is missing.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Extran.Data.Control;

public class DurchflussMesselement : ModelobjektMesselement<KanteDO>
{
    public DurchflussMesselement(string name)
        : base(name)
    {
    }

    public override double GetValue(DateTime zeit)
    {
        double wert = 0;
        if (element != null && element.DTO != null)
        {
            ((IKanteDTO)element.DTO).GetCurrentData();
            wert = ((IKanteDTO)element.DTO).Durchfluss;
        }
        return wert;
    }
}
