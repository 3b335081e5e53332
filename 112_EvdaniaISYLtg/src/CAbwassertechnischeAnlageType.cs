/*
 * Reads and writes one wastewater installation element of the ISY XML format, keeping all values
 * in the shared data object innerObject. ReadIsyXml fills that object from the element's child
 * nodes: first the two mandatory values, then the optional fields and the optional Lage,
 * Umweltparameter and Geometrie groups. Geometry is handed to CGeometrieType, which works on the
 * same object. Writing is split into two calls that must run in order: WriteIsyXml1 opens the
 * AbwassertechnischeAnlage element and writes the general fields, and WriteIsyXml2 writes the
 * environment and geometry data and closes that element, so a subclass can emit its own content in
 * between. The base WriteIsyXml writes nothing and returns false.
 */
using Evdania.Extran.Data.DataObjects;
using System.Xml;

namespace Evdania.ISYLtg
{
    /// <summary>
    /// Objekt, welches den Typ AbwassertechnischeAnlageType aus dem ISY-Schema darstellt.
    /// </summary>
    /// <remarks>
    /// Diese Klasse ist die Basisklasse für alle AbwassertechnischeAnlagenType Typen.
    /// Die Funktionalität des Typs wird in Spezialisierungen dieses Typs bereitgestellt.
    /// 
    /// Die eigentlichen XML-Daten werden an speziellere Objekte weitergereicht. 
    /// </remarks>
    public class CAbwassertechnischeAnlageType : CXmlHelper, IReadWriteIsyXml
    {
        /// <summary>
        /// Data object that is read into and written from; it is passed unchanged to
        /// CGeometrieType, so geometry results land in the same instance.
        /// </summary>
        protected IsyAbwassertechnischeAnlageDO innerObject = null;
        private byte? m_iObjektart = null;

        /// <summary>
        /// Abwassertechnische Anlage zum Objektkatalog 5.1
        /// </summary>
        public static string getAbwAnlageTyp(short? typ)
        {
            // A missing code yields an empty string, as does any code outside 0 to 6 at the end;
            // for example, 4 gives Schacht and 7 gives an empty string.
            if (!typ.HasValue)
                return "";

            if (typ == 0)
                return "Haltung";
            if (typ == 1)
                return "Leitung";
            if (typ == 2)
                return "Rinne";
            if (typ == 3)
                return "Gerinne";
            if (typ == 4)
                return "Schacht";
            if (typ == 5)
                return "Anschlusspunkt";
            if (typ == 6)
                return "Bauwerk";
            return "";
        }

        public CAbwassertechnischeAnlageType(IsyAbwassertechnischeAnlageDO innerObject)
        {
            this.innerObject = innerObject;
        }

        public virtual bool ReadIsyXml(XmlNode nodeAnlage)
        {
            // readOk tracks only the mandatory values and decides the result, while all optional
            // reads share nonMandatory, whose outcome is never checked, so a missing optional node
            // does not make the read fail.
            bool readOk = true;
            bool nonMandatory = true;

            innerObject.Name = getChildNodeValue(nodeAnlage, "Objektbezeichnung", innerObject.Name, ref readOk);
            // Each mandatory read passes readOk by reference and is checked right after, so the
            // method stops with false before touching any later value.
            if (!readOk)
                return false;

            // The cast null selects the nullable byte overload of getChildNodeValue; the value is
            // kept in m_iObjektart rather than in innerObject.
            m_iObjektart = getChildNodeValue(nodeAnlage, "Objektart", (byte?)null, ref readOk);
            if (!readOk)
                return false;

            innerObject.AlteObjektbez = getChildNodeValue(nodeAnlage, "AlteObjektbezeichnung", innerObject.AlteObjektbez, ref nonMandatory);
            innerObject.LISA_GUID = getChildNodeValue(nodeAnlage, "LISA-GUID", innerObject.LISA_GUID, ref nonMandatory);
            innerObject.ReihenfolgeID = getChildNodeValue(nodeAnlage, "ReihenfolgeID", innerObject.ReihenfolgeID, ref nonMandatory);
            innerObject.Status = getChildNodeValue(nodeAnlage, "Status", innerObject.Status, ref nonMandatory);
            innerObject.Baujahr = getChildNodeValue(nodeAnlage, "Baujahr", innerObject.Baujahr, ref nonMandatory);
            innerObject.Entwaesserungsart = getChildNodeValue(nodeAnlage, "Entwaesserungsart", innerObject.Entwaesserungsart, ref nonMandatory);
            innerObject.Kommentar = getChildNodeValue(nodeAnlage, "Kommentar", innerObject.Kommentar, ref nonMandatory);

            // Optional
            XmlNode child = nodeAnlage.SelectSingleNode("Lage");
            // Lage, Umweltparameter and Geometrie are each read only when that child node exists;
            // otherwise their properties are not assigned by this method.
            if (child != null)
            {
                innerObject.Strassenschluessel1 = getChildNodeValue(child, "Strassenschluessel", innerObject.Strassenschluessel1, ref nonMandatory);
                innerObject.Strassenname = getChildNodeValue(child, "Strassenname", innerObject.Strassenname, ref nonMandatory);
                innerObject.Ortsteilschluessel = getChildNodeValue(child, "Ortsteilschluessel", innerObject.Ortsteilschluessel, ref nonMandatory);
                innerObject.Ortsteilname = getChildNodeValue(child, "Ortsteilname", innerObject.Ortsteilname, ref nonMandatory);
                innerObject.LageOberflaeche = getChildNodeValue(child, "LageOberflaeche", innerObject.LageOberflaeche, ref nonMandatory);
                innerObject.KommentarLage = getChildNodeValue(child, "KommentarLage", innerObject.KommentarLage, ref nonMandatory);
                innerObject.UeberschwGebiet = getChildNodeValue(child, "Ueberschwemmungsgebiet", innerObject.UeberschwGebiet, ref nonMandatory);
            }

            child = nodeAnlage.SelectSingleNode("Umweltparameter");
            if (child != null)
            {
                innerObject.Abwasserart = getChildNodeValue(child, "Abwasserart", innerObject.Abwasserart, ref nonMandatory);
                innerObject.AbwasserartWGS = getChildNodeValue(child, "AbwasserartWGS", innerObject.AbwasserartWGS, ref nonMandatory);
                innerObject.GWabstand = getChildNodeValue(child, "GWabstand", innerObject.GWabstand, ref nonMandatory);
                innerObject.Wasserschutzzone = getChildNodeValue(child, "Wasserschutzzone", innerObject.Wasserschutzzone, ref nonMandatory);
                innerObject.Bodenart = getChildNodeValue(child, "Bodenart", innerObject.Bodenart, ref nonMandatory);
            }

            // Optional
            child = nodeAnlage.SelectSingleNode("Geometrie");
            if (child != null)
            {
                CGeometrieType GeometryObj = new CGeometrieType(innerObject);
                // Whether the geometry read succeeded is stored in HasGeometriedaten instead of
                // affecting readOk, and SetGeometry runs afterwards in either case.
                innerObject.HasGeometriedaten = GeometryObj.ReadIsyXml(child);
                innerObject.SetGeometry();
            }

            // Reaching this line means both mandatory reads succeeded, so the result here is true.
            return readOk;
        }

        public virtual bool WriteIsyXml(XmlWriter writer)
        {
            // The base type writes nothing and reports failure, so a caller gets false unless a
            // subclass overrides this method.
            return false;
        }

        public virtual bool WriteIsyXml1(XmlWriter writer)
        {
            // Wenn nicht überschrieben, wird nur Verallgemeinerung geschrieben
            bool ok = true;

            // Schreibt die Verallgemeinerung.
            writer.WriteStartElement("AbwassertechnischeAnlage");

            // The element opened above stays open when this method returns; WriteIsyXml2 closes
            // it, so the two must be called in that order.
            writeIsyXml(writer, "Objektbezeichnung", innerObject.Name);
            // The written Objektart comes from innerObject.IsyObjektart, not from m_iObjektart as
            // filled during reading.
            writeIsyXml(writer, "Objektart", innerObject.IsyObjektart);
            writeIsyXml(writer, "AlteObjektbezeichnung", innerObject.AlteObjektbez);
            writeIsyXml(writer, "LISA-GUID", innerObject.LISA_GUID);
            writeIsyXml(writer, "ReihenfolgeID", innerObject.ReihenfolgeID);
            writeIsyXml(writer, "Status", innerObject.Status);
            writeIsyXml(writer, "Baujahr", innerObject.Baujahr);
            writeIsyXml(writer, "Entwaesserungsart", innerObject.Entwaesserungsart);
            writeIsyXml(writer, "Kommentar", innerObject.Kommentar);

            return ok;
        }

        public virtual bool WriteIsyXml2(XmlWriter writer)
        {
            // Optional
            if (innerObject.Abwasserart.HasValue || innerObject.AbwasserartWGS.HasValue || innerObject.GWabstand.HasValue || innerObject.Wasserschutzzone.HasValue || innerObject.Bodenart.HasValue)
            {
                // The Umweltparameter group is emitted only if at least one of its five values is
                // set, so an object without them produces no empty element.
                writer.WriteStartElement("Umweltparameter");
                writeIsyXml(writer, "Abwasserart", innerObject.Abwasserart);
                writeIsyXml(writer, "AbwasserartWGS", innerObject.AbwasserartWGS);
                writeIsyXml(writer, "GWabstand", innerObject.GWabstand);
                writeIsyXml(writer, "Wasserschutzzone", innerObject.Wasserschutzzone);
                writeIsyXml(writer, "Bodenart", innerObject.Bodenart);
                writer.WriteEndElement();
            }

            // Optional
            if (innerObject.Geometriedaten == null)
            {
                // Without stored geometry, a new Geometriedaten is built from the object itself
                // and kept on innerObject, so the Geometrie part is written in every case.
                innerObject.Geometriedaten = new IsyGeometriedaten();
                innerObject.Geometriedaten.SetFromObjekt(innerObject);
            }
            CGeometrieType GeometryObj = new CGeometrieType(innerObject);
            bool ok = GeometryObj.WriteIsyXml(writer);   // Klassentyp loggt selber

            // Closes the AbwassertechnischeAnlage element opened in WriteIsyXml1, which makes
            // Umweltparameter and Geometrie its children; the return value reflects only the
            // geometry write.
            writer.WriteEndElement();
            return ok;
        }
    }
}
