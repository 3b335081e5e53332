/*
 * Serializes RTF elements to a stream as ASCII bytes. Each Write method builds a token and passes
 * it to WriteElement, which keeps the base class's node stack in step with the output. Plain
 * tokens replace one another on top, while group and destination openers stay until EndGroup finds
 * the innermost open one and writes its '}'. Text goes through m_WritePolishText, which turns
 * braces, backslashes, control characters, a few typographic characters and non-ASCII characters
 * into RTF escapes.
 */
using System;
using System.IO;
using System.Text;
using C1.Util;

namespace C1.Word.Objects
{
    internal class RtfWriter : RtfTokenReader
    {
        private BinaryWriter _binaryWriter;
        /// <summary>
        /// When false, Dispose leaves the stream open for the caller.
        /// </summary>
        private bool _closeStream;

        public RtfWriter(C1WordDocument doc, Stream stream) : this(doc, stream, true)
        {

        }

        public RtfWriter(C1WordDocument doc, Stream stream, bool closeStream)
            : base(doc)
        {
            _binaryWriter = new BinaryWriter(stream, Encoding.ASCII);
            _closeStream = closeStream;
        }


        #region public methods
        public override void Dispose()
        {
            if (_binaryWriter != null)
            {
                if (_closeStream)
                    _binaryWriter.Close();

                _binaryWriter = null;
            }
        }

        public void BeginGroup()
        {
            // The group token records the stream offset where it starts.
            WriteElement(new RtfGroupToken(_binaryWriter.BaseStream.Position), true, false);
        }

        public void BeginDestination()
        {
            WriteElement(new RtfDestination(_binaryWriter.BaseStream.Position), true, false);
        }

        public void EndGroup()
        {
            // ToArray lists the top of the stack first, so the first open group found is the
            // innermost one. WriteElement then writes its closing brace.
            object[] os = _nodeStack.ToArray();
			for (int i = 0; i < os.Length; ++i)
            {
				RtfElement node = (RtfElement)os[i];
                if (node is RtfGroupToken)
                {
                    RtfGroupToken group = (RtfGroupToken)node;
                    if (group.HasEnd == false)
                    {
                        WriteElement(group, true, false);
                        break;
                    }
                }
            }
        }
        public void WriteNewLine()
        {
            WriteElement(new RtfNewLine(), true, false);
        }

        public void WriteSemicolon()
        {
            WriteElement(new RtfSemicolon(), true, false);
        }

        public void WriteKeyword(string control)
        {
            WriteElement(new RtfControlToken(control), true, false);
        }

        public void WriteControlWord(string control, byte param)
        {
            WriteElement(new RtfPropertyToken(control, param), true, false);
        }

        public void WriteControlWord(string control, short param)
        {
            WriteElement(new RtfPropertyToken(control, param), true, false);
        }

        public void WriteControlWord(string control, int param)
        {
            WriteElement(new RtfPropertyToken(control, param), true, false);
        }

        public void WriteControlWord(string control, float param)
        {
            // Scales by 20 and rounds to the nearest integer, with ties to even. For example,
            // 10.75 gives 215.
            int i = (int)Math.Round(20f * param);
            WriteElement(new RtfPropertyToken(control, i), true, false);
        }

        public void WriteControlWord(string control, double param)
        {
            int i = (int)Math.Round(20d * param);
            WriteElement(new RtfPropertyToken(control, i), true, false);
        }

        public void WriteText()
        {
            WriteText("", true, false);
        }

        public void WriteText(string text, bool useEol = true, bool unicode = false)
        {
            WriteElement(new RtfText(text), useEol, unicode);
        }

        public void WriteBinaryData(byte[] buffer)
        {
            // The empty text element makes WriteElement emit the separating space after a
            // preceding control word, before the raw bytes.
            WriteText("", true, false);
            _binaryWriter.Write(buffer, 0, buffer.Length);
        }

        public void WriteElement(RtfElement node, bool useEol = true, bool unicode = false)
        {
            RtfElement old = null;
            // A plain token or a closed group on top is replaced by the new element. Open groups
            // stay so that EndGroup can find them.
            if (_nodeStack.Count > 0)
            {
                old = (RtfElement)_nodeStack.Peek();
                if (!(old is RtfGroupToken) || (((RtfGroupToken)old).HasEnd))
                    _nodeStack.Pop();

                // Passing the open group that is now on top closes it: it is marked closed and a
                // single '}' (byte 125) is written, without pushing.
                if (_nodeStack.Count > 0 && node is RtfGroupToken && node.Equals(_nodeStack.Peek()))
                {
                    ((RtfGroupToken)node).HasEnd = true;
                    _binaryWriter.Write((byte)125);
                    return;
                }
            }

            // A fresh element (depth -1) takes the current stack depth. An element that already
            // holds that depth is rejected.
            if (node.RtfPosition == -1)
            {
                node.RtfPosition = _nodeStack.Count;
            }
            else if (node.RtfPosition == _nodeStack.Count)
                throw new ArgumentException("Incorrect depth of the RTF Element.");

            _nodeStack.Push(node);

            StringBuilder sbControl = new StringBuilder();
            RtfTokenType type = node.TokenType;
            switch (type)
            {
                case RtfTokenType.Binary:
                    {
                        sbControl.Append(Environment.NewLine);
                        break;
                    }

                case RtfTokenType.Symbol2:
                    {
                        sbControl.Append(';');
                        break;
                    }

                // new group
                case RtfTokenType.GroupStart:
                    {
                        sbControl.Append('{');
                        break;
                    }

                // keyword group
                case RtfTokenType.GroupEnd:
                    {
                        sbControl.Append("{\\*");
                        break;
                    }

                // control symbol
                case RtfTokenType.Keyword:
                    {
                        sbControl.Append('\\').Append(((RtfControlToken)node).Keyword);
                        break;
                    }

                // control word
                case RtfTokenType.Value:
                    {
                        sbControl.Append('\\').Append(((RtfControlToken)node).Keyword);
                        sbControl.Append(((RtfPropertyToken)node).Parameter.ToString());
                        break;
                    }

				case RtfTokenType.Text2:
					{
                        // Text gets a leading space unless it follows a group opener or other
                        // text, so a control word's delimiter is not taken from the text. For
                        // example, \b followed by "Hi" writes "\b Hi".
                        if (!(old is RtfGroupToken) && !(old is RtfText))
						{
							_binaryWriter.Write((byte)32);
						}

						m_WritePolishText(((RtfText)node).TokenData, useEol, unicode);
                        return;
                    }

                // non existing
                default:
                    throw new ArgumentException("Unknown RTF element.");
            }

            for (int i = 0; i < sbControl.Length; ++i)
            {
                char ch = sbControl[i];
                // Control output must be plain ASCII, so a keyword with a character above 127
                // throws.
                if (ch > 127)
                    throw new ArgumentException(string.Format("Bad RTF element: {0}.", sbControl.ToString()));

                _binaryWriter.Write(ch);
            }
        }

        #endregion

        #region private methods
		/// <summary>
		/// Writes the text one character at a time. Braces and backslash get a prefix first, then
		/// the first matching rule below writes the character.
		/// </summary>
		private void m_WritePolishText(string text, bool useEol, bool unicode = false)
		{
			foreach (char c in text.ToCharArray())
			{
				if (c == '\\' || c == '{' || c == '}')
				{
					_binaryWriter.Write('\\');
				}

				// useEol turns a tab into \tab and a line feed into \line. Without it they fall to
				// the hex rule, so a tab becomes \'09.
				if (useEol && c == '\t')
				{
					_binaryWriter.Write('\\');
					_binaryWriter.Write("tab".ToCharArray());
					_binaryWriter.Write(' ');
				}
				else if (useEol && c == '\n')
				{
					_binaryWriter.Write('\\');
					_binaryWriter.Write("line ".ToCharArray());
				}
				else if (c < 32) // newline characters, control characters
				{
					// For example, a carriage return (13) becomes \'0d.
					_binaryWriter.Write('\\');
					_binaryWriter.Write('\'');

					// The code is written in hex with two digits, after "\'", which RTF reads
					// as hex.
					_binaryWriter.Write(((int)c).ToString("x2").ToCharArray());
				}
                else if (c == 151)
                {
                    // Codes 151 down to 145 map back to the keywords RtfReader turns into them,
                    // each followed by a delimiter space.
                    _binaryWriter.Write('\\');
                    _binaryWriter.Write("emdash".ToCharArray());
                    _binaryWriter.Write(' ');
                }
                else if (c == 150)
                {
                    _binaryWriter.Write('\\');
                    _binaryWriter.Write("endash".ToCharArray());
                    _binaryWriter.Write(' ');
                }
                else if (c == 149)
                {
                    _binaryWriter.Write('\\');
                    _binaryWriter.Write("bullet".ToCharArray());
                    _binaryWriter.Write(' ');
                }
                else if (c == 145)
                {
                    _binaryWriter.Write('\\');
                    _binaryWriter.Write("lquote".ToCharArray());
                    _binaryWriter.Write(' ');
                }
                else if (c == 146)
                {
                    _binaryWriter.Write('\\');
                    _binaryWriter.Write("rquote".ToCharArray());
                    _binaryWriter.Write(' ');
                }
                else if (c == 147)
                {
                    _binaryWriter.Write('\\');
                    _binaryWriter.Write("ldblquote".ToCharArray());
                    _binaryWriter.Write(' ');
                }
                else if (c == 148)
                {
                    _binaryWriter.Write('\\');
                    _binaryWriter.Write("rdblquote".ToCharArray());
                    _binaryWriter.Write(' ');
                }
                // write out non-ASCII characters
                else if (unicode || c > 127)
                {
					// The unicode flag forces this branch even for ASCII. Characters up to 255 go
					// out as \'hh bytes.
					if (c <= 255)
                    {
						var codePage = GetCurrentCharsetIndex();
                        // Index 0 or 1 writes the character code itself as one byte. Higher
                        // indexes encode the character through the base class's encoding for that
                        // index and write each resulting byte.
                        if (codePage <= 1)
                        {
                            _binaryWriter.Write('\\');
                            _binaryWriter.Write('\'');
                            _binaryWriter.Write(((byte)c).ToString("x2").ToCharArray());
                            continue;
						}

						byte[] byteArr = GetEncoding(codePage).GetBytes(new char[] { c });
                        for (int i = 0; i < byteArr.Length; ++i)
                        {
                            _binaryWriter.Write('\\');
                            _binaryWriter.Write('\'');
                            _binaryWriter.Write(byteArr[i].ToString("x2").ToCharArray());
                        }
                    }
                    else if (unicode && c > 61440 && (int)c - 61440 < 240)
                    {
                        // write down symbol encoded char
                        _binaryWriter.Write('\\');
                        _binaryWriter.Write('\'');
                        // With the unicode flag, codes 61441 to 61679 are written as their offset
                        // from 61440, so 0xF0B7 becomes \'b7.
                        _binaryWriter.Write(((byte)(c - 61440)).ToString("x2").ToCharArray());
                        continue;
                    }
                    else
                    {
                        // signed 16-bit decimal code followed by a placeholder
                        _binaryWriter.Write('\\');
                        _binaryWriter.Write('u');
                        _binaryWriter.Write(((short)c).ToString().ToCharArray());
                        _binaryWriter.Write(' ');
                        _binaryWriter.Write('?');
                    }
                }
                else
                {
                    // Printable ASCII below 128 is written unchanged.
                    _binaryWriter.Write(c);
                }
            }
        }
        #endregion
    }
}
