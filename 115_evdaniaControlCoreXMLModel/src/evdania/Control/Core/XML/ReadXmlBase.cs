using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace evdania.Control.Core.XML;

/// <summary>
///     Copies XML attributes and text elements onto model objects: an attribute goes to the
///     property whose [XmlAttribute] name (or own name) it carries. Unknown names are skipped.
/// </summary>
internal static class ReadXmlBase
{
    /// <summary>
    ///     Name in the file of a property written as an attribute, or null for other properties.
    /// </summary>
    internal static string AttributName(PropertyInfo property)
    {
        var attribute = property.GetCustomAttributes<XmlAttributeAttribute>().FirstOrDefault();
        if (attribute == null) return null;
        return string.IsNullOrEmpty(attribute.AttributeName) ? property.Name : attribute.AttributeName;
    }

    /// <summary>
    ///     Sets the attributes of the reader's current element; the reader stays on the element.
    /// </summary>
    public static void ReadAttributes(XmlReader reader, object obj)
    {
        var properties = obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.SetMethod?.IsPublic == true && AttributName(p) != null)
            .ToList();
        if (reader.MoveToFirstAttribute())
        {
            do
            {
                var property = properties.FirstOrDefault(p => AttributName(p) == reader.Name);
                if (property != null)
                {
                    property.SetValue(obj, ConvertFrom(property.PropertyType, reader.Value));
                }
            } while (reader.MoveToNextAttribute());
            reader.MoveToElement();
        }
    }

    /// <summary>
    ///     Sets the string properties named like the child elements of the current element to the
    ///     children's text.
    /// </summary>
    public static void ReadElementProperties(XmlReader reader, object obj)
    {
        using var sub = reader.ReadSubtree();
        sub.Read();
        sub.Read();
        while (!sub.EOF)
        {
            if (sub.NodeType == XmlNodeType.Element)
            {
                var property = obj.GetType().GetProperty(sub.Name, BindingFlags.Public | BindingFlags.Instance);
                var text = sub.ReadElementContentAsString();
                if (property?.PropertyType == typeof(string) && property.CanWrite)
                {
                    property.SetValue(obj, text);
                }
            }
            else
            {
                sub.Read();
            }
        }
    }

    public static string GetStringAttribute(XmlReader reader, string name, string defaultValue)
    {
        return reader.GetAttribute(name) ?? defaultValue;
    }

    internal static object ConvertFrom(Type type, string text)
    {
        if (type == typeof(string)) return text;
        if (type.IsEnum) return Enum.Parse(type, text, true);
        if (type == typeof(double)) return XmlConvert.ToDouble(text);
        if (type == typeof(bool)) return XmlConvert.ToBoolean(text.ToLowerInvariant());
        if (type == typeof(DateTime)) return XmlConvert.ToDateTime(text, XmlDateTimeSerializationMode.RoundtripKind);
        if (type == typeof(TimeSpan)) return XmlConvert.ToTimeSpan(text);
        return TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.InvariantCulture, text);
    }
}
