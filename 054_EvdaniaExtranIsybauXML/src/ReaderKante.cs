/*
 * Base reader for edge-type structures, adding a helper that reads the upstream and downstream
 * node names from a structure's Kante element. ReadSchaechte stops at the first missing element.
 * It then records a fatal Import validation message against the edge and returns false, so callers
 * can skip that edge. On success both shaft names are set to the raw element text.
 */
using System.Xml;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Global;

namespace Evdania.Extran.IsybauXML
{
  abstract class ReaderKante : ReaderAbwTechnAnlage
  {
    public ReaderKante(XmlDocument doc, XmlNamespaceManager nsMan, Business.Framework.EvdaniaSystem system, string strStammdaten, string strHydraulikdaten) : base(doc, nsMan, system, strStammdaten, strHydraulikdaten) { }

    protected bool ReadSchaechte(XmlNode nodATA, KanteDO kante)
    {
      XmlNode nod = nodATA.SelectSingleNode("./def:Kante/def:KnotenZulauf", m_nsMan);
      if (nod == null)
      {
        m_system.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Fatal, kante, "SchachtOben", string.Format(Resources.SchachtObenNichtAngegeben, kante.Name), "Import");
        return false;
      }
      kante.SchachtOben = nod.InnerText;

      // The downstream node is only read once the upstream one was found, so at most one error is
      // recorded per call.
      nod = nodATA.SelectSingleNode("./def:Kante/def:KnotenAblauf", m_nsMan);
      if (nod == null)
      {
        m_system.Validator.AddErrorMessage(Basestructures.Enums.ValidationType.Fatal, kante, "SchachtUnten", string.Format(Resources.SchachtObenNichtAngegeben, kante.Name), "Import");
        return false;
      }
      kante.SchachtUnten = nod.InnerText;

      return true;
    }
  }
}
