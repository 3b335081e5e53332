/*
 * Wraps an IsyGeomPunktDO point record (east value, north value, height and three optional
 * attributes) and moves it between ISY XML and that record. ReadIsyXml fills InnerObject from
 * child elements, and the two WriteIsyXml overloads write the same six child elements, either bare
 * or inside an element whose name the caller chooses. The helper methods getChildNodeValue and
 * writeIsyXml come from the CXmlHelper base class.
 */
using System.Xml;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
	public class CPunktType : CXmlHelper
	{
		public CPunktType(IsyGeomPunktDO punkt)
		{
			this.InnerObject = punkt;
		}
		/// <summary>
		/// Copies only Rechtswert, Hochwert and Punkthoehe into a new record, so PktattrAbw and
		/// both accuracy levels start at their defaults rather than the source's values.
		/// </summary>
		public CPunktType(CPunktType punkt)
		{
			this.InnerObject = new IsyGeomPunktDO();
			this.InnerObject.Rechtswert = punkt.InnerObject.Rechtswert;
			this.InnerObject.Hochwert = punkt.InnerObject.Hochwert;
			this.InnerObject.Punkthoehe = punkt.InnerObject.Punkthoehe;
		}
		public CPunktType()
		{
			this.InnerObject = new IsyGeomPunktDO();
		}

		public bool ReadIsyXml(XmlNode node)
		{
			bool ok = true;
			bool optOk = true;
			
            // Rechtswert and Hochwert are the only values whose outcome is checked. A false ok
            // ends the read with false, but any value already assigned stays in InnerObject.
            this.InnerObject.Rechtswert= getChildNodeValue(node, "Rechtswert", (double?)null, ref ok);
			if(!ok) return false;
			this.InnerObject.Hochwert = getChildNodeValue(node, "Hochwert", (double?)null, ref ok);
			if(!ok) return false;
			// The optional values all share optOk, which is never checked, so a missing or bad
			// optional element does not change the true result.
			this.InnerObject.Punkthoehe = getChildNodeValue(node, "Punkthoehe", (double?)null, ref optOk);
			this.InnerObject.PktattrAbw = getChildNodeValue(node, "PunktattributAbwasser", "", ref optOk);
			this.InnerObject.Lagegest = getChildNodeValue(node, "Lagegenauigkeitsstufe", (short?)null, ref optOk);
			this.InnerObject.Hoehengenst = getChildNodeValue(node, "Hoehengenauigkeitsstufe", (short?)null, ref optOk);

            return true;
		}

		public bool WriteIsyXml(XmlWriter writer)
		{
			bool ok = true;
            // Writing a point with a blank attribute sets InnerObject.PktattrAbw to "PAU" for
            // good, not only in the output.
            if(string.IsNullOrWhiteSpace(InnerObject.PktattrAbw))
            {
                InnerObject.PktattrAbw = "PAU";
            }
            // Each later call comes before "&& ok", so every element is still written after a
            // failure, and the result is true only if all six writes succeed.
            ok = this.writeIsyXml(writer, "Rechtswert", this.InnerObject.Rechtswert, 3);
			ok = this.writeIsyXml(writer, "Hochwert", this.InnerObject.Hochwert, 3) && ok;
			ok = this.writeIsyXml(writer, "Punkthoehe", this.InnerObject.Punkthoehe, 3) && ok;
			ok = this.writeIsyXml(writer, "PunktattributAbwasser", this.InnerObject.PktattrAbw) && ok;
			ok = this.writeIsyXml(writer, "Lagegenauigkeitsstufe", this.InnerObject.Lagegest) && ok;
			ok = this.writeIsyXml(writer, "Hoehengenauigkeitsstufe", this.InnerObject.Hoehengenst) && ok;
			return ok;
		}

		/// <summary>
		/// Writes the same six elements as the other overload, but wraps them in a start and end
		/// element named strNode.
		/// </summary>
		public bool WriteIsyXml(XmlWriter writer,string strNode)
		{
			bool ok = true;
            if(string.IsNullOrWhiteSpace(InnerObject.PktattrAbw))
            {
                InnerObject.PktattrAbw = "PAU";
            }
           
            writer.WriteStartElement(strNode);
            ok = this.writeIsyXml(writer, "Rechtswert", this.InnerObject.Rechtswert, 3);
            ok = this.writeIsyXml(writer, "Hochwert", this.InnerObject.Hochwert, 3) && ok;
            ok = this.writeIsyXml(writer, "Punkthoehe", this.InnerObject.Punkthoehe, 3) && ok;
            ok = this.writeIsyXml(writer, "PunktattributAbwasser", this.InnerObject.PktattrAbw) && ok;
            ok = this.writeIsyXml(writer, "Lagegenauigkeitsstufe", this.InnerObject.Lagegest) && ok;
            ok = this.writeIsyXml(writer, "Hoehengenauigkeitsstufe", this.InnerObject.Hoehengenst) && ok;
            writer.WriteEndElement();
			
            return ok;
		}

		public IsyGeomPunktDO InnerObject 
		{
			get;
            set;
		}
    }
}
