/*
 * Three routing models, chosen through IParametersatzExtran.RoutingModell and TWRoutingModell.
 */
namespace Evdania.Extran.Simulation
{
    public enum ERoutingModell
    {
        ReineTranslation,
        KinematischeWelle,
        DynamischeWelle,
    }
}
