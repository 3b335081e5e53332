/*
 * Helpers for writing and reading XML: adders and creators append attributes or child elements to
 * a node, formatting doubles through ConversionTools.FormatDouble, while the XPath getters read
 * one typed value from a path. Null inputs are handled differently per helper, so callers pick the
 * variant by whether an absent value should leave no element or an empty one. Each getter returns
 * null both for a missing node and for a value that fails conversion.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace Evdania.Extran.Data.ExtranIO
{
    internal static class XmlTools
    {
        #region add to node

        public static void AddAttributeToNode(XmlNode node, string name, string value)
        {
            // The attribute is created by the node's own document, because XmlDocument only
            // accepts nodes that belong to the document they are appended into.
            XmlAttribute attribute = node.OwnerDocument.CreateAttribute(name);
            attribute.Value = value;
            node.Attributes.Append(attribute);
        }

        public static void AddAttributeToNode(XmlNode node, string name, int value)
        {
            AddAttributeToNode(node, name, Convert.ToString(value));
        }

        public static void AddDoubleChildNodeToNode(XmlDocument doc, XmlNode node, string childNodeName,
                                                    double? value)
        {
            // Defaults to three decimals, so 2.5 is written as "2.500".
            AddDoubleChildNodeToNode(doc, node, childNodeName, value, 3);
        }

        public static void AddDoubleChildNodeToNode(XmlDocument doc, XmlNode node, string childNodeName, double? value,
                                                    uint length)
        {
            // A null value adds nothing, unlike the double? overload of CreateChildNodeWithValue,
            // which writes an empty element.
            if (value == null)
            {
                return;
            }

            XmlNode childNode = doc.CreateElement(childNodeName);
            childNode.InnerText = ConversionTools.FormatDouble((double) value, length);

            node.AppendChild(childNode);
        }

        #endregion

        #region create child node

        public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName,
                                                       string value)
        {
            // A null string creates no element and returns null, so the caller gets no node to
            // fill further.
            if (value == null)
            {
                return null;
            }

            XmlNode child = doc.CreateElement(childNodeName);
            child.InnerText = value;
            parent.AppendChild(child);

            return child;
        }

        public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName,
                                                       int value)
        {
            return CreateChildNodeWithValue(doc, parent, childNodeName, Convert.ToString(value));
        }

        public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName,
                                                       double? value, uint length)
        {
            // A null double still yields an element, with empty text, so the tag is present either
            // way.
            return value != null
                       ? CreateChildNodeWithValue(doc, parent, childNodeName,
                                                  ConversionTools.FormatDouble((double) value, length))
                       : CreateChildNodeWithValue(doc, parent, childNodeName, "");
        }

        #endregion

        #region get from xml navigator

        public static int? GetSingleIntValueFromPath(XPathNavigator navigator, string path)
        {
            // Only the first node matching the path is used; later matches are ignored.
            XPathNavigator node = navigator.SelectSingleNode(path);

            if (node == null)
            {
                return null;
            }

            try
            {
                // ValueAsInt follows XML Schema number rules, so text like "12.0" or "abc" fails
                // and is reported as null, the same as a missing node.
                return node.ValueAsInt;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static double? GetSingleDoubleValueFromPath(XPathNavigator navigator, string path)
        {
            XPathNavigator node = navigator.SelectSingleNode(path);

            if (node == null)
            {
                return null;
            }

            try
            {
                // Parses the XML Schema form, with "." as separator whatever the current culture;
                // a failed parse becomes null.
                return node.ValueAsDouble;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static string GetSingleStringFromPath(XPathNavigator navigator, string path)
        {
            XPathNavigator node = navigator.SelectSingleNode(path);

            if (node == null)
            {
                return null;
            }

            try
            {
                return node.Value;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static DateTime? GetSingleDateTimeFromPath(XPathNavigator navigator, string path)
        {
            XPathNavigator node = navigator.SelectSingleNode(path);

            if (node == null)
            {
                return null;
            }

            try
            {
                // The text must be in a form XmlConvert accepts, such as an ISO 8601 timestamp;
                // otherwise null is returned.
                return node.ValueAsDateTime;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
