// The XML loading helpers of C1.Win.Xml that the layout store calls (an extension of
// XmlDocument): documents are read without DTD processing and without resolving external
// resources.
using System.IO;
using System.Xml;

namespace C1.Win.Xml
{
    internal static class XmlDocumentExtensions
    {
        private static XmlReaderSettings Settings(XmlResolver resolver) => new XmlReaderSettings
        {
            DtdProcessing = DtdProcessing.Prohibit,
            XmlResolver = resolver
        };

        public static void LoadFile(this XmlDocument document, string path, XmlResolver resolver)
        {
            using (XmlReader reader = XmlReader.Create(path, Settings(resolver)))
                document.Load(reader);
        }

        public static void LoadTextReader(this XmlDocument document, TextReader textReader, XmlResolver resolver)
        {
            using (XmlReader reader = XmlReader.Create(textReader, Settings(resolver)))
                document.Load(reader);
        }
    }
}
