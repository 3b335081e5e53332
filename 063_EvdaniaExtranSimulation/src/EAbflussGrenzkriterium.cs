/*
 * Names the three limit criteria that IParametersatzExtran.GrenzabflussKriterium chooses between.
 */
namespace Evdania.Extran.Simulation
{
    public enum EAbflussGrenzkriterium
    {
        Gefaelle,
        Froude,
        Beides,
    }
}
