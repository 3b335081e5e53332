using System;

#if !DOCUMENT_BUILD
using C1.Win.C1Document;
#endif

namespace C1.Document
{
	/// <summary>
	/// Provides data for the <see cref="C1DocumentSource.PagesLoaded"/> event.
	/// </summary>
	public class PagesLoadedEventArgs : EventArgs
	{
		int m_StartIndex;
		int m_Count;

		/// <summary>
		/// Initializes new instance of <see cref="PagesLoadedEventArgs"/> class.
		/// </summary>
		/// <param name="startIndex">Index of the first generated page.</param>
		/// <param name="count">Count of generated pages.</param>
		public PagesLoadedEventArgs(int startIndex, int count)
		{
			m_StartIndex = startIndex;
			m_Count = count;
		}

		/// <summary>
		/// Initializes new instance of <see cref="PagesLoadedEventArgs"/> class.
		/// </summary>
		/// <param name="startIndex">Index of the first generated page.</param>
		public PagesLoadedEventArgs(int startIndex) : this(startIndex, 1)
		{ }

		/// <summary>
		/// Gets index of the first generated page.
		/// </summary>
		public int StartIndex
		{
			get { return m_StartIndex; }
		}

		/// <summary>
		/// Gets a count of generated pages.
		/// </summary>
		public int Count
		{
			get { return m_Count; }
		}
	}
}
