// Stand-in for DotSpatial.Serialization's XmlDeserializer (DotSpatial is not served): builds an
// object from XML whose elements and attributes name its public properties. An element with a
// "type" attribute (assembly-qualified type name) creates that type; the children of a list
// property are its items; simple values are read with the type's converter (invariant culture).
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace DotSpatial.Serialization
{
    public class XmlDeserializer
    {
        public T Deserialize<T>(string xml)
        {
            XElement root = XDocument.Parse(xml).Root;
            return (T)Read(root, typeof(T));
        }

        private static object Read(XElement element, Type declared)
        {
            Type type = declared;
            string typeName = (string)element.Attribute("type");
            if (typeName != null) type = Type.GetType(typeName, true);
            if (IsSimple(type)) return Convert(element.Value, type);
            object instance = Activator.CreateInstance(type, true);
            foreach (XAttribute attribute in element.Attributes().Where(a => a.Name.LocalName != "type"))
            {
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                if (property != null && property.CanWrite) property.SetValue(instance, Convert(attribute.Value, property.PropertyType));
            }
            foreach (XElement child in element.Elements())
            {
                PropertyInfo property = type.GetProperty(child.Name.LocalName);
                if (property == null) continue;
                if (typeof(IList).IsAssignableFrom(property.PropertyType) && property.PropertyType != typeof(string))
                {
                    var list = (IList)property.GetValue(instance);
                    Type itemType = property.PropertyType.IsGenericType ? property.PropertyType.GetGenericArguments()[0] : typeof(object);
                    if (list == null) { list = (IList)Activator.CreateInstance(property.PropertyType); property.SetValue(instance, list); }
                    list.Clear();
                    foreach (XElement item in child.Elements()) list.Add(Read(item, itemType));
                }
                else if (property.CanWrite)
                {
                    property.SetValue(instance, Read(child, property.PropertyType));
                }
            }
            return instance;
        }

        private static bool IsSimple(Type type) => type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
            || type == typeof(System.Drawing.Color) || TypeDescriptor.GetConverter(type).CanConvertFrom(typeof(string)) && !type.IsInterface && !type.IsAbstract && type.GetProperties().Length == 0;

        private static object Convert(string text, Type type) => TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.InvariantCulture, text);
    }
}
