/*
 * Models one level of a list template and converts it between the RTF listlevel group and object
 * properties. ReadRtf walks the group's tokens and stores the numbering style, start value,
 * alignment, follow character and spacing. Character formatting goes to a one-run private
 * paragraph, and paragraph indents go to that same paragraph. ReadListLevelText reads the
 * leveltext and levelnumbers subgroups. LevelText is kept in a percent form, where %n marks the
 * number of level n, and ConvertToXml and ConvertToText2 translate between that form and RTF's
 * placeholder characters. WriteRtf writes the same keywords back from the stored state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using C1.Util;
using System.Xml;

namespace C1.Word.Objects
{
    /// <summary>
    /// Specifies the list level character following the number of a list.
    /// </summary>
    public enum RtfListLevelChar
    {
        /// <summary>
        /// Inserts a tab between the list number and the paragraph.
        /// </summary>
        Tab = 0,
        /// <summary>
        /// Inserts a space between the list number and the paragraph.
        /// </summary>
        Space = 1,
        /// <summary>
        /// No character separates the list number and the paragraph.
        /// </summary>
        Nothing = 2
    }
    /// <summary>
    /// Represents a level in a list template.
    /// </summary>
    public class RtfListLevel : RtfObject
    {
        private bool _isList;

        /// <summary>
        /// Template text in percent form, for example "%1.%2.", where %n stands for the number of
        /// level n. Null is read back as an empty string through LevelText.
        /// </summary>
        private string _levelText;
        /// <summary>
        /// Holds one char per entry, and each char's code is one int of LevelNumbers. The field is
        /// null when nothing is stored, and WriteRtf then writes a single char with code 1 instead.
        /// </summary>
        private string _levelNumbers;
        /// <summary>
        /// Private paragraph holding one RtfString. The run carries the number's character
        /// formatting and the paragraph carries the fi, li and lin indents.
        /// </summary>
        private RtfParagraph _paragraph;
        private int _level;
        private int _startAt;
        /// <summary>
        /// Both spacing values are in points, because ReadRtf divides the RTF twips values by 20.
        /// </summary>
        private float _levelIndent;
        private float _levelSpace;
        private RtfListType _listType;
        private RtfListLevelChar _levelChar;
        private RtfHorizontalAlignment _alignment;

        internal RtfListLevel(RtfListTemplate owner)
            : base(owner)
        {
            Init();
        }

        /// <summary>
        /// Builds the one-run paragraph that ShapeKey reads as Content[0] and sets ListType back to
        /// ArabicNumeral. Init itself leaves every other field untouched.
        /// </summary>
        private void Init()
        {
            _paragraph = new RtfParagraph(this);
            // ShapeKey depends on this run being the first content item.
            _paragraph.Add(new RtfString(_paragraph));
            ListType = RtfListType.ArabicNumeral;
        }

        /// <summary>
        /// Gets the nesting level of this list level.
        /// </summary>
        public int Level
        {
            get
            {
                return _level;
            }

            internal set
            {
                _level = value;
            }
        }
        /// <summary>
        /// Gets or sets the value of the first number in the list at this list level stored in the document.
        /// The value of the first list number possibly represents the starting point of the list and not the 
        /// starting point of the document. 
        /// </summary>
        public int StartAt
        {
            get
            {
                return _startAt;
            }

            set
            {
                _startAt = value;
            }
        }
        /// <summary>
        /// Gets or sets the distance between the left edge of the list number and the left edge of the 
        /// paragraph text, in points. 
        /// </summary>
        public float LevelIndent
        {
            get
            {
                return _levelIndent;
            }

            set
            {
                _levelIndent = value;
            }
        }
        /// <summary>
        /// Gets or sets the distance between the list number and the paragraph text, in points. 
        /// The amount of space actually placed between the list number and the paragraph text is the sum of 
        /// the LevelSpace property value and the value of the LevelChar property. 
        /// </summary>
        public float LevelSpace
        {
            get
            {
                return _levelSpace;
            }

            set
            {
                _levelSpace = value;
            }
        }
        /// <summary>
        /// Gets or sets a string within which the list number is inserted.
        /// </summary>
        public string LevelText
        {
            get
            {
                if (_levelText == null)
                    return string.Empty;
                return _levelText;
            }
            set
            {
                _levelText = value;
            }
        }
        /// <summary>
        /// Gets or sets an array of numbers corresponding to the levels shown in the LevelText property.
        /// </summary>
        public int[] LevelNumbers
        {
            get
            {
                // Each char of the stored string becomes one int, so a string of chars with codes
                // 1 and 3 yields {1, 3}. Null storage gives an empty array, never null.
                var s = _levelNumbers ?? string.Empty;
                var result = new int[s.Length];
                for (int i = 0; i < s.Length; i++)
                {
                    result[i] = s[i];
                }
                return result;
            }
            set
            {
                // A null array and an empty array both leave the field null. Otherwise each int is
                // cast to one char.
                _levelNumbers = null;
                if (value != null)
                {
                    var sb = new StringBuilder();
                    for (int i = 0; i < value.Length; i++)
                    {
                        sb.Append((char) value[i]);
                    }
                    if (sb.Length > 0)
                    {
                        _levelNumbers = sb.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the numbering style of the list.
        /// </summary>
        public RtfListType ListType
        {
            get
            {
                return _listType;
            }

            set
            {
                _listType = value;
            }
        }
        /// <summary>
        /// Gets or sets this list character type.
        /// </summary>
        public RtfListLevelChar LevelChar
        {
            get
            {
                return _levelChar;
            }

            set
            {
                _levelChar = value;
            }
        }
        /// <summary>
        /// Gets or sets the alignment of the text in a paragraph.
        /// </summary>
        public RtfHorizontalAlignment Alignment
        {
            get
            {
                return _alignment;
            }

            set
            {
                _alignment = value;
            }
        }
        /// <summary>
        /// Hides the base member and returns the private paragraph. WriteRtf reads the first-line
        /// indent from it.
        /// </summary>
        internal new RtfParagraph OwnerDocument
        {
            get
            {
                return _paragraph;
            }
        }
        /// <summary>
        /// The formatting run created in Init. ReadRtf applies the font, size, bold, italic,
        /// strike, colour, highlight, expansion and language words to it, and RtfListText.GetPrefix
        /// clones it to build the visible number.
        /// </summary>
        internal new RtfString ShapeKey
        {
            get { return _paragraph.Content[0] as RtfString; }

        }

        /// <summary>
        /// Collects the text of the subgroup just opened (leveltext or levelnumbers). It stops when
        /// a closed group token takes Depth below the depth at entry, and it returns what it has
        /// collected if the reader runs out first.
        /// </summary>
        String ReadListLevelText(RtfReader reader)
        {
            var base64EncodedData = false;
            var startDepth = reader.Depth;
            var sb = new StringBuilder();
            while (reader.ReadNextContent(false, false))
            {
                switch (reader.Kind)
                {
                    case RtfTokenType.Keyword:
                        RtfDocumentSection.SkipToken(reader);
                        break;
                    case RtfTokenType.Value:
                        var wordEntry = (RtfPropertyToken)reader.CurrentContent;
                        switch (reader.Name)
                        {
                            // leveltemplateid is ignored on read; WriteRtf writes it again from
                            // the owner template.
                            case "leveltemplateid":
                                break;
                            case "uc":
                                base64EncodedData = true;
                                break;
                            case "u":
                                base64EncodedData = true;
                                {
                                    var unicode = wordEntry.Value;
                                    if (unicode < 0)
                                    {
                                        unicode = 65536 + unicode;
                                    }
                                    if (unicode > 255)
                                    {
                                        sb.Append((char)unicode);
                                    }
                                }
                                break;
                            default:
                                RtfDocumentSection.SkipToken(reader);
                                break;
                        }
                        break;
                    case RtfTokenType.GroupStart:
                    case RtfTokenType.GroupEnd:
                        var bgroup = (RtfGroupToken)reader.CurrentContent;
                        // When the group closes, the trailing ';' is trimmed off, so the chars of
                        // "char 2, '.', ';'" come back as "char 2, '.'". The same trim applies at
                        // the final return.
                        if (startDepth > reader.Depth && bgroup.IsClosed)
                            return sb.ToString().TrimEnd(new []{';'});
                        C1WordDocument.Assert(startDepth <= reader.Depth);
                        break;
                    case RtfTokenType.Text2:
                        if (!base64EncodedData || reader.TextValue != "?" )
                        {
                            sb.Append(reader.TextValue);
                        }
                        base64EncodedData = false;
                        break;
                    case RtfTokenType.Binary:
                        break;
                    case RtfTokenType.Symbol2:
                        break;
                    default:
                        RtfDocumentSection.SkipToken(reader);
                        break;

                }
            }
            return sb.ToString().TrimEnd(new []{';'});
        }

        /// <summary>
        /// Reads the listlevel group until it closes. In the inner switches, continue goes straight
        /// to the next token, while break falls through to the outer break. Both keep the loop
        /// going; the difference is that the default cases call SkipToken first.
        /// </summary>
        internal override void ReadRtf(RtfReader reader)
        {
            int startFirstEntry = reader.Depth;

            while (reader.ReadNextContent(false, false))
            {
                switch (reader.Kind)
                {
                    case RtfTokenType.Keyword:
                        switch (reader.Name)
                        {
                            case "lvltentative":
                                continue;
                            case "levelpicturenosize":
                                continue;
                            case "jclisttab":
                                continue;
                            // If levelnumbers comes after leveltext, its value replaces the single
                            // code-1 char set there. An empty result keeps the earlier value.
                            case "levelnumbers":
                                string s = ReadListLevelText(reader);
                                if (s.Length > 0)
                                    _levelNumbers = s;
                               
                                continue;

                            // RTF leveltext starts with a char holding the count of chars after
                            // it, and only text whose first char matches its remaining length is
                            // taken. For chars 2, 0, '.', the count 2 matches and the rest becomes
                            // "%1.". levelNumbers is then set to one code-1 char.
                            case "leveltext":
                                string levText = ReadListLevelText(reader);
                                if (levText.Length > 0 
                                    && levText.Length - 1 == levText[0])
                                {
                                    _levelText = ConvertToXml(levText.Substring(1));
                                    _levelNumbers = string.Format("{0}", (char)1);
                                }
                                continue;
                            default:
                                RtfDocumentSection.SkipToken(reader);
                                break;
                        }
                        break;
                    case RtfTokenType.Value:
                        var wordValue = (RtfPropertyToken)reader.CurrentContent;
                        switch (reader.Name)
                        {
                            case "levelpicture":
                                continue;
                            case "levelprev":
                                continue;
                            case "levelprevspace":
                                continue;
                            case "levelnorestart":
                                continue;
                            case "levellegal":
                                continue;
                            case "levelstartat":
                                StartAt = wordValue.Value;
                                continue;
                            case "levelnfc":
                            case "levelnfcn":
                                // The numeric value is cast directly to RtfListType with no
                                // mapping, and WriteRtf writes the same int back.
                                ListType = (RtfListType)wordValue.Value;
                                continue;
                            case "leveljcn":
                            case "leveljc":
                                Alignment = (RtfHorizontalAlignment)wordValue.Value;
                                continue;
                            case "levelold":
                                _isList = (wordValue.Value == 1);
                                continue;
                            case "levelindent":
                                // Twips to points: levelindent 720 becomes 36 and levelspace 360
                                // becomes 18.
                                LevelIndent = wordValue.Value / 20f;
                                continue;
                            case "levelspace":
                                LevelSpace = wordValue.Value / 20f;
                                continue;
                            case "levelfollow":
                                LevelChar = (RtfListLevelChar)wordValue.Value;
                                continue;
                            // Font-related words: if the run accepts the word, ApplyFont is then
                            // called with the run's current font.
                            case "fs":
                            case "strike":
                            case "b":
                            case "f":
                            case "i":
                                if (ShapeKey.TryApplyControlWord(reader))
                                {
                                    ShapeKey.ApplyFont(reader, ShapeKey.Font);

                                }
                                continue;
                            // These words only go to the run, and no ApplyFont step follows.
                            case "highlight":
                            case "expndtw":
                            case "cf":
                            case "lang":
                                ShapeKey.TryApplyControlWord(reader);
                                continue;
                            // Indent words go to the private paragraph, from which WriteRtf later
                            // writes fi, li and lin.
                            case "fi":
                            case "li":
                            case "lin":
                                _paragraph.ApplyControlWord(reader);
                                continue;
                            default:
                                RtfDocumentSection.SkipToken(reader);
                                break;
                        }
                        break;

                    case RtfTokenType.GroupStart:
                    case RtfTokenType.GroupEnd:
                        var bgroup = (RtfGroupToken) reader.CurrentContent;
                        // Depth at entry marks the listlevel group. The loop ends on the
                        // closed-group token that takes Depth below it, and the Assert checks that
                        // Depth never otherwise falls below it.
                        if (startFirstEntry > reader.Depth && bgroup.IsClosed)
                        {
                            return;
                        }
                        C1WordDocument.Assert(startFirstEntry <= reader.Depth);
                        break;

                    case RtfTokenType.Binary:
                    // Plain text and binary data directly inside listlevel are ignored. Text is
                    // only taken from the leveltext and levelnumbers subgroups.
                    case RtfTokenType.Text2:
                        break;
                    default:
                        RtfDocumentSection.SkipToken(reader);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the whole listlevel group in this order: numbering, alignment, follow char, start
        /// and spacing, then the leveltext and levelnumbers subgroups, the run's formatting, and
        /// the indents. Style and alignment are each written under both their plain keyword and
        /// their 'n' keyword.
        /// </summary>
        internal override void WriteRtf(RtfWriter writer)
        {
            writer.BeginGroup();
            writer.WriteKeyword("listlevel");
            writer.WriteControlWord("levelnfc", (int)ListType);
            writer.WriteControlWord("levelnfcn", (int)ListType);
            writer.WriteControlWord("leveljc", (int)Alignment);
            writer.WriteControlWord("leveljcn", (int)Alignment);
            writer.WriteControlWord("levelfollow", (int)LevelChar);
            writer.WriteControlWord("levelstartat", StartAt);
            writer.WriteControlWord("levelspace",(float) LevelSpace);
            writer.WriteControlWord("levelindent", (float)LevelIndent);

            var template = (Owner as RtfListTemplate);
            writer.BeginGroup();
            writer.WriteKeyword("leveltext");
            // leveltemplateid is written only when the owner is an RtfListTemplate.
            if (template != null)
            {
                writer.WriteControlWord("leveltemplateid", template.TemplateId);
            }
            if (!string.IsNullOrEmpty(_levelText))
            {
                // This is the inverse of the read path. The percent text becomes placeholder
                // chars, and a char holding its length goes in front, so "%1." is written as chars
                // 2, 0, '.'. An empty LevelText writes only the semicolon.
                var text = ConvertToText2(_levelText);
                writer.WriteText(new string((char)text.Length, 1), false, false);
                writer.WriteText(text, true, false);
            }
            writer.WriteSemicolon();
            writer.EndGroup();

            // Bullet, FullWidthBullet, EnclosedCircle and None levels get no levelnumbers group.
            // Every other type gets one, holding a single code-1 char when nothing is stored.
            switch (ListType)
            {
                case RtfListType.EnclosedCircle:
                case RtfListType.FullWidthBullet:
                case RtfListType.Bullet:
                case RtfListType.None:
                    break;
                default:
                    writer.BeginGroup();
                    writer.WriteKeyword("levelnumbers");
                    if (!string.IsNullOrEmpty(_levelNumbers))
                    {
                        writer.WriteText(_levelNumbers, true, false);
                    }
                    else
                    {
                        writer.WriteText("\u0001", true, false);
                    }
                    writer.WriteSemicolon();

                    writer.EndGroup();
                    break;
            }

            // Font attributes are written only when the run's font differs from the document
            // default, while colour and expansion are always written.
            if (!Document.DefaultFont.Equals(ShapeKey.Font))
            {
                ShapeKey.WriteFontAttributes(writer);
            }
            ShapeKey.WriteColorAndExpansion(writer, true);
            writer.WriteText();

            // The paragraph's left indent is written twice, as li and as lin.
            var leftIndent = _paragraph.LeftIndent;
            writer.WriteControlWord("fi", (float)OwnerDocument.FirstLineIndent);
            writer.WriteControlWord("li", leftIndent);
            writer.WriteControlWord("lin", leftIndent);
            writer.EndGroup();
        }


        internal override void ReadXml(XmlReader reader)
        {
        }

        internal override void WriteXml(XmlWriter writer)
        {
            string xmlns = "http://schemas.microsoft.com/office/word/2003/wordml";
            writer.WriteStartElement("aml", "annotation", xmlns);
            writer.WriteEndElement();
        }

        internal override void ReadText(System.IO.TextReader reader)
        {
        }

        internal override void WriteText(System.IO.TextWriter writer)
        {
        }

        public override string GetTextValue()
        {
            return String.Empty;
        }


        /// <summary>
        /// After the base reset, Init replaces the paragraph, which drops the formatting and
        /// indents read so far, and sets ListType back to ArabicNumeral.
        /// </summary>
        internal override void ResetState()
        {
            base.ResetState();
            Init();
        }

        /// <summary>
        /// The number's run can hold cf and highlight colours, so the private paragraph registers
        /// its colours with the document as well.
        /// </summary>
        internal override void RegisterColors(C1WordDocument document)
        {
            base.RegisterColors(document);
            if (_paragraph != null)
            {
                _paragraph.RegisterColors(document);
            }
        }

        /// <summary>
        /// Turns percent text into RTF placeholder form. Each '%' followed by digits n becomes the
        /// char with code n-1, so "%1.%2" becomes chars 0, '.', 1. A '%' with no digits, and every
        /// other char, is copied as is.
        /// </summary>
        static string ConvertToText2(string str)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i]=='%')
                {
                     var num = new StringBuilder();
                    while (i + 1 < str.Length && Char.IsDigit(str[i + 1]))
                    {
                        i++;
                        num.Append(str[i]);
                    }
                    if (num.Length>0)
                    {
                        var number = Int32.Parse(num.ToString());
                        sb.Append((char)(number -1));
                        continue;
                    }
                }
                sb.Append(str[i]);
            }
            return sb.ToString();
        }

        static string ConvertToText(string str, out int[] nums)
        {
            var list = new List<int>();
            var sb = new StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                if (str[i] == '%')
                {
                    var num = new StringBuilder();
                    while (i + 1 < str.Length && Char.IsDigit(str[i + 1]))
                    {
                        i++;
                        num.Append(str[i]);
                    }
                    if (num.Length > 0)
                    {
                        var number = Int32.Parse(num.ToString());
                        sb.Append((char) (number - 1));
                        list.Add(number);
                        continue;
                    }
                }
                sb.Append(str[i]);
            }
            nums = list.ToArray();

            return sb.ToString();
        }

        /// <summary>
        /// Reverse direction for control chars: each char below 0x20 becomes '%' plus its code plus
        /// one, so char 0 becomes "%1" and char 2 becomes "%3". Every other char, including a
        /// literal '%', is copied.
        /// </summary>
        static string ConvertToXml(string str)
        {
            var sb = new StringBuilder();
            var s = str;
            for (int i = 0; i < s.Length; i++)
            {
                var charValue = s[i];
                if (charValue < 0x20)
                {
                    sb.AppendFormat("%{0}", 1 + charValue);
                }
                else
                {
                    sb.Append(charValue);
                }
            }
            return sb.ToString();
        }
    }
}
