/*
 * Builds the coupling between the Extran sewer model and a 2D surface model, using an XML city
 * file as the list of coupled nodes. Open must load that file before ExchangeCreate; otherwise
 * ExchangeCreate returns without adding anything. ExchangeCreate checks each named node, marks its
 * DTO as an exchange node and wraps it in an ExchangeNode. During the run, InitOverflow and
 * UpdateOverflow build up each node's V from the DTO overflow rate, and Exchange moves values
 * between the nodes and their DTOs. HystemExchangeCreate and ExchangeHystem do the same for
 * surface areas whose runoff is formed in 2D.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System.Xml.Linq;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Data.Net
{
    public class KommunikationMitRiso
    {

        /// <summary>
        /// Source of nodes and areas; Open throws if it is null.
        /// </summary>
        private readonly EvdaniaSystem m_extranSystem;
        /// <summary>
        /// Stays null until Open succeeds; ExchangeCreate reads it.
        /// </summary>
        private XDocument m_cityfile = null;
		private const NumberStyles m_style = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;
        private readonly CultureInfo m_usCultureInfo;


        public KommunikationMitRiso(EvdaniaSystem system)
        {
            m_extranSystem = system;
            // Fixed en-US culture, so coordinates and elevations in the city file parse with '.'
            // as the decimal separator whatever the machine's locale.
            m_usCultureInfo = CultureInfo.CreateSpecificCulture("en-US");
        }

        #region Create and open

        ///<summary>
        /// Öffnet eine Kommunkationsdatei</summary>
        public void Open(string dateiname)
        {
            if (m_extranSystem == null)
            {
                throw new InvalidOperationException("Extran system does not exist");
            }
            if (dateiname == null)
            {
                throw new InvalidOperationException("No filename specified in KommunikationMitRiso::Open");
            }
            // Any load failure, whether a missing file or malformed XML, surfaces as one
            // InvalidOperationException; the original exception is not attached.
            try
            {
                m_cityfile = XDocument.Load(dateiname);
            }
            catch (Exception)
            {
                throw new InvalidOperationException(string.Format("Could not open file {0} as valid xml document", dateiname));
            }
        }

        #endregion Create and open

        #region Data exchange methods

        /// <summary>
        /// With writeToDTO true, each node's V is pushed to its DTO as a rate, and V is stored in
        /// SumVExnCurrentStep. With writeToDTO false, the change in V since that write is added to
        /// the DTO balance totals. The read therefore relies on a preceding write in the same step.
        /// </summary>
        public void Exchange(List<ExchangeNode> exnList, bool writeToDTO, double dt_exchange)
        {
            if (writeToDTO)
            {
                // write the values to the exchange dto's
                foreach (var exn in exnList)
                {
                    var dto = exn.NodeDTO;
                    dto.ExchangeNodeRisoWaterLevel = exn.H;
                    // The sign of V picks the direction, and only one of the two rates is
                    // non-zero. Example: V = 3 m³, dt_exchange = 60 s gives inflow 0.05 and
                    // outflow 0; V = -3 gives inflow 0 and outflow 0.05.
                    if (exn.V >= 0)
                    {
                        dto.ExchangeNodeRisoInflow = exn.V / dt_exchange;
                        dto.ExchangeNodeRisoOutflowHorizontal = 0;
                    }
                    else
                    {
                        dto.ExchangeNodeRisoInflow = 0;
                        dto.ExchangeNodeRisoOutflowHorizontal = Math.Abs(exn.V / dt_exchange);
                    }
                    exn.SumVExnCurrentStep = exn.V;
                }
            }
            else
            {
                // read from dto's
                foreach (var exn in exnList)
                {
                    // Turns the value stored by the write branch into a difference. Example:
                    // stored 3, V now 5, so 2 is added to ExchangeNodeRisoBilanzOutExternal; V now
                    // 1 gives -2, and 2 is added to ExchangeNodeRisoBilanzInExternal.
                    exn.SumVExnCurrentStep = exn.V - exn.SumVExnCurrentStep;
                    IKnotenDTO dto = exn.NodeDTO;
                    exn.FreeManholeVolume = dto.ExchangeNodeFreeManholeVolume;
                    if (exn.SumVExnCurrentStep >= 0)
                    {
                        dto.ExchangeNodeRisoBilanzOutExternal += exn.SumVExnCurrentStep;
                    }
                    else
                    {
                        dto.ExchangeNodeRisoBilanzInExternal += Math.Abs(exn.SumVExnCurrentStep);
                    }
                }
            }
        }

        public void ExchangeHystem(List<HystemExchangeNode> exnList)
        {
            foreach (var exn in exnList)
            {
                // Each area's gross and net rain heights are copied and then zeroed on the
                // FlaecheDO, so a given amount is handed over by one call only.
                exn.rainHeight = exn.flaecheDo.RegenhoeheBrutto;
                exn.effectiveRainHeight = exn.flaecheDo.RegenhoeheNetto;
                exn.flaecheDo.RegenhoeheBrutto = 0;
                exn.flaecheDo.RegenhoeheNetto = 0;
            }
        }
        #endregion Data exchange methods

        #region Riso and Extran specific methods
        // overflow from extran to 2d model
        public void InitOverflow(List<ExchangeNode> exnList)
        {
            foreach (var exn in exnList)
            {
                // Starts a new accumulation of the volume that UpdateOverflow adds to.
                exn.V = 0;
            }
        }

        public void UpdateOverflow(List<ExchangeNode> exnList, double dt_intern)
        {
            foreach (var exn in exnList)
            {
                var dto = exn.NodeDTO;
                // Adds rate times internal time step. Example: rate 0.02 and dt_intern 5 add 0.1
                // to V.
                exn.V = exn.V + dto.ExchangeNodeRisoOverflow * dt_intern;
            }
        }

        public void ExchangeCreate(List<ExchangeNode> exnList)
        {
            if (m_cityfile == null)
            {
                return;
            }
            
            XNamespace mynamespace = m_cityfile.Root.Name.Namespace;
            // Manhole elements become coupling nodes with coordinates and a water level to volume
            // table. Outlet elements, handled further down, carry a pipe height instead.
            IEnumerable<XElement> manholeNodes = m_cityfile.Descendants(mynamespace + "Manhole");
            foreach (XElement cnode in manholeNodes)
            {
                // Single throws if an attribute is missing, so every Manhole element needs all
                // seven attributes.
                var ecxname = cnode.Attributes("name").Single();
                var ecxXloc = cnode.Attributes("xloc").Single();
                var ecxYloc = cnode.Attributes("yloc").Single();
                var ecxInv = cnode.Attributes("elevinvert").Single();
                var ecxSurf = cnode.Attributes("elevsurface").Single();
                var ecxArea = cnode.Attributes("size").Single();
                var ecxQmax = cnode.Attributes("qmaxtosewer").Single();

                KnotenDO currNode = m_extranSystem.GetByName<KnotenDO>(ecxname.Value);
                // Rejects unknown names, outfalls, fictive nodes and manholes with a
                // pressure-tight cover before any value is parsed.
                if (currNode == null)
                {
                    throw new InvalidOperationException(String.Format("The node {0} specified in city.xml does not exist in the Extran model database", ecxname));
                }
                if (currNode is AuslassDO)
                {
                    throw new InvalidOperationException(String.Format("The node {0} specified in city.xml is an outfall, which is not allowed as 2D coupling node.", ecxname));
                }
                if (currNode.Planungsstatus == EPlanungsstatus.Fiktiv)
                {
                    throw new InvalidOperationException(String.Format("The node {0} specified in city.xml is ficticious, which is not allowed as 2D coupling node.", ecxname));
                }
                var schacht = currNode as SchachtDO;
                if (schacht != null  &&  schacht.DruckdichterDeckel) {
                    throw new InvalidOperationException(String.Format("The node {0} specified in city.xml a pressurized manhole, which is not allowed as 2D coupling node.", ecxname));
                }
                // Only sign, decimal point and surrounding whitespace are accepted, so thousands
                // separators ("1,234") and exponents ("1e3") fail to parse and throw
                // InvalidDataException.
                const NumberStyles style = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;
                double tmpX;
                if (!Double.TryParse(ecxXloc.Value, style, m_usCultureInfo, out tmpX))
                {
                    throw new InvalidDataException("Could not convert " + ecxXloc.Value + " to a double value");
                }
                double tmpY;
                if (!Double.TryParse(ecxYloc.Value, style, m_usCultureInfo, out tmpY))
                {
                    throw new InvalidDataException("Could not convert " + ecxYloc.Value + " to a double value");
                }
                double tmpH;
                if (!Double.TryParse(ecxInv.Value, style, m_usCultureInfo, out tmpH))
                {
                    throw new InvalidDataException("Could not convert " + ecxInv.Value + " to a double value");
                }
                double tmpZ;
                if (!Double.TryParse(ecxSurf.Value, style, m_usCultureInfo, out tmpZ))
                {
                    throw new InvalidDataException("Could not convert " + ecxSurf.Value + " to a double value");
                }
                double tmpArea;
                if (!Double.TryParse(ecxArea.Value, style, m_usCultureInfo, out tmpArea))
                {
                    throw new InvalidDataException("Could not convert " + ecxArea.Value + " to a double value");
                }
                double tmpQmax;
                if (!Double.TryParse(ecxQmax.Value, style, m_usCultureInfo, out tmpQmax))
                {
                    throw new InvalidDataException("Could not convert " + ecxQmax.Value + " to a double value");
                }

                
                IKnotenDTO mesh_curr_node = (IKnotenDTO)currNode.DTO;  
                if (mesh_curr_node == null)
                {
                    throw new InvalidOperationException("Error in KommunikationMitRios2: DTO object has not been created for exchange node");
                }
                // Flags the DTO and the data object as exchange nodes and sets the DTO's
                // Ueberstauflaeche to zero.
                mesh_curr_node.ExchangeNodeRiso = true;
                mesh_curr_node.Ueberstauflaeche = 0.0;
                currNode.Exchange = true;
                // The pipe height stays null for manholes; ExchangeNode.GetVolumes only uses it
                // for outfall DTOs.
                ExchangeNode exn = new ExchangeNode(mesh_curr_node, GetWaterlevelVolumeTable(currNode), null)
                {
                    name = currNode.Name,
                    xloc = tmpX, 
                    yloc = tmpY,
                    elevinvert = tmpH,
                    elevsurface = tmpZ,
                    pondedArea = tmpArea,
                    qmaxtos = tmpQmax
                };


                exnList.Add(exn);
            }

            IEnumerable<XElement> outfallNodes = m_cityfile.Descendants(mynamespace + "Outlet");
            foreach (XElement cnode in outfallNodes)
            {
                var ecxname = cnode.Attributes("name").Single();
                
                KnotenDO currNode = m_extranSystem.GetByName<KnotenDO>(ecxname.Value);
                if (currNode == null)
                {
                    throw new InvalidOperationException(String.Format("The node {0} specified in city.xml does not exist in the Extran model database", ecxname.Value));
                }

                if (!(currNode is AuslassDO))
                {
                    throw new InvalidOperationException(String.Format("The coupling node {0} contained in the city.xml of the 2D model is defined as an outfall, " +
                                        "but currently it is not an outfall.", ecxname.Value));
                }
                if (currNode.Planungsstatus == EPlanungsstatus.Fiktiv)
                {
                    throw new InvalidOperationException(String.Format("The node {0} specified in city.xml is ficticious, which is not allowed as 2D coupling node.", ecxname.Value));
                }
                var risoNode = (IKnotenDTO)currNode.DTO;
                if (risoNode == null)
                {
                    throw new InvalidOperationException("Error in KommunikationMitRios2: DTO object has not been created for exchange node");
                }
                risoNode.ExchangeNodeRiso = true;
                risoNode.Ueberstauflaeche = 0.0;
                currNode.Exchange = true;
                // Pipe height handed to ExchangeNode.GetVolumes; it stays 1.0 when the node has no
                // KanteProfilDO reference.
                double radius = 1.0;
                if (currNode.ListRefs.FirstOrDefault(r => r is KanteProfilDO) != null)
                {
                    var irgendEineKantenDO = (currNode.ListRefs.FirstOrDefault(r => r is KanteProfilDO) as KanteProfilDO);
                    // Uses the first profiled edge found and divides its Profilhoehe by 1000.
                    radius = irgendEineKantenDO.Profilhoehe / 1000.0;
                }
                ExchangeNode exn = new ExchangeNode(risoNode, null, radius)
                {
                    name = currNode.Name
                };

                exnList.Add(exn);
            }
        }

        /// <summary>
        /// Returns a flat array of pairs: water depth relative to ground level (Gelaendehoehe),
        /// then the volume at that depth. Depths run from the invert (negative) upward, and one
        /// extra pair past the last entry is always added.
        /// </summary>
        private double[] GetWaterlevelVolumeTable(KnotenDO knoten)
        {
            
            var volumeByWaterlevelTable = new List<double>();
            var manhole = knoten as SchachtDO;
            if (manhole != null)
            {   // For manholes, we can infer the volume by wateramoung directly from the geometric data
                // Manholes get three points: empty at the invert, the cover level paired with
                // (cover minus invert) times a fixed factor, and the extra pair. Example: invert
                // 95, ground 100, cover 100 gives (-5, 0) and (0, 5 × factor).
                volumeByWaterlevelTable.Add(knoten.Sohlhoehe - knoten.Gelaendehoehe);
                volumeByWaterlevelTable.Add(0);
                volumeByWaterlevelTable.Add(manhole.Deckelhoehe - knoten.Gelaendehoehe);
                volumeByWaterlevelTable.Add((manhole.Deckelhoehe - manhole.Sohlhoehe) * 1.16744790);
            }
            else if (knoten is SpeicherschachtDO || knoten is VersickerungselementDO)
            {
                volumeByWaterlevelTable.Add(knoten.Sohlhoehe - knoten.Gelaendehoehe);
                volumeByWaterlevelTable.Add(0);
                // Storage nodes are sampled every 1 cm from just above the invert up to ground
                // level, with volumes from the DTO's GetVolume on the depth above the invert. A
                // closing pair at depth 0 gives the full volume. Example: invert 99.97, ground 100
                // adds depths about -0.02 and -0.01, then 0.
                var steps = 0.01;  // step height is 1cm
                
                var step_wl = knoten.Sohlhoehe + steps;
                var stormetwork = ((ISpeicherbauwerkDTO)knoten.DTO);
                while (step_wl < knoten.Gelaendehoehe)
                {
                    volumeByWaterlevelTable.Add(step_wl - knoten.Gelaendehoehe);
                    volumeByWaterlevelTable.Add(stormetwork.GetVolume(step_wl - knoten.Sohlhoehe));
                    step_wl += steps;
                }
                volumeByWaterlevelTable.Add(0);
                volumeByWaterlevelTable.Add(stormetwork.GetVolume(knoten.Gelaendehoehe - knoten.Sohlhoehe));
            }

            // Reads the last pair, which must exist. For node types other than SchachtDO,
            // SpeicherschachtDO and VersickerungselementDO the list is still empty here, and this
            // indexing throws.
            var maxDth = volumeByWaterlevelTable[volumeByWaterlevelTable.Count - 2];
            var maxValue = volumeByWaterlevelTable[volumeByWaterlevelTable.Count - 1];
            // Extends the table 100 higher than its last depth, with a fixed volume increment, so
            // levels above the cover or ground still fall inside the table.
            volumeByWaterlevelTable.Add(maxDth + 100.0);
            volumeByWaterlevelTable.Add(maxValue + 116.74479);
            return volumeByWaterlevelTable.ToArray();
        }

        public void HystemExchangeCreate(List<HystemExchangeNode> hystemExchangeNodes)
        {
            // Only areas with IstInModusAbflussbildung2D set are coupled; each gets zeroed rain
            // heights until ExchangeHystem fills them.
            var hystems = m_extranSystem.GetList<FlaecheDO>().Where(flaeche => flaeche.IstInModusAbflussbildung2D);
            foreach (var hystem in hystems)
            {
                HystemExchangeNode exn = new HystemExchangeNode()
                {
                    flaecheDo = hystem,
                    name = "HystemArea_" + hystem.Name,
                    rainHeight = 0.0,
                    effectiveRainHeight = 0.0,
                    hystemArea = hystem.Groesse*10000 //Hystem areas are in ha
                };
                hystemExchangeNodes.Add(exn);
            }
        }

        #endregion Riso and Extran specific methods
    }
}
