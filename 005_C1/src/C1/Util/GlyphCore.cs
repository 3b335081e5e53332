using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Util
{
  /// <summary>
  /// Code point range.
  /// </summary>
  /// <remarks>
  /// In a list of ranges this also serves as a representation of a set of glyphs. Don't depend on
  /// gaps in between a range being strictly enforced.
  /// </remarks>
  public class CodeRange
  {
    /// <summary>
    /// Creates a new empty CodeRange.
    /// </summary>
    internal CodeRange()
    {
    }

    /// <summary>
    /// Creates a new CodeRange with the specified first and last values for the range.
    /// </summary>
    public CodeRange(ushort first, ushort last)
    {
      // Reversed bounds are rejected; a single code is stored with first equal to last.
      if (first > last) throw new ArgumentException();
      firstCode = first;
      lastCode = last;
    }

    /// <summary>
    /// Creates a new CodeRange with the same value for both first and last values.
    /// </summary>
    /// <param name="ch">The value of the range.</param>
    public CodeRange(char ch) : this(ch, ch) { }

    /// <summary>
    /// Creates a new CodeRange with the specified first and last values for the range.
    /// </summary>
    public CodeRange(char first, char last) : this((ushort)first, (ushort)last) { }

    /// <summary>
    /// Makes a copy of the code range.
    /// </summary>
    /// <returns>A clone of the code range object.</returns>
    public CodeRange Clone()
    {
      return new CodeRange(firstCode, lastCode);
    }

    /// <summary>
    /// Determines whether this object contains the specified code range object as a member.
    /// </summary>
    /// <param name="cr">The code range to test.</param>
    /// <returns>True if the values of the code range passed in fall between this instance,
    /// false otherwise.</returns>
    public bool Contains(CodeRange cr)
    {
        // Both bounds are inclusive, so a range contains itself.
        return cr.firstCode >= this.firstCode && cr.lastCode <= this.lastCode;
    }

    /// <summary>
    /// Tests if the character is one of a surrogate pair.
    /// </summary>
    /// <param name="ch">The Unicode character.</param>
    /// <returns>True if the character is a surrogate pair.</returns>
    public static bool IsSurrogateHigh(char ch)
    {
      return ch >= 0xd800 && ch <= 0xdbff;
    }

    /// <summary>
    /// Tests if the character is one of a surrogate pair.
    /// </summary>
    /// <param name="ch">The Unicode character.</param>
    /// <returns>True if the character is a surrogate pair.</returns>
    public static bool IsSurrogateLow(char ch)
    {
      return ch >= 0xdc00 && ch <= 0xdfff;
    }

    /// <summary>
    /// Tests whether this is the first part of a two character surrogate pair.
    /// </summary>
    /// <param name="text">The text to test.</param>
    /// <param name="idx">The position where the surrogate pair begins.</param>
    /// <returns>True if this character and the character following it are surrogates.</returns>
    public static bool IsSurrogatePair(string text, int idx)
    {
      // The index must leave room for a following char; strings shorter than two always give
      // false.
      if (idx < 0 || idx > (text.Length - 2)) return false;
      return (IsSurrogateHigh(text[idx])) && (IsSurrogateLow(text[idx + 1]));
    }

    /// <summary>
    /// Tests whether this is the first part of a two character surrogate pair.
    /// </summary>
    /// <param name="text">The text to test.</param>
    /// <param name="idx">The position where the surrogate pair begins.</param>
    /// <returns>True if this character and the character following it are surrogates.</returns>
    public static bool IsSurrogatePair(char[] text, int idx)
    {
      if (idx < 0 || idx > (text.Length - 2)) return false;
      return (IsSurrogateHigh(text[idx])) && (IsSurrogateLow(text[idx + 1]));
    }

    /// <summary>
    /// Covert the two characters that make up a surrogate pair into a UTF-32 code point.
    /// </summary>
    /// <param name="highSurrogate">The high part of the surrogate pair.</param>
    /// <param name="lowSurrogate">The low part of the surrogate pair.</param>
    /// <returns>The code point value of the surrogate.</returns>
    public static int ToUtf32(char highSurrogate, char lowSurrogate)
    {
      // Inputs are not checked, so callers must pass a real pair. Example: 0xD83D and 0xDE00 give
      // 0x3D * 0x400 + 0x200 + 0x10000 = 0x1F600.
      return (highSurrogate - 0xd800) * 0x400 + (lowSurrogate - 0xdc00) + 0x10000;
    }

    /// <summary>
    /// Covert the two characters in pos and pos+1 in text into a UTF-32 code point. It is assumed
    /// that upon entry that the first character is a high surrogate. You can validate this condition
    /// by using the IsSurrogatePair function on a text and index before calling ToUtf32.
    /// </summary>
    /// <param name="text">The text to get character info from.</param>
    /// <param name="idx">The index into the string of the first character.</param>
    /// <returns>The int value of the surrogate pair.</returns>
    public static int ToUtf32(string text, int idx)
    {
      // Reading idx + 1 throws IndexOutOfRangeException when idx is the last position.
      char highSurrogate = text[idx];
      char lowSurrogate = text[idx + 1];
      return ToUtf32(highSurrogate, lowSurrogate);
    }

    /// <summary>
    /// Translates a code point into an array of characters. If the code point is greater than 0x10000
    /// this will be a surrogate pair, otherwise it will just be a single char.
    /// </summary>
    /// <param name="codePoint">Integer value of the code point.</param>
    /// <returns>A string containing the results of the translation. This will
    /// be two characters in length for code points over 0x10000 otherwise it will be one character long.</returns>
    public static string FromUtf32(int codePoint)
    {
      // Inverse of ToUtf32. Example: 0x1F600 - 0x10000 = 0xF600, giving 0xD800 + 0x3D and 0xDC00 +
      // 0x200. Values outside 0 to 0x10FFFF are not checked.
      if (codePoint >= 0x10000)
      {
        codePoint -=0x10000;
        return new string(new char[] { (char)(codePoint / 0x400 + 0xd800), (char)(codePoint % 0x400 + 0xdc00)});
      } 
      else
      {
        return Char.ToString((char)codePoint);
      }
    }

    /// <summary>
    /// Refers to the first codepoint in the group.
    /// </summary>
    public int First
    {
      get { return this.firstCode; }
    }

    /// <summary>
    /// Refers to the last codepoint in the group.
    /// </summary>
    public int Last
    {
      get { return this.lastCode; }
    }

    /// <summary>
    /// Codes are stored as ushort, so a range can only hold values up to 0xFFFF.
    /// </summary>
    [System.ComponentModel.DefaultValue((ushort)0)]
    internal ushort firstCode;

    [System.ComponentModel.DefaultValue((ushort)0)]
    internal ushort lastCode;
  }

  /// <summary>
  /// A list of code point ranges.
  /// </summary>
  public class CodeRanges : List<CodeRange>
  {
    /// <summary>
    /// Internal function that searches inside a sorted list of code ranges for the index to
    /// a code value. If the code value is not in one of the ranges, the function returns false
    /// and the index value is one that would allow the code value to be inserted into the list
    /// without changing the order of the list.
    /// </summary>
    private bool FindCode(ushort code, out int idx)
    {
      // On an empty list the insertion point is 0.
      if (Count == 0)
      {
        idx = 0;
        return false;
      }

      int loIdx = 0;
      int hiIdx = Count - 1;

      do
      {
        // Start the middle of the range
        idx = ((hiIdx - loIdx) / 2) + loIdx;
        CodeRange cr = this[idx];

        // If the character is in this range, then it already exists...
        if (code >= cr.firstCode && code <= cr.lastCode)
        {
          return true; 
        }

        // Adjust firsts and lasts if the char is next to any range...
        if (cr.firstCode - 1 == code)
        {
          // A code next to a range is absorbed into it, so this lookup changes the list. The
          // ushort fields are promoted to int, so a firstCode of 0 gives -1 in the test above and
          // never wraps.
          cr.firstCode = code;

          // If this resulted in a continuous gap in the ranges then squeeze them together...
          if (idx > 0 && (this[idx].firstCode - this[idx - 1].lastCode <= 1))
          {
            // Example: with ranges a-c and e-g, code 'd' turns e-g into d-g. Because 'd' - 'c' is
            // 1, the two ranges join into a-g.
            this[idx - 1].lastCode = this[idx].lastCode;
            this.RemoveAt(idx);
            // idx moves back so the caller gets the index of the merged range.
            idx -= 1;
          }

          // We know the key already exists.
          return true;
        }

        if (cr.lastCode + 1 == code)
        {
          cr.lastCode = code;

          // If this resulted in a continuous gap in the ranges then squeeze them together...
          if (idx < Count - 1 && (this[idx + 1].firstCode - this[idx].lastCode <= 1))
          {
            // The next range takes the merged bounds. After RemoveAt shifts it down, idx points to
            // it.
            this[idx + 1].firstCode = this[idx].firstCode;
            this.RemoveAt(idx);
          }

          // We know the key already exists.
          return true;
        }


        // If it's somewhere not in the range, we already know that we are
        // not at the index chosen, so it's safe to narrow the range.
        if (cr.lastCode < code)
        {
          loIdx = idx + 1;
        }
        else
        {
          hiIdx = idx - 1;
        }
      }
      while (loIdx <= hiIdx);

      // loIdx is the position where a new range keeps the list sorted; it may equal Count.
      idx = loIdx;
      return false;
    }

    /// <summary>
    /// Private function that handles modifications to the list that need to update group ranges.
    /// </summary>
    private void InternalAdd(ushort first, ushort last)
    {
      int firstIdx;
      // Both lookups may extend or merge ranges, so lastIdx reflects the list after first was
      // handled.
      bool foundFirst = FindCode(first, out firstIdx);

      int lastIdx;
      bool foundLast = FindCode(last, out lastIdx);

      if (foundFirst)
      {
        // If we found the first, it means we already covered first, so we know that
        // if we have a range covering it, firstIdx points to it.

        if (foundLast)
        {
          // last is already covered (along with first). We know that lastIdx points to the
          // range that last is in.

          last = this[lastIdx].lastCode;
        }
        else
        {
          // first is covered, but last isn't covered. We know that firstIdx points to the range
          // that first is in. Because last was added after it, we know that lastIdx points to
          // the range right after it, so we know that if we remove the ranges after firstIdx up until
          // lastIdx, and then set the first and last of the range at firstIdx to first and last,
          // then we'll be sorted and ok.
          lastIdx -= 1;
        }

        // Remove the items after the one found and before last found.
        for(int idx = 0; idx < lastIdx - firstIdx; idx++)
        {
          // Example: ranges a-b, d-e, g-h and Add('a','k'). First is in index 0, and 'k' gives
          // insertion point 3, reduced to 2. Indexes 1 and 2 are removed, and a-b becomes a-k.
          this.RemoveAt(firstIdx + 1);
        }

        // Modify the last in the range we created.
        this[firstIdx].lastCode = last;
      }
      else if (foundLast)
      {
        // Since we know we didn't find the first, we're going to be inserting a range
        // that has a first that's not included in any other range, and a last that is. We
        // also know what the last is in since we found the last, so we know that whatever
        // range last was found in, lastIdx points to it. Simply set the firsts and lasts.

        this[lastIdx].firstCode = first;

        // Remove the items after first but before last.
        for (int idx = 0; idx < lastIdx - firstIdx; idx++)
        {
          // Each RemoveAt drops the range at firstIdx and shifts the extended range down, until it
          // sits at firstIdx.
          this.RemoveAt(firstIdx);
        }
      }
      else
      {
        // We didn't find the first value, neither the last value. First == Last from failed search?
        if (firstIdx == lastIdx)
        {
          // Equal insertion points mean no range lies between first and last, so a new range is
          // inserted.
          this.Insert(firstIdx, new CodeRange(first, last));
        }
        else
        {
          // We didn't find either, but Last and First round off to different ranges. This means
          // that here first points to a range that is after the range that last is in, so
          // we don't need to add anything.
          lastIdx--;

          for (int i = 0; i < lastIdx - firstIdx; i++)
          {
            this.RemoveAt(firstIdx + 1);
          }

          // The range at firstIdx is reused and overwritten with the new bounds.
          this[firstIdx].firstCode = first;
          this[firstIdx].lastCode = last;
        }
      }
    }

    #region Methods
    /// <summary>
    /// Add a range of characters inside the the list.
    /// </summary>
    /// <param name="chars">Characters.</param>
    public void Add(char[] chars)
    {
      for (int i = 0; i < chars.Length; ++i)
        Add(chars[i]);
    }

    /// <summary>
    /// Add a string of characters to the list.
    /// </summary>
    /// <param name="s">The string.</param>
    public void Add(string s)
    {
      // Works on UTF-16 units; each surrogate half is added on its own.
      for (int i = 0; i < s.Length; ++i)
        Add(s[i]);
    }

    /// <summary>
    /// Add a single character to the range.
    /// </summary>
    /// <param name="c">The character to add.</param>
    public void Add(char c)
    {
      int idx;
      // A code next to an existing range is absorbed by FindCode, which then returns true, so
      // nothing is inserted.
      if (!FindCode(c, out idx))
      {
        Insert(idx, new CodeRange(c));
      }
    }

    /// <summary>
    /// Add the character glyphs between first and last to the code range list.
    /// </summary>
    /// <param name="cr">The code range to add.</param>
    public void Add(CodeRange cr)
    {
      InternalAdd(cr.firstCode, cr.lastCode);
    }

    /// <summary>
    /// Add the characters between first and last to the group. This is to add
    /// a set of characters at a time.
    /// </summary>
    /// <param name="first">Lower end of range of characters to add.</param>
    /// <param name="last">Higher end of range of characters to add.</param>
    public void Add(char first, char last)
    {
      InternalAdd(first, last);
    }

    /// <summary>
    /// Adds a code range to the list without making sure it could not be
    /// part of an existing range.
    /// </summary>
    public void AddNoCheck(CodeRange cr)
    {
      // Appends as given. The caller must keep the list sorted and non-overlapping, because
      // FindCode relies on a binary search.
      base.Add(cr);
    }

    /// <summary>
    /// Adds code ranges to the list.
    /// </summary>
    /// <param name="crs">IEnumerable of code ranges.</param>
    public void Add(IEnumerable<CodeRange> crs)
    {
      foreach (CodeRange cr in crs)
      {
        Add(cr);
      }
    }
    #endregion Methods

    /// <summary>
    /// Returns all the chars in the ranges inside an array.
    /// </summary>
    /// <returns>Array of characters.</returns>
    public char[] GetGlyphs()
    {
      List<char> ret = new List<char>();

      foreach (CodeRange cr in this)
      {
        // x is an int, so the loop ends when lastCode is 0xFFFF; a ushort counter would wrap to 0.
        for (int x = cr.firstCode; x <= cr.lastCode; x++)
        {
          ret.Add((char)x);
        }
      }

      return ret.ToArray();
    }

    /// <summary>
    /// Makes a clone of the code ranges and its code ranges.
    /// </summary>
    /// <returns>Clone of the object.</returns>
    public CodeRanges Clone()
    {
      CodeRanges ret = new CodeRanges();
      foreach (CodeRange cr in this)
      {
        // Each range is cloned because FindCode and InternalAdd change ranges in place. The source
        // order is kept, so AddNoCheck is enough.
        ret.AddNoCheck(cr.Clone());
      }

      return ret;
    }

    /// <summary>
    /// Clears out overwrites any existing codes in the list with the ones in the source.
    /// </summary>
    /// <param name="source">Code range to assign from.</param>
    public void AssignFrom(CodeRanges source)
    {
      // Existing entries are dropped first. Copies are added so that later edits to either list
      // don't reach the other.
      Clear();

      foreach (CodeRange cr in source)
      {
        AddNoCheck(cr.Clone());
      }
    }

    /// <summary>
    /// Sums the range lengths. 65536 means every ushort code is covered only when no ranges
    /// overlap.
    /// </summary>
    public bool ContainsAllChars()
    {
      int count = 0;
      foreach (CodeRange cr in this)
      {
        count += cr.Last - cr.First + 1;
      }

      return count == 65536;
    }
  }

	/// <summary>
	/// Font key we use to uniquely look up embedded fonts.
	/// </summary>
	public class FontKey
	{
		#region ** fields

        /// <summary>
        /// Bit flags combined into Flags; bold and italic together give 3.
        /// </summary>
        public const byte c_flgBold = 1;

        public const byte c_flgItalic  = 2;

		byte m_flags;
		string m_name;

		#endregion

		#region ** ctor

		/// <summary>
		/// Initializes new instance of the <see cref="FontKey" /> class.
		/// </summary>
		public FontKey(string name, byte flags)
		{
			m_name = name;
			m_flags = flags;
		}

		/// <summary>
		/// Initializes new instance of the <see cref="FontKey" /> class.
		/// </summary>
		public FontKey(string name, bool bold, bool italic)
			: this(name, (byte)((bold ? c_flgBold : 0) | (italic ? c_flgItalic : 0)))
		{
		}

		#endregion

		#region ** object model

		public override int GetHashCode()
		{
			// A null name hashes as 0 and the flags are XORed in, so equal keys always hash
			// equally.
			int o = 0;

			if (m_name != null)
				o = m_name.GetHashCode();

			o = o ^ m_flags;
			return o;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is FontKey))
				return false;

			// Null and other types are unequal. Otherwise name and flags must match, with names
			// compared ordinally and case-sensitively.
			return this == (FontKey)obj;
		}

		public string Name
		{
			get
			{
				return m_name;
			}
		}

		public byte Flags
		{
			get
			{
				return m_flags;
			}
		}

		public bool Bold
		{
			get
			{
				return (m_flags & c_flgBold) != 0;
			}
		}

		public bool Italic
		{
			get
			{
				return (m_flags & c_flgItalic) != 0;
			}
		}

		public System.Drawing.FontStyle Style
		{
			get
			{
				System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;

				if (Bold)
					style |= System.Drawing.FontStyle.Bold;

				if (Italic)
					style |= System.Drawing.FontStyle.Italic;

				return style;
			}
		}

		#endregion

		#region ** operators

		public static bool operator ==(FontKey v1, FontKey v2)
		{
			// Two null references are equal; a null and a non-null key are not.
			if (ReferenceEquals(v1, v2))
				return true;
			if (ReferenceEquals(v1, null) || ReferenceEquals(v2, null))
				return false;
			return v1.m_flags == v2.m_flags && v1.m_name == v2.m_name;
		}

		public static bool operator !=(FontKey v1, FontKey v2)
		{
			return !(v1 == v2);
		}

		#endregion
	}

  /// <summary>
  /// Value type: Empty and every property read return copies.
  /// </summary>
  public struct GlyphMetrics
  {
    public char Char 
    {
      // Char keeps only the low 16 bits: CharCode 0x1F600 reads back as 0xF600.
      get { return (char)CharCode; }
      set { CharCode = value; }
    }

    public int CharCode 
    {
      readonly get { return m_chrCode; }
      set { m_chrCode = value; }
    }

    public char Index 
    {
      readonly get { return m_idx; }
      set { m_idx = value; }
    }

    public int Width 
    {
      readonly get { return m_w; }
      set { m_w = value; }
    }

    public bool IsEmpty 
    {
      // Tested through Char, so a CharCode of 0x10000 with zero index and width also counts as
      // empty.
      get { return Char == '\0' && Index == '\0' && Width == 0; }
    }

    public static GlyphMetrics Empty
    {
      get { return s_emptyGlyphMetrics; }
    }

    #region ** fields

    int m_chrCode;
    char m_idx;
    int m_w;

    static GlyphMetrics s_emptyGlyphMetrics = new GlyphMetrics
    {
      Char = '\0', Index = '\0', Width = 0
    };

    #endregion
  }


}
