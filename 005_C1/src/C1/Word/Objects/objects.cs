using System;
using System.IO;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text;
using System.Reflection;
using System.Diagnostics;

namespace C1.Word.Objects
{
    /// <summary>
    /// The base class of an RTF object.
    /// </summary>
    public abstract class RtfObject : ICloneable
    {
        private RtfObject _owner;
        private string _name;

        internal RtfObject()
            : this((RtfObject)null)
        {
        }

        internal RtfObject(RtfObject ownerObject)
        {
            Owner = ownerObject;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Gets a value indicating whether the object is empty.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsEmpty
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the owner of the RTF object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RtfObject Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                if (ReferenceEquals(value, this))
                    return;
                _owner = value;
            }
        }

        /// <summary>
        /// Gets a <see cref="C1WordDocument"/> object that contains the RTF object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual C1WordDocument Document
        {
            get
            {
                return this.OwnerDocument ?? C1WordDocument._mock;
            }
        }

        internal C1WordDocument OwnerDocument
        {
            get
            {
                RtfObject o = _owner;
                while (o != null)
                {
                    if (o is RtfDocumentSection)
                        return ((RtfDocumentSection)o).Document;
                    o = o._owner;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the RTF object breaks the line.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool BreakLine
        {
            get
            {
                return this is RtfParagraph || this is RtfTable;
            }
        }

        /// <summary>
        /// Gets the owner of table cell where the RTF object is contained.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RtfCell CellOwner
        {
            get
            {
                RtfObject rtfObject = this._owner;
                while (rtfObject != null)
                {
                    RtfCell rtfCell = rtfObject as RtfCell;
                    if (rtfCell != null)
                        return rtfCell;
                    if (rtfObject is RtfSection || rtfObject is RtfDrawingCanvas)
                        return null;
                    rtfObject = rtfObject._owner;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the owner shape where the RTF object is contained.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RtfShape ShapeOwner
        {
            get
            {
                RtfObject rtfObject = _owner;
                while (rtfObject != null)
                {
                    RtfShape rtfShape = rtfObject as RtfShape;
                    if (rtfShape != null)
                        return rtfShape;
                    rtfObject = rtfObject._owner;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the owner of the paragraph where the RTF object is contained. Returns a <see langword="null"/> reference if the RTF object doesn't contained in paragraph.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RtfParagraph ParagraphOwner
        {
            get
            {
                RtfObject rtfObject = _owner;
                while (rtfObject != null)
                {
                    RtfParagraph rtfParagraph = rtfObject as RtfParagraph;
                    if (rtfParagraph != null)
                        return rtfParagraph;
                    if (rtfObject is RtfCell || rtfObject is RtfSection)
                        return null;
                    rtfObject = rtfObject._owner;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the <see cref="RtfSection"/> object that contains the RTF object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RtfSection SectionOwner
        {
            get
            {
                RtfObject rtfObject = _owner;
                while (rtfObject != null)
                {
                    RtfSection rtfSection = rtfObject as RtfSection;
                    if (rtfSection != null)
                        return rtfSection;
                    rtfObject = rtfObject._owner;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the header or footer that is or contains the RTF object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RtfHeaderFooter HeaderFooter
        {
            get
            {
                RtfHeaderFooter headerFooter = this as RtfHeaderFooter;
                if(headerFooter != null)
                    return headerFooter;
                for (RtfObject rtfObject = this._owner; rtfObject != null; rtfObject = rtfObject._owner)
                {
                    RtfHeaderFooter rtfHeaderFooter = rtfObject as RtfHeaderFooter;
                    if (rtfHeaderFooter != null)
                        return rtfHeaderFooter;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets the content control that contains the RTF object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RtfSdtContent SdtOwner
        {
            get
            {
                RtfObject rtfObject = _owner;
                while (rtfObject != null)
                {
                    RtfSdtContent rtfSdt = rtfObject as RtfSdtContent;
                    if (rtfSdt != null)
                        return rtfSdt;
                    rtfObject = rtfObject._owner;
                }
                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the RTF object is a paragraph content other than a break or a bookmark.
        /// </summary>
        public bool IsParContent
        {
            get
            {
                return this is IParagraphContent && !(this is RtfBreak) && !(this is RtfBookmark);
            }
        }

        /// <summary>
        /// Gets or sets the name of the rtf object.
        /// </summary>
        internal string ShapeKey
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// Gets a <see cref="RectangleF"/> that represents the bounding rectangle of the element registered under the object's name.
        /// </summary>
        internal RectangleF GetShapeBounds(ControlOptions options)
        {
            IItemList item;
            if (ShapeKey != null && options._bookmarkNodes.TryGetValue(ShapeKey, out item))
            {
                RenderElement element = item as RenderElement;
                if (element != null)
                    return element.Bounds;
            }
            return RectangleF.Empty;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        public virtual RtfObject Clone()
        {
            RtfObject mi = (RtfObject)MemberwiseClone();
            mi._owner = null;
            return mi;
        }

        /// <summary>
        /// Gets a text value of the RTF object.
        /// </summary>
        public abstract string GetTextValue();

        internal virtual void ResetState()
        {
        }

        internal RtfObject FindAncestor(Type type)
        {
            if (type != null)
            {
                RtfObject mi = this._owner;
                while (mi != null)
                {
                    Type sourceType = mi.GetType();
                    // If type is interface, check the box inherited from it
                    if (type.IsInterface && type.IsAssignableFrom(sourceType))
                        return mi;
                    // Check the matching
                    if (sourceType == type)
                        return mi;
                    mi = mi._owner;
                }
            }
            return null;
        }

        internal int CountAncestors(Type filter)
        {
            int depth = 0;
            RtfObject mi = this._owner;
            while (mi != null)
            {
                if (filter == null || mi.GetType() == filter)
                    depth++;
                mi = mi._owner;
            }
            return depth;
        }

        internal virtual void RegisterColors(C1WordDocument pf)
        {
        }

        internal abstract void ReadRtf(RtfReader reader);

        internal abstract void WriteRtf(RtfWriter writer);

        internal abstract void ReadXml(XmlReader reader);

        internal abstract void WriteXml(XmlWriter writer);

        internal abstract void ReadText(TextReader reader);

        internal abstract void WriteText(TextWriter writer);

        #region Debug
        public override string ToString()
        {
            C1WordDocument doc = this.Document;
            if (doc == null)
                return base.ToString();
            using (MemoryStream ms = new MemoryStream())
            {
                using (var writer = new RtfWriter(doc, ms))
                {
                    WriteRtf(writer);
                    return new string(Encoding.ASCII.GetChars(ms.ToArray()));
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Represents a RTF object that is empty.
    /// </summary>
    public class RtfEmpty : RtfObject
    {
        /// <summary>
        /// Gets a value indicating whether the object is empty.
        /// </summary>
        public override bool IsEmpty
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a text value of the RTF object.
        /// </summary>
        public override string GetTextValue()
        {
            return string.Empty;
        }

        #region Interface for reading/writing
        internal override void ReadRtf(RtfReader reader)
        {
        }

        internal override void WriteRtf(RtfWriter writer)
        {
        }

        internal override void ReadXml(XmlReader reader)
        {
        }

        internal override void WriteXml(XmlWriter writer)
        {
        }

        internal override void ReadText(TextReader reader)
        {
        }

        internal override void WriteText(TextWriter writer)
        {
        }
        #endregion

        #region Debug
        /// <summary>
        /// String view for debug.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
        #endregion
    }

    /// <summary>
    /// Represents a abstract RTF border object.
    /// </summary>
    public abstract class RtfBorderObject : RtfObject
    {
        private float _tbw, _lbw, _rbw, _bbw, _hgw, _vgw, _tsp, _lsp, _rsp, _bsp;
        private Color _tbc, _lbc, _rbc, _bbc, _hgc, _vgc;
        private RtfBorderStyle _tbs, _lbs, _rbs, _bbs, _hgs, _vgs;

        internal RtfBorderObject(RtfObject ownerObject)
            : base(ownerObject)
        {
            ResetBorders();
        }

        internal RtfBorderObject()
        {
            ResetBorders();
        }

        private void ResetBorders()
        {
            _tbw = _lbw = _rbw = _bbw = _hgw = _vgw = 0f;
            _tbc = _lbc = _rbc = _bbc = _hgc = _vgc = Color.FromArgb(255, 0, 0, 0);
            _tbs = _lbs = _rbs = _bbs = _hgs = _vgs = RtfBorderStyle.Undefined;
        }

        /// <summary>
        /// Gets or sets the top border width  of the rtf object.
        /// </summary>
        public float TopBorderWidth
        {
            get
            {
                return _tbw;
            }
            set
            {
                _tbw = value;
            }
        }

        /// <summary>
        /// Gets or sets the left border width of the rtf object.
        /// </summary>
        public float LeftBorderWidth
        {
            get
            {
                return _lbw;
            }
            set
            {
                _lbw = value;
            }
        }

        /// <summary>
        /// Gets or sets the right border width of the rtf object.
        /// </summary>
        public float RightBorderWidth
        {
            get
            {
                return _rbw;
            }
            set
            {
                _rbw = value;
            }
        }

        /// <summary>
        /// Gets or sets the bottom border width of the rtf object.
        /// </summary>
        public float BottomBorderWidth
        {
            get
            {
                return _bbw;
            }
            set
            {
                _bbw = value;
            }
        }

        /// <summary>
        /// Gets or sets the grid horizontal width of an rtf object.
        /// </summary>
        public float HorizontalGridWidth
        {
            get
            {
                return _hgw;
            }
            set
            {
                _hgw = value;
            }
        }

        /// <summary>
        /// Gets or sets the grid vertical width of an rtf object.
        /// </summary>
        public float VerticalGridWidth
        {
            get
            {
                return _vgw;
            }
            set
            {
                _vgw = value;
            }
        }

        /// <summary>
        /// Gets or sets a top space of an rtf object.
        /// </summary>
        public float TopSpace
        {
            get
            {
                return _tsp;
            }
            set
            {
                _tsp = value;
            }
        }

        /// <summary>
        /// Gets or sets a left space of an rtf object.
        /// </summary>
        public float LeftSpace
        {
            get
            {
                return _lsp;
            }
            set
            {
                _lsp = value;
            }
        }

        /// <summary>
        /// Gets or sets a right space of an rtf object.
        /// </summary>
        public float RightSpace
        {
            get
            {
                return _rsp;
            }
            set
            {
                _rsp = value;
            }
        }

        /// <summary>
        /// Gets or sets a bottom space of an rtf object.
        /// </summary>
        public float BottomSpace
        {
            get
            {
                return _bsp;
            }
            set
            {
                _bsp = value;
            }
        }

        /// <summary>
        /// Gets or sets a top border color of the rtf object.
        /// </summary>
        public Color TopBorderColor
        {
            get
            {
                return _tbc;
            }
            set
            {
                _tbc = value;
            }
        }

        /// <summary>
        /// Gets or sets a left border color of the rtf object.
        /// </summary>
        public Color LeftBorderColor
        {
            get
            {
                return _lbc;
            }
            set
            {
                _lbc = value;
            }
        }

        /// <summary>
        /// Gets or sets a right border color of the rtf object.
        /// </summary>
        public Color RightBorderColor
        {
            get
            {
                return _rbc;
            }
            set
            {
                _rbc = value;
            }
        }

        /// <summary>
        /// Gets or sets a bottom border color of the rtf object.
        /// </summary>
        public Color BottomBorderColor
        {
            get
            {
                return _bbc;
            }
            set
            {
                _bbc = value;
            }
        }

        /// <summary>
        /// Gets or sets a grid horizontal color of the rtf object.
        /// </summary>
        public Color HorizontalGridColor
        {
            get
            {
                return _hgc;
            }
            set
            {
                _hgc = value;
            }
        }

        /// <summary>
        /// Gets or sets a grid vertical color of the rtf object.
        /// </summary>
        public Color VerticalGridColor
        {
            get
            {
                return _vgc;
            }
            set
            {
                _vgc = value;
            }
        }

        /// <summary>
        /// Gets or sets a top border style of the rtf object.
        /// </summary>
        public RtfBorderStyle TopBorderStyle
        {
            get
            {
                return _tbs;
            }
            set
            {
                _tbs = value;
            }
        }

        /// <summary>
        /// Gets or sets a left border style of the rtf object.
        /// </summary>
        public RtfBorderStyle LeftBorderStyle
        {
            get
            {
                return _lbs;
            }
            set
            {
                _lbs = value;
            }
        }

        /// <summary>
        /// Gets or sets a right border style of the rtf object.
        /// </summary>
        public RtfBorderStyle RightBorderStyle
        {
            get
            {
                return _rbs;
            }
            set
            {
                _rbs = value;
            }
        }

        /// <summary>
        /// Gets or sets a bottom border style of the rtf object.
        /// </summary>
        public RtfBorderStyle BottomBorderStyle
        {
            get
            {
                return _bbs;
            }
            set
            {
                _bbs = value;
            }
        }

        /// <summary>
        /// Gets or sets a grid horizontal style of the rtf object.
        /// </summary>
        public RtfBorderStyle HorizontalGridStyle
        {
            get
            {
                return _hgs;
            }
            set
            {
                _hgs = value;
            }
        }

        /// <summary>
        /// Gets or sets a grid vertical style of the rtf object.
        /// </summary>
        public RtfBorderStyle VerticalGridStyle
        {
            get
            {
                return _vgs;
            }
            set
            {
                _vgs = value;
            }
        }

        /// <summary>
        /// Sets a rectangle border of the RTF object.
        /// </summary>
        /// <param name="style"> A border style of the RTF object.</param>
        /// <param name="clr"> A border color of the RTF object.</param>
        /// <param name="width"> A border width of the RTF object.</param>
        public void SetRectBorder(RtfBorderStyle style, Color clr, float width)
        {
            _tbc = _lbc = _rbc = _bbc = clr;
            _tbs = _lbs = _rbs = _bbs = style;
            _tbw = _lbw = _rbw = _bbw = width;
        }

        internal bool HasTopBorder
        {
            get
            {
                return _tbw > 0f && !(_tbs == RtfBorderStyle.None);
            }
        }

        internal bool HasLeftBorder
        {
            get
            {
                return _lbw > 0f && !(_lbs == RtfBorderStyle.None);
            }
        }

        internal bool HasRightBorder
        {
            get
            {
                return _rbw > 0f && !(_rbs == RtfBorderStyle.None);
            }
        }

        internal bool HasBottomBorder
        {
            get
            {
                return _bbw > 0f && !(_bbs == RtfBorderStyle.None);
            }
        }

        internal bool HasHorizontalGrid
        {
            get
            {
                return _hgw > 0f && !(_hgs == RtfBorderStyle.None);
            }
        }

        internal bool HasVerticalGrid
        {
            get
            {
                return _vgw > 0f && !(_vgs == RtfBorderStyle.None);
            }
        }

        internal virtual bool HasAnyBorder
        {
            get
            {
                if (_tbw > 0f || _lbw > 0f || _rbw > 0f || _bbw > 0f || _hgw > 0f || _vgw > 0f || _tbs != RtfBorderStyle.Undefined
                    || _lbs != RtfBorderStyle.Undefined || _rbs != RtfBorderStyle.Undefined || _bbs != RtfBorderStyle.Undefined
                    || _hgs != RtfBorderStyle.Undefined || _vgs != RtfBorderStyle.Undefined)
                    return true;
                return false;
            }
        }

        internal bool IsNoBorder
        {
            get
            {
                if (_tbw != 0f || _tbs != RtfBorderStyle.Undefined || _lbw != 0f || _lbs != RtfBorderStyle.Undefined
                    || _rbw != 0f || _rbs != RtfBorderStyle.Undefined || _bbw != 0f || _bbs != RtfBorderStyle.Undefined)
                    return false;
                return true;
            }
        }

        internal bool AllBordersUniform
        {
            get
            {
                if (_tbw == _lbw && _lbw == _rbw && _rbw == _bbw && _tbc == _lbc && _lbc == _rbc && _rbc == _bbc && _tbs == _lbs && _lbs == _rbs && _rbs == _bbs)
                    return true;
                return false;
            }
        }

        internal void ParseBorder(RtfReader reader, out float width, out Color color, out RtfBorderStyle style)
        {
            width = 0f;
            color = Color.FromArgb(255, 0, 0, 0);
            style = RtfBorderStyle.Single;

            while (reader.ReadNextContent(false, false))
            {
                if (reader.RtfProperty == "brdrnone")
                {
                    width = -1f;
                    color = Color.FromArgb(0, 0, 0, 0);
                    style = RtfBorderStyle.Undefined;
                    return;
                }
                else if (reader.RtfProperty == "brdrw")
                {
                    C1WordDocument.Assert(reader.TokenType == RtfTokenType.Value);
                    width = (reader.RtfIntegerOrEnum as RtfPropertyToken).Value / 20f;
                }
                else if (reader.RtfProperty == "brdrcf")
                {
                    C1WordDocument.Assert(reader.TokenType == RtfTokenType.Value);
                    color = Document.GetColorByIndex((reader.RtfIntegerOrEnum as RtfPropertyToken).Value - 1);
                }
                else
                {
                    if (reader.TokenType == RtfTokenType.Keyword)
                    {
                        C1WordDocument.Assert(reader.TokenType == RtfTokenType.Keyword);
                        RtfBorderStyle  bs = C1WordDocument.Rtf2FlexBorderStyle(reader.RtfProperty);
                        if (bs != RtfBorderStyle.Undefined)
                        {
                            style = bs;
                            continue;
                        }
                    }
                    reader.SetReuseCurrent(true);
                    return;
                }
            }
        }

        internal virtual void ReadBorder(RtfReader reader, string property)
        {
            float  width;
            Color color;
            RtfBorderStyle style;
            ParseBorder(reader, out width, out color, out style);

            switch (property.Substring(property.Length - 2))
            {
                case "rt":  // top border
                    this._tbc = color;
                    this._tbw = width;
                    this._tbs = style;
                    break;
                case "rl":  // left border
                    this._lbc = color;
                    this._lbw = width;
                    this._lbs = style;
                    break;
                case "rr":  // right border
                    this._rbc = color;
                    this._rbw = width;
                    this._rbs = style;
                    break;
                case "rb":  // bottom border
                    this._bbc = color;
                    this._bbw = width;
                    this._bbs = style;
                    break;
                case "rh":  // horizontal grid
                    this._hgc = color;
                    this._hgw = width;
                    this._hgs = style;
                    break;
                case "rv":  // vertical grid
                    this._vgc = color;
                    this._vgw = width;
                    this._vgs = style;
                    break;
                default:
                    break;
            }
        }

        internal void WriteBorderSpec(RtfWriter writer, float width, Color color, RtfBorderStyle style)
        {
            if (style == RtfBorderStyle.None)
                return;
            writer.WriteKeyword(C1WordDocument.Flex2RtfBorderStyle(style));

            writer.WriteControlWord("brdrw", width);
            if (!RtfColor.IsBlack(color))
                writer.WriteControlWord("brdrcf", 1 + Document.AddColor(color));
        }

        internal virtual void WriteBorder(RtfWriter writer, string property)
        {
            float width = 0;
            Color color = Color.FromArgb(255, 0, 0, 0);
            RtfBorderStyle style = RtfBorderStyle.Undefined;

            switch (property.Substring(property.Length - 2))
            {
                case "rt":  // top border
                    color = this._tbc;
                    width = this._tbw;
                    style = this._tbs;
                    break;
                case "rl":  // left border
                    color = this._lbc;
                    width = this._lbw;
                    style = this._lbs;
                    break;
                case "rr":  // right border
                    color = this._rbc;
                    width = this._rbw;
                    style = this._rbs;
                    break;
                case "rb":  // bottom border
                    color = this._bbc;
                    width = this._bbw;
                    style = this._bbs;
                    break;
                case "rh":  // horizontal grid
                    color = this._hgc;
                    width = this._hgw;
                    style = this._hgs;
                    break;
                case "rv":  // vertical grid
                    color = this._vgc;
                    width = this._vgw;
                    style = this._vgs;
                    break;
            }

            if (width > 0f)
            {
                writer.WriteKeyword(property);
                WriteBorderSpec(writer, width, color, style);
                return;
            }

            if (property.StartsWith("ts"))
            {
                writer.WriteKeyword(property);
                return;
            }
        }

        internal virtual void WriteBorders(RtfWriter writer)
        {
            WriteBorder(writer, "brdrt");
            WriteBorder(writer, "brdrl");
            WriteBorder(writer, "brdrr");
            WriteBorder(writer, "brdrb");
            WriteBorder(writer, "brdrh");
            WriteBorder(writer, "brdrv");
        }


#region Interface for reading/writing
        internal override void ReadRtf(RtfReader reader)
        {
        }

        internal override void WriteRtf(RtfWriter writer)
        {
            WriteBorders(writer);
        }

        internal override void ReadXml(XmlReader reader)
        {
        }

        internal override void WriteXml(XmlWriter writer)
        {
        }

        internal override void ResetState()
        {
            base.ResetState();
            ResetBorders();
        }

        internal override void RegisterColors(C1WordDocument pf)
        {
            pf.AddColor(this._tbc);
            pf.AddColor(this._lbc);
            pf.AddColor(this._bbc);
            pf.AddColor(this._rbc);
            pf.AddColor(this._hgc);
            pf.AddColor(this._vgc);
            base.RegisterColors(pf);
        }
#endregion
    }
}
