/*
 * Read side of the run's volume balance: initial, dry-weather, external, surface, outflow,
 * infiltration and rest volumes with the resulting volume error, plus time-step statistics such as
 * minimum, mean and maximum step and mean iterations. Most members are get-only. The Riso-prefixed
 * values between the RisoSurf pair and RisoEffektiverRegen have setters, except RisoVolumenfehler,
 * so those figures can be written into the balance from outside. The groundwater pair is
 * documented as the model-boundary volumes for coupling with Extran.SWMMF.
 */
using System;

namespace Evdania.Extran.Simulation
{
    public interface IBilanzDTO
    {
        double AnfangsvolumenSystem { get; }
        double Trockenwetterzuflussvolumen { get; }
        double ExternerZufluss { get; }
        double Oberflaechenzuflussvolumen { get; }
        double Risozuflussvolumen { get; }
        double Risoabflussvolumen { get; }
        double Gesamtabflussvolumen { get; }
        double VolumenOnlineAnpassung { get; }
        /// <summary>
        /// Settable, unlike the system-side volumes above, so these figures can be supplied by
        /// outside code.
        /// </summary>
        double RisoZuflussvolumenLautRisoSurf { get; set; }
        double RisoAbflussvolumenLautRisoSurf { get; set; }

        double RisoFlaecheMit2DAbflussbildung { get; set; }

        double RisoRestvolumen { get; set; }
        /// <summary>
        /// Get-only, while the rest volume next to it is settable.
        /// </summary>
        double RisoVolumenfehler { get; }

        double RisoZuflussvolumenModellrand { get; set; }
        double RisoAbflussvolumenModellrand { get; set; }

        double RisoEffektiverRegen { get; set; }
        double AuslassAbflussvolumen { get; }
        double Versickerung { get; }
        double AbflussvolumenUeberSchaechteOhneWasserrueckfuehrung { get; }
        double Restvolumen { get; }
        double Volumenfehler { get; }
        double InternerAbfluss { get; }
        double MinimalerZeitschritt { get; }
        double DurchschnittlicherZeitschritt { get; }
        double MaximalerZeitschritt { get; }
        double DurchschnittIterationen { get; }
        /// <summary>
        /// Step counts are 64-bit, so they can exceed Int32.MaxValue in long runs with short steps.
        /// </summary>
        Int64 AnzahlZeitschritte { get; }
        Int64 AnzahlTrockenwetterZeitschritte { get; }
        double AktuelleZeitschrittlaenge { get; }

        /// <summary>
        /// Bilanzvolumen über die Modellränder für Extran.SWMMF FG 10
        /// </summary>
        double GrundwasserZufluss { get; }

        /// <summary>
        /// Bilanzvolumen über die Modellränder für Extran.SWMMF FG 10
        /// </summary>
        double GrundwasserAbfluss { get; }
    }
}
