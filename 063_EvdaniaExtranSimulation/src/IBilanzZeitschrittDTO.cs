/*
 * Per-step counterpart of IBilanzDTO. Only AktuelleZeitschrittlaenge can be set; all other step
 * volumes and lengths are read-only.
 */
namespace Evdania.Extran.Simulation
{
    public interface IBilanzZeitschrittDTO
    {
        double Trockenwetterzuflussvolumen { get; }
        double ExternerZufluss { get; }
        double Oberflaechenzuflussvolumen { get; }
        double Gesamtabflussvolumen { get; }
        double InternerAbfluss { get; }
        double AktuelleZeitschrittlaenge { get; set; }

        double AktuelleAustauschlaenge { get; }

        double AktuellerRoutingStepNew { get;}
    }
}
