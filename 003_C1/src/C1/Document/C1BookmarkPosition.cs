using System;

#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#endif

namespace C1.Document
{
	/// <summary>
	/// Position in the document.
	/// </summary>
	public class C1BookmarkPosition
	{
		private int m_PageIndex;
		private Interop.Rect m_PageBounds;

		/// <summary>
		/// Initializes a new instance of the 
		/// <see cref="C1.Document.C1BookmarkPosition"/> class.
		/// </summary>
		/// <param name="pageIndex">Index of the page.</param>
		/// <param name="pageBounds">Relative position on the page.</param>
		public C1BookmarkPosition(int pageIndex, Interop.Rect pageBounds)
		{
			m_PageIndex = pageIndex;
			m_PageBounds = pageBounds;
		}

		/// <summary>
		/// Index of the page.
		/// </summary>
		public int PageIndex
		{
			get
			{
				return m_PageIndex;
			}
		}

		/// <summary>
		/// Relative position on the page.
		/// </summary>
		public Interop.Rect PageBounds
		{
			get
			{
				return m_PageBounds;
			}
		}
	}
}
