// Stand-in for BruTile.Wms (BruTile is not served): the capabilities of a WMS (versions 1.1.1 and
// 1.3.0) read from their XML: service description and limits, GetMap formats and address, and the
// layer tree with titles, reference systems, styles and legend addresses.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace BruTile.Wms
{
    public class WmsCapabilities
    {
        public WmsCapabilities(Stream stream) : this(XDocument.Load(stream)) { }

        public WmsCapabilities(XDocument document)
        {
            XElement root = document.Root ?? throw new ArgumentException("Die Antwort enthält kein XML-Dokument.");
            if (root.Name.LocalName != "WMS_Capabilities" && root.Name.LocalName != "WMT_MS_Capabilities")
            {
                throw new ArgumentException($"Die Antwort ist kein WMS-Capabilities-Dokument ({root.Name.LocalName}).");
            }
            Version = new WmsVersion((string)root.Attribute("version"));
            Service = new Service(Xml.Child(root, "Service"));
            Capability = new Capability(Xml.Child(root, "Capability"));
        }

        public WmsVersion Version { get; }
        public Service Service { get; }
        public Capability Capability { get; }
    }

    public class WmsVersion
    {
        public WmsVersion(string version) { VersionString = version; }
        public string VersionString { get; }
        public override string ToString() => VersionString;
    }

    public class Service
    {
        internal Service(XElement e)
        {
            Title = Xml.Text(e, "Title");
            Abstract = Xml.Text(e, "Abstract");
            Fees = Xml.Text(e, "Fees");
            AccessConstraints = Xml.Text(e, "AccessConstraints");
            MaxWidth = Xml.Int(e, "MaxWidth");
            MaxHeight = Xml.Int(e, "MaxHeight");
        }

        public string Title { get; }
        public string Abstract { get; }
        public string Fees { get; }
        public string AccessConstraints { get; }
        public int? MaxWidth { get; }
        public int? MaxHeight { get; }
    }

    public class Capability
    {
        internal Capability(XElement e)
        {
            Request = new Request(Xml.Child(e, "Request"));
            XElement layer = Xml.Child(e, "Layer");
            Layer = layer == null ? null : new Layer(layer);
        }

        public Request Request { get; }
        public Layer Layer { get; }
    }

    public class Request
    {
        internal Request(XElement e)
        {
            XElement getMap = Xml.Child(e, "GetMap");
            GetMap = getMap == null ? null : new OperationType(getMap);
        }

        public OperationType GetMap { get; }
    }

    public class OperationType
    {
        internal OperationType(XElement e)
        {
            Format = Xml.Children(e, "Format").Select(f => f.Value.Trim()).ToList();
            DCPType = Xml.Children(e, "DCPType").Select(d => new DCPType(d)).ToList();
        }

        public List<string> Format { get; }
        public List<DCPType> DCPType { get; }
    }

    public class DCPType
    {
        internal DCPType(XElement e)
        {
            Http = new Http(Xml.Child(e, "HTTP"));
        }

        public Http Http { get; }
    }

    public class Http
    {
        internal Http(XElement e)
        {
            XElement get = Xml.Child(e, "Get");
            Get = get == null ? null : new Get(get);
        }

        public Get Get { get; }
    }

    public class Get
    {
        internal Get(XElement e)
        {
            OnlineResource = new OnlineResource(Xml.Child(e, "OnlineResource"));
        }

        public OnlineResource OnlineResource { get; }
    }

    public class OnlineResource
    {
        internal OnlineResource(XElement e)
        {
            Href = (string)e?.Attributes().FirstOrDefault(a => a.Name.LocalName == "href");
        }

        public string Href { get; }
    }

    public class Layer
    {
        internal Layer(XElement e)
        {
            Name = Xml.Text(e, "Name");
            Title = Xml.Text(e, "Title");
            string opaque = (string)e.Attribute("opaque");
            Opaque = opaque == "1" || string.Equals(opaque, "true", StringComparison.OrdinalIgnoreCase);
            CRS = Xml.Children(e, "CRS").Select(c => c.Value.Trim()).ToList();
            SRS = Xml.Children(e, "SRS").SelectMany(c => c.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)).ToList();
            Style = Xml.Children(e, "Style").Select(s => new Style(s)).ToList();
            ChildLayers = Xml.Children(e, "Layer").Select(l => new Layer(l)).ToList();
        }

        public string Name { get; }
        public string Title { get; }
        public bool Opaque { get; }
        public List<string> CRS { get; }
        public List<string> SRS { get; }
        public List<Style> Style { get; }
        public List<Layer> ChildLayers { get; }
    }

    public class Style
    {
        internal Style(XElement e)
        {
            Name = Xml.Text(e, "Name");
            Title = Xml.Text(e, "Title");
            LegendURL = Xml.Children(e, "LegendURL").Select(l => new LegendURL(l)).ToList();
        }

        public string Name { get; }
        public string Title { get; }
        public List<LegendURL> LegendURL { get; }
    }

    public class LegendURL
    {
        internal LegendURL(XElement e)
        {
            Format = Xml.Text(e, "Format");
            OnlineResource = new OnlineResource(Xml.Child(e, "OnlineResource"));
        }

        public string Format { get; }
        public OnlineResource OnlineResource { get; }
    }

    /// <summary>Element look-ups by local name (1.3.0 puts the elements in the WMS namespace, 1.1.1 in none).</summary>
    internal static class Xml
    {
        public static IEnumerable<XElement> Children(XElement e, string name) => e?.Elements().Where(c => c.Name.LocalName == name) ?? Enumerable.Empty<XElement>();
        public static XElement Child(XElement e, string name) => Children(e, name).FirstOrDefault();
        public static string Text(XElement e, string name) => Child(e, name)?.Value.Trim();
        public static int? Int(XElement e, string name) => int.TryParse(Text(e, name), out int v) ? v : (int?)null;
    }
}
