/*
 * Reads and writes the Geometriedaten element as three lists on an IsyGeometriedaten: points under
 * Knoten, edges under Kanten and polygons under Polygone. Each item is delegated to CPunktType,
 * CKanteType or CPolygonType, and the InnerObject of that helper is what goes into or comes out of
 * the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
  /// <summary>
  /// Die Klasse CGeometriedaten stellt den XML-Node Geometriedaten in den ISY-Standard konformen XML dar
  /// </summary>
  public class CGeometriedaten : CXmlHelper, IReadWriteIsyXml
  {
    /// <summary>
    /// Interne-Objekt-Instanz vom Typ IsyGeometriedaten
    /// </summary>
    private IsyGeometriedaten InnerObject { get; set; }

    /// <summary>
    /// Standard-Konstruktor
    /// </summary>
    /// <param name="inner"></param>
    public CGeometriedaten(IsyGeometriedaten inner)
    {
      InnerObject = inner;
    }

    /// <summary>
    /// Read object from Xml
    /// </summary>
    /// <param name="node"></param>
    /// <returns></returns>
    public bool ReadIsyXml(XmlNode node)
    {
      bool bSuccess = true;
      // A null object is replaced by a new one that only this instance holds, because InnerObject
      // is private. A caller that passed null does not receive the filled object.
      if (InnerObject == null)
      {
        InnerObject = new IsyGeometriedaten();
      }
      //-------------------------------------------
      // nodes
      XmlNode nodeKnoten = node.SelectSingleNode("Knoten");
      if (nodeKnoten != null)
      {
        // A list is replaced only when its container element is present, so an absent Knoten keeps
        // the existing Punkte; the same holds for Kanten and Polygone below. Children with other
        // names are skipped, items whose own read fails are dropped, and the method returns true
        // in all cases.
        InnerObject.Punkte = new List<IsyGeomPunktDO>();
        foreach (XmlNode nodePunkt in nodeKnoten.ChildNodes)
        {
          if (nodePunkt.Name == "Punkt")
          {
            CPunktType eineCPunkt = new CPunktType();
            if (eineCPunkt.ReadIsyXml(nodePunkt))
            {
              InnerObject.Punkte.Add(eineCPunkt.InnerObject);
            }
          }
        }
      }
      //-------------------------------------------
      // edges
      XmlNode nodeKanten = node.SelectSingleNode("Kanten");
      if (nodeKanten != null)
      {
        InnerObject.Kanten = new List<IsyGeomKanteDO>();
        foreach (XmlNode nodeKante in nodeKanten.ChildNodes)
        {
          if (nodeKante.Name == "Kante")
          {
            CKanteType eineCKante = new CKanteType();
            if (eineCKante.ReadIsyXml(nodeKante))
            {
              InnerObject.Kanten.Add(eineCKante.InnerObject);
            }
          }
        }
      }
      //-------------------------------------------
      // polygons
      XmlNode nodePolygone = node.SelectSingleNode("Polygone");
      if (nodePolygone != null)
      {
        InnerObject.Polygone = new List<IsyGeomPolygonDO>();
        foreach (XmlNode nodePolygon in nodePolygone.ChildNodes)
        {
          if (nodePolygon.Name == "Polygon")
          {
            CPolygonType eineCPolygon = new CPolygonType();
            if (eineCPolygon.ReadIsyXml(nodePolygon))
            {
              InnerObject.Polygone.Add(eineCPolygon.InnerObject);
            }
          }
        }
      }
      return bSuccess;
    }

    /// <summary>
    /// Write object in xml format for isy
    /// </summary>
    /// <param name="writer"></param>
    /// <returns></returns>
    public bool WriteIsyXml(XmlWriter writer)
    {
      bool bSuccess = true;
      //------------------------------------------
      // write Geometriedaten
      writer.WriteStartElement("Geometriedaten");

      // nodes
      if (InnerObject.Punkte != null && InnerObject.Punkte.Count > 0)
      {
        writer.WriteStartElement("Knoten");
        foreach (IsyGeomPunktDO geomPunkt in InnerObject.Punkte)
        {
          // The item writer stands left of &&, so every point is written even after a failure. The
          // flag only records that a failure happened.
          bSuccess = new CPunktType(geomPunkt).WriteIsyXml(writer, "Punkt") && bSuccess;
        }
        writer.WriteEndElement();
      }
      // edges
      if (InnerObject.Kanten != null && InnerObject.Kanten.Count > 0)
      {
        writer.WriteStartElement("Kanten");
        foreach (IsyGeomKanteDO geomKante in InnerObject.Kanten)
        {
          // KanteType erwartet eine IsyGeomKanteDO als inner-Wert
          bSuccess = new CKanteType(geomKante).WriteIsyXml(writer) && bSuccess;
        }
        writer.WriteEndElement();
      }
      // polygons
      if (InnerObject.Polygone != null && InnerObject.Polygone.Count > 0)
      {
        writer.WriteStartElement("Polygone");
        foreach (IsyGeomPolygonDO geomPolygon in InnerObject.Polygone)
        {
          // PolygonType erwartet eine IsyGeomPolygonDO als innerWert
          bSuccess = new CPolygonType(geomPolygon).WriteIsyXml(writer) && bSuccess;
        }
        writer.WriteEndElement();
      }
      writer.WriteEndElement(); // Geometriedaten

      return bSuccess;
    }
  }
}
