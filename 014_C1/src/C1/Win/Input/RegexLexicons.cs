using	System;
using	System.Globalization;

using C1.Framework.Text.Lexicons;

namespace C1.Win.Input
{
    /// <summary>
    /// Holds only static state. Callers reach the four lexicons through the static properties, and
    /// every caller gets the same instances.
    /// </summary>
    internal abstract class RegexLexicons
    {
        // 正規表現字句解析用辞書
        static Lexicon _pEscapeLexicon;
        static Lexicon _pRangeLexicon;
        static Lexicon _pQuantifierLexicon;
        static Lexicon _pAlternationLexicon;

        /// <summary>
        /// Runs once, before any static member is used. The RegexSymbols fields it reads, including
        /// the full-width characters, are initialized first as part of that type's own
        /// initialization.
        /// </summary>
        static RegexLexicons()
        {
            // Lists the class escapes as backslash plus a letter, each ASCII form followed by its
            // full-width form. The index of each entry must line up with rangeTexts, because
            // KeywordPattern pairs the two arrays by position.
            string[] @escapeClasses = new string[]{
				string.Empty + RegexSymbols.Backslash + RegexSymbols.UpperA, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperA,
				string.Empty + RegexSymbols.Backslash + RegexSymbols.LowerA, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthLowerA,
				string.Empty + RegexSymbols.Backslash + RegexSymbols.UpperD, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperD,
				string.Empty + RegexSymbols.Backslash + RegexSymbols.UpperB, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperB,
				string.Empty + RegexSymbols.Backslash + RegexSymbols.UpperX, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperX,
				string.Empty + RegexSymbols.Backslash + RegexSymbols.UpperW, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperW};
            // Holds one replacement range per entry of escapeClasses, at the same index. For
            // example, entry 0 (\A) becomes "A-Z", entry 6 (\B) becomes "0-1", and entry 10 (\W)
            // becomes "a-zA-Z_0-9". Both arrays hold 12 entries, so the KeywordPattern constructor
            // accepts them.
            string[] @rangeTexts = new string[]{
				string.Empty + RegexSymbols.UpperA + RegexSymbols.Hyphen + RegexSymbols.UpperZ,
				string.Empty + RegexSymbols.FullWidthUpperA + RegexSymbols.Hyphen + RegexSymbols.FullWidthUpperZ,
				string.Empty + RegexSymbols.LowerA + RegexSymbols.Hyphen + RegexSymbols.LowerZ,
				string.Empty + RegexSymbols.FullWidthLowerA + RegexSymbols.Hyphen + RegexSymbols.FullWidthLowerZ,
				string.Empty + RegexSymbols.Digit0 + RegexSymbols.Hyphen + RegexSymbols.Digit9,
				string.Empty + RegexSymbols.FullWidthDigit0 + RegexSymbols.Hyphen + RegexSymbols.FullWidthDigit9,
				string.Empty + RegexSymbols.Digit0 + RegexSymbols.Hyphen + RegexSymbols.Digit1,
				string.Empty + RegexSymbols.FullWidthDigit0 + RegexSymbols.Hyphen + RegexSymbols.FullWidthDigit1,
				string.Empty + RegexSymbols.Digit0 + RegexSymbols.Hyphen + RegexSymbols.Digit9
					+ RegexSymbols.UpperA + RegexSymbols.Hyphen + RegexSymbols.UpperF
					+ RegexSymbols.LowerA + RegexSymbols.Hyphen + RegexSymbols.LowerF,
				string.Empty + RegexSymbols.FullWidthDigit0 + RegexSymbols.Hyphen + RegexSymbols.FullWidthDigit9
					+ RegexSymbols.FullWidthUpperA + RegexSymbols.Hyphen + RegexSymbols.FullWidthUpperF
					+ RegexSymbols.FullWidthLowerA + RegexSymbols.Hyphen + RegexSymbols.FullWidthLowerF,
				string.Empty + RegexSymbols.LowerA + RegexSymbols.Hyphen + RegexSymbols.LowerZ
					+ RegexSymbols.UpperA + RegexSymbols.Hyphen + RegexSymbols.UpperZ
					+ RegexSymbols.Underscore
					+ RegexSymbols.Digit0 + RegexSymbols.Hyphen + RegexSymbols.Digit9,
				string.Empty + RegexSymbols.FullWidthLowerA + RegexSymbols.Hyphen + RegexSymbols.FullWidthLowerZ
					+ RegexSymbols.FullWidthUpperA + RegexSymbols.Hyphen + RegexSymbols.FullWidthUpperZ
					+ RegexSymbols.FullWidthUnderscore
					+ RegexSymbols.FullWidthDigit0 + RegexSymbols.Hyphen + RegexSymbols.FullWidthDigit9};
            // Lists the repeat escapes, such as \K, \H and \N, plus several full-width letters.
            // Each entry is paired by position with repeatTexts.
            string[] @escapeRepeats = new string[]{
				string.Empty + RegexSymbols.Backslash + RegexSymbols.UpperK, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperK,
				string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperJ, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperZ,
				string.Empty + RegexSymbols.Backslash + RegexSymbols.UpperH, string.Empty + RegexSymbols.Backslash + RegexSymbols.UpperN,
				string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperN, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperG,
				string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperT, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperM,
				string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperI, string.Empty + RegexSymbols.Backslash + RegexSymbols.FullWidthUpperV};
            // Holds the same letters as escapeRepeats without the backslash, at matching indexes.
            // In the range lexicon a repeat escape such as "\K" is therefore filtered to "K".
            string[] @repeatTexts = new string[]{
				string.Empty + RegexSymbols.UpperK, string.Empty + RegexSymbols.FullWidthUpperK,
				string.Empty + RegexSymbols.FullWidthUpperJ, string.Empty + RegexSymbols.FullWidthUpperZ,
				string.Empty + RegexSymbols.UpperH, string.Empty + RegexSymbols.UpperN,
				string.Empty + RegexSymbols.FullWidthUpperN, string.Empty + RegexSymbols.FullWidthUpperG,
				string.Empty + RegexSymbols.FullWidthUpperT, string.Empty + RegexSymbols.FullWidthUpperM,
				string.Empty + RegexSymbols.FullWidthUpperI, string.Empty + RegexSymbols.FullWidthUpperV};

            // Registers the numeric escapes first, then the keyword escapes, all with
            // MatchingSwitches.Priority.
            _pEscapeLexicon = new Lexicon(RegexSymbols.Backslash, RegexSymbols.DefaultKey);
            _pEscapeLexicon.Add(new LexiconItem(RegexSymbols.DefaultKey,
				new HexAsciiPattern(),MatchingSwitches.Priority));
            _pEscapeLexicon.Add(new LexiconItem(RegexSymbols.DefaultKey,
				new HexUnicodePattern(),MatchingSwitches.Priority));
            _pEscapeLexicon.Add(new LexiconItem(RegexSymbols.DefaultKey,
				new OctalEscapePattern(),MatchingSwitches.Priority));
            // In the escape lexicon, class and repeat escapes are filtered to themselves, because
            // each keyword array doubles as its own replacement array. They are recognized and
            // tagged by key, but their text stays unchanged.
            _pEscapeLexicon.Add(new LexiconItem(RegexSymbols.BracketKey,
				new KeywordPattern(@escapeClasses,@escapeClasses),MatchingSwitches.Priority));
            _pEscapeLexicon.Add(new LexiconItem(RegexSymbols.RepeatKey,
				new KeywordPattern(@escapeRepeats,@escapeRepeats),MatchingSwitches.Priority));
            // Registers quoted spans delimited by {}, [] and () under BraceKey, BracketKey and
            // ParenthesisKey. BracketKey is therefore shared with the class escapes registered
            // above.
            _pEscapeLexicon.Add(new LexiconItem(RegexSymbols.BraceKey,
				new CharacterQuotationPattern('\\','{','}',false,true)));
            _pEscapeLexicon.Add(new LexiconItem(RegexSymbols.BracketKey,
				new CharacterQuotationPattern('\\','[',']',false,true)));
            _pEscapeLexicon.Add(new LexiconItem(RegexSymbols.ParenthesisKey,
				new CharacterQuotationPattern('\\','(',')',false,true)));
			// Rewrites the shorthand quantifiers into brace-style bounds under BraceKey. "*"
			// becomes "0,", "+" becomes "1,", and "?" becomes "0,1", so later code can treat every
			// quantifier as a minimum and optional maximum.
			_pEscapeLexicon.Add(new LexiconItem(RegexSymbols.BraceKey,
 				new KeywordPattern(new string[]{"*","+","?"},new string[] {"0,","1,","0,1"} ),
				MatchingSwitches.Priority));

            // Matches the escape lexicon's numeric escapes, but class escapes expand to the
            // explicit ranges in rangeTexts, and repeat escapes lose their backslash.
            _pRangeLexicon = new Lexicon(RegexSymbols.Backslash, RegexSymbols.DefaultKey);
            _pRangeLexicon.Add(new LexiconItem(RegexSymbols.DefaultKey,
				new HexAsciiPattern(),MatchingSwitches.Priority));
            _pRangeLexicon.Add(new LexiconItem(RegexSymbols.DefaultKey,
				new HexUnicodePattern(),MatchingSwitches.Priority));
            _pRangeLexicon.Add(new LexiconItem(RegexSymbols.DefaultKey,
				new OctalEscapePattern(),MatchingSwitches.Priority));
            _pRangeLexicon.Add(new LexiconItem(RegexSymbols.BracketKey,
				new KeywordPattern(@escapeClasses,@rangeTexts),MatchingSwitches.Priority));
            _pRangeLexicon.Add(new LexiconItem(RegexSymbols.RepeatKey,
				new KeywordPattern(@escapeRepeats,@repeatTexts),MatchingSwitches.Priority));
			// A hyphen is tagged RangeKey and a caret SeparatorKey. Unlike the items above, both
			// are added without MatchingSwitches.Priority.
			_pRangeLexicon.Add(new LexiconItem(RegexSymbols.RangeKey,
				new StringPattern(RegexSymbols.Hyphen.ToString())));
			_pRangeLexicon.Add(new LexiconItem(RegexSymbols.SeparatorKey,
				new StringPattern(RegexSymbols.Caret.ToString())));

            // Within quantifier text, a comma is tagged as the separator between bounds.
            _pQuantifierLexicon = new Lexicon(RegexSymbols.Backslash, RegexSymbols.DefaultKey);
            _pQuantifierLexicon.Add(new LexiconItem(RegexSymbols.SeparatorKey,
				new StringPattern(RegexSymbols.Comma.ToString()),MatchingSwitches.Priority));
            // Backslash is the only string listed for exclusion, under its own key and with
            // Priority.
            _pQuantifierLexicon.Add(new LexiconItem(RegexSymbols.QuantifierExcludeKey,
				new ExcludeStringsPattern(new string[]{RegexSymbols.Backslash.ToString()}, "Not supports '\\' in the quantifier"),
				MatchingSwitches.Priority));

            // Recognizes the same numeric escapes as the other lexicons, and tags the pipe
            // character as the separator between alternatives.
            _pAlternationLexicon = new Lexicon(RegexSymbols.Backslash, RegexSymbols.DefaultKey);
            _pAlternationLexicon.Add(new LexiconItem(RegexSymbols.DefaultKey,
				new HexAsciiPattern(),MatchingSwitches.Priority));
            _pAlternationLexicon.Add(new LexiconItem(RegexSymbols.DefaultKey,
				new HexUnicodePattern(),MatchingSwitches.Priority));
            _pAlternationLexicon.Add(new LexiconItem(RegexSymbols.DefaultKey,
				new OctalEscapePattern(),MatchingSwitches.Priority));
			_pAlternationLexicon.Add(new LexiconItem(RegexSymbols.SeparatorKey,
				new StringPattern(RegexSymbols.Pipe.ToString())));
        }
        /// <summary>
        /// Protected, and the class is abstract, so no RegexLexicons instance is created here. The
        /// class is used only through its static members.
        /// </summary>
        protected RegexLexicons()
        {
        }

		#region Lexicon properties
		/// <summary>
		/// Each property returns the single instance built in the static constructor. Any change
		/// made through one caller is seen by all the others.
		/// </summary>
		public static Lexicon EscapeLexicon{get{return _pEscapeLexicon;}}
		public static Lexicon RangeLexicon{get{return _pRangeLexicon;}}
        public static Lexicon QuantifierLexicon { get { return _pQuantifierLexicon; } }
        public static Lexicon AlternationLexicon { get { return _pAlternationLexicon; } }
        #endregion
        #region Inner classes
        /// <summary>
        /// Matches any of a fixed set of keywords at a position. Filter returns the replacement
        /// stored at the same index as the keyword.
        /// </summary>
        internal class KeywordPattern : IPattern, ITextFilter    // (1.1.1) 正規表現特殊文字用パターン
        {
            string[] m_keywords;
            string[] m_filteredTexts;
            /// <summary>
            /// Null arrays become empty arrays, so the pattern then never matches. Arrays of
            /// different lengths are rejected, because Filter indexes both arrays with the same i.
            /// </summary>
            public KeywordPattern(string[] keywords,string[] filteredTexts)
            {
                if(keywords == null)
                    keywords = new string[0];
                if(filteredTexts == null)
                    filteredTexts = new string[0];
                if(keywords.Length != filteredTexts.Length)
                    throw new ArgumentException("keywords is invalid.");
                m_keywords = keywords;
                m_filteredTexts = filteredTexts;
            }
            /// <summary>
            /// Scans the keywords in array order and returns the length of the first one found at
            /// index, not the longest. Returning 0 means no match. All the keyword sets built above
            /// hold keywords of equal length, so order does not decide the result there.
            /// </summary>
            public int Match(string text, int index)
            {
                for(int i = 0; i < m_keywords.Length; i++)
                {
                    // Skips keywords longer than the text remaining after index. This keeps the
                    // compare below in range, and it also skips every keyword when index is past
                    // the end of text.
                    if(m_keywords[i].Length <= text.Length - index)
                    {
                        // This is a case-sensitive comparison that uses the invariant culture, so
                        // "\a" does not match "\A".
                        if(string.Compare(text,index,
                            m_keywords[i],0,
                            m_keywords[i].Length,false,
                            CultureInfo.InvariantCulture) == 0)
                            return m_keywords[i].Length;
                    }
                }
                return 0;
            }
            /// <summary>
            /// Looks the text up by exact equality, so the text must be the whole keyword, not a
            /// longer string that starts with it.
            /// </summary>
            public string Filter(string text)
            {
                for(int i = 0; i < m_keywords.Length; i++)
                {
                    if(m_keywords[i] == text)
                        return m_filteredTexts[i];
                }
                // Text that is not one of the keywords is filtered to an empty string rather than
                // rejected.
                return string.Empty; 
            }
        }
        /// <summary>
        /// Matches a four-character escape: a backslash, a lowercase x, and two hex digits. Filter
        /// returns the character with that code.
        /// </summary>
        internal class HexAsciiPattern : IPattern,ITextFilter // (1.1.2) 16進表現アスキー文字用パターン
        {
            public int Match(string text, int index)
            {
                // Returns 0 for null text, or when fewer than four characters remain, before any
                // indexing happens.
                if(text == null || text.Length < index + 4)
                    return 0;
                if(text[index] != '\\' || text[index + 1] != 'x')
                    return 0;
                if(!IsHexDigit(text[index+2]) || !IsHexDigit(text[index + 3]))
                    return 0;
                return 4;
            }
            public string Filter(string text)
            {
                try
                {
                    // Drops the leading backslash and x, and parses the rest as base 16. For
                    // example, "\x41" gives "41", which is 65, and that yields "A". Filter
                    // therefore expects exactly the matched token.
                    char @hex = (char)Convert.ToInt16(text.Substring(2),16);
                    return @hex.ToString();
                }
                catch
                {
                    // Any parse failure, including a too-short or non-hex input, is rethrown as an
                    // ArgumentException.
                    throw new ArgumentException("HexAscIIPattern");
                }
            }
            /// <summary>
            /// Accepts 0-9, a-f and A-F, and rejects every other character, including full-width
            /// digits.
            /// </summary>
            internal bool IsHexDigit(char ch)
            {
                if(ch < '0' || ch > '9')
                {
                    if(ch < 'a' || ch > 'f')
                    {
                        if(ch < 'A' || ch > 'F')   
                            return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Matches a backslash, a lowercase u, and four hex digits, for six characters in all.
        /// Filter turns them into one UTF-16 code unit.
        /// </summary>
        internal class HexUnicodePattern : IPattern , ITextFilter// (1.1.3) 16進表現ユニコード文字用パターン
        {
            public int Match(string text, int index)
            {
                // Requires six characters from index, so a match never reads past the end of text.
                if(text == null || text.Length < index + 6)
                    return 0;
                if(text[index] != '\\' || text[index + 1] != 'u')
                    return 0;
                if(!IsHexDigit(text[index+2]) || 
					!IsHexDigit(text[index + 3]) ||
					!IsHexDigit(text[index + 4]) || 
					!IsHexDigit(text[index + 5]))
                    return 0;
                return 6;
            }
            public string Filter(string text)
            {
                try
                {
                    // With base 16, Convert.ToInt16 reads four digits as a two's-complement value.
                    // For example, "FFFF" gives -1, and the char cast turns that back into U+FFFF,
                    // so the full 16-bit range converts without overflow.
                    char @hex = (char)Convert.ToInt16(text.Substring(2),16);
                    return @hex.ToString();
                }
                catch
                {
                    throw new System.ArgumentException("HexUnicodePattern");
                }
            }
            internal bool IsHexDigit(char ch)
            {
                if(ch < '0' || ch > '9')
                {
                    if(ch < 'a' || ch > 'f')
                    {
                        if(ch < 'A' || ch > 'F')
                            return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Matches a backslash followed by three octal digits. Filter turns them into the character
        /// with that code.
        /// </summary>
        internal class OctalEscapePattern : IPattern,ITextFilter	// (1.1.4) 8進ユニコード文字用パターン
        {
            public int Match(string text, int index)
            {
                // Returns 0 for null text, or when fewer than four characters remain from index.
                if(text == null || text.Length < index + 4)
                    return 0;
                if(text[index] != '\\')
                    return 0;
                if(!IsOctalDigit(text[index+1]) || 
					!IsOctalDigit(text[index + 2]) ||
					!IsOctalDigit(text[index + 3]) )
                    return 0;
                // Limits the first digit to 0-3, so the largest accepted escape is \377, which is
                // 255. For example, "\400" returns 0.
                if(text[index + 1] >= '4')
                    return 0;
                return 4;
            }
            public string Filter(string text)
            {
                try
                {
                    // Drops the backslash and parses the three digits as base 8. For example,
                    // "\101" gives 65, which yields "A".
                    char @ch = (char)Convert.ToInt16(text.Substring(1),8);
                    return ch.ToString();
                }
                catch
                {
                    // Parse failures are reported as a FormatException that includes the offending
                    // text.
                    throw new System.FormatException(
						string.Format("Format is not valid. {0}",text));
                }
            }
            internal bool IsOctalDigit(char ch)
            {
                return ('0' <= ch) && (ch <= '7');
            }
        }
		#endregion
        /// <summary>
        /// Holds the characters and keys shared by the lexicons. All its members are static, even
        /// though it has a public constructor.
        /// </summary>
        public sealed class RegexSymbols
        {
            public RegexSymbols()
            {
            }
            public static readonly char Backslash	= '\\';
            public static readonly char Hyphen	= '-';
            public static readonly char Pipe	= '|';
            public static readonly char Comma	= ',';
            public static readonly char Caret = '^';
            public static readonly char UpperA	= 'A';
            public static readonly char LowerA	= 'a';
            public static readonly char UpperB	= 'B';
            public static readonly char UpperD	= 'D';
            public static readonly char UpperJ	= 'J';
            public static readonly char UpperK	= 'K';
            public static readonly char UpperW	= 'W';
            public static readonly char UpperX	= 'X';
            public static readonly char UpperZ	= 'Z';
            public static readonly char UpperN	= 'N';
            public static readonly char UpperG	= 'G';
            public static readonly char LowerZ	= 'z';
            public static readonly char Digit0	= '0';
            public static readonly char Digit1	= '1';
            public static readonly char Digit9	= '9';
            public static readonly char UpperF	= 'F';
            public static readonly char LowerF	= 'f';
            public static readonly char Underscore	= '_';
            public static readonly char UpperH	= 'H';
            /// <summary>
            /// The full-width forms are computed once, when the type is initialized, by
            /// CharHelper.ToFullWidth.
            /// </summary>
            public static readonly char FullWidthUpperA	= CharHelper.ToFullWidth('A');
            public static readonly char FullWidthLowerA	= CharHelper.ToFullWidth('a');
            public static readonly char FullWidthUpperB	= CharHelper.ToFullWidth('B');
            public static readonly char FullWidthUpperD	= CharHelper.ToFullWidth('D');
            public static readonly char FullWidthUpperJ	= CharHelper.ToFullWidth('J');
            public static readonly char FullWidthUpperK	= CharHelper.ToFullWidth('K');
            public static readonly char FullWidthUpperW	= CharHelper.ToFullWidth('W');
            public static readonly char FullWidthUpperX	= CharHelper.ToFullWidth('X');
            public static readonly char FullWidthUpperZ	= CharHelper.ToFullWidth('Z');
            public static readonly char  FullWidthUpperT	= CharHelper.ToFullWidth('T');
            public static readonly char  FullWidthUpperN	= CharHelper.ToFullWidth('N');
            public static readonly char  FullWidthUpperG	= CharHelper.ToFullWidth('G');
            public static readonly char  FullWidthUpperM	= CharHelper.ToFullWidth('M');
            public static readonly char  FullWidthUpperI	= CharHelper.ToFullWidth('I');
            public static readonly char  FullWidthUpperV	= CharHelper.ToFullWidth('V');
            public static readonly char  FullWidthLowerZ	= CharHelper.ToFullWidth('z');
            public static readonly char  FullWidthDigit0	= CharHelper.ToFullWidth('0');
            public static readonly char  FullWidthDigit1	= CharHelper.ToFullWidth('1');
            public static readonly char  FullWidthDigit9	= CharHelper.ToFullWidth('9');
            public static readonly char  FullWidthUpperF	= CharHelper.ToFullWidth('F');
            public static readonly char  FullWidthLowerF = CharHelper.ToFullWidth('f');
            public static readonly char  FullWidthUnderscore	= CharHelper.ToFullWidth('_');

			/// <summary>
			/// Each key is a separate plain object. Keys therefore differ by identity, and no two
			/// of them compare equal.
			/// </summary>
			public static readonly object DefaultKey = new object();
			public static readonly object SeparatorKey = new object();
			public static readonly object RangeKey = new object();
			public static readonly object BracketKey = new object();
			public static readonly object BraceKey = new object();
			public static readonly object ParenthesisKey = new object();
			public static readonly object RepeatKey = new object();
			public static readonly object QuantifierExcludeKey = new object();
        }
    }
}
