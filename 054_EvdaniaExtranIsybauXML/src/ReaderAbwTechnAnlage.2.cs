using System.Xml;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Extran.Global;
using Evdania.Basestructures;

namespace Evdania.Extran.IsybauXML
{
  /// <summary>
  /// Common base for readers of technical installations; it adds nothing to ReaderIsybauXml.
  /// </summary>
  internal abstract class ReaderAbwTechnAnlage : ReaderIsybauXml
  {
    public ReaderAbwTechnAnlage(XmlDocument doc, XmlNamespaceManager nsMan, Business.Framework.EvdaniaSystem system, string strStammdaten, string strHydraulikdaten) : base(doc, nsMan, system, strStammdaten, strHydraulikdaten) { }
  }
}
