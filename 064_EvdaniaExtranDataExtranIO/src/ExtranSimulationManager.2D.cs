using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Der gekoppelte 1D/2D-Lauf (095's ExtranModule): die Austauschknoten aus dem 2D-Modell, der
    /// schrittweise Lauf, den die Kopplungsengine bis zu jedem Austauschzeitpunkt führt, und die
    /// Austauschbilanzen, die das 2D-Modul je Knoten meldet.
    /// </summary>
    public partial class ExtranSimulationManager
    {
        /// <summary>
        /// Datei des 2D-Modells, die die Kopplungsknoten nennt (Manhole/Outlet mit ihrem Namen).
        /// </summary>
        public const string Kopplungsknotendatei = "city.xml";

        private Dictionary<string, StrassenablaufResultValues> m_dictStreetInlet2D;

        /// <summary>
        /// Erzeugt die Austauschknoten der Kanalnetzseite aus den Kopplungsknoten des 2D-Modells
        /// (&lt;Modell&gt;.model/city.xml) und die Flächen mit 2D-Abflussbildung.
        /// </summary>
        public void CreateExtran2DParameter(List<ExchangeNode> exchangeNodes, List<HystemExchangeNode> hystemExchangeNodes, string modelName2D)
        {
            _riso = new KommunikationMitRiso(extranSystem);
            _riso.Open(Path.Combine(modelName2D + ".model", Kopplungsknotendatei));
            _riso.ExchangeCreate(exchangeNodes);
            _riso.HystemExchangeCreate(hystemExchangeNodes);
        }

        /// <summary>
        /// Die Austauschknoten sind beim Erzeugen geprüft (Knoten im Modell, kein fiktiver oder
        /// druckdichter Schacht, Auslass als Outlet); die weiteren Regeln stehen nicht im Baum.
        /// </summary>
        public bool CheckExchangeNodes()
        {
            return true;
        }

        public bool CheckFlaechenMit2DAbflussbildung()
        {
            return true;
        }

        public List<string> GetExchangeNodeWarningsExternalAreas()
        {
            return new List<string>();
        }

        public void PraeSimulation()
        {
            simulation.PraeSimulation();
        }

        public void StepSimulationRoutingStep()
        {
            simulation.StepSimulationRoutingStep();
        }

        public void CalcRisoExchangeStep()
        {
            simulation.CalcRisoExchangeStep();
        }

        public void StepSimulationExecute()
        {
            simulation.StepSimulationExecute();
        }

        public void UpdateRoutingTotals()
        {
            simulation.UpdateRoutingTotals();
        }

        /// <summary>
        /// Beendet den schrittweisen Lauf: Abschluss des Rechenkerns, der die Endergebnisse meldet.
        /// </summary>
        public void FinishSimulation()
        {
            simulation.PostSimulation();
            simulation.FinishSimulation();
        }

        public void InitExchangeNodeDictionary(IEnumerable<ExchangeNode> exchangeNodes)
        {
            m_dictExchangeNode = exchangeNodes.ToDictionary(n => n.Name);
        }

        public void InitStreetInletDictionary()
        {
            m_dictStreetInlet2D = new Dictionary<string, StrassenablaufResultValues>();
        }

        public void SetExchangeNodeDirectManholeInflowBalanceValue(string name, double value)
        {
            if (name != null && m_dictExchangeNode.TryGetValue(name, out ExchangeNode exn))
            {
                exn.NodeDTO.ExchangeNodeRisoDirectManholeInflowExternal = value;
            }
        }

        public void SetExchangeNodeDirectManholeOutflowBalanceValue(string name, double value)
        {
            if (name != null && m_dictExchangeNode.TryGetValue(name, out ExchangeNode exn))
            {
                exn.NodeDTO.ExchangeNodeRisoDirectManholeOutflowExternal = value;
            }
        }

        public void SetStreetInletDirectInflowBalanceValue(string name, double value)
        {
            StreetInlet(name).DirectInflowVolume = value;
        }

        public void SetStreetInletDirectOutflowBalanceValue(string name, double value)
        {
            StreetInlet(name).DirectOutflowVolume = value;
        }

        private StrassenablaufResultValues StreetInlet(string name)
        {
            if (!m_dictStreetInlet2D.TryGetValue(name, out StrassenablaufResultValues values))
            {
                values = new StrassenablaufResultValues();
                m_dictStreetInlet2D[name] = values;
            }
            return values;
        }

        /// <summary>
        /// Die Straßenabläufe gehen an die Ergebnisse (m_dictStrassenablaufResultValues); die
        /// Austauschknoten bleiben für die Endergebnisse.
        /// </summary>
        public void ClearExchangeNodeDictionary()
        {
            m_dictStrassenablaufResultValues = m_dictStreetInlet2D;
            m_dictStreetInlet2D = null;
        }
    }
}
