/*
 * Named pattern with an EZeitmuster type and a List of Faktor values; this interface does not fix
 * the length of the list.
 */
using System.Collections.Generic;

namespace Evdania.Extran.Simulation
{
    public interface IZeitmuster
    {
        string Name { get; set; }
        EZeitmuster Typ { get; set; }
        List<double> Faktor { get; set; }
    }
}
