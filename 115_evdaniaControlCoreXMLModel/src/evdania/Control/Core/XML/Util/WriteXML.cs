using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Xml;
using evdania.Control.Core.Model;
using evdania.Control.Core.XML.Model;

namespace evdania.Control.Core.XML.Util;

/// <summary>
///     Writes a ControlParameter as a control-parameter file, in the current layout or, for
///     Version2_6, in the old one (OldControlPar).
/// </summary>
public class WriteXML
{
    private readonly ControlParameter _controlParameter;
    private readonly ReadXML.EControlParType _typ;
    private XmlWriter _writer;

    /// <summary>
    ///     Attributes of the element just started, written when its content begins; a later
    ///     value for the same name replaces the earlier one.
    /// </summary>
    private readonly List<KeyValuePair<string, string>> _attribute = new List<KeyValuePair<string, string>>();

    public WriteXML(ControlParameter controlParameter, ReadXML.EControlParType typ = ReadXML.EControlParType.Version2_7)
    {
        _controlParameter = controlParameter;
        _typ = typ;
    }

    public bool OldControlPar => _typ == ReadXML.EControlParType.Version2_6;

    public void Write(string filename)
    {
        var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
        using (_writer = XmlWriter.Create(filename, settings))
        {
            _writer.WriteStartDocument();
            _writer.WriteStartElement("ControlParameter");
            _writer.WriteAttributeString("Version", OldControlPar ? "2.6" : "2.7");
            ControlParameterXml.Write(this, _controlParameter);
            Flush();
            _writer.WriteEndElement();
            _writer.WriteEndDocument();
        }
        _writer = null;
    }

    public void StartElement(string name)
    {
        Flush();
        _writer.WriteStartElement(name);
    }

    public void EndElement()
    {
        Flush();
        _writer.WriteEndElement();
    }

    public void WriteString(string text)
    {
        Flush();
        _writer.WriteString(text);
    }

    public void StringElement(string name, string value)
    {
        Flush();
        _writer.WriteElementString(name, value);
    }

    public void Attribute(string name, object value)
    {
        _attribute.RemoveAll(a => a.Key == name);
        _attribute.Add(new KeyValuePair<string, string>(name, ToText(value)));
    }

    private void Flush()
    {
        foreach (var attribut in _attribute)
        {
            _writer.WriteAttributeString(attribut.Key, attribut.Value);
        }
        _attribute.Clear();
    }

    /// <summary>
    ///     Writes the [XmlAttribute] properties of obj; with type only those declared in type or
    ///     its bases. Properties named in exclude are left out, so are values equal to their
    ///     [DefaultValue] (useDefaults) and, with skipEmpty, null or empty strings.
    /// </summary>
    public void WriteAttributtes(object obj, Type type = null, string[] exclude = null, bool useDefaults = true, bool skipEmpty = true)
    {
        foreach (var property in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            var name = ReadXmlBase.AttributName(property);
            if (name == null || property.SetMethod?.IsPublic != true) continue;
            if (type != null && !property.DeclaringType.IsAssignableFrom(type)) continue;
            if (exclude != null && exclude.Contains(property.Name)) continue;
            var value = property.GetValue(obj);
            if (value == null || skipEmpty && value is string s && s.Length == 0) continue;
            var defaultValue = property.GetCustomAttributes<DefaultValueAttribute>().FirstOrDefault();
            if (useDefaults && defaultValue != null && Equals(defaultValue.Value, value)) continue;
            Attribute(name, value);
        }
    }

    private static string ToText(object value) => value switch
    {
        null => string.Empty,
        bool b => XmlConvert.ToString(b),
        double d => XmlConvert.ToString(d),
        DateTime t => XmlConvert.ToString(t, XmlDateTimeSerializationMode.RoundtripKind),
        TimeSpan t => XmlConvert.ToString(t),
        IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
        _ => value.ToString()
    };
}
