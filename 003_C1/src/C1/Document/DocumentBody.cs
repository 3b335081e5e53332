/*
 * The top-level render object of a document, holding its sections as child objects. The body is
 * the owner of its sections collection, so they reach the document through the body's owner.
 * Copying and clearing handle the inherited style first and then the sections.
 */
using System.ComponentModel;
using System.Linq;

namespace C1.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)] // internal only, can't be hidden from designers.
	public class DocumentBody : RenderObject, IDocumentObjectOwner
	{
		private RenderSectionCollection _sections;

		protected override void Init()
		{
			// Runs from the DocumentObject constructor. The sections are created before base.Init
			// creates the style, so they exist as soon as construction ends.
			_sections = new RenderSectionCollection() { Owner = this };
			base.Init();
		}

		public override object CreateSame()
		{
			return new DocumentBody();
		}

		public override void AssignFrom(object source)
		{
			base.AssignFrom(source);
			DocumentBody obj = source as DocumentBody;
			if (obj != null)
			{
				if (obj._sections == null)
				{
					_sections = null;
				}
				else
				{
					// Copies the source sections into this body's existing collection instead of
					// sharing the source's collection.
					Sections.AssignFrom(obj.Sections);
				}
			}
		}

		public override void Clear()
		{
			base.Clear();
			// Clearing the sections assumes that _sections is not null. AssignFrom can set it to
			// null when the source has none.
			_sections.Clear();
		}

		public new C1Document Owner
		{
			get { return (C1Document)(object)base.Owner; }
			internal set { base.Owner = value; }
		}

		public RenderSectionCollection Sections
		{
			get { return _sections; }
		}

		public override bool HasChildObjects
		{
			get { return _sections != null && _sections.Count > 0; }
		}

		public override RenderObjectCollection ChildObjects
		{
			// Gives the sections to code that walks generic render object trees.
			get { return _sections; }
		}

		C1Document IDocumentObjectOwner.Document
		{
			get { return Owner; }
		}
    }
}
