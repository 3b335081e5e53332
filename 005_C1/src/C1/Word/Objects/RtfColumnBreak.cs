#if !SILVERLIGHT
using System.Xml;
using System.IO;
#else
using C1.Xaml;
#endif

namespace C1.Word.Objects
{
    /// <summary>
    /// Represents the column break character.
    /// </summary>
    public class RtfColumnBreak : RtfBreak
    {
        /// <summary>
        /// Initialize a new <see cref="RtfColumnBreak"/> object.
        /// </summary>
        public RtfColumnBreak()
        {
        }

        internal RtfColumnBreak(RtfObject owner) : base(owner)
        {
        }

        internal override void ReadRtf(RtfReader parser)
        {
            //do nothing
        }

        internal override void WriteRtf(RtfWriter stream)
        {
            stream.WriteKeyword("column");
        }

        internal override void ReadXml(XmlReader reader)
        {
            //do nothing
        }

        internal override void WriteXml(XmlWriter writer)
        {
            const string w = "http://schemas.microsoft.com/office/word/2003/wordml";
            writer.WriteStartElement("w", "br", w);
            writer.WriteAttributeString("w", "type", w, "column");
            writer.WriteEndElement();
        }

        internal override void ReadText(TextReader reader)
        {
            //do nothing
        }

        internal override void WriteText(TextWriter writer)
        {
            //do nothing
        }
    }
}
