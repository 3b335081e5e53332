using System;

namespace C1.Win.FenleVel
{
	/// <summary>
	/// Class provide information about search text found in the document.
	/// </summary>
	public class C1TextFragment
	{
		/// <summary>
		/// The document page index.
		/// </summary>
		public int PageIdx;
		/// <summary>
		/// The index of the character at which searched text starts.
		/// </summary>
		public int StartPos;
		/// <summary>
		/// The length of text found.
		/// </summary>
		public int Length;
		/// <summary>
		/// The prefx of the text found.
		/// </summary>
		public string Prefix;
		/// <summary>
		/// The text found.
		/// </summary>
		public string Text;
		/// <summary>
		/// The suffix of the text found.
		/// </summary>
		public string Suffix;

		/// <summary>
		/// Initializes a new instance of the C1TextFragment class.
		/// </summary>
		/// <param name="pageIdx">Document page index.</param>
		/// <param name="startPos">Index of character at which searched text start.</param>
		/// <param name="length">Length of text found.</param>
		public C1TextFragment(int pageIdx, int startPos, int length)
		{
			PageIdx = pageIdx;
			StartPos = startPos;
			Length = length;
			// Defaults to empty strings, so callers can join Prefix, Text and Suffix even when no
			// context is filled in.
			Prefix = Text = Suffix = string.Empty;
		}
	}
}
