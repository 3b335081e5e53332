/*
 * Holds one list override entry, filled from RTF tokens by ReadRtf. It stores the list id the
 * override refers to, its ls ordinal, the number of overridden levels and formats, and a flag for
 * overridden start values. Values are stored exactly as read, and LevelCount and FormatLevelCount
 * are limited to the range 0 to 9 only when they are read back.
 */
using C1.Util;
using System.Xml;

namespace C1.Word.Objects
{
    /// <summary>
    /// Specifies list number override information.
    /// </summary>
    public class RtfListOverride : RtfObject
    {
        /// <summary>
        /// Raw counts as read or set, which may lie outside 0 to 9; the getters clamp them.
        /// </summary>
        private int _levelCount;
        private int _formatLevelCount;
        /// <summary>
        /// The ls value, exposed as ListOrder.
        /// </summary>
        private int _ls;
        private int _id;
        private bool _overrideStartAt;

        internal RtfListOverride(RtfListTable owner)
            : base(owner)
        {
            Init();
        }

        private void Init()
        {
        }
        /// <summary>
        /// Gets the list identifier of this list number override.
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            internal set
            {
                _id = value;
            }
        }
        /// <summary>
        /// Gets or sets the total number of levels. 
        /// </summary>
        public int LevelCount
        {
            get
            {
                // Clamped on every read: a stored 12 reads as 9 and -3 reads as 0, while the field
                // keeps the raw value. FormatLevelCount works the same way.
                return System.Math.Max(0, System.Math.Min(_levelCount, 9));
            }
            set
            {
                _levelCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the number of levels whose formatting is overridden. 
        /// </summary>
        public int FormatLevelCount
        {
            get
            {
                return System.Math.Max(0, System.Math.Min(_formatLevelCount, 9));
            }
            set
            {
                _formatLevelCount = value;
            }
        }
        /// <summary>
        /// Gets or sets the ordinal position of this <see cref="RtfListOverride"/> in the list.
        /// </summary>
        public int ListOrder
        {
            get
            {
                return _ls;
            }
            set
            {
                _ls = value;
            }
        }
        /// <summary>
        /// Gets or sets whether the starting value for list numbering should be overridden. 
        /// </summary>
        public bool IsOverrideStartAt
        {
            get
            {
                return _overrideStartAt;
            }
            set
            {
                _overrideStartAt = value;
            }
        }

        /// <summary>
        /// Reads the listoverride group token by token. It returns once a closed group token takes
        /// Depth below the depth at entry, and the Assert checks that Depth never otherwise falls
        /// below it.
        /// </summary>
        internal override void ReadRtf(RtfReader reader)
        {
            int startFirstEntry = reader.Depth;

            while (reader.ReadNextContent(false, false))
            {
                switch (reader.Kind)
                {
                    case RtfTokenType.Keyword:
                        // listoverridestartat is a flag keyword with no value, so its presence
                        // alone sets IsOverrideStartAt. Any other keyword is skipped.
                        if (reader.Name == "listoverridestartat")
                        {
                            IsOverrideStartAt = true;
                        }
                        else
                        {
                            RtfDocumentSection.SkipToken(reader);
                        }
                        break;
                    case RtfTokenType.Value:
                        var wordValue = (RtfPropertyToken)reader.CurrentContent;
                        // continue moves straight to the next token. Unknown value words fall to
                        // default, are skipped, and then reach the outer break.
                        switch (reader.Name)
                        {
                            case "listid":
                                Id = wordValue.Value;
                                continue;
                            case "listoverridecount":
                                LevelCount = wordValue.Value;
                                continue;
                            case "ls":
                                ListOrder = wordValue.Value;
                                continue;
                            case "listoverrideformat":
                                FormatLevelCount = wordValue.Value;
                                continue;
                            default:
                                RtfDocumentSection.SkipToken(reader);
                                break;
                        }
                        break;
                    case RtfTokenType.GroupStart:
                    case RtfTokenType.GroupEnd:
                        var bgroup = (RtfGroupToken)reader.CurrentContent;
                        if (startFirstEntry > reader.Depth && bgroup.IsClosed)
                        {
                            return;
                        }
                        C1WordDocument.Assert(startFirstEntry <= reader.Depth);
                        break;

                    // Text and binary tokens inside the group hold nothing this object keeps.
                    case RtfTokenType.Binary:
                    case RtfTokenType.Text2:
                        break;
                    default:
                        RtfDocumentSection.SkipToken(reader);
                        break;
                }
            }
        }

        internal override void WriteRtf(RtfWriter writer)
        {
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
            return string.Empty;
        }

        internal override void ResetState()
        {
            base.ResetState();
            Init();
        }
    }
}
