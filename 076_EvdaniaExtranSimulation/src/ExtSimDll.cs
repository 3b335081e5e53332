/*
 * Names the native library file in a constant visible to derived classes.
 */
using Evdania.Basestructures;

namespace Evdania.Extran.Simulation
{
    internal class
        ExtSimDll
    {
        protected const string dll = "ExtranSim.dll";
    }
}
