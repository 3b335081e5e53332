/*
 * Static helpers for writing and reading simple XML values. Writers append an attribute or a child
 * element to a node, formatting doubles through ConversionTools.FormatDouble with a fixed decimal
 * count. Readers select the first node matching an XPath expression and return its value as int,
 * double, string or DateTime, giving null when nothing matches or the text does not convert.
 */
using System;
using System.Xml;
using System.Xml.XPath;

namespace Evdania.HE_Editor.Core
{
	internal static class XmlTools
	{
		public static void AddAttributeToNode(XmlNode node, string name, string value)
		{
			// The attribute is created by the node's own document; if an attribute with that name
			// already exists, Append replaces it.
			XmlAttribute attribute = node.OwnerDocument.CreateAttribute(name);
			attribute.Value = value;
			node.Attributes.Append(attribute);
		}

		public static void AddAttributeToNode(XmlNode node, string name, int value)
		{
			AddAttributeToNode(node, name, Convert.ToString(value));
		}

		public static void AddDoubleChildNodeToNode(XmlDocument doc, XmlNode node, string childNodeName, Nullable<double> value)
		{
			// Defaults to three decimals, so 2.5 is written as 2.500.
			AddDoubleChildNodeToNode(doc, node, childNodeName, value, 3);
		}

		public static void AddDoubleChildNodeToNode(XmlDocument doc, XmlNode node, string childNodeName, Nullable<double> value, uint length)
		{
			if (!value.HasValue)
			{
				return;
			}

			XmlNode childNode = doc.CreateElement(childNodeName);
			childNode.InnerText = ConversionTools.FormatDouble(value.Value, length);
			node.AppendChild(childNode);
		}

		public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName, string value)
		{
			// Null adds nothing and returns null, while an empty string still creates an empty
			// element.
			if (value == null)
			{
				return null;
			}

			XmlNode childNode = doc.CreateElement(childNodeName);
			childNode.InnerText = value;
			parent.AppendChild(childNode);
			return childNode;
		}

		public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName, int value)
		{
			return CreateChildNodeWithValue(doc, parent, childNodeName, Convert.ToString(value));
		}

		public static XmlNode CreateChildNodeWithValue(XmlDocument doc, XmlNode parent, string childNodeName, Nullable<double> value, uint length)
		{
			if (value.HasValue)
			{
				return CreateChildNodeWithValue(doc, parent, childNodeName, ConversionTools.FormatDouble(value.Value, length));
			}

			// Unlike AddDoubleChildNodeToNode, a missing double still produces an empty element.
			return CreateChildNodeWithValue(doc, parent, childNodeName, "");
		}

		public static Nullable<int> GetSingleIntValueFromPath(XPathNavigator navigator, string path)
		{
			XPathNavigator node = navigator.SelectSingleNode(path);
			if (node == null)
			{
				return null;
			}

			try
			{
				// Text such as 3.5 or an empty value makes ValueAsInt throw, which becomes null.
				return node.ValueAsInt;
			}
			catch (Exception)
			{
				return null;
			}
		}

		public static Nullable<double> GetSingleDoubleValueFromPath(XPathNavigator navigator, string path)
		{
			XPathNavigator node = navigator.SelectSingleNode(path);
			if (node == null)
			{
				return null;
			}

			try
			{
				// ValueAsDouble follows XML Schema rules, so the decimal separator is a period
				// regardless of culture.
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

		public static Nullable<DateTime> GetSingleDateTimeFromPath(XPathNavigator navigator, string path)
		{
			XPathNavigator node = navigator.SelectSingleNode(path);
			if (node == null)
			{
				return null;
			}

			try
			{
				return node.ValueAsDateTime;
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
