/*
 * Wraps an XDocument for the XmlDocumentWrapperBase contract. Static factories parse base64 text,
 * a string, a stream or a file, or take an existing XDocument as is. The members then expose its
 * base URI, a root node wrapper and an XmlDocument copy.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace C1.Document.Serialization
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class XDocumentWrapper : XmlDocumentWrapperBase
    {
        private XDocument _doc;

        private XDocumentWrapper(XDocument doc) : base()
        {
            _doc = doc;
        }

        public override string BaseURI
        {
            get {
                return _doc.BaseUri;
            }
        }

		public override XmlNodeWrapperBase Root
		{
			get
			{
				// A new wrapper is made on every access, over the document node itself rather than
				// its root element.
				return new XContainerWrapper(_doc);
			}
		}

        public static XDocumentWrapper FromBase64(string base64)
        {
            // Convert.FromBase64String throws FormatException on malformed text. The buffer stream
            // can be disposed here because XDocument.Load has already read all of it.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.Convert.FromBase64String(base64)))
            {
                return new XDocumentWrapper(XDocument.Load(ms, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri));
            }
        }

		public static XDocumentWrapper FromString(string s)
		{
			return new XDocumentWrapper(XDocument.Parse(s, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri));
		}

		public static XDocumentWrapper FromStream(System.IO.Stream stream)
		{
			return new XDocumentWrapper(XDocument.Load(stream, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri));
		}

		public static XDocumentWrapper FromFile(string fileName)
		{
			return new XDocumentWrapper(XDocument.Load(fileName, LoadOptions.PreserveWhitespace | LoadOptions.SetBaseUri));
		}

		public static XDocumentWrapper FromXDocument(XDocument doc)
		{
			return new XDocumentWrapper(doc);
		}

		public override XmlDocument Document
		{
			get
			{
				// Each access builds a separate XmlDocument from the XDocument, so edits to the
				// returned object never reach _doc.
				XmlDocument doc = new XmlDocument();
				using (var reader = _doc.CreateReader())
				{
					doc.Load(reader);
				}
				return doc;
			}
		}
	}
}
