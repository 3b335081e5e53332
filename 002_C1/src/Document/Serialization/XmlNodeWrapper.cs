/*
 * Puts the System.Xml XmlNode model and the LINQ to XML XContainer model behind one abstract node
 * interface, so reader code such as C1XmlNodeReader can walk elements, read attributes and text,
 * and climb to parents without knowing which model holds the document. Sibling and child
 * navigation skips text, whitespace and comment nodes and wraps each result in a fresh wrapper
 * object, returning null when no element is left. Document wrappers expose a root node and a file
 * name taken from the base URI, and the XmlDocumentWrapper factories load with whitespace
 * preserved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace C1.Document.Serialization
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class XmlNodeWrapperBase
	{
		public abstract XmlNodeWrapperBase SelectSingleNode(string path);
		/// <summary>
		/// On no match the XmlNode version returns null and the XContainer version returns an empty
		/// list, so callers must handle both.
		/// </summary>
		public abstract IList<XmlNodeWrapperBase> SelectNodes(string path);
		public abstract XmlNodeWrapperBase GetFirstChild();
		public abstract XmlNodeWrapperBase GetNextSibling();
		public abstract string GetAttr(string name);
		public abstract string GetInnerText();
		public abstract string GetName();
		public abstract XmlNodeWrapperBase GetParent();
		public abstract XmlDocumentWrapperBase GetOwnerDocument();
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XmlNodeWrapper : XmlNodeWrapperBase
	{
		XmlNode _Node;

		public XmlNodeWrapper(XmlNode node)
		{
			_Node = node;
		}

		public override XmlNodeWrapperBase GetFirstChild()
		{
			// Documents loaded with PreserveWhitespace keep whitespace text nodes between
			// elements, so this loop is what lands the cursor on the next element rather than on
			// formatting text.
			XmlNode elem = _Node.FirstChild;
			while ((elem != null) && (elem.NodeType != XmlNodeType.Element))
			{
				elem = elem.NextSibling;
			}
			if (elem != null)
				return new XmlNodeWrapper(elem);
			return null;
		}

		public override XmlNodeWrapperBase GetNextSibling()
		{
			XmlNode elem = _Node.NextSibling;
			while ((elem != null) && (elem.NodeType != XmlNodeType.Element))
			{
				elem = elem.NextSibling;
			}
			if (elem != null)
				return new XmlNodeWrapper(elem);
			return null;
		}

		public override string GetAttr(string name)
		{
			// A missing attribute yields null, which reader code treats as unset.
			var n = _Node.Attributes.GetNamedItem(name) as XmlAttribute;
			if (n != null)
				return n.Value;
			return null;
		}

		public override string GetName()
		{
			// Name includes any namespace prefix, unlike XNodeWrapper, which returns only the
			// local name.
			return _Node.Name;
		}

		public override XmlNodeWrapperBase GetParent()
		{
			if (_Node.ParentNode != null)
				return new XmlNodeWrapper(_Node.ParentNode);
			return null;
		}

		public override string GetInnerText()
		{
			// InnerText joins the text of all descendants, whereas the XContainer version returns
			// only the first text node.
			return _Node.InnerText;
		}

		public override XmlDocumentWrapperBase GetOwnerDocument()
		{
			return XmlDocumentWrapper.FromXmlDocument(_Node.OwnerDocument);
		}

		public override IList<XmlNodeWrapperBase> SelectNodes(string path)
		{
			XmlNodeList nodes = _Node.SelectNodes(path);
			if (nodes != null && nodes.Count > 0)
			{
				var n = new XmlNodeWrapper[nodes.Count];
				for (int i = 0; i < n.Length; i++)
				{
					n[i] = new XmlNodeWrapper(nodes[i]);
				}
				return n;
			}
			return null;
		}

		public override XmlNodeWrapperBase SelectSingleNode(string path)
		{
			XmlNode node = _Node.SelectSingleNode(path);
			if (node != null)
				return new XmlNodeWrapper(node);
			return null;
		}

		public XmlNode Node
		{
			get { return _Node; }
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XContainerWrapper : XmlNodeWrapperBase
	{
		/// <summary>
		/// Holds either an XDocument or an XElement; XNodeWrapper always passes an XElement and
		/// casts this field back to reach attributes and names.
		/// </summary>
		protected XContainer m_Container;

		public XContainerWrapper(XContainer container)
		{
			m_Container = container;
		}

		/// <summary>
		/// Walks one path segment per level: for "a/b" it takes the children named "a", then for
		/// each of them adds every child named "b", so matches come back in document order.
		/// </summary>
		private void m_SelectElement(XContainer container, string[] path, int index, List<XmlNodeWrapperBase> nodes)
		{
			IEnumerable<XElement> list = container.Elements(path[index]);
			if (index >= path.Length - 1)
			{
				foreach (XElement elem in list)
				{
					nodes.Add(new XNodeWrapper(elem));
				}
			}
			else
			{
				foreach (XElement elem in list)
				{
					m_SelectElement(elem, path, index + 1, nodes);
				}
			}
		}

		/// <summary>
		/// A bare container such as a document has no attributes; XNodeWrapper overrides this for
		/// elements.
		/// </summary>
		public override string GetAttr(string name)
		{
			return null;
		}

		public override XmlNodeWrapperBase GetFirstChild()
		{
			XNode elem = m_Container.FirstNode;
			while ((elem != null) && (elem.NodeType != XmlNodeType.Element))
			{
				elem = elem.NextNode;
			}
			if (elem != null)
				return new XNodeWrapper((XElement)elem);
			return null;
		}

		public override string GetInnerText()
		{
			// Takes the first text node in document order: for <p>x<b>y</b></p> the result is "x",
			// not "xy".
			var xt = m_Container.DescendantNodes().FirstOrDefault(el => el.NodeType == XmlNodeType.Text) as XText;
			if (xt != null)
				return xt.Value;

			return string.Empty;
		}

		public override XmlNodeWrapperBase GetNextSibling()
		{
			XNode elem = m_Container.NextNode;
			while ((elem != null) && (elem.NodeType != XmlNodeType.Element))
			{
				elem = elem.NextNode;
			}
			if (elem != null)
				return new XNodeWrapper((XElement)elem);
			return null;
		}

		public override string GetName()
		{
			return string.Empty;
		}

		public override XmlDocumentWrapperBase GetOwnerDocument()
		{
			return XDocumentWrapper.FromXDocument(m_Container.Document);
		}

		public override XmlNodeWrapperBase GetParent()
		{
			// A top-level element whose parent is an XDocument has a null Parent, so upward walks
			// stop at that element.
			if (m_Container.Parent != null)
				return new XNodeWrapper(m_Container.Parent);
			return null;
		}

		public override IList<XmlNodeWrapperBase> SelectNodes(string path)
		{
			// Segments are plain element names split on either slash; no other XPath syntax is
			// understood.
			string[] pa = path.Split(new char[] { '\\', '/' });
			var n = new List<XmlNodeWrapperBase>();

			m_SelectElement(m_Container, pa, 0, n);
			return n;
		}

		public override XmlNodeWrapperBase SelectSingleNode(string path)
		{
			string[] pa = path.Split(new char[] { '\\', '/' });
			XContainer node = m_Container;

			for (int i = 0; i < pa.Length; i++)
			{
				// Element returns only the first child with the name, so each step follows the
				// first match.
				node = node.Element(pa[i]);
				if (node == null)
				{
					return null;
				}
			}
			return new XNodeWrapper((XElement)node);
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XNodeWrapper : XContainerWrapper
	{
		public XNodeWrapper(XElement element)
			: base(element)
		{
		}

		public override string GetAttr(string name)
		{
			var a = ((XElement)m_Container).Attribute(name);
			if (a != null)
				return a.Value;
			return null;
		}

		public override string GetName()
		{
			return ((XElement)m_Container).Name.LocalName;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class XmlDocumentWrapperBase
	{
		/// <summary>
		/// Gets location of the XML document.
		/// </summary>
		public abstract string BaseURI { get;}
		public abstract XmlNodeWrapperBase Root { get;}

		/// <summary>
		/// Gets a file name.
		/// </summary>
		public virtual string FileName
		{
			get
			{
				string uri = BaseURI;
				if (uri.StartsWith("file:///"))
				{
					uri = uri.Substring(8);
				}
				return uri;
			}
		}

		public abstract XmlDocument Document { get; }
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class XmlDocumentWrapper : XmlDocumentWrapperBase
	{
		private XmlDocument _Doc;

		private XmlDocumentWrapper(XmlDocument doc)
		{
			_Doc = doc;
		}

		public override string BaseURI
		{
			get { return _Doc.BaseURI; }
		}

		public override XmlNodeWrapperBase Root
		{
			// Wraps the XmlDocument node itself, so GetFirstChild on the result returns the
			// document element.
			get { return new XmlNodeWrapper(_Doc); }
		}

		static public XmlDocumentWrapper FromXmlDocument(XmlDocument doc)
		{
			return new XmlDocumentWrapper(doc);
		}

		static public XmlDocumentWrapper FromString(string s)
		{
			XmlDocument doc = new XmlDocument();
			// Keeps whitespace text so element values read back exactly; the navigation methods
			// skip these nodes.
			doc.PreserveWhitespace = true;
			doc.SafeLoadXml(s);
			return new XmlDocumentWrapper(doc);
		}

		static public XmlDocumentWrapper FromStream(Stream stream)
		{
			XmlDocument doc = new XmlDocument();
			doc.PreserveWhitespace = true;
			doc.SafeLoad(stream);
			return new XmlDocumentWrapper(doc);
		}

		static public XmlDocumentWrapper FromFile(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			doc.PreserveWhitespace = true;
			doc.SafeLoad(fileName);
			return new XmlDocumentWrapper(doc);
		}

		public override XmlDocument Document
		{
			get { return _Doc; }
		}
	}
}
