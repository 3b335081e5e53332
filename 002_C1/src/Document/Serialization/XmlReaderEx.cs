/*
 * Builds the default XmlReaderSettings for the loading helpers: a new instance per call that skips
 * whitespace-only nodes and throws XmlException on any DOCTYPE.
 */
using System.Xml;

namespace C1.Document.Serialization
{
	public static class XmlReaderEx
	{
		public static XmlReaderSettings GetXmlReaderSettings()
		{
			return new XmlReaderSettings() { IgnoreWhitespace = true, DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, CheckCharacters = false, LineNumberOffset = 0, LinePositionOffset = 0 };
		}
	}
}
