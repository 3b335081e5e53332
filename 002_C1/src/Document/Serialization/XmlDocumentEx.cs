/*
 * Extension methods that load an XmlDocument from a stream, a file or an XML string through an
 * XmlReader. They use the caller's settings or, when those are null, the ones from XmlReaderEx.
 */
using System.IO;
using System.Xml;

namespace C1.Document.Serialization
{
	static class XmlDocumentEx
	{
		public static void SafeLoad(this XmlDocument document, Stream stream, XmlReaderSettings settings = null)
		{
			// With the XmlReaderEx settings CloseInput stays false, so disposing the reader leaves
			// the caller's stream open.
			using (XmlReader xmlReader = XmlReader.Create(stream, settings ?? XmlReaderEx.GetXmlReaderSettings()))
			{
				document.Load(xmlReader);
			}
		}

		public static void SafeLoad(this XmlDocument document, string fileName, XmlReaderSettings settings = null)
		{
			using (XmlReader xmlReader = XmlReader.Create(fileName, settings ?? XmlReaderEx.GetXmlReaderSettings()))
			{
				document.Load(xmlReader);
			}
		}

		public static void SafeLoadXml(this XmlDocument document, string xml, XmlReaderSettings settings = null)
		{
			using (StringReader stringReader = new StringReader(xml))
			{
				using (XmlReader xmlReader = XmlReader.Create(stringReader, settings ?? XmlReaderEx.GetXmlReaderSettings()))
				{
					document.Load(xmlReader);
				}
			}
		}
	}
}
