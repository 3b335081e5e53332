using System;

namespace Evdania.HE2D.CouplingEngine
{
    /// <summary>
    /// Steuerparameter, die die Kopplungsengine für einen Rechenlauf braucht (Zeitraum, Jobname, Regen, Ausgabe).
    /// </summary>
    public interface IEngineParams
    {
        DateTime SimStart { get; }

        DateTime SimEnd { get; }

        string Jobname { get; }

        string RainFile { get; }

        double PrintInterval { get; }
    }
}
