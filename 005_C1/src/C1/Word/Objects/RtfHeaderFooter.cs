using System.Collections;

namespace C1.Word.Objects
{
	/// <summary>
	/// This is base abstract class for RtfHeader and RtfFooter classes. RtfHeader/RtfFooter classes represent header and footer of RTF document.
	/// </summary>
    public abstract class RtfHeaderFooter : RtfObject, IFieldContent, IRtfContent, IEnumerable, IDocumentContent, IContent
	{
		/// <summary>
		/// Implementation of IEnumerable.GetEnumerator method.
		/// </summary>
		/// <returns>System.Collections.IEnumerator object used to iterate the collection.</returns>
		public IEnumerator GetEnumerator()
        {
            return this.content.GetEnumerator();
        }

		/// <summary>
		/// Gets the current RtfObject in collection.
		/// </summary>
		public RtfObject Current
		{
			get { return content.Current; }
		}

		/// <summary>
		/// Gets count of elements in collection.
		/// </summary>
		public int Count
		{
			get { return content.Count; }
		}

		/// <summary>
		/// Gets content of RtfHeader/RtfFooter.
		/// </summary>
		public RtfInnerContent Content
		{
			get { return this.content; }
		}

		/// <summary>
		/// Adds RtfObject to collection.
		/// </summary>
		/// <param name="obj">RtfObject object to add.</param>
		public void Add(RtfObject obj)
		{
			this.content.Add(obj);
        }

		bool IFieldContent.ContainsField(RtfReader a)
		{
			return false;
		}

		internal override void ReadRtf(RtfReader a)
		{
			// If the content cannot be read, the current token is skipped so that reading can
			// continue.
			if (RtfContent.ReadContents(a, this)) { }
			else
			{
				RtfDocumentSection.SkipToken(a);
			}
		}

		internal override void WriteRtf(RtfWriter a)
		{
			// An empty text write is issued before the content.
			a.WriteText();
			this.content.WriteRtf(a);
		}

		internal override void ReadXml(System.Xml.XmlReader a)
		{

		}

		internal override void WriteXml(System.Xml.XmlWriter a)
		{

		}

		/// <summary>
		/// Returns textual reprentation of header (or footer), which is empty string.
		/// </summary>
		public override string GetTextValue()
		{
			return string.Empty;
		}

		internal override void ResetState()
		{
			base.ResetState();
			// Clears the content after the base state is reset, so a reused header or footer
			// starts out empty.
			this.content.Clear();
		}

		internal override void RegisterColors(C1WordDocument a)
		{
			this.content.RegisterColors(a);
		}

        internal RtfHeaderFooter(RtfObject a) : base (a)
		{
            this.content = new RtfInnerContent(this);
        }
        private RtfInnerContent content;
    }
	/// <summary>
	/// This RtfObject object represents a header of RTF document.
	/// </summary>
    public class RtfHeader : RtfHeaderFooter
	{
		internal override void WriteRtf(RtfWriter a)
		{
			// Wraps the content in a {\header ...} group.
			a.BeginGroup();
			a.WriteKeyword("header");
			base.WriteRtf(a);
			a.EndGroup();
		}

		internal override void ReadXml(System.Xml.XmlReader a)
		{
		}

		internal override void WriteXml(System.Xml.XmlWriter a)
		{
		}

		internal override void ReadText(System.IO.TextReader a)
		{
		}

		internal override void WriteText(System.IO.TextWriter a)
		{

		}

        internal RtfHeader(RtfObject a) : base (a)
		{
			
		}
    }
	/// <summary>
	/// This RtfObject object represents a footer of RTF document.
	/// </summary>
    public class RtfFooter : RtfHeaderFooter
	{
		internal override void WriteRtf(RtfWriter a)
		{
			// Wraps the content in a {\footer ...} group.
			a.BeginGroup();
			a.WriteKeyword("footer");
			base.WriteRtf(a);
			a.EndGroup();
		}

		internal override void ReadXml(System.Xml.XmlReader a)
		{
		}

		internal override void WriteXml(System.Xml.XmlWriter a)
		{
		}

		internal override void ReadText(System.IO.TextReader a)
		{
		}

		internal override void WriteText(System.IO.TextWriter a)
		{

		}

        internal RtfFooter(RtfObject a) : base (a)
		{
			
		}
    }

}
