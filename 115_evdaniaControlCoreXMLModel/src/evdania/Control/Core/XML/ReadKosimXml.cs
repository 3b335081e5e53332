using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using evdania.Control.Core.Kosim_Model;

namespace evdania.Control.Core.XML;

/// <summary>
///     Reads a Kosim model file (.kdtx) into a KosimModel. Each model element is an XML element
///     named like its class without the "Kosim" suffix (Schacht, Transport, Mischwasserbauwerk
///     ...); its values are child elements or attributes named as the class's [XmlElement] and
///     [XmlAttribute] marks say. "Grunddaten" holds the time step length.
/// </summary>
public class ReadKosimXml
{
    private readonly KosimModel _model;

    public ReadKosimXml(KosimModel model)
    {
        _model = model;
    }

    public void Read(string filename)
    {
        var doc = new XmlDocument();
        doc.Load(filename);
        foreach (XmlElement node in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
        {
            if (node.Name == "Grunddaten")
            {
                _model.Grunddaten = new KosimGrunddaten { Zeitschrittlaenge = int.Parse(Wert(node, "Zeitschrittlaenge") ?? "0") };
                continue;
            }
            var type = typeof(KosimModel).Assembly.GetType(typeof(KosimModel).Namespace + "." + node.Name + "Kosim");
            var add = type == null ? null : typeof(KosimModel).GetMethod("Add", new[] { type });
            if (add == null) continue;
            var element = Activator.CreateInstance(type);
            foreach (var property in type.GetProperties().Where(p => p.CanWrite))
            {
                var text = Wert(node, property.GetCustomAttributes<XmlElementAttribute>().FirstOrDefault()?.ElementName is { Length: > 0 } e ? e
                    : property.GetCustomAttributes<XmlAttributeAttribute>().FirstOrDefault()?.AttributeName is { Length: > 0 } a ? a : property.Name);
                if (text != null)
                {
                    property.SetValue(element, ReadXmlBase.ConvertFrom(property.PropertyType, text));
                }
            }
            add.Invoke(_model, new[] { element });
        }
    }

    private static string Wert(XmlElement node, string name)
    {
        return node.HasAttribute(name) ? node.GetAttribute(name) : node[name]?.InnerText;
    }
}
