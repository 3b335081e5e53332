using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using System;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Provides helper methods for the Extran simulation.
    /// </summary>
    public class ExtranSimulationHelper : IDisposable
    {
        private IExtranSimulation simulation;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtranSimulationHelper"/> class.
        /// </summary>
        public ExtranSimulationHelper()
        {
            this.simulation = Evdania.Extran.Simulation.ExtranFabrik.GetFactory().Simulation;
        }

        /// <summary>
        /// Gets the Extran simulation.
        /// </summary>
        public IExtranSimulation Simulation
        {
            get
            {
                return this.simulation;
            }
        }

        /// <summary>
        /// Adds a junction to the simulation.
        /// </summary>
        /// <param name="knoten">The junction to add.</param>
        public void AddSchacht(KnotenDO knoten)
        {
            // The first matching type test wins, so the order of these checks decides which engine
            // overload receives the node.
            if (knoten is SpeicherschachtDO)
            {
                // The engine object returned by Add is stored on the node, linking the data object
                // to its counterpart in the simulation.
                knoten.DTO = this.simulation.Add(knoten as SpeicherschachtDO);
            }
            else if (knoten is VersickerungselementDO)
            {
                knoten.DTO = this.simulation.Add(knoten as VersickerungselementDO);
            }
            else if (knoten is AuslassDO)
            {
                knoten.DTO = this.simulation.Add(knoten as AuslassDO);
            }
            else if (knoten is SchachtDO)
            {
                // A node matching none of these types is not added and keeps its previous DTO.
                knoten.DTO = this.simulation.Add(knoten as SchachtDO);
            }
        }

        /// <summary>
        /// Sets performance hints for the simulation.
        /// </summary>
        /// <param name="anzahlSchaechte">The number of manholes.</param>
        /// <param name="anzahlHaltungen">The number of pipes.</param>
        public void PerformanceHint(int anzahlSchaechte, int anzahlHaltungen)
        {
            ExtranSimulationManager.Performancehinweise performanceHint = new ExtranSimulationManager.Performancehinweise();
            performanceHint.TesteEindeutigkeit = false;
            performanceHint.AnzahlRohre = 1;
            performanceHint.AnzahlSchaechte = 2;
            // The hints are assigned before InitDynamicWave so that the dynamic-wave setup runs
            // with them in place.
            this.simulation.PerformanceHinweise = performanceHint;
            this.simulation.InitDynamicWave();
        }

        /// <summary>
        /// Adds a link to the simulation.
        /// </summary>
        /// <param name="kante">The link to add.</param>
        public void AddKante(KanteDO kante)
        {
            // As with nodes, the first matching type wins, and a link of any other type is not
            // added and keeps its previous DTO.
            if (kante is WehrDO)
            {
                kante.DTO = this.Simulation.Add(kante as IWehr);
            }
            else if (kante is SchieberDO)
            {
                kante.DTO = this.Simulation.Add(kante as ISchieber);
            }
            else if (kante is DrosselDO)
            {
                kante.DTO = this.Simulation.Add(kante as IDrossel);
            }
            else if (kante is GrundSeitenauslassDO)
            {
                kante.DTO = this.Simulation.Add(kante as IGrundSeitenauslass);
            }
        }

        /// <summary>
        /// Disposes resources used by the helper.
        /// </summary>
        public void Dispose()
        {
            if (this.simulation != null)
            {
                // The engine is closed before it is disposed.
                this.simulation.Close();
                this.simulation.Dispose();
                // Clearing the field makes a second Dispose call do nothing, and Simulation
                // returns null afterwards.
                this.simulation = null;
            }
        }
    }
}
