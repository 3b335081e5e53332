namespace C1.Win.Document
{
	using C1.Document;
	using System.ComponentModel;
	using C1.Document.Util;
	using System.Drawing;

	/// <summary>
	/// Provides services to render a <see cref="RenderRtf"/> object.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderRtfFragment : C1.Document.RenderRtfFragment
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RenderRtfFragment"/> class.
		/// </summary>
		/// <param name="renderObject">A reference to a render object.</param>
		public RenderRtfFragment(RenderRtf renderObject)
			: base(renderObject)
		{
		}

		/// <summary>
		/// Draws the content of a RichTXT.
		/// </summary>
		/// <param name="graphics">The <see cref="C1.Document.Util.C1Graphics"/> to be used for drawing.</param>
		/// <param name="fdp">The parameters holding the bounds where the content should be drawn.</param>
		protected override void DrawContent(C1.Document.Util.C1Graphics graphics, ref FragmentDrawParams fdp)
		{
			// Nothing is drawn for empty bounds.
			if (fdp.ContentBoundsPx.IsEmpty)
				return;

			// The holder is null when Document is not a C1Document, and DrawRtf then gets a null
			// reference graphics; a non-null holder is disposed after drawing.
			using (GraphicsHolder holder = (Document as C1Document)?.CreateGraphicsHolder())
			{
				// The background color comes from the render object's style and is passed to the
				// RTF drawing.
				Color bgColor = ((IC1Background)((DocumentObject)RenderObject).Style).GetColor();

				graphics.DrawRtf(holder?.Graphics, RenderObject.Rtf, FirstCharIndex, Length, fdp.ContentBoundsPx, RenderObject.DetectUrls, bgColor);
			}
		}

		/// <summary>
		/// Builds a new fragment bound to the same render object; no layout state such as
		/// FirstCharIndex or Length is passed on.
		/// </summary>
		public override RenderFragment CreateSame()
		{
			return new RenderRtfFragment(RenderObject);
		}

		/// <summary>
		/// A reference to render object to which fragment corresponds to.
		/// </summary>
		public new RenderRtf RenderObject
		{
			get
			{
				return (RenderRtf)base.RenderObject;
			}
		}
	}
}
