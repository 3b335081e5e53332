/*
 * Couples an Extran sewer model to a 2D surface model, both through a city XML file and through
 * per-area rain heights. Open loads the XML. ExchangeCreate then matches each Manhole element to a
 * KnotenDO by name, checks it, parses its numeric attributes, flags its DTO and appends an
 * ExchangeNode, so that exnList[i] pairs with m_austauschknoten[i]. In each step UpdateOverflow
 * adds overflow volume to V, and Exchange either pushes water level and inflow into the DTOs or
 * splits the volume change into in and out totals. HystemExchangeCreate and ExchangeHystem pair 2D
 * runoff areas with their rain heights in the same way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using System.Xml.Linq;
using System.IO;
using System.Globalization;
using Evdania.Extran.Simulation;


namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Holds the loaded city document and the node and area lists built from it, so the create
    /// methods must run before the per-step methods.
    /// </summary>
    public class KommunikationMitRiso2
    {
        /// <summary>
        /// Accepts surrounding whitespace, a sign and a decimal point, but no thousands separators
        /// or exponents, so "-12.5" parses while "1,234" or "1.5e3" fails.
        /// </summary>
        private const NumberStyles m_style = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint;
        private readonly EvdaniaSystem m_extranSystem;
        /// <summary>
        /// Stays null until Open succeeds; ExchangeCreate then builds an empty node list and
        /// registers nothing.
        /// </summary>
        private XDocument m_cityfile;
        /// <summary>
        /// Same order as the ExchangeNode entries appended in ExchangeCreate; every loop indexes
        /// exnList by this list's count.
        /// </summary>
        private List<KnotenDO> m_austauschknoten;
        /// <summary>
        /// Same order as the HystemExchangeNode entries appended in HystemExchangeCreate;
        /// ExchangeHystem loops over this list's count.
        /// </summary>
        private List<FlaecheDO> m_hystem2Dflaechen;
        private readonly CultureInfo m_usCultureInfo;

        // Constructor
        public KommunikationMitRiso2(EvdaniaSystem system)
        {
            m_extranSystem = system;
            // en-US fixes '.' as the decimal separator, so the city file parses the same whatever
            // the machine's culture.
            m_usCultureInfo = CultureInfo.CreateSpecificCulture("en-US");
        }

        public void Open(string dateiname)
        {
            if (m_extranSystem == null)
            {
                throw new InvalidOperationException("Extran system does not exist");
            }

            if (dateiname == null)
            {
                throw new InvalidOperationException("No filename specified in KommunikationMitRiso2::Open");
            }

            // Load the cityfile using XLinq
            try
            {
                // Any failure here, such as a missing file or malformed XML, surfaces as an
                // InvalidOperationException that names the file.
                m_cityfile = XDocument.Load(dateiname);
            }
            catch (Exception)
            {
                throw new InvalidOperationException(string.Format("Could not open file {0} as valid xml document", dateiname));

            }
        }
        
        /// <param name="writeToDTO">Flag indicating whether the exchange variables are written to the DTO - transferToDTO = true, writeFromDTO = false</param>
        public void Exchange(List<ExchangeNode> exnList, bool writeToDTO, double dt_exchange)
        {
            // The true branch records V as a baseline in SumVExnCurrentStep; the false branch
            // turns that baseline into the volume change since then.
            if (writeToDTO)
            {
                for (int i = 0; i < m_austauschknoten.Count; i++)
                {
                    var dto = m_austauschknoten[i].DTO as IKnotenDTO;
                    dto.ExchangeNodeRisoWaterLevel = exnList[i].H;
                    // Converts volume to a rate: V = 6.0 with dt_exchange = 60 gives an inflow of
                    // 0.1. A zero dt_exchange gives infinity or NaN under double division.
                    dto.ExchangeNodeRisoInflow = exnList[i].V / dt_exchange; 
                    exnList[i].SumVExnCurrentStep = exnList[i].V;
                }
            }
            else
            {
                for (int i = 0; i < m_austauschknoten.Count; i++)
                {
                    // Calculate the exchanged water volume in the previous time step
                    exnList[i].SumVExnCurrentStep = exnList[i].V - exnList[i].SumVExnCurrentStep;

                    
                    // Example: a baseline of 6.0 and a V of 6.5 give +0.5, which is added to
                    // SumVExnOut. A negative change adds its magnitude to SumVExnIn, and a zero
                    // change adds 0 to SumVExnIn.
                    if (exnList[i].SumVExnCurrentStep > 0)
                    {
                        exnList[i].SumVExnOut += exnList[i].SumVExnCurrentStep;
                    }
                    else
                    {
                        exnList[i].SumVExnIn += Math.Abs(exnList[i].SumVExnCurrentStep);
                    }
                    
                }
            }
        }

        /// <summary>
        /// For specification of effective rainheight in Hystem in each time step for coupling 
        /// </summary>
        public void ExchangeHystem(List<HystemExchangeNode> exnList)
        {
            for (int i = 0; i < m_hystem2Dflaechen.Count; i++)
            {
                // Copies the gross and net heights, then zeroes them on the area, so a second call
                // with no new values in between yields 0.
                exnList[i].rainHeight = exnList[i].flaecheDo.RegenhoeheBrutto;
                exnList[i].effectiveRainHeight = exnList[i].flaecheDo.RegenhoeheNetto;
                exnList[i].flaecheDo.RegenhoeheBrutto = 0.0;
                exnList[i].flaecheDo.RegenhoeheNetto = 0.0;
            }
        }

        /// <summary>
        /// Call once in initialization routine
        /// </summary>
        public void InitOverflow(List<ExchangeNode> exnList)
        {
            for (int i = 0; i < m_austauschknoten.Count; i++)
            {
                // Resets the volume that UpdateOverflow accumulates; a call before ExchangeCreate
                // finds a null node list and throws.
                exnList[i].V = 0.0;
            }
        }

        /// <summary>
        /// Call in every time step.
        /// </summary>
        public void UpdateOverflow(List<ExchangeNode> exnList, double dt_intern)
        {
            for (int i = 0; i < m_austauschknoten.Count; i++)
            {
                var dto = m_austauschknoten[i].DTO as IKnotenDTO;
                // Adds the DTO's overflow rate times the step length: 0.05 over dt_intern = 10
                // adds 0.5 to V.
                exnList[i].V += dto.ExchangeNodeRisoOverflow * dt_intern;
            }
        }

        // Create data structure for storing information about this exchange node
        public void ExchangeCreate(List<ExchangeNode> exnList)
        {
            // Reads the node list and resets m_austauschknoten before the null-document check, so
            // a missing city file still leaves an empty list for the per-step loops.
            var allNodes = m_extranSystem.GetList<KnotenDO>();
            m_austauschknoten = new List<KnotenDO>();

            // Do nothing if cityfile has not been read
            if (m_cityfile == null)
            {
                return;
            }

            // Iterate through all Manholes specified in the cityfile
            var ns = m_cityfile.Root.Name.Namespace;

            // Matches Manhole elements at any depth, but only in the root's default namespace.
            foreach (var xelement in m_cityfile.Descendants(ns + "Manhole"))
            {
                // Get Attributes for Coupling
                XAttribute attrName = xelement.Attributes("name").Single();
                // Single throws if an attribute is missing, so every Manhole must carry all seven
                // attributes.
                XAttribute xattr = xelement.Attributes("xloc").Single();
                XAttribute yattr = xelement.Attributes("yloc").Single();
                XAttribute eattr = xelement.Attributes("elevinvert").Single();
                XAttribute surface_eattr = xelement.Attributes("elevsurface").Single();
                XAttribute surface_area_attr = xelement.Attributes("size").Single();
                XAttribute qcap_attr = xelement.Attributes("qmaxtosewer").Single();

                // Check whether there exists a node with this name in the database
                KnotenDO node = allNodes.SingleOrDefault<KnotenDO>(s => s.Name == attrName.Value);
                if (node == null)
                {
                    // SingleOrDefault also throws when two database nodes share the name.
                    throw new InvalidOperationException(string.Format("The node {0} specified in city.xml does not exist in the Extran model database", attrName));
                }

                // otherwise proceed if it does not violate any constraints
                if (node is AuslassDO)
                {
                    // The checks run per element, so an error here leaves nodes from earlier
                    // elements already flagged and appended.
                    throw new InvalidOperationException(string.Format("The node {0} specified in city.xml is an outfall, which is not allowed as 2D coupling node.", attrName));
                }

                if (node.Planungsstatus == EPlanungsstatus.Fiktiv)
                {
                    throw new InvalidOperationException(string.Format("The node {0} specified in city.xml is ficticious, which is not allowed as 2D coupling node.", attrName));
                }

                SchachtDO schacht = node as SchachtDO;
                if (schacht != null && schacht.DruckdichterDeckel)
                {
                    throw new InvalidOperationException(string.Format("The node {0} specified in city.xml a pressurized manhole, which is not allowed as 2D coupling node.", attrName));
                }
                
                // all constraints OK - start exchanging
                double x;
                // Each value must match m_style under en-US, otherwise InvalidDataException quotes
                // the raw text.
                if (!Double.TryParse(xattr.Value, m_style, m_usCultureInfo, out x))
                {
                    throw new InvalidDataException("Could not convert " + xattr.Value + " to a double value");
                }

                double y;
                if (!Double.TryParse(yattr.Value, m_style, m_usCultureInfo, out y))
                {
                    throw new InvalidDataException("Could not convert " + yattr.Value + " to a double value");
                }

                double e;
                if (!Double.TryParse(eattr.Value, m_style, m_usCultureInfo, out e))
                {
                    throw new InvalidDataException("Could not convert " + eattr.Value + " to a double value");
                }

                double surface_e;
                if (!Double.TryParse(surface_eattr.Value, m_style, m_usCultureInfo, out surface_e))
                {
                    throw new InvalidDataException("Could not convert " + surface_eattr.Value + " to a double value");
                }

                double surface_area;
                if (!Double.TryParse(surface_area_attr.Value, m_style, m_usCultureInfo, out surface_area))
                {
                    throw new InvalidDataException("Could not convert " + surface_area_attr.Value + " to a double value");
                }

                double qcap;
                if (!Double.TryParse(qcap_attr.Value, m_style, m_usCultureInfo, out qcap))
                {
                    throw new InvalidDataException("Could not convert " + qcap_attr.Value + " to a double value");
                }

                // Create exchange node with information from Riso City
                var exchangenode = new ExchangeNode
                {
                    name = node.Name, 
                    xloc = x, 
                    yloc = y, 
                    elevinvert = e,
                    elevsurface = surface_e,
                    pondedArea = surface_area,
                    qmaxtos = qcap
                };

                // The cast throws for a DTO of another type; a null DTO passes the cast and is
                // caught by the next check.
                var dto = (IKnotenDTO)node.DTO;
                if (dto == null)
                {
                    throw new InvalidOperationException( "Error in KommunikationMitRios2: DTO object has not been created for exchange node");
                }
                // Switches the DTO into exchange mode and clears its ponding area and its ponding
                // flag.
                dto.ExchangeNodeRiso = true;
                dto.Ueberstauflaeche = 0.0; 
                dto.ExchangeNodeRisocanPond = false;

                // Register this node as special node (so Extran does not call normal overflow calculation)
                m_austauschknoten.Add(node);
                node.Exchange = true;

                // Finally add it to the exchange node list
                exnList.Add(exchangenode);
            }
        }

        // Create data structure containing information about the hydrological exchange areas
        public void HystemExchangeCreate(List<HystemExchangeNode> hystemExchangeNodes)
        {
            var allAreas = m_extranSystem.GetList<FlaecheDO>();

            // Create list of hystem elements participating in the coupling
            m_hystem2Dflaechen = new List<FlaecheDO>();
            // Only areas in 2D runoff mode take part; other areas are neither reset nor listed.
            foreach (FlaecheDO flaecheDo in allAreas.Where(flaeche => flaeche.IstInModusAbflussbildung2D))
            {
                // Starts both rain heights at zero so the first ExchangeHystem call reports no
                // rain carried over from before the coupling.
                flaecheDo.RegenhoeheBrutto = 0.0; 
                flaecheDo.RegenhoeheNetto = 0.0; 
                m_hystem2Dflaechen.Add(flaecheDo);
                
                // Names are prefixed, so area "A1" becomes "HystemArea_A1"; the exchange node
                // keeps a reference to the area, which ExchangeHystem reads and resets.
                var hystemExchangeNode = new HystemExchangeNode
                {
                    flaecheDo = flaecheDo,
                    name = "HystemArea_" + flaecheDo.Name,
                    rainHeight = 0.0,
                    effectiveRainHeight = 0.0
                };

                hystemExchangeNodes.Add(hystemExchangeNode);
            }
        }
    }
}
