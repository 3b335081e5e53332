using System;
using Evdania.Extran.Data.DataObjects;



namespace Extran.Data.Control
{
    /*
     * Messelement für "Benutzerdefiniert als Ausfall" 
     */
    public class AusfallMesselement : IControlMesselement
    {

        /// <summary>
        /// Gibt bei Abfrage immer (double).MinValue zurück. (Simulation wird in diesem Fall gestoppt)
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public double GetValue(DateTime time)
        {
            // double.MinValue is the value that stops the simulation, so every query on this
            // element ends it.
            double simulationStopMarker = double.MinValue;
            return simulationStopMarker;
        }
    }
}
