using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace C1.Document
{
	/// <summary>
	/// Specifies an internal representation of text attached to a part of text block and used as an indicator of the position in text block.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public struct C1TextBlockCoords
	{
		/// <summary>
		/// Gets or sets the coordinates.
		/// </summary>
		public Interop.Point TL, TR, BR, BL;

		/// <summary>
		/// Moves all four corners by the same amount, which keeps the shape and size.
		/// </summary>
		public void Offset(double x, double y)
		{
			TL.X += x;
			TL.Y += y;
			TR.X += x;
			TR.Y += y;
			BR.X += x;
			BR.Y += y;
			BL.X += x;
			BL.Y += y;
		}

		public Interop.Rect GetBounds()
		{
			// Axis-aligned box around all four corners, so rotated or skewed quads are covered
			// too.
			return new Interop.Rect()
			{
				X = Math.Min(Math.Min(Math.Min(TL.X, TR.X), BR.X), BL.X),
				Y = Math.Min(Math.Min(Math.Min(TL.Y, TR.Y), BR.Y), BL.Y),
				Width = Math.Max(Math.Max(Math.Max(TL.X, TR.X), BR.X), BL.X) - Math.Min(Math.Min(Math.Min(TL.X, TR.X), BR.X), BL.X),
				Height = Math.Max(Math.Max(Math.Max(TL.Y, TR.Y), BR.Y), BL.Y) - Math.Min(Math.Min(Math.Min(TL.Y, TR.Y), BR.Y), BL.Y)
			};
		}

		public C1CaretCoords GetCaretBefore()
		{
			// The caret before the text runs along the left edge, from TL to BL. The caret after
			// uses the right edge.
			return new C1CaretCoords(TL, BL);
		}

		public C1CaretCoords GetCaretAfter()
		{
			return new C1CaretCoords(TR, BR);
		}

		public static Interop.Rect GetBounds(ref C1TextBlockCoords v1, ref C1TextBlockCoords v2)
		{
			var v1Bounds = v1.GetBounds();
			var v2Bounds = v2.GetBounds();
			// Union of both boxes. For (0,0,10,5) and (20,2,5,5) the result is (0,0,25,7).
			return new Interop.Rect()
			{
				X = Math.Min(v1Bounds.X, v2Bounds.X),
				Y = Math.Min(v1Bounds.Y, v2Bounds.Y),
				Width = Math.Max(v1Bounds.Right, v2Bounds.Right) - Math.Min(v1Bounds.X, v2Bounds.X),
				Height = Math.Max(v1Bounds.Bottom, v2Bounds.Bottom) - Math.Min(v1Bounds.Y, v2Bounds.Y)
			};
		}
	}

	/// <summary>
	/// Represents a selected piece of text within a text block.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class C1TextBlockRange : System.Collections.Generic.IEnumerable<C1TextRange>
	{
		/// <summary>
		/// Represents a range of text with no start and end specified. (All elements of text are included).
		/// </summary>
		public static readonly C1TextBlockRange Full =
			new C1TextBlockRange(C1TextRange.Full);

		IList<C1TextRange> m_TextRanges;

		/// <summary>
		/// Initializes a new <see cref="C1TextBlockRange"/>.
		/// </summary>
		public C1TextBlockRange()
		{
			m_TextRanges = new List<C1TextRange>();
		}

		/// <summary>
		/// Initializes a new <see cref="C1TextBlockRange"/>.
		/// </summary>
		/// <param name="textRanges">Parts of text stored in <see cref="C1TextBlockRange"/>.</param>
		public C1TextBlockRange(IList<C1TextRange> textRanges)
		{
			// The list is kept, not copied, so later changes by the caller show through, and Add
			// fails on a read-only list.
			m_TextRanges = textRanges;
		}

		/// <summary>
		/// Initializes a new <see cref="C1TextBlockRange"/>.
		/// </summary>
		/// <param name="textRanges">Parts of text stored in <see cref="C1TextBlockRange"/>.</param>
		public C1TextBlockRange(params C1TextRange[] textRanges)
		{
			// An array as backing store has a fixed size, so Add throws NotSupportedException on a
			// range built this way.
			m_TextRanges = textRanges;
		}

		/// <summary>
		/// Gets number of parts of text stored in <see cref="C1TextBlockRange"/>.
		/// </summary>
		public int Count
		{
			get
			{
				return m_TextRanges.Count;
			}
		}

		/// <summary>
		/// Gets array of parts of text stored in <see cref="C1TextBlockRange"/>.
		/// </summary>
		public C1TextRange this[int index]
		{
			get
			{
				return m_TextRanges[index];
			}
		}

		/// <summary>
		/// Finds text in stream.
		/// </summary>
		/// <param name="position"> Position in stream.</param>
		/// <param name="rangeIndex">Position of element from the start of the text stream represented by current <see cref="C1TextBlockRange"/>.</param>
		/// <returns>Returns a value indicating whether the specified position is inside of <see cref="C1TextBlockRange"/>.</returns>
		public bool FindTextRange(int position, out int rangeIndex)
		{
			// With no parts the search fails and rangeIndex is 0, the slot where a new part would
			// go.
			if (m_TextRanges.Count <= 0)
			{
				rangeIndex = 0;
				return false;
			}
			// Binary search over the parts, which must be sorted by StartPosition and must not
			// overlap for the result to be correct.
			int first = 0;
			int last = m_TextRanges.Count - 1;
			do
			{
				rangeIndex = (last - first) / 2 + first;
				if (m_TextRanges[rangeIndex].Contains(position))
					return true;
				else if (position > m_TextRanges[rangeIndex].StartPosition)
				{
					first = rangeIndex + 1;
					if (first <= last)
						continue;
				}
				else
				{
					last = rangeIndex - 1;
					if (first <= last)
						continue;
				}
				// On a miss, first is the index of the first part starting after position, so the
				// caller can use it as an insertion point. For parts (0,3) and (10,2), position 5
				// gives rangeIndex 1.
				rangeIndex = first;
				return false;
			}
			while (true);
		}

		#region IEnumerable<TextRange>

		/// <summary>
		/// Gets enumerator that iterates through the parts of text.
		/// </summary>
		/// <returns>An enumerator that iterates through the parts of text.</returns>
		System.Collections.Generic.IEnumerator<C1TextRange> System.Collections.Generic.IEnumerable<C1TextRange>.GetEnumerator()
		{
			return m_TextRanges.GetEnumerator();
		}

		/// <summary>
		/// Gets enumerator that iterates through the parts of text.
		/// </summary>
		/// <returns>An enumerator that iterates through the parts of text.</returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)m_TextRanges).GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Adds a part of text to the current <see cref="C1TextBlockRange"/>.
		/// </summary>
		/// <param name="textRange">Part of text to add.</param>
		internal void Add(C1TextRange textRange)
		{
			m_TextRanges.Add(textRange);
		}

		/// <summary>
		/// Gets text that is stored in range of text.
		/// </summary>
		/// <param name="s">Source text.</param>
		/// <returns>Text of the stored parts.</returns>
		public string GetText(string s)
		{
			var sb = new StringBuilder();
			for (var i = 0; i < m_TextRanges.Count; i++)
			{
				// Each part must start within s, or Substring throws. A length running past the end
				// of s, as with Full (length int.MaxValue), is cut at the end of s.
				sb.Append(s.Substring(m_TextRanges[i].StartPosition, Math.Min(m_TextRanges[i].Length, s.Length - m_TextRanges[i].StartPosition)));
				if (i < m_TextRanges.Count - 1)
				{
					// A space is added only between parts that are not adjacent in the source. For
					// (0,3) then (3,2), EndPosition 2 equals 3 - 1, so nothing is added.
					if (m_TextRanges[i].EndPosition != m_TextRanges[i + 1].StartPosition - 1)
						sb.Append(" ");
				}
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// Represents closed range in zero-base indexes of text.
	/// </summary>
	public struct C1TextRange
	{
		/// <summary>
		/// Represents a range of text with no start and end specified. 
		/// </summary>
		public static readonly C1TextRange Full = new C1TextRange(0, int.MaxValue);

		int m_StartPosition, m_Length;

		/// <summary>
		/// Initializes a new closed range of indexes. 
		/// </summary>
		/// <param name="startIndex">Index of range. Zero-based.</param>
		/// <param name="length">The length of the text which is contained in the range</param>
		public C1TextRange(int startIndex, int length)
			: this()
		{
			this.m_StartPosition = startIndex;
			this.m_Length = length;
		}

		/// <summary>
		/// Gets index of the lower boundary of <see cref="C1TextRange"/>.
		/// </summary>
		public int StartPosition
		{
			get
			{
				return m_StartPosition;
			}
			set
			{
				m_StartPosition = value;
			}
		}

		/// <summary>
		/// Gets or sets the length of the text in <see cref="C1TextRange"/>.
		/// </summary>
		public int Length
		{
			get
			{
				return m_Length;
			}
			set
			{
				m_Length = value;
			}
		}

		/// <summary>
		/// Gets end index.
		/// </summary>
		public int EndPosition
		{
			get
			{
				// Closed range: start 5 with length 3 ends at 7. Zero length gives an end before
				// the start, so Contains is always false. With Full the sum overflows to a
				// negative end, so Full contains no position.
				return m_StartPosition + m_Length - 1;
			}
		}

		/// <summary>
		/// Defines whether text positioned inside current range.
		/// </summary>
		/// <param name="position">Position in stream.</param>
		/// <returns>Returns a value indicating whether the specified position is inside of <see cref="C1TextRange"/>.</returns>
		public bool Contains(int position)
		{
			return position >= m_StartPosition && position <= EndPosition;
		}
	}
}
