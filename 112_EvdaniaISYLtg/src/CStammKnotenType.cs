/*
 * Maps the Knoten part of an ISY XML record onto the wrapped IsyStammKnotenTypeDO for the node
 * kinds in eKnotenTyp. ReadIsyXml lets the base read first, then takes Strang and copies the first
 * geometry point into the object's coordinates. When Typ is 5 it also reads the Anschlusspunkt
 * data, and it fails when no geometry exists. WriteIsyXml writes a whole node: it rebuilds
 * Geometriedaten from the coordinates through SetGeometrieStandard, then writes the base part and
 * the Knoten element with its type-specific child and Strang, and logs the outcome. WriteIsyXml1
 * and WriteIsyXml2 instead open and close Knoten separately, so content written between them ends
 * up inside it.
 */
using System.Collections.Generic;
using System.Xml;
using Evdania.Extran.Data.DataObjects;
using Evdania.ISYLtg.Properties;
using NetTopologySuite.Geometries;

namespace Evdania.ISYLtg
{
    public class CStammKnotenType : CAbwassertechnischeAnlageType, IReadWriteIsyXml
    {
        /// <summary>
        /// Typed view of the base innerObject; the explicit cast throws if a different type is
        /// stored.
        /// </summary>
        private IsyStammKnotenTypeDO InnerObject
        {
            get { return (IsyStammKnotenTypeDO)innerObject; }
            set { innerObject = value; }
        }

        public enum eKnotenTyp
        {
            Schacht = 0,
            Anschlusspunkt = 1,
            Bauwerk = 2
        }

        /// <summary>
        /// A missing Typ becomes 5. For an IsyAnschlusspunktDO with that Typ, Punktkennung starts
        /// as "AP", the same default ReadIsyXml uses when the element lacks it.
        /// </summary>
        public CStammKnotenType(IsyStammKnotenTypeDO inner) : base(inner)
        {
            if (InnerObject.Typ == null) InnerObject.Typ = 5;
            if (InnerObject.Typ == 5 && InnerObject is IsyAnschlusspunktDO)
            {
                (InnerObject as IsyAnschlusspunktDO).Punktkennung = "AP";
            }
        }

        public override bool ReadIsyXml(XmlNode node)
        {
            bool bResult = false;

            bResult = base.ReadIsyXml(node);
            if (!bResult)
            {
                return false;
            }

            bool bInit;
            // A missing Knoten child leaves Strang as it was.
            XmlNode knotenNode = node.SelectSingleNode("child::Knoten");
            if (knotenNode != null)
            {
                bInit = true;
                InnerObject.Strang = getChildNodeValue(knotenNode, "Strang",InnerObject.Strang, ref bInit);
            }
 
            // Each check guards the next dereference. Only the first point is used, and with no
            // points the coordinates stay unchanged.
            if (InnerObject.HasGeometriedaten && InnerObject.Geometriedaten != null && InnerObject.Geometriedaten.Punkte != null)
            {
                if (InnerObject.Geometriedaten.Punkte.Count > 0)
                {
                    IsyGeomPunktDO geomPoint = InnerObject.Geometriedaten.Punkte[0];
                    InnerObject.SetCoordinates(geomPoint.Rechtswert, geomPoint.Hochwert, geomPoint.Punkthoehe);

                }
            }

            // For Typ 5 the result depends only on whether an Anschlusspunkt element exists at any
            // depth below node. Its presence gives true and its absence false, whatever the field
            // reads returned through bResult.
            if (InnerObject.Typ == 5)
            {
                XmlNode apNode = node.SelectSingleNode("descendant::Anschlusspunkt");
                if (apNode != null)
                {
                    // Punktkennung defaults to "AP" and Uebergabepunkt keeps its current value
                    // when its element is missing.
                    if (InnerObject is IsyAnschlusspunktDO)
                    {
                        (InnerObject as IsyAnschlusspunktDO).Punktkennung = getChildNodeValue(apNode, "Punktkennung", "AP", ref bResult);

                        (InnerObject as IsyAnschlusspunktDO).Uebergabepunkt = getChildNodeValue(apNode, "Uebergabepunkt", (InnerObject as IsyAnschlusspunktDO).Uebergabepunkt, ref bResult);
                    }

                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }

            // Missing geometry fails the read and logs an error naming the type and object, even
            // when every earlier step succeeded.
            if (!InnerObject.HasGeometriedaten)
            {
                string strLog = string.Format(Resources.FehlerBeiNeuanlageInIsyKnoten + " {0} {1} , " + Resources.KeineGeometriedatenVorhanden, CAbwassertechnischeAnlageType.getAbwAnlageTyp(this.InnerObject.Typ), this.InnerObject.Name);
                CGlobal.LogFile.WriteLine(strLog, ErrorLevel.Fehler);
                bResult = false;
            }

            return bResult;
        }



        public override bool WriteIsyXml(XmlWriter writer)
        {
            bool bResult = true;
            // Geometriedaten is replaced before anything is written, so geometry read earlier is
            // discarded and rebuilt from the current coordinates.
            SetGeometrieStandard();

            // Label for the log message; it stays "Element" for node types other than
            // Anschlusspunkt and Schacht.
            string element = "Element";

            // Calls the base part directly because this class's own WriteIsyXml1 would also open
            // Knoten, which is opened below.
            bResult = base.WriteIsyXml1(writer);

            writer.WriteStartElement("Knoten");
            writeIsyXml(writer, "KnotenTyp", InnerObject.KnotenTyp);

            if (InnerObject.KnotenTyp == (int)eKnotenTyp.Anschlusspunkt)
            {
                writer.WriteStartElement("Anschlusspunkt");

                if (InnerObject is IsyAnschlusspunktDO)
                {
                     bResult = writeIsyXml(writer, "Punktkennung", (InnerObject as IsyAnschlusspunktDO).Punktkennung) && bResult;
                     // Uebergabepunkt is written only at format level ISYBasis or higher, and only
                     // when it is set.
                     if(CIsyXMLLtg.Format >= eFormatLevel.ISYBasis)
                     {
                         if ((InnerObject as IsyAnschlusspunktDO).Uebergabepunkt != null)
                         {
                             bResult = writeIsyXml(writer, "Uebergabepunkt", (InnerObject as IsyAnschlusspunktDO).Uebergabepunkt) && bResult;
                         }
                     }
                     
                }
                writer.WriteEndElement();

                element = "Anschlusspunkt";
            }
            else
            {
                // Schacht gets an empty marker element; other types, such as Bauwerk, get no child
                // here.
                if (InnerObject.KnotenTyp == (int)eKnotenTyp.Schacht)
                {
                    writer.WriteStartElement("Schacht");
                    writer.WriteEndElement();
                    element = "Schacht";
                }

            }

             

             // Strang comes last inside Knoten, only from ISYBasis on and only when non-empty;
             // WriteIsyXml2 uses the same rule.
             if (CIsyXMLLtg.Format >= eFormatLevel.ISYBasis && !string.IsNullOrEmpty(InnerObject.Strang))
             {
                 writeIsyXml(writer, "Strang", InnerObject.Strang);
             }

             writer.WriteEndElement();

             bResult = base.WriteIsyXml2(writer);

             // A successful export gets a log comment; otherwise an error line names the element
             // label, the name and the Id.
             if (bResult)
             {
                 string strID = string.Format("{0} {1} Id {2} " + Resources.ObjektExportiert, element, InnerObject.Name, InnerObject.Id.ToString());
                 CGlobal.LogFile.WriteComment(strID);
             }
             else
             {
 
                 string strID = string.Format("{0} {1} Id {2} " + Resources.ObjektNichtUnvollstaendigExportiert, element, InnerObject.Name, InnerObject.Id.ToString());
                 CGlobal.LogFile.WriteLine(strID, ErrorLevel.Fehler);           
             }
            return bResult;
        }

        /// <summary>
        /// Opens Knoten and writes KnotenTyp but leaves Knoten open. WriteIsyXml2 must follow to
        /// write Strang and close it, and anything written in between lands inside Knoten before
        /// Strang.
        /// </summary>
        public override bool WriteIsyXml1(XmlWriter writer)
        {
            bool bResult = base.WriteIsyXml1(writer);

            writer.WriteStartElement("Knoten");
            writeIsyXml(writer, "KnotenTyp", InnerObject.KnotenTyp);

            return bResult;
        }

        public override bool WriteIsyXml2(XmlWriter writer)
        {
            
            if (CIsyXMLLtg.Format >= eFormatLevel.ISYBasis && !string.IsNullOrEmpty(InnerObject.Strang))
            {
                writeIsyXml(writer, "Strang", InnerObject.Strang);
            }

            writer.WriteEndElement();

            return base.WriteIsyXml2(writer);
        }

        /// <summary>
        /// Copies the first geometry point into the coordinates like ReadIsyXml does, but without
        /// requiring HasGeometriedaten; with no points nothing changes.
        /// </summary>
        public void CheckGeometrie()
        {
            if (InnerObject.Geometriedaten != null && InnerObject.Geometriedaten.Punkte != null && InnerObject.Geometriedaten.Punkte.Count > 0)
            {
                IsyGeomPunktDO geomPoint = InnerObject.Geometriedaten.Punkte[0];
                InnerObject.SetCoordinates(geomPoint.Rechtswert, geomPoint.Hochwert, geomPoint.Punkthoehe);
            }
        }


        /// <summary>
        /// Replaces Geometriedaten with a fresh object and fills it from the current coordinates;
        /// WriteIsyXml relies on this running before the base writes.
        /// </summary>
        protected void SetGeometrieStandard()
        {
            InnerObject.Geometriedaten = new IsyGeometriedaten();
            IsyStammKnotenTypeDO schacht = InnerObject;
            // A point is built only when both Rechts and Hoch have non-NaN values. PktattrAbw is
            // "AP" for an IsyAnschlusspunktDO, "SMP" for an IsySchachtDO and "PAU" for anything
            // else.
            if (schacht != null && schacht.Rechts != null && schacht.Hoch != null && !double.IsNaN(schacht.Rechts.Value) && !double.IsNaN(schacht.Hoch.Value))
            {
                schacht.Geometriedaten.Punkte = new List<IsyGeomPunktDO>();
                schacht.Geometriedaten.Punkte.Add(new IsyGeomPunktDO
                {
                    Rechtswert = schacht.Rechts.Value,
                    Hochwert = schacht.Hoch.Value,
                    PktattrAbw = InnerObject is IsyAnschlusspunktDO ? "AP" : InnerObject is IsySchachtDO ? "SMP" : "PAU",
                    Punkthoehe = schacht.Hoehe
                });
            }

            IsyBauwerkDO bauwerk = InnerObject as IsyBauwerkDO;
            // A Bauwerk with Geometry2 also gets one outline polygon from the coordinates of its
            // first geometry; a NaN Z becomes a null height.
            if (bauwerk != null && bauwerk.Geometry2 != null)
            {
                bauwerk.Geometriedaten.Polygone = new List<IsyGeomPolygonDO>();

                IsyGeomPolygonDO iPoly = new IsyGeomPolygonDO {Polygonart = 2, Punkte = new List<IsyGeomPunktDO>() };
                bauwerk.Geometriedaten.Polygone.Add(iPoly);
                foreach (Coordinate c in bauwerk.Geometry2.Geometries[0].Coordinates)
                {
                    iPoly.Punkte.Add(new IsyGeomPunktDO
                    {
                        Rechtswert = c.X,
                        Hochwert = c.Y,
                        Punkthoehe = double.IsNaN(c.Z) ? null : c.Z,
                        PktattrAbw = "SBW"
                    });
                }

                // Edges join consecutive points using the same point objects added above, so the
                // points must exist first. n points give n-1 edges: 5 coordinates whose last
                // repeats the first give 4 edges that close the outline.
                for (int i = 0; i < iPoly.Punkte.Count - 1; i++)
                {
                    iPoly.Kante.Add(new IsyGeomKanteDO
                    {
                        Start = iPoly.Punkte[i],
                        Ende = iPoly.Punkte[i+1]
                    });
                }

 
            }
            
        }

    }
}
