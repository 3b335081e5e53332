using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using DotSpatial.Data;
using DotSpatial.Projections;
using Evdania.Gis.WFSClient.Classes;
using Evdania.Gis.WFSClient.Classes.Capabilities;
using NetTopologySuite.Geometries;
using Renci.Data.Interop.OpenGIS.Ows;
using Renci.Data.Interop.OpenGIS.Wfs;
using ServiceStack.Host;

namespace DotSpatial.Plugins.WFSClient
{
    /// <summary>
    /// Client eines WFS-Dienstes (WFS 1.1.0, GML 3): liest die Capabilities, die Attribute einer
    /// Objektart (DescribeFeatureType), die Zahl ihrer Objekte und die Objekte im Modellgebiet als
    /// FeatureSet im Koordinatenbezugssystem des Modells. HTTP-Fehler werden als HttpException, nicht
    /// lesbare Antworten als ParseWFSResponseXMLException gemeldet.
    /// </summary>
    public class WfsClient
    {
        private const string Ows = "http://www.opengis.net/ows";
        private const string Wfs = "http://www.opengis.net/wfs";

        /// <summary>Vollständiger Name (mit Präfix) je Objektart, wie er in den Anfragen steht.</summary>
        private readonly Dictionary<string, string> qualifiedTypeNames = new Dictionary<string, string>();

        public string Server { get; set; }
        public string Version { get; set; } = "1.1.0";
        public Extent ModelExtent { get; set; }
        public ProjectionInfo ModelCrs { get; set; }
        public string TypeName { get; set; }

        /// <summary>Name des Attributs, das die Geometrie trägt.</summary>
        public string Geometry { get; set; }

        public WfsCapabilities WfsCapabilities { get; private set; }

        /// <summary>Attribute der Objektart mit ihrem Typ, in der Reihenfolge des Schemas.</summary>
        public Dictionary<string, string> Fields { get; } = new Dictionary<string, string>();

        public Dictionary<string, string> SupportedCrsPerFeatureType { get; } = new Dictionary<string, string>();

        public int FeatureCount { get; private set; }

        /// <summary>Die zuletzt gelesenen Objekte.</summary>
        public FeatureSet Fea { get; private set; }

        /// <summary>Ob der Typ eines Attributs eine GML-Geometrie ist.</summary>
        public static bool IsGeographicFieldValid(string type)
        {
            if (string.IsNullOrEmpty(type)) return false;
            string local = type.Contains(":") ? type.Substring(type.IndexOf(':') + 1) : type;
            return type.StartsWith("gml:", StringComparison.OrdinalIgnoreCase) && local.EndsWith("PropertyType", StringComparison.Ordinal)
                && new[] { "Geometry", "Point", "LineString", "Curve", "Polygon", "Surface", "MultiPoint", "MultiLineString", "MultiCurve", "MultiPolygon", "MultiSurface", "MultiGeometry" }
                    .Any(g => local == g + "PropertyType");
        }

        public void ReadCapabilities(string serverUrl)
        {
            XDocument doc = Request(serverUrl, "GetCapabilities");
            try
            {
                XElement root = doc.Root;
                if (root?.Name.LocalName != "WFS_Capabilities") throw new ParseGetCapabilitiesException();
                var caps = new WfsCapabilities { Version = (string)root.Attribute("version") };
                XElement id = root.Element(XName.Get("ServiceIdentification", Ows));
                if (id != null)
                {
                    caps.ServiceIdentification = new ServiceIdentification
                    {
                        Title = Text(id, Ows, "Title"),
                        Abstract = Text(id, Ows, "Abstract"),
                        Fees = Text(id, Ows, "Fees"),
                        AccessConstraints = id.Elements(XName.Get("AccessConstraints", Ows)).Select(e => e.Value.Trim()).ToList()
                    };
                }
                XElement provider = root.Element(XName.Get("ServiceProvider", Ows));
                if (provider != null)
                {
                    XElement contact = provider.Element(XName.Get("ServiceContact", Ows));
                    XElement info = contact?.Element(XName.Get("ContactInfo", Ows));
                    var sp = new ServiceProvider { ProviderName = Text(provider, Ows, "ProviderName") };
                    sp.ServiceContact.IndividualName = Text(contact, Ows, "IndividualName");
                    sp.ServiceContact.PositionName = Text(contact, Ows, "PositionName");
                    sp.ServiceContact.ContactInfo.Phone.Voice = Texts(info?.Element(XName.Get("Phone", Ows)), Ows, "Voice");
                    sp.ServiceContact.ContactInfo.Address.Emails = Texts(info?.Element(XName.Get("Address", Ows)), Ows, "ElectronicMailAddress");
                    caps.ServiceProvider = sp;
                }
                qualifiedTypeNames.Clear();
                SupportedCrsPerFeatureType.Clear();
                foreach (XElement ft in root.Element(XName.Get("FeatureTypeList", Wfs))?.Elements(XName.Get("FeatureType", Wfs)) ?? Enumerable.Empty<XElement>())
                {
                    string qualified = Text(ft, Wfs, "Name");
                    string prefix = qualified.Contains(":") ? qualified.Substring(0, qualified.IndexOf(':')) : string.Empty;
                    string local = qualified.Substring(prefix.Length == 0 ? 0 : prefix.Length + 1);
                    string ns = prefix.Length == 0 ? string.Empty : ft.Element(XName.Get("Name", Wfs)).GetNamespaceOfPrefix(prefix)?.NamespaceName ?? string.Empty;
                    var type = new FeatureTypeType
                    {
                        Name = new XmlQualifiedName(local, ns),
                        Title = Text(ft, Wfs, "Title"),
                        Abstract = Text(ft, Wfs, "Abstract"),
                        DefaultSRS = Text(ft, Wfs, "DefaultSRS") ?? Text(ft, Wfs, "DefaultCRS"),
                        OtherSRS = Texts(ft, Wfs, "OtherSRS").Concat(Texts(ft, Wfs, "OtherCRS")).ToList()
                    };
                    caps.FeatureTypeList.FeatureTypes.Add(type);
                    qualifiedTypeNames[local] = qualified;
                    SupportedCrsPerFeatureType[local] = type.DefaultSRS;
                }
                WfsCapabilities = caps;
            }
            catch (Exception ex) when (!(ex is ParseWFSResponseXMLException))
            {
                throw new ParseGetCapabilitiesException();
            }
        }

        public void ReadDescribeFeatureType(string serverUrl)
        {
            XDocument doc = Request(serverUrl, "DescribeFeatureType", "TYPENAME=" + QualifiedTypeName);
            try
            {
                const string xsd = "http://www.w3.org/2001/XMLSchema";
                if (doc.Root?.Name != XName.Get("schema", xsd)) throw new ParseDescribeFeaturesException();
                Fields.Clear();
                IEnumerable<XElement> elements = doc.Root.Descendants(XName.Get("complexType", xsd)).First()
                    .Descendants(XName.Get("element", xsd));
                foreach (XElement element in elements)
                {
                    string name = (string)element.Attribute("name");
                    string type = (string)element.Attribute("type")
                        ?? (string)element.Descendants(XName.Get("restriction", xsd)).FirstOrDefault()?.Attribute("base")
                        ?? "xsd:string";
                    if (name != null) Fields[name] = type;
                }
            }
            catch (Exception ex) when (!(ex is ParseWFSResponseXMLException))
            {
                throw new ParseDescribeFeaturesException();
            }
        }

        public void ReadFeatureCount(string serverUrl)
        {
            XDocument doc = Request(serverUrl, "GetFeature", "TYPENAME=" + QualifiedTypeName, "RESULTTYPE=hits");
            string hits = (string)doc.Root?.Attribute("numberOfFeatures") ?? (string)doc.Root?.Attribute("numberMatched");
            if (!int.TryParse(hits, NumberStyles.Integer, CultureInfo.InvariantCulture, out int count)) throw new ParseGetFeaturesException();
            FeatureCount = count;
        }

        /// <summary>
        /// Liest die Objekte der Objektart im Modellgebiet, im Koordinatenbezugssystem des Modells.
        /// Ein Objekt ohne lesbare Geometrie wird übergangen.
        /// </summary>
        public void ReadFeature(string serverUrl)
        {
            var parameters = new List<string> { "TYPENAME=" + QualifiedTypeName };
            if (ModelCrs != null) parameters.Add("SRSNAME=EPSG:" + ModelCrs.AuthorityCode);
            if (ModelExtent != null && !ModelExtent.IsEmpty() && ModelExtent.Width > 0 && ModelCrs != null)
            {
                parameters.Add(string.Format(CultureInfo.InvariantCulture, "BBOX={0},{1},{2},{3},EPSG:{4}",
                    ModelExtent.MinX, ModelExtent.MinY, ModelExtent.MaxX, ModelExtent.MaxY, ModelCrs.AuthorityCode));
            }
            XDocument doc = Request(serverUrl, "GetFeature", parameters.ToArray());
            try
            {
                if (doc.Root?.Name.LocalName != "FeatureCollection") throw new ParseGetFeaturesException();
                IEnumerable<XElement> members = doc.Root.Elements().Where(e => e.Name.LocalName == "featureMember").SelectMany(e => e.Elements())
                    .Concat(doc.Root.Elements().Where(e => e.Name.LocalName == "featureMembers").SelectMany(e => e.Elements()));
                var rows = new List<(NetTopologySuite.Geometries.Geometry geometry, Dictionary<string, string> values)>();
                foreach (XElement member in members)
                {
                    NetTopologySuite.Geometries.Geometry geometry = null;
                    var values = new Dictionary<string, string>();
                    foreach (XElement property in member.Elements())
                    {
                        if (property.Name.LocalName == Geometry) geometry = Gml.Read(property.Elements().FirstOrDefault());
                        else if (!property.HasElements) values[property.Name.LocalName] = property.Value;
                    }
                    if (geometry != null) rows.Add((geometry, values));
                }
                var featureSet = new FeatureSet(rows.Count == 0 ? FeatureType.Unspecified : FeatureSet.TypeOf(rows[0].geometry))
                {
                    Name = TypeName,
                    Projection = ModelCrs
                };
                foreach (string field in Fields.Keys.Where(f => f != Geometry))
                {
                    featureSet.DataTable.Columns.Add(field, typeof(string));
                }
                foreach (var row in rows)
                {
                    IFeature feature = featureSet.AddFeature(row.geometry);
                    foreach (KeyValuePair<string, string> value in row.values.Where(v => featureSet.DataTable.Columns.Contains(v.Key)))
                    {
                        feature.DataRow[value.Key] = value.Value;
                    }
                }
                featureSet.UpdateExtent();
                Fea = featureSet;
            }
            catch (Exception ex) when (!(ex is ParseWFSResponseXMLException))
            {
                throw new ParseGetFeaturesException();
            }
        }

        private string QualifiedTypeName => TypeName != null && qualifiedTypeNames.TryGetValue(TypeName, out string q) ? q : TypeName;

        /// <summary>Fragt den Dienst an und gibt seine XML-Antwort zurück; HTTP-Fehler als HttpException.</summary>
        private XDocument Request(string serverUrl, string request, params string[] parameters)
        {
            string url = string.IsNullOrEmpty(serverUrl) ? Server : serverUrl;
            var query = new List<string> { "SERVICE=WFS", "VERSION=" + Version, "REQUEST=" + request };
            query.AddRange(parameters.Select(p => p.Substring(0, p.IndexOf('=') + 1) + Uri.EscapeDataString(p.Substring(p.IndexOf('=') + 1))));
            var uri = new Uri(url + (url.Contains("?") ? (url.EndsWith("?") || url.EndsWith("&") ? "" : "&") : "?") + string.Join("&", query));
            try
            {
                var webRequest = (HttpWebRequest)WebRequest.Create(uri);
                webRequest.UserAgent = "Evdania.Gis.WFSClient";
                using (WebResponse response = webRequest.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    try
                    {
                        return XDocument.Load(stream);
                    }
                    catch (XmlException)
                    {
                        throw new ParseWFSResponseXMLException();
                    }
                }
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse http)
            {
                throw new HttpException((int)http.StatusCode, http.StatusDescription);
            }
        }

        private static string Text(XElement parent, string ns, string name) => parent?.Element(XName.Get(name, ns))?.Value.Trim();

        private static List<string> Texts(XElement parent, string ns, string name) =>
            parent?.Elements(XName.Get(name, ns)).Select(e => e.Value.Trim()).ToList() ?? new List<string>();

        /// <summary>GML-Geometrien (GML 2 und 3) als NetTopologySuite-Geometrien.</summary>
        private static class Gml
        {
            private static readonly GeometryFactory Factory = new GeometryFactory();

            public static NetTopologySuite.Geometries.Geometry Read(XElement e)
            {
                if (e == null) return null;
                switch (e.Name.LocalName)
                {
                    case "Point": return Factory.CreatePoint(Coordinates(e)[0]);
                    case "LineString":
                    case "Curve": return Factory.CreateLineString(Coordinates(e));
                    case "Polygon":
                    case "Surface": return Polygon(e);
                    case "MultiPoint": return Factory.CreateMultiPoint(Parts(e).Cast<NetTopologySuite.Geometries.Point>().ToArray());
                    case "MultiLineString":
                    case "MultiCurve": return Factory.CreateMultiLineString(Parts(e).Cast<LineString>().ToArray());
                    case "MultiPolygon":
                    case "MultiSurface": return Factory.CreateMultiPolygon(Parts(e).Cast<Polygon>().ToArray());
                    default: return null;
                }
            }

            private static IEnumerable<NetTopologySuite.Geometries.Geometry> Parts(XElement multi) =>
                multi.Elements().Where(m => m.Name.LocalName.EndsWith("Member") || m.Name.LocalName.EndsWith("Members"))
                    .SelectMany(m => m.Elements()).Select(Read).Where(g => g != null);

            private static Polygon Polygon(XElement e)
            {
                LinearRing Ring(XElement boundary) => Factory.CreateLinearRing(Coordinates(boundary));
                XElement exterior = e.Descendants().First(d => d.Name.LocalName == "exterior" || d.Name.LocalName == "outerBoundaryIs");
                LinearRing[] holes = e.Descendants().Where(d => d.Name.LocalName == "interior" || d.Name.LocalName == "innerBoundaryIs").Select(Ring).ToArray();
                return Factory.CreatePolygon(Ring(exterior), holes);
            }

            /// <summary>Koordinaten aus posList, pos oder coordinates (x,y-Paare).</summary>
            private static Coordinate[] Coordinates(XElement e)
            {
                XElement posList = e.Descendants().FirstOrDefault(d => d.Name.LocalName == "posList");
                if (posList != null)
                {
                    int dim = (int?)posList.Attribute("srsDimension") ?? 2;
                    double[] v = Numbers(posList.Value);
                    return Enumerable.Range(0, v.Length / dim).Select(i => new Coordinate(v[i * dim], v[i * dim + 1])).ToArray();
                }
                List<XElement> pos = e.Descendants().Where(d => d.Name.LocalName == "pos").ToList();
                if (pos.Count > 0)
                {
                    return pos.Select(p => Numbers(p.Value)).Select(v => new Coordinate(v[0], v[1])).ToArray();
                }
                XElement coordinates = e.Descendants().First(d => d.Name.LocalName == "coordinates");
                return coordinates.Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                    .Select(pair => pair.Split(',')).Select(p => new Coordinate(Number(p[0]), Number(p[1]))).ToArray();
            }

            private static double[] Numbers(string text) => text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(Number).ToArray();

            private static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
