/*
 * Deserializes with an XmlSerializer through an XmlReader built from the given settings or the
 * XmlReaderEx defaults; the caller casts the returned object.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace C1.Document.Serialization
{
	static class XmlSerializerEx
	{
		public static object SafeDeserialize(this XmlSerializer serializer, Stream stream, XmlReaderSettings settings = null)
		{
			using (XmlReader xmlReader = XmlReader.Create(stream, settings ?? XmlReaderEx.GetXmlReaderSettings()))
			{
				return serializer.Deserialize(xmlReader);
			}
		}
	}
}
