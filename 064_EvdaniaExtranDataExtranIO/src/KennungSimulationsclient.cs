/*
 * Codes for simulation client items; related ids share a decade, e.g. progress bar values 10 to 13
 * and cycle counts 120 to 122, while Abbruch stands apart at 999.
 */
namespace Evdania.Extran.Data.ExtranIO
{
    public enum KennungSimulationsclient
    {
        Simulationsbeginn = 1,
        Simulationsende = 2,
        AktuellerZeitpunkt = 3,
        MinimumwertProgressbar = 10,
        MaximumwertProgressbar = 11,
        StepProgressbar = 12,
        AktuellerWertProgressbar = 13,
        RechenlaufAktuell = 20,
        RechenlaufMax = 21,
        Statustext = 30,
        Modus = 40,
        Protokoll = 50,
        ZyklusAktuell = 120,
        ZyklusMax = 121,
        AnzahlErfolgloseSimulationen = 122,
        VerbesserungFitnessAusgang = 130,
        VerbesserungFitnessZyklus = 131,
        Abbruch = 999
    }
}
