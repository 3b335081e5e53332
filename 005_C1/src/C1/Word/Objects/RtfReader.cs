/*
 * Tokenizes an RTF byte stream one element at a time. m_ReadToken scans characters and builds a
 * node for text, a control word, a control word with a numeric parameter, a group, a destination,
 * a semicolon or a newline. It then rewinds the stream to the first unconsumed byte and pushes the
 * node, with its depth, on the base class's node stack. ReadNextContent wraps it and skips newline
 * nodes, and SetReuseCurrent lets a caller get the same token back once. Braces save and restore
 * the text color and active font on the base class's stacks, while _states keeps a culture and
 * font snapshot per depth so that closing a group can put the document's formatting back.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;

using C1.Util;
using C1.Word.Objects;

namespace C1.Word.Objects
{
    internal class RtfReader : RtfTokenReader
    {
        /// <summary>
        /// When set, the next m_ReadToken call returns the current token instead of reading. That
        /// call clears it, and so does SeekTo.
        /// </summary>
        private bool _unget;
        /// <summary>
        /// Maps a nesting depth to a two-slot array: slot 0 holds the document culture and slot 1
        /// the document font recorded for that depth.
        /// </summary>
        private Dictionary<int, object[]> _states;
        private BinaryReader _reader;
        /// <summary>
        /// Set when a group closes and by SetFontUpTo. While it is null, ActiveFont falls back to
        /// the document's current font.
        /// </summary>
        private Font _tempFont;
        private bool _boolUnicodeUsed;
        /// <summary>
        /// Backs TextColor, which a '{' pushes and the matching '}' pops along with the active
        /// font.
        /// </summary>
        private System.Drawing.Color _colorHighlight;

        public RtfReader(C1WordDocument doc, Stream stream)
            : base(doc)
        {
            // With ASCII encoding each ReadChar consumes exactly one byte, so the code can step
            // back one character by decrementing BaseStream.Position.
            _reader = new BinaryReader(stream, Encoding.ASCII);
            _states = new Dictionary<int, object[]>();

            // Records the starting culture and font at the initial depth. This is the baseline
            // that the downward searches in RestoreStateAt, GetCultureAt and GetFontAt can land
            // on.
            SaveState();
        }

        public override void Dispose()
        {
            // The reader is nulled after closing, so a second call does nothing. Closing the
            // BinaryReader also closes the stream.
            if (_reader != null)
            {
                _reader.Close();
                _reader = null;
            }
        }
		#region public properties
		/// <summary>
		/// True for a token that carries character formatting: non-empty text, one of the listed
		/// flag keywords, or one of the listed keywords with a numeric parameter. Keywords are
		/// matched exactly and case-sensitively.
		/// </summary>
		public bool IsFormatting
		{
			get
			{
				switch (TokenType)
				{
					case RtfTokenType.Text2:
						if (TokenData != "")
						{
							return true;
						}
						break;

					case RtfTokenType.Keyword:
						switch (Keyword)
						{
							case "strike":
							case "ulnone":
							case "chbrdr":
							case "ul":
							case "ulw":
							case "uld":
							case "sub":
							case "uldb":
							case "outl":
							case "super":
							case "b":
							case "i":
							case "v":
								return true;
						}
						break;

					case RtfTokenType.Value:
						switch (Keyword)
						{
							case "strike":
							case "chbrdr":
							case "fs":
							case "up":
							case "dn":
							case "cf":
							case "lang":
							case "highlight":
							case "expnd":
							case "expndtw":
							case "kerning":
							case "b":
							case "f":
							case "i":
								return true;
						}
						break;
				}
				return false;
			}
		}

		/// <summary>
		/// An empty text token and a newline token both count as breaks.
		/// </summary>
		public bool IsBreak
		{
			get
			{
				if (TokenType == RtfTokenType.Text2 && TokenData == "")
				{
					return true;
				}
				if (TokenType == RtfTokenType.Binary)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Group-start and destination tokens count as boundaries, as do breaks.
		/// </summary>
		public bool IsBoundary
		{
			get
			{
				if (TokenType == RtfTokenType.GroupStart || TokenType == RtfTokenType.GroupEnd)
				{
					return true;
				}
				return IsBreak;
			}
		}

		/// <summary>
		/// True only for a group or destination token whose closing brace has already been read.
		/// </summary>
		public bool IsClosedGroup
		{
			get
			{
				if (TokenType == RtfTokenType.GroupStart || TokenType == RtfTokenType.GroupEnd)
				{
					if (((RtfGroupToken)Content).HasEnd)
					{
						return true;
					}
				}
				return false;
			}
		}

        internal int Position
        {
            get { return (int)_reader.BaseStream.Position; }
        }

        internal bool AtEnd
        {
            get { return _reader.BaseStream.Position == _reader.BaseStream.Length; }
        }

        internal System.Drawing.Color TextColor
        {
            get { return _colorHighlight; }
            set { _colorHighlight = value; }
        }

        /// <summary>
        /// A '{' pushes this value and the matching '}' restores it, so a font set inside a group
        /// is undone at the group's end.
        /// </summary>
        internal Font ActiveFont
        {
            get
            {
                return (_tempFont == null) ? Document.CurrentFont : _tempFont;
            }
            set
            {
                _tempFont = value;
            }
        }
        #endregion

        #region private methods

		/// <summary>
		/// Jumps to a byte offset, drops any pending reuse and reads one token there, so Content
		/// reflects the token at the new position.
		/// </summary>
		internal void SeekTo(int position)
		{
			_reader.BaseStream.Position = position;
			_unget = false;
			ReadNextContent(false, false);
		}

        internal void SaveState()
        {
            RecordState(RtfPosition);
        }

        /// <summary>
        /// Creates an entry for rtfPos if needed, then overwrites that entry and every deeper one
        /// with the document's current culture and font. For example, with entries at depths 0, 2
        /// and 5, RecordState(2) updates 2 and 5 and leaves 0 alone.
        /// </summary>
        internal void RecordState(int rtfPos)
        {
            if (!_states.ContainsKey(rtfPos))
                _states.Add(rtfPos, new object[2]);

            foreach (int pos in _states.Keys)
            {
                if (pos >= rtfPos)
                {
                    var r = _states[pos];
                    r[0] = Document.CurrentCulture;
                    r[1] = Document.CurrentFont;
                }
            }
        }

        internal void RestoreState(bool isTemp = false)
        {
            RestoreStateAt(RtfPosition, isTemp);
        }

        /// <summary>
        /// Walks down from depth to the nearest recorded entry, so at least one entry must exist at
        /// or below depth. Unless isTemp is set, it applies that entry's culture and font to the
        /// document. It then records the resulting state at depth + 1 and deeper. For example, with
        /// entries at 0 and 3, RestoreStateAt(2) uses entry 0 and records at 3.
        /// </summary>
        internal void RestoreStateAt(int depth, bool isTemp = false)
        {
            while (!_states.ContainsKey(depth))
                depth--;

            if (!isTemp)
            {
                var r = _states[depth];
                Document.CurrentCulture = (System.Globalization.CultureInfo)r[0];
                Document.SetFont((Font)r[1], false);
            }

            RecordState(depth + 1);
        }

        /// <summary>
        /// Uses the same downward search as RestoreStateAt but only reads the stored culture.
        /// </summary>
        internal System.Globalization.CultureInfo GetCultureAt(int depth)
        {
            while (!_states.ContainsKey(depth))
                depth--;

            return (System.Globalization.CultureInfo)_states[depth][0];
        }

        internal Font GetFontAt(int depth)
        {
            while (!_states.ContainsKey(depth))
                depth--;

            return (Font)_states[depth][1];
        }

        /// <summary>
        /// Writes the font into the entry at rtfPos and every shallower entry, the opposite
        /// direction to RecordState. The font also becomes the active font until a closing brace
        /// replaces it.
        /// </summary>
        internal void SetFontUpTo(Font font, int rtfPos)
        {
            foreach (int pos in this._states.Keys)
            {
                if (pos <= rtfPos)
                {
                    _states[pos][1] = font;
                }
            }
            this._tempFont = font;
        }
        #endregion


        #region input methods

        /// <summary>
        /// Makes the next read return the current token again.
        /// </summary>
        public void SetReuseCurrent(bool reuse = true)
        {
            _unget = reuse;
        }

        /// <summary>
        /// Load one token and get value.
        /// </summary>
        public bool ReadNextContent(bool boolForce = false, bool boolInUseFormat = false)
        {
            RtfElement node;
            // Newline tokens are read and discarded here. A false result means the stream ended, a
            // zero byte was met, or nothing was left to form a token.
            do
            {
                node = m_ReadToken(boolForce, boolInUseFormat);
                if (node == null)
                {
                    return false;
                }
            } while (node.TokenType == RtfTokenType.Binary);
            return true;
        }

		/// <summary>
		/// Only look at the next character without moving the stream position.
		/// </summary>
		private char m_PeekChar()
		{
			// Remembers the offset and restores it after the read. Because each char is one byte,
			// this undoes exactly that read.
			long p = _reader.BaseStream.Position;
			C1WordDocument.Assert(_reader.BaseStream.Position < _reader.BaseStream.Length);

			char a = _reader.ReadChar();
			_reader.BaseStream.Position = p;
			return a;
		}

        /// <summary>
        /// Read the modified char.
        /// </summary>
        internal char ReadChar()
        {
            C1WordDocument.Assert(_reader.BaseStream.Position < _reader.BaseStream.Length);
            return _reader.ReadChar();
        }

        /// <summary>
        /// Read next <paramref name="count"/> simple chars.
        /// </summary>
        internal byte[] ReadBytes(int count)
        {
            C1WordDocument.Assert(_reader.BaseStream.Position < _reader.BaseStream.Length);
            return _reader.ReadBytes(count);
        }


		/// <summary>
		/// Read the specified number of digits.
		/// </summary>
		private bool m_ReadInteger(int count, out int result)
		{
			// With count > 0 it reads exactly count characters as a hex number, letters included.
			// For example, "e9" puts 'e' in through the non-digit branch and '9' fills the count,
			// giving 0xE9 = 233. With count 0 it reads a signed decimal and stops before the first
			// other character or a second '-'. If there are no digits, it rewinds to the start and
			// returns false.
			result = -1;
			long p = _reader.BaseStream.Position;
			StringBuilder buffer = new StringBuilder();
			while (true)
			{
				char c = ReadChar();
				if ((c != '-') && !char.IsDigit(c))
				{
					if ((count > 0) && (buffer.Length < count))
					{
						buffer.Append(c);
						if (count == buffer.Length)
							break;
						continue;
					}
					else if (buffer.Length > 0)
					{
						// Steps back over the character that ended the number so that the caller
						// reads it next.
						_reader.BaseStream.Position--;
						break;
					}
					_reader.BaseStream.Position = p;
					return false;
				}
				else if ((c == '-') && (buffer.Length > 0))
				{
					_reader.BaseStream.Position--;
					break;
				}
				buffer.Append(c);
				if ((count > 0) && (count == buffer.Length))
					break;
			}
			// Fixed-width reads are parsed in base 16, open-ended reads in base 10.
			result = Convert.ToInt32(buffer.ToString(), (count > 0) ? 16 : 10);
			return true;
		}

        /// <summary>
        /// Is this string the current stream?
        /// </summary>
        private bool m_IsKeyword(string text)
        {
            // Consumes the text only on a full match. On the first mismatch the stream goes back
            // to where it started.
            long p = _reader.BaseStream.Position;
            for (int i = 0; i < text.Length; i++)
            {
                if (ReadChar() != text[i])
                {
                    _reader.BaseStream.Position = p;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles an escape met inside a text token, after the backslash was read. It returns true
        /// once the decoded characters are in sb. On false, m_ReadToken ends the text token and
        /// rewinds to the backslash, so the escape is read again as a control word.
        /// </summary>
        private bool m_ProcessSpecialChars(StringBuilder sb)
        {
            bool dataSurrogate = false;
            bool dataLow = false;

            if (sb.Length > 0)
            {
                // The last character already in the buffer decides the \' case below: after a high
                // or low surrogate, the decoded bytes are dropped.
                dataSurrogate = char.IsHighSurrogate(sb[sb.Length - 1]);
                dataLow = char.IsLowSurrogate(sb[sb.Length - 1]);
            }

            char c = ReadChar();
			switch (c)
			{
				// An escaped backslash or brace becomes the literal character.
				case '\\':
				case '{':
				case '}':
					sb.Append(c);
					return true;
			}

			if (m_IsKeyword("tab"))
			{
				sb.Append('\t');
				return true;
			}
			else if (m_IsKeyword("emdash"))
			{
				sb.Append('\x0097');
				return true;
			}
			else if (m_IsKeyword("endash"))
			{
				sb.Append('\x0096');
				return true;
			}
			else if (m_IsKeyword("bullet"))
			{
				sb.Append('\x0095');
				return true;
			}
			else if (m_IsKeyword("lquote"))
			{
				sb.Append('\x0091');
				return true;
			}
			else if (m_IsKeyword("rquote"))
			{
				sb.Append('\x0092');
				return true;
			}
			else if (m_IsKeyword("ldblquote"))
			{
				sb.Append('\x0093');
				return true;
			}
			else if (m_IsKeyword("rdblquote"))
			{
				sb.Append('\x0094');
				return true;
			}
			else if (c == '~')
			{
				// Each space right after \~ is appended as a space, and then one non-breaking
				// space 0xA0 follows.
				while (m_IsKeyword(" "))
				{
					sb.Append(' ');
				}
				sb.Append('\xA0');
				return true;
			}
			else if (c == '\'')
			{
                // Collects the bytes of consecutive \'hh escapes so that a multi-byte character
                // decodes as one sequence. For example, \'e9\'41 gives bytes 0xE9 and 0x41. A
                // malformed hex pair returns false.
                List<byte> charCodeArray = new List<byte>();
				do
				{
					if (!m_ReadInteger(2, out int charCode))
					{
						return false;
					}
					charCodeArray.Add((byte)charCode);
				} while (m_IsKeyword("\\'"));

				if (_boolUnicodeUsed)
				{
					Encoding.Unicode.GetChars(charCodeArray.ToArray());
				}
				else
				{
					// Decodes the bytes with the current charset from the base class.
					char[] charArray = GetCurrentCharset().GetChars(charCodeArray.ToArray());
					if (!(dataSurrogate || dataLow))
						sb.Append(charArray);
				}

				return true;
			}
			else if (c == 'u')
			{
				// we found unicode, now decode it;
				// the unicode number can be negative
				StringBuilder sbNumber = new StringBuilder();

				while (_reader.BaseStream.Position < _reader.BaseStream.Length)
				{
					c = ReadChar();

					if ((c != '-') && !char.IsDigit(c))
					{
						if (sbNumber.Length > 0)
						{
							break;
						}
						else
						{
							return false;
						}
					}
					else
					{
						sbNumber.Append(c);
					}
				}

				char cUnicode = (char)Convert.ToInt32(sbNumber.ToString(), 10);

				// lose up to one delimiter

				if (c == ' ')
				{
					if (ReadChar() != '?')
					{
						--_reader.BaseStream.Position;
					}
				}
				else if (c != '?')
				{
					--_reader.BaseStream.Position;
				}

				sb.Append(cUnicode);

				return true;
			}

			return false;
		}

        /// <summary>
        /// Returns the next token's node. A control word starts at a backslash. Text runs until a
        /// backslash, a brace, a line break, or a ';' met before any text. A parameter ends at its
        /// first non-digit. When the loop stops on a character that belongs to the next token, the
        /// stream is rewound to that character before the node is pushed.
        /// </summary>
        private RtfElement m_ReadToken(bool boolForce = false, bool boolInUseFormat = false)
        {
            // A pending reuse returns Content without reading or pushing anything.
            if (_unget)
            {
                _unget = false;
                return Content;
            }

            long p = 0;

            RtfElement node = null;

            char chPrev;
            char chCurr = '\0';

            bool ctrl = false;

            StringBuilder sbWork = new StringBuilder();
            StringBuilder sbText = new StringBuilder();
            StringBuilder sbIntegerParameter = new StringBuilder();

            bool spaceFlagIsSet = false;
            bool space = false;
            RtfTokenType type = RtfTokenType.None;

            _boolUnicodeUsed = false;

            while (_reader.BaseStream.Position < _reader.BaseStream.Length)
            {
                // p is the offset before the current character. After the loop the stream returns
                // to p, unless a branch moved p past the characters it consumed.
                p = _reader.BaseStream.Position;
                chPrev = chCurr;
                chCurr = ReadChar();

                // A zero byte ends reading as if the stream were exhausted.
                if (chCurr == 0)
                {
                    return null;
                }

                // checks whether the current char is an end of the line

                if (chCurr == '\n' || chCurr == '\r')
                {
                    spaceFlagIsSet = false;
                    // Line breaks inside text are dropped, and a line break ends any other token
                    // already in progress.
                    if (type == RtfTokenType.Text2)
                    {
                        continue;
                    }
                    else if (type == RtfTokenType.None)
                    {
                        // At the start of a token, a line-break character plus a directly
                        // following LF becomes one newline token, so CR LF is consumed as a unit.
                        type = RtfTokenType.Binary;
                        if (_reader.BaseStream.Position < _reader.BaseStream.Length && ReadChar() == '\n')
                        {
                            p++;
                        }

                        p++;
                        break;
                    }
                    else
                    {
                        break;
                    }
                }

                // Other control characters are not expected at this point.
                C1WordDocument.Assert(chCurr >= 32);

				// checks whether the current char is a '\' or '{' or '}'

				if (chCurr == '\\')
				{
					// Inside text, the escape is first tried as a special character. Otherwise a
					// backslash ends a token in progress or starts a control word.
					if (type != RtfTokenType.Text2 || !m_ProcessSpecialChars(sbText))
					{
						spaceFlagIsSet = false;
						if (type != RtfTokenType.None || ctrl)
						{
							break;
						}
						ctrl = true;
					}
				}
				else if (chCurr == '{')
				{
					spaceFlagIsSet = false;
					// Pushes the current color and font once per level until the stack is deeper
					// than the reader's depth, so that the matching '}' can pop them.
					while (RtfPosition >= _stack.Count)
					{
						_spacebufStack.Push(TextColor);
						_stack.Push(ActiveFont);
					}

                    if (type != RtfTokenType.None)
                    {
                        break;
                    }

                    type = RtfTokenType.GroupStart;

                    // Looks past '{' for "\*". If found, the token is a destination and p skips
                    // all three characters; otherwise p skips only the brace. For example,
                    // "{\*\bkmkstart" leaves the stream at the second backslash.
                    char c = ReadChar();
                    // A backslash followed by '*' marks the group start as a destination.
                    if (c == '\\' && _reader.BaseStream.Position < _reader.BaseStream.Length && m_PeekChar() == '*')
                    {
                        type = RtfTokenType.GroupEnd;
                        p += 2;
                    }

                    p++;
                    break;
                }
                else
                {
                    if (chCurr == '}')
                    {
                        spaceFlagIsSet = false;

                        // Pops the saved color and font for every level this brace leaves.
                        while (_stack.Count > 0 && RtfPosition <= _stack.Count)
                        {
                            TextColor = _spacebufStack.Pop();
                            ActiveFont = _stack.Pop();
                        }

                        if (type != RtfTokenType.None)
                        {
                            break;
                        }

                        C1WordDocument.Assert(Content != null);

                        // The brace closes the innermost group. A plain token on top is popped
                        // first. If the group under it was already closed, that group is popped
                        // too and its parent becomes the group to close.
                        node = _nodeStack.Peek();

                        if (!(node is RtfGroupToken))
                        {
                            node = _nodeStack.Pop();
                            if (_nodeStack.Count > 0)
                            {
                                node = _nodeStack.Peek();
                            }
                        }

                        RtfGroupToken group = node as RtfGroupToken;

                        if (group != null)
                        {
                            if (group.HasEnd)
                            {
                                _nodeStack.Pop();
                                if (_nodeStack.Count > 0)
                                {
                                    node = _nodeStack.Peek();
                                }
                            }

                            // The group is marked closed and returned without being pushed again.
                            // It stays on the stack, and the next read pops it and restores the
                            // state recorded for its depth.
                            RtfGroupToken group1 = node as RtfGroupToken;
                            if (group1 != null)
                            {
                                group1.HasEnd = true;
                            }
                            return node;
                        }

                        // Getting here means no group was open, which is expected only at depth 0.
                        C1WordDocument.Assert(RtfPosition == 0);
                    }

                    if (chCurr == ' ') // The end of RTF word
                    {
                        // A space right after a keyword that produced text is that keyword's
                        // delimiter and is skipped.
                        if (spaceFlagIsSet)
                        {
                            spaceFlagIsSet = false;
                        }
                        else if (type == RtfTokenType.Text2)
                        {
                            // Two spaces in a row switch on the static section space-pattern flag.
                            if (chPrev == chCurr)
                            {
                                RtfSectionPattern.UseSpacePattern = true;
                            }
                            sbText.Append(chCurr);
                        }
                        else
                        {
                            if (type != RtfTokenType.None)
                            {
                                break;
                            }
                            // A space with no token yet starts text but is itself dropped. With
                            // boolInUseFormat it is kept as a leading space before the next
                            // character.
                            type = RtfTokenType.Text2;
                            space = boolInUseFormat;
                            boolInUseFormat = false;
                        }
                    }
                    else if (chCurr == ';' && sbText.Length == 0)
                    {
                        if (type != RtfTokenType.None)
                        {
                            break;
                        }
                        // A ';' with no text yet becomes a semicolon token and is consumed.
                        type = RtfTokenType.Symbol2;
                        p++;
                        break;
                    }
                    else if (chCurr == '~' && ctrl && chPrev == '\\')
                    {
                        // \~ outside text becomes a text token holding a non-breaking space.
                        type = RtfTokenType.Text2;

                        sbText.Append('\xA0');
                    }
                    else if (chCurr == '\'' && ctrl && chPrev == '\\')
                    {
                        // \' outside text turns the token into text and rewinds over both
                        // characters, so the backslash is read again through
                        // m_ProcessSpecialChars.
                        type = RtfTokenType.Text2;

                        _reader.BaseStream.Position -= 2;
                    }
                    else if (chCurr == '?' && sbWork.Length == 1 && sbWork[0] == 'u' && sbIntegerParameter.Length > 0)
                    {
                        int codepoint = Convert.ToInt32(sbIntegerParameter.ToString());

                        type = RtfTokenType.Text2;

                        sbIntegerParameter.Remove(0, sbIntegerParameter.Length);
                        sbWork.Remove(0, sbWork.Length);
                        sbText.Append((char)codepoint);
                    }
                    else if (char.IsDigit(chCurr) && sbWork.Length > 0 && type != RtfTokenType.Text2)
                    {
                        if (type == RtfTokenType.UnicodeCount)
                        {
                            if (chCurr == '2')
                            {
                                type = RtfTokenType.Text2;
                                _boolUnicodeUsed = true;
                                continue;
                            }
                            type = RtfTokenType.Value;
                        }
                        else if (type == RtfTokenType.Keyword)
                        {
                            type = RtfTokenType.Value;
                        }

                        if (sbWork[sbWork.Length - 1] == '-')
                        {
                            sbWork.Remove(sbWork.Length - 1, 1);
                            sbIntegerParameter.Append('-');
                        }
                        sbIntegerParameter.Append(chCurr);
                    }
                    else
                    {
                        // Any non-digit after parameter digits ends the token.
                        if (sbIntegerParameter.Length != 0)
                        {
                            break;
                        }

                        if (type == RtfTokenType.None)
                        {
                            if (ctrl)
                            {
                                type = RtfTokenType.Keyword;
                            }
                            else
                            {
                                type = RtfTokenType.Text2;
                            }
                        }

                        if (type == RtfTokenType.Keyword)
                        {
                            sbWork.Append(chCurr);

                            // The keyword is complete when the next character is not a letter. The
                            // tab, dash, bullet and quote words become their characters in text
                            // and set spaceFlagIsSet so their delimiter space is swallowed. uc
                            // waits for its digit.
                            if (!char.IsLetter(m_PeekChar()))
                            {
                                switch (sbWork.ToString())
                                {
                                    case "uc":
                                        type = RtfTokenType.UnicodeCount;
                                        break;

                                    case "tab":
                                        sbText.Append('\t');
                                        break;

                                    case "emdash":
                                        sbText.Append('\x0097');
                                        break;

                                    case "endash":
                                        sbText.Append('\x0096');
                                        break;

                                    case "bullet":
                                        sbText.Append('\x0095');
                                        break;

                                    case "lquote":
                                        sbText.Append('\x0091');
                                        break;

                                    case "rquote":
                                        sbText.Append('\x0092');
                                        break;

                                    case "ldblquote":
                                        sbText.Append('\x0093');
                                        break;

                                    case "rdblquote":
                                        sbText.Append('\x0094');
                                        break;
                                }

                                if (sbText.Length > 0)
                                {
                                    type = RtfTokenType.Text2;
                                    spaceFlagIsSet = true;
                                }
                            }
                        }
                        else
                        {
                            if (space)
                            {
                                sbText.Append(' ');
                                space = false;
                            }
                            sbText.Append(chCurr);
                        }
                    }
                }
			}

            // Before the new node is pushed, a plain token or a closed group on top is popped. A
            // closed group also restores the culture and font recorded for the current depth; with
            // boolForce the document keeps its formatting, and that formatting is recorded
            // instead.
            if (_nodeStack.Count > 0)
            {
                node = _nodeStack.Peek();

                RtfGroupToken group1 = node as RtfGroupToken;
                if (group1 != null && group1.HasEnd)
                {
                    _nodeStack.Pop();
                    RestoreState(boolForce);
                }
                else if (!(node is RtfGroupToken))
                {
                    _nodeStack.Pop();
                }
            }

            // GroupStart gives a group token and GroupEnd a destination. Both hold p, the offset
            // just past their opening characters.
            switch (type)
            {
                case RtfTokenType.Binary:
                    {
                        node = new RtfNewLine();
                        break;
                    }

                case RtfTokenType.Symbol2:
                    {
                        node = new RtfSemicolon();
                        break;
                    }

                // MUST be a new group

                case RtfTokenType.GroupStart:
                    {
                        node = new RtfGroupToken(p);
                        break;
                    }

                // MUST be a keyword group

                case RtfTokenType.GroupEnd:
                    {
                        node = new RtfDestination(p);
                        break;
                    }

                // MUST be a control symbol

                case RtfTokenType.Keyword:
                    {
                        node = new RtfControlToken(sbWork.ToString());
                        break;
                    }

                // MUST be a control word

                case RtfTokenType.Value:
                    {
                        // An overflowing parameter makes Convert.ToInt32 throw.
                        node = new RtfPropertyToken(sbWork.ToString(), System.Convert.ToInt32(sbIntegerParameter.ToString(), 10));
                        break;
                    }

                case RtfTokenType.Text2:
                    {
                        node = new RtfText(sbText.ToString());
                        break;
                    }

                default:
                    {
                        // Type None means nothing was read before the stream ended.
                        return null;
                    }
            }

            // if we've accidentally stepped over the boundary
            // we move back a bit.
            if (_reader.BaseStream.Position < _reader.BaseStream.Length)
            {
                // Rewinds to the first unconsumed character, unless the stream is exhausted.
                _reader.BaseStream.Position = p;
            }

            // The node's depth is the stack size before it is pushed.
            node.RtfPosition = _nodeStack.Count;
            _nodeStack.Push(node);

            return node;
        }
        #endregion
    }
}
