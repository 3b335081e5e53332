/*
 * Returns the current flow at a node from its simulation DTO, or 0 when the node or its DTO is
 * missing. For an outlet it returns the negated outflow when that outflow is positive, and the
 * inflow otherwise.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Extran.Data.Control;

public class AbflussMesselement : ModelobjektMesselement<KnotenDO>
{
    public AbflussMesselement(string name)
        : base(name)
    {
    }

    public override double GetValue(DateTime zeit)
    {
        double wert = 0;
        if (element != null && element.DTO != null)
        {
            var dto = (IKnotenDTO)element.DTO;
            dto.GetCurrentData();
            // Example: an outlet with AktuellerAbfluss 2.5 gives -2.5, while one with
            // AktuellerAbfluss -1 gives its Zufluss.
            if (element is AuslassDO)
            {
                // Abfluss am Auslass: EXTRAN gibt Oberflächenaustausch als 
                // negativen Abfluss aus, relevant ist allerdings nur der Zufluss
                wert = dto.AktuellerAbfluss > 0 ? -dto.AktuellerAbfluss : dto.Zufluss;
            }
            else
            {
                wert = dto.AktuellerAbfluss;
            }
        }
        return wert;
    }
}
