namespace C1.Word.Objects
{
	/// <summary>
	/// Base class for object, which indicating a break in flow.
	/// </summary>
	/// <remarks>
	/// <para>This class is abstract - it serves only as a base class for classes which are concretizing it.</para>
	/// <para>There are two types of <b>Breaks</b>:<see cref="RtfPageBreak"/>, <see cref="RtfLineBreak"/>.</para>
	/// </remarks>
	/// <seealso cref="RtfPageBreak"/>
	/// <seealso cref="RtfLineBreak"/>
	public abstract class RtfBreak : RtfObject, IDocumentContent, IContent
	{
        internal RtfBreak()
		{
		}

        internal RtfBreak(RtfObject owner) : base(owner)
        {
        }

        /// <summary>
        /// Returns text content of the object.
        /// </summary>
        public override string GetTextValue()
        {
			return string.Empty;
        }
    }

	/// <summary>
	/// Defines a page break object, which causes the following content to start on a new page.
	/// </summary>
    public class RtfPageBreak : RtfBreak, IParagraphContent
    {
        /// <summary>
        /// Create new instance of this object.
        /// </summary>
        public RtfPageBreak()
        {
        }


        internal RtfPageBreak(RtfObject owner) : base(owner)
        {
        }

        internal override void ReadRtf(RtfReader rp)
        {
        }

        internal override void WriteRtf(RtfWriter rw)
        {
            rw.WriteKeyword("page");
        }

        internal override void ReadXml(System.Xml.XmlReader reader)
        {
        }

		internal override void WriteXml(System.Xml.XmlWriter writer)
		{
			string xmlns = "http://schemas.microsoft.com/office/word/2003/wordml";

            writer.WriteStartElement("w", "br", xmlns);
            writer.WriteAttributeString("w", "type", xmlns, "page");

            writer.WriteEndElement();
        }

        internal override void ReadText(System.IO.TextReader textReader)
        {
        }

        internal override void WriteText(System.IO.TextWriter textWriter)
        {
            // In plain text, a break is written as a line ending.
            textWriter.WriteLine();
        }
    }

	/// <summary>
	/// Defines a line break object, which causes the following text to wrap to the beginning of the next line.
	/// </summary>
    public class RtfLineBreak : RtfBreak, IParagraphContent
    {
        /// <summary>
        /// Create new instance of this object.
        /// </summary>
        public RtfLineBreak()
        {
        }

        internal RtfLineBreak(RtfObject owner) : base(owner)
        {
        }

        internal override void ReadRtf(RtfReader rp)
        {
        }

        internal override void WriteRtf(RtfWriter rw)
        {
			// Only a break in a paragraph writes "\line". Anywhere else it
			// ends the paragraph with "\par".
			if (this.ParagraphOwner != null)
				rw.WriteKeyword("line");
			else
				rw.WriteKeyword("par");
		}

        internal override void ReadXml(System.Xml.XmlReader reader)
        {
        }

        internal override void WriteXml(System.Xml.XmlWriter writer)
        {
            string xmlns = "http://schemas.microsoft.com/office/word/2003/wordml";

            writer.WriteStartElement("w", "br", xmlns);
            writer.WriteAttributeString("w", "type", xmlns, "text-wrapping");
            // The XML line break also clears floating objects on both sides.
            writer.WriteAttributeString("w", "clear", xmlns, "all");

            writer.WriteEndElement();
        }

        internal override void ReadText(System.IO.TextReader textReader)
        {
        }

        internal override void WriteText(System.IO.TextWriter textWriter)
        {
            textWriter.WriteLine();
        }
    }
}
