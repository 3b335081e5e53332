/*
 * Global, individual or no Ueberstauflaeche, held in IParametersatzExtran.Schachtueberstauflaeche.
 */
namespace Evdania.Extran.Simulation
{
    public enum ESchachtueberstauflaeche
    {
        GlobaleVorgabe,
        IndividuelleVorgabe,
        OhneUeberstauflaeche,
    }
}
