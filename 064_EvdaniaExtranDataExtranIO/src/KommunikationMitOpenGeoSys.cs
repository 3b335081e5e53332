using System;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Stand-in for the groundwater coupling with the outside program OpenGeoSys, which is not on this
    /// machine: opening the coupling always fails with a message (the simulation logs it and runs on).
    /// </summary>
    public class KommunikationMitOpenGeoSys
    {
        private readonly EvdaniaSystem extranSystem;

        public KommunikationMitOpenGeoSys(EvdaniaSystem system)
        {
            extranSystem = system;
        }

        public void Open(ExtranParametersatzDO parameter)
        {
            throw new InvalidOperationException("Die Kopplung mit OpenGeoSys ist auf diesem Rechner nicht verfügbar.");
        }
    }
}
