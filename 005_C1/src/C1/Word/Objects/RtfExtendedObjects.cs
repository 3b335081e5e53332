/*
 * Provides the shared shading and fill behaviour and the diagonal-line borders for RTF objects,
 * plus the container that holds a paragraph's inline content. RtfFilledObject keeps a pattern and
 * two fill colors, reads them from RTF keywords built by putting a group keyword in front of a
 * base name, and writes them back as shading values and color-table indexes. RtfDiagonalObject
 * adds two diagonal lines, which travel through the border keywords ending in "gl" and "gr" and
 * are handed to the base class for every other border. Each class restores its own defaults in
 * StandardInit, which runs from both constructors and from ResetState after the base reset.
 * RtfParagraphContent collects text runs and other inline items, flattens nested paragraphs into
 * itself and skips empty items when writing.
 */
using System;
using System.Globalization;
using System.Drawing;

namespace C1.Word.Objects
{
	#region superclasses

	/// <summary>
	/// Compound object with border and pattern fill capabilities.
	/// </summary>
    public abstract class RtfFilledObject : RtfBorderObject
    {
        /// <summary>
        /// Shading pattern, set to Automatic by StandardInit. Whenever it is not None,
        /// WritePatternValue writes it in place of the pattern argument it was given.
        /// </summary>
        private RtfPatternType pattern;
        /// <summary>
        /// Foreground fill color. It starts as white with zero alpha, and the writers test alpha
        /// &gt; 0, so the default counts as no color and produces no output.
        /// </summary>
        private Color foreFilling;
        /// <summary>
        /// Background fill color, with the same zero-alpha default as the foreground, so it is not
        /// written until an opaque color is assigned or read.
        /// </summary>
        private Color backFilling;

        internal RtfFilledObject(RtfObject parent)
            : base(parent)
        {
            this.StandardInit();
        }

        internal RtfFilledObject()
        {
            this.StandardInit();
        }

        /// <summary>
        /// Holds the defaults shared by both constructors and by ResetState, so that a reset object
        /// ends up in the same state as a newly built one.
        /// </summary>
        private void StandardInit()
        {
            this.pattern = RtfPatternType.Automatic;
            this.foreFilling = Color.FromArgb(0, 255, 255, 255);
            this.backFilling = Color.FromArgb(0, 255, 255, 255);
        }

        /// <summary>
        /// Gets or sets the front color of the foreground.
        /// </summary>
        public virtual Color ForeFilling
        {
            get
            {
                return this.foreFilling;
            }
            set
            {
                this.foreFilling = value;
            }
        }

        /// <summary>
        /// Gets or sets the front color of the background.
        /// </summary>
        public virtual Color BackFilling
        {
            get
            {
                return this.backFilling;
            }
            set
            {
                this.backFilling = value;
            }
        }

        /// <summary>
        /// Gets or sets the pattern used to fill the RtfObject.
        /// </summary>
        public virtual RtfPatternType Pattern
        {
            get
            {
                return this.pattern;
            }
            set
            {
                this.pattern = value;
            }
        }

        /// <summary>
        /// Returns true when either fill color counts as transparent to RtfColor or when the
        /// pattern is anything but None. The default Automatic pattern alone is enough to make it
        /// true.
        /// </summary>
        internal bool IsPattern
        {
            get
            {
                if (RtfColor.IsTransparent(this.backFilling) || RtfColor.IsTransparent(this.foreFilling))
                    return true;
                if (this.pattern != RtfPatternType.None)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Handles only keywords that carry a numeric value. groupKW is put in front of the base
        /// names, so an empty group matches plain cfpat and cbpat, and a group such as "cl" matches
        /// clcfpat. Returns false for any other keyword so the caller can try another handler.
        /// </summary>
        internal bool TryReadFilling(RtfReader reader, string groupKW)
        {
            RtfPropertyToken keyword = reader.Keyword as RtfPropertyToken;
            if (keyword != null)
            {
                // The plain name and its "raw" form are accepted alike, and both store the same
                // color.
                if (reader.KeywordName == groupKW + "cfpat" || reader.KeywordName == groupKW + "cfpatraw")
                {
                    // The RTF value is a 1-based color-table index, so 1 is taken off here, and
                    // WriteColors adds the 1 back. For example, cfpat3 becomes index 2 when
                    // converted to a Color.
                    this.foreFilling = Document.ConvertWordColorIndexToColor(keyword.Value - 1);
                    return true;
                }
                else if (reader.KeywordName == groupKW + "cbpat" || reader.KeywordName == groupKW + "cbpatraw")
                {
                    this.backFilling = Document.ConvertWordColorIndexToColor(keyword.Value - 1);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Passes the object's own colors as both the fallback and the override, so the output
        /// depends only on foreFilling and backFilling.
        /// </summary>
        internal void WriteFilling(RtfWriter writer, string groupKW)
        {
            WriteColors(writer, groupKW, this.ForeFilling, this.BackFilling);
        }

        /// <summary>
        /// Writes nothing at all when backColor counts as transparent, even if a foreground color
        /// is set. Inside that branch, an opaque field color replaces the color argument, and each
        /// color is written only if the color finally chosen has alpha &gt; 0.
        /// </summary>
        internal void WriteColors(RtfWriter writer, string groupKW, Color foreColor, Color backColor)
        {
            if (!RtfColor.IsTransparent(backColor))
            {
                // The "raw" suffix is used only when there is no group keyword and the color comes
                // from the argument rather than from the field. With an empty group and an opaque
                // foreFilling, plain cfpat is written.
                string rawKw = groupKW == null || groupKW.Length == 0 ? "raw" : string.Empty;
                // The object's own opaque color wins over the one passed in and clears the raw
                // suffix.
                if (this.foreFilling.A > 0)
                {
                    foreColor = this.foreFilling;
                    rawKw = string.Empty;
                }
                // Adds 1 to turn the 0-based index from the document into the 1-based index used
                // in RTF, mirroring TryReadFilling.
                if (foreColor.A > 0)
                    writer.WriteControlWord(groupKW + "cfpat" + rawKw, 1 + Document.ConvertColorToWordColorIndex(foreColor));
                // The suffix is worked out again from scratch so that the foreground's choice has
                // no effect on the background keyword.
                rawKw = groupKW == null || groupKW.Length == 0 ? "raw" : string.Empty;
                if (this.backFilling.A > 0)
                {
                    backColor = this.backFilling;
                    rawKw = string.Empty;
                }
                if (backColor.A > 0)
                    writer.WriteControlWord(groupKW + "cbpat" + rawKw, 1 + Document.ConvertColorToWordColorIndex(backColor));
            }
        }

        /// <summary>
        /// Reads one of two kinds of keyword. Valued keywords (shading, or the group's shdng and
        /// shdngraw) give a percentage pattern, and bare control words (bg... and bgdk..., with or
        /// without raw) give a hatch pattern. Returns true only when the keyword was recognised.
        /// </summary>
        internal bool TryReadShading(RtfReader reader, string groupKW)
        {
            RtfPropertyToken intKeyword = reader.Keyword as RtfPropertyToken;
            if (intKeyword != null)
            {
                if (reader.KeywordName == @"shading" || reader.KeywordName == groupKW + "shdng" || reader.KeywordName == groupKW + "shdngraw")
                {
                    // The value is in hundredths of a percent and is rounded to the nearest step
                    // of 250, that is 2.5 %. For example, 2600 / 250 = 10.4, which rounds to 10,
                    // giving 2500 and Percent25. Math.Round rounds halves to even, so 375 (1.5)
                    // gives 500 and 625 (2.5) also gives 500.
                    int value = (int)Math.Round(intKeyword.Value / 250.0) * 250;
                    // Results with no case, such as 0 or anything above 10000, leave the pattern
                    // as it was, yet the method still returns true because the keyword has been
                    // used up.
                    switch (value)
                    {
                        case 10000:
                            this.pattern = RtfPatternType.Solid;
                            break;
                        case 250:
                            this.pattern = RtfPatternType.Percent2_5;
                            break;
                        case 500:
                            this.pattern = RtfPatternType.Percent5;
                            break;
                        case 750:
                            this.pattern = RtfPatternType.Percent7_5;
                            break;
                        case 1000:
                            this.pattern = RtfPatternType.Percent10;
                            break;
                        case 1250:
                            this.pattern = RtfPatternType.Percent12_5;
                            break;
                        case 1500:
                            this.pattern = RtfPatternType.Percent15;
                            break;
                        case 1750:
                            this.pattern = RtfPatternType.Percent17_5;
                            break;
                        case 2000:
                            this.pattern = RtfPatternType.Percent20;
                            break;
                        case 2250:
                            this.pattern = RtfPatternType.Percent22_5;
                            break;
                        case 2500:
                            this.pattern = RtfPatternType.Percent25;
                            break;
                        case 2750:
                            this.pattern = RtfPatternType.Percent27_5;
                            break;
                        case 3000:
                            this.pattern = RtfPatternType.Percent30;
                            break;
                        case 3250:
                            this.pattern = RtfPatternType.Percent32_5;
                            break;
                        case 3500:
                            this.pattern = RtfPatternType.Percent35;
                            break;
                        case 3750:
                            this.pattern = RtfPatternType.Percent37_5;
                            break;
                        case 4000:
                            this.pattern = RtfPatternType.Percent40;
                            break;
                        case 4250:
                            this.pattern = RtfPatternType.Percent42_5;
                            break;
                        case 4500:
                            this.pattern = RtfPatternType.Percent45;
                            break;
                        case 4750:
                            this.pattern = RtfPatternType.Percent47_5;
                            break;
                        case 5000:
                            this.pattern = RtfPatternType.Percent50;
                            break;
                        case 5250:
                            this.pattern = RtfPatternType.Percent52_5;
                            break;
                        case 5500:
                            this.pattern = RtfPatternType.Percent55;
                            break;
                        case 5750:
                            this.pattern = RtfPatternType.Percent57_5;
                            break;
                        case 6000:
                            this.pattern = RtfPatternType.Percent60;
                            break;
                        case 6250:
                            this.pattern = RtfPatternType.Percent62_5;
                            break;
                        case 6500:
                            this.pattern = RtfPatternType.Percent65;
                            break;
                        case 6750:
                            this.pattern = RtfPatternType.Percent67_5;
                            break;
                        case 7000:
                            this.pattern = RtfPatternType.Percent70;
                            break;
                        case 7250:
                            this.pattern = RtfPatternType.Percent72_5;
                            break;
                        case 7500:
                            this.pattern = RtfPatternType.Percent75;
                            break;
                        case 7750:
                            this.pattern = RtfPatternType.Percent77_5;
                            break;
                        case 8000:
                            this.pattern = RtfPatternType.Percent80;
                            break;
                        case 8250:
                            this.pattern = RtfPatternType.Percent82_5;
                            break;
                        case 8500:
                            this.pattern = RtfPatternType.Percent85;
                            break;
                        case 8750:
                            this.pattern = RtfPatternType.Percent87_5;
                            break;
                        case 9000:
                            this.pattern = RtfPatternType.Percent90;
                            break;
                        case 9250:
                            this.pattern = RtfPatternType.Percent92_5;
                            break;
                        case 9500:
                            this.pattern = RtfPatternType.Percent95;
                            break;
                        case 9750:
                            this.pattern = RtfPatternType.Percent97_5;
                            break;
                    }
                    return true;
                }
            }
            else if (reader.Keyword is RtfControlToken)
            {
                // The plain "shading" keyword is not accepted here, since every hatch keyword
                // needs the group prefix. With an empty group the bare names such as bghoriz are
                // matched.
                if (reader.KeywordName == groupKW + "bgdkhoriz" || reader.KeywordName == groupKW + "bgdkhorizraw")
                {
                    this.pattern = RtfPatternType.DarkHorizontal;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bgdkvert" || reader.KeywordName == groupKW + "bgdkvertraw")
                {
                    this.pattern = RtfPatternType.DarkVertical;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bgdkfdiag" || reader.KeywordName == groupKW + "bgdkfdiagraw")
                {
                    this.pattern = RtfPatternType.DarkForwardDiagonal;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bgdkbdiag" || reader.KeywordName == groupKW + "bgdkbdiagraw")
                {
                    this.pattern = RtfPatternType.DarkBackwardDiagonal;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bgdkcross" || reader.KeywordName == groupKW + "bgdkcrossraw")
                {
                    this.pattern = RtfPatternType.DarkCross;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bgdkdcross" || reader.KeywordName == groupKW + "bgdkdcrossraw")
                {
                    this.pattern = RtfPatternType.DarkDiagonalCross;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bghoriz" || reader.KeywordName == groupKW + "bghorizraw")
                {
                    this.pattern = RtfPatternType.Horizontal;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bgvert" || reader.KeywordName == groupKW + "bgvertraw")
                {
                    this.pattern = RtfPatternType.Vertical;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bgfdiag" || reader.KeywordName == groupKW + "bgfdiagraw")
                {
                    this.pattern = RtfPatternType.ForwardDiagonal;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bgbdiag" || reader.KeywordName == groupKW + "bgbdiagraw")
                {
                    this.pattern = RtfPatternType.BackwardDiagonal;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bgcross" || reader.KeywordName == groupKW + "bgcrossraw")
                {
                    this.pattern = RtfPatternType.Cross;
                    return true;
                }
                if (reader.KeywordName == groupKW + "bgdcross" || reader.KeywordName == groupKW + "bgdcrossraw")
                {
                    this.pattern = RtfPatternType.DiagonalCross;
                    return true;
                }
            }
            // Also reached when the token is neither a valued keyword nor a control word.
            return false;
        }

        /// <summary>
        /// Passes the object's own pattern, so the override in WritePatternValue has no effect on
        /// the result here.
        /// </summary>
        internal void WritePattern(RtfWriter writer, string groupKW)
        {
            this.WritePatternValue(writer, groupKW, this.Pattern);
        }

        /// <summary>
        /// A None argument writes nothing, even when the field holds a pattern. Otherwise the
        /// field's pattern, when it is not None, replaces the argument, just as the colors do in
        /// WriteColors.
        /// </summary>
        internal void WritePatternValue(RtfWriter writer, string groupKW, RtfPatternType filledPattern)
        {
            if (filledPattern != RtfPatternType.None)
            {
                // Only a pattern taken from the argument, with an empty group keyword, gets the
                // "raw" suffix. The suffix is then applied to the hatch keywords only, because the
                // empty-group shading word below has none.
                string rawKw = groupKW == null || groupKW.Length == 0 ? "raw" : string.Empty;
                if (this.pattern != RtfPatternType.None)
                {
                    filledPattern = this.pattern;
                    rawKw = string.Empty;
                }
                // An empty group writes the plain "shading" keyword. Any other group writes the
                // group's shdng keyword, for example clshdng.
                string ss = groupKW.Length > 0 ? groupKW + "shdng" + rawKw : @"shading";
                switch (filledPattern)
                {
                    case RtfPatternType.Solid:
                        writer.WriteControlWord(ss, 10000);
                        break;
                    case RtfPatternType.Percent5:
                    case RtfPatternType.Percent10:
                    case RtfPatternType.Percent20:
                    case RtfPatternType.Percent25:
                    case RtfPatternType.Percent30:
                    case RtfPatternType.Percent40:
                    case RtfPatternType.Percent50:
                    case RtfPatternType.Percent60:
                    case RtfPatternType.Percent70:
                    case RtfPatternType.Percent75:
                    case RtfPatternType.Percent80:
                    case RtfPatternType.Percent90:
                    case RtfPatternType.Percent2_5:
                    case RtfPatternType.Percent7_5:
                    case RtfPatternType.Percent12_5:
                    case RtfPatternType.Percent15:
                    case RtfPatternType.Percent17_5:
                    case RtfPatternType.Percent22_5:
                    case RtfPatternType.Percent27_5:
                    case RtfPatternType.Percent32_5:
                    case RtfPatternType.Percent35:
                    case RtfPatternType.Percent37_5:
                    case RtfPatternType.Percent42_5:
                    case RtfPatternType.Percent45:
                    case RtfPatternType.Percent47_5:
                    case RtfPatternType.Percent52_5:
                    case RtfPatternType.Percent55:
                    case RtfPatternType.Percent57_5:
                    case RtfPatternType.Percent62_5:
                    case RtfPatternType.Percent65:
                    case RtfPatternType.Percent67_5:
                    case RtfPatternType.Percent72_5:
                    case RtfPatternType.Percent77_5:
                    case RtfPatternType.Percent82_5:
                    case RtfPatternType.Percent85:
                    case RtfPatternType.Percent87_5:
                    case RtfPatternType.Percent92_5:
                    case RtfPatternType.Percent95:
                    case RtfPatternType.Percent97_5:
                        // Parses the percentage from the enum name: the first 7 characters
                        // ("Percent") are dropped and the underscore becomes a decimal point. For
                        // example, Percent12_5 gives "12.5", which InvariantCulture parses as 12.5
                        // whatever the current locale is.
                        float f = Convert.ToSingle(filledPattern.ToString().Substring(7).Replace('_', '.'),
                            CultureInfo.InvariantCulture);
                        // Turns the percentage into hundredths, so 12.5 becomes 1250, the same
                        // value that TryReadShading maps back to Percent12_5.
                        writer.WriteControlWord(ss, (int)Math.Round((f * 100)));
                        break;
                    // The hatch patterns are written as bare keywords with no value. Automatic and
                    // None have no case, so a pattern of Automatic writes nothing.
                    case RtfPatternType.DarkHorizontal:
                        writer.WriteKeyword(groupKW + "bgdkhoriz" + rawKw);
                        break;
                    case RtfPatternType.DarkVertical:
                        writer.WriteKeyword(groupKW + "bgdkvert" + rawKw);
                        break;
                    case RtfPatternType.DarkForwardDiagonal:
                        writer.WriteKeyword(groupKW + "bgdkfdiag" + rawKw);
                        break;
                    case RtfPatternType.DarkBackwardDiagonal:
                        writer.WriteKeyword(groupKW + "bgdkbdiag" + rawKw);
                        break;
                    case RtfPatternType.DarkCross:
                        writer.WriteKeyword(groupKW + "bgdkcross" + rawKw);
                        break;
                    case RtfPatternType.DarkDiagonalCross:
                        writer.WriteKeyword(groupKW + "bgdkdcross" + rawKw);
                        break;
                    case RtfPatternType.Horizontal:
                        writer.WriteKeyword(groupKW + "bghoriz" + rawKw);
                        break;
                    case RtfPatternType.Vertical:
                        writer.WriteKeyword(groupKW + "bgvert" + rawKw);
                        break;
                    case RtfPatternType.ForwardDiagonal:
                        writer.WriteKeyword(groupKW + "bgfdiag" + rawKw);
                        break;
                    case RtfPatternType.BackwardDiagonal:
                        writer.WriteKeyword(groupKW + "bgbdiag" + rawKw);
                        break;
                    case RtfPatternType.Cross:
                        writer.WriteKeyword(groupKW + "bgcross" + rawKw);
                        break;
                    case RtfPatternType.DiagonalCross:
                        writer.WriteKeyword(groupKW + "bgdcross" + rawKw);
                        break;
                }

            }
        }

        #region RtfObject members

        internal override void ReadRtf(RtfReader reader)
        {
        }

        /// <summary>
        /// Borders are written first, then the pattern, then the fill colors, all with an empty
        /// group keyword, so the plain shading, cfpat and cbpat forms are produced.
        /// </summary>
        internal override void WriteRtf(RtfWriter writer)
        {
            base.WriteRtf(writer);
            this.WritePattern(writer, string.Empty);
            this.WriteFilling(writer, string.Empty);
        }

        internal override void ReadXml(System.Xml.XmlReader reader)
        {
        }

        internal override void WriteXml(System.Xml.XmlWriter writer)
        {
        }

        /// <summary>
        /// The base state is reset first, and then this class's own defaults are restored.
        /// </summary>
        internal override void ResetState()
        {
            base.ResetState();
            this.StandardInit();
        }

        /// <summary>
        /// Only fill colors that RtfColor does not count as transparent are added to the document's
        /// color table, before the base class registers its own colors.
        /// </summary>
        internal override void RegisterColors(C1.Word.C1WordDocument document)
        {
            if (!RtfColor.IsTransparent(this.foreFilling))
                document.RegisterColor(this.foreFilling);
            if (!RtfColor.IsTransparent(this.backFilling))
                document.RegisterColor(this.backFilling);
            base.RegisterColors(document);
        }
        #endregion //RtfObject members
    }

    /// <summary>
    /// Compound object with diagonal line capabilities.
    /// </summary>
    public abstract class RtfDiagonalObject : RtfFilledObject
    {
        /// <summary>
        /// Diagonal line widths. A value of 0 suppresses output in WriteBorder, except for keywords
        /// that start with "ts".
        /// </summary>
        private float forwardDiagonalWidth;
        private float backwardDiagonalWidth;
        private Color forwardDiagonalColor;
        private Color backwardDiagonalColor;
        private RtfBorderStyle forwardDiagonalStyle;
        private RtfBorderStyle backwardDiagonalStyle;

        internal RtfDiagonalObject(RtfObject parent)
            : base(parent)
        {
            this.StandardInit();
        }

        internal RtfDiagonalObject()
        {
            this.StandardInit();
        }

        /// <summary>
        /// Both diagonals start with no width, opaque black and an Undefined style.
        /// </summary>
        private void StandardInit()
        {
            this.forwardDiagonalWidth = 0f;
            this.backwardDiagonalWidth = 0f;
            this.forwardDiagonalColor = Color.FromArgb(255, 0, 0, 0);
            this.backwardDiagonalColor = Color.FromArgb(255, 0, 0, 0);
            this.forwardDiagonalStyle = RtfBorderStyle.Undefined;
            this.backwardDiagonalStyle = RtfBorderStyle.Undefined;
        }

        /// <summary>
        /// Gets or sets the forward-diagonal width for the RtfObject.
        /// </summary>
        public float ForwardDiagonalWidth
        {
            get
            {
                return this.forwardDiagonalWidth;
            }
            set
            {
                this.forwardDiagonalWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the backward-diagonal width for the RtfObject.
        /// </summary>
        public float BackwardDiagonalWidth
        {
            get
            {
                return this.backwardDiagonalWidth;
            }
            set
            {
                this.backwardDiagonalWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the forward-diagonal color for the RtfObject.
        /// </summary>
        public Color ForwardDiagonalColor
        {
            get
            {
                return this.forwardDiagonalColor;
            }
            set
            {
                this.forwardDiagonalColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the backward-diagonal color for the RtfObject.
        /// </summary>
        public Color BackwardDiagonalColor
        {
            get
            {
                return this.backwardDiagonalColor;
            }
            set
            {
                this.backwardDiagonalColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the forward-diagonal style for the RtfObject.
        /// </summary>
        public RtfBorderStyle ForwardDiagonalStyle
        {
            get
            {
                return this.forwardDiagonalStyle;
            }
            set
            {
                this.forwardDiagonalStyle = value;
            }
        }

        /// <summary>
        /// Gets or sets the backward-diagonal style for the RtfObject.
        /// </summary>
        public RtfBorderStyle BackwardDiagonalStyle
        {
            get
            {
                return this.backwardDiagonalStyle;
            }
            set
            {
                this.backwardDiagonalStyle = value;
            }
        }

        /// <summary>
        /// A diagonal counts as defined when it has a positive width or any style other than None.
        /// </summary>
        internal bool IsForwardDiagonalDefined
        {
            get
            {
                return this.ForwardDiagonalWidth > 0.0f || this.ForwardDiagonalStyle != RtfBorderStyle.None;
            }
        }

        internal bool IsBackwardDiagonalDefined
        {
            get
            {
                return this.BackwardDiagonalWidth > 0.0f || this.BackwardDiagonalStyle != RtfBorderStyle.None;
            }
        }

        #region RtfObject members

        /// <summary>
        /// The last two characters of the border keyword pick the line: "gl" sets the forward
        /// diagonal, "gr" the backward one, and anything else goes to the base class. The keyword
        /// must be at least two characters long, because Substring throws on a shorter string.
        /// </summary>
        internal override void ReadBorder(RtfReader reader, string str)
        {
            string s = str.Substring(str.Length - 2);
            if (s == @"gl" || s == @"gr")
            {
                Color color;
                float borderWidth;
                RtfBorderStyle lineStyle;
                // Width, color and style are parsed together and then stored as a set, so each
                // field of the chosen diagonal is replaced by what was read.
                ParseBorder(reader, out borderWidth, out color, out lineStyle);
                if (s.Equals(@"gl"))
                {
                    this.forwardDiagonalColor = color;
                    this.forwardDiagonalWidth = borderWidth;
                    this.forwardDiagonalStyle = lineStyle;
                }
                else
                {
                    this.backwardDiagonalColor = color;
                    this.backwardDiagonalWidth = borderWidth;
                    this.backwardDiagonalStyle = lineStyle;
                }
            }
            else
            {
                base.ReadBorder(reader, str);
            }
        }

        /// <summary>
        /// Mirrors ReadBorder: "gl" and "gr" keywords are written from the diagonal fields, and all
        /// other keywords go to the base class.
        /// </summary>
        internal override void WriteBorder(RtfWriter writer, string groupKW)
        {
            string gKW = groupKW.Substring(groupKW.Length - 2);
            if (gKW == @"gl" || gKW == @"gr")
            {
                // These starting values are always overwritten by one of the two branches below.
                float borderWidth = 0.0f;
                Color color = Color.FromArgb(255, 0, 0, 0);
                RtfBorderStyle lineStyle = RtfBorderStyle.Undefined;
                if (gKW.Equals(@"gl"))
                {
                    color = this.forwardDiagonalColor;
                    borderWidth = this.forwardDiagonalWidth;
                    lineStyle = this.forwardDiagonalStyle;
                }
                else
                {
                    color = this.backwardDiagonalColor;
                    borderWidth = this.backwardDiagonalWidth;
                    lineStyle = this.backwardDiagonalStyle;
                }
                // The full border spec is written only when the width is positive. A zero-width
                // diagonal writes nothing, unless its keyword starts with "ts", in which case the
                // keyword is written on its own.
                if (borderWidth > 0.0f)
                {
                    writer.WriteKeyword(groupKW);
                    this.WriteBorderSpec(writer, borderWidth, color, lineStyle);
                }
                else if (groupKW.StartsWith(@"ts"))
                {
                    writer.WriteKeyword(groupKW);
                }
            }
            else
            {
                base.WriteBorder(writer, groupKW);
            }
        }

        /// <summary>
        /// The base borders are written first, then the forward diagonal, then the backward one.
        /// These keywords do not start with "ts", so a zero-width diagonal is left out entirely.
        /// </summary>
        internal override void WriteBorders(RtfWriter writer)
        {
            base.WriteBorders(writer);
            this.WriteBorder(writer, @"brdrdgl");
            this.WriteBorder(writer, @"brdrdgr");
        }

        internal override void ResetState()
        {
            base.ResetState();
            this.StandardInit();
        }

        /// <summary>
        /// Both diagonal colors are registered even when neither diagonal is written, which makes
        /// sure their color-table indexes exist before the base colors are added.
        /// </summary>
        internal override void RegisterColors(C1.Word.C1WordDocument document)
        {
            document.RegisterColor(this.forwardDiagonalColor);
            document.RegisterColor(this.backwardDiagonalColor);
            base.RegisterColors(document);
        }

        /// <summary>
        /// Adds the diagonals to the base test. Either diagonal having a positive width, or a style
        /// other than None, is enough to make the result true.
        /// </summary>
        internal override bool HasAnyBorder
        {
            get
            {
                if (base.HasAnyBorder || this.ForwardDiagonalWidth > 0.0f || this.BackwardDiagonalWidth > 0.0f || this.ForwardDiagonalStyle != RtfBorderStyle.None || this.BackwardDiagonalStyle != RtfBorderStyle.None)
                    return true;
                return false;
            }
        }
        #endregion //RtfObject members
    }
    #endregion //superclasses

    #region RtfParagraph support

	/// <summary>
	/// Represents a collection holding content elements of paragraphs.
	/// </summary>
	public class RtfParagraphContent : RtfInnerContent
	{
		internal RtfParagraphContent(RtfObject parent) : base(parent)
		{
		}

        /// <summary>
        /// Counts characters only in RtfString items, and other content adds nothing. The value is
        /// worked out again on every access by walking the whole collection.
        /// </summary>
        internal int TextLength
        {
            get
            {
                int length = 0;
                for (int k = 0; k < this.Count; k++)
                {
                    RtfString str = this[k] as RtfString;
                    if (str != null)
                        length += str.Text.Length;
                }
                return length;
            }
        }

        /// <summary>
        /// Reads one text run at the reader's current position. If the run is not empty it is added
        /// and null is returned. If it is empty the unused RtfString is returned, so the caller can
        /// pass it back in on the next call and keep its culture and font.
        /// </summary>
        internal RtfString AddTextRun(RtfReader reader, RtfString textString = null)
        {
            int depth = reader.Depth;
            // A new run takes the culture for the reader's current depth and the font that is
            // active at that moment.
            if (textString == null)
                textString = new RtfString(this) { Culture = reader.GetCultureAt(depth), Font = reader.ActiveFont };
            textString.ReadRtf(reader);
            // Empty runs are never added, so the collection holds only RtfString items that have
            // text.
            if (textString.Text.Length > 0)
            {
                this.Add(textString);
                return null;
            }
            return textString;
        }

        /// <summary>
        /// Items are written in collection order, and any item whose IsEmpty is true is skipped.
        /// </summary>
        internal override void WriteRtf(RtfWriter writer)
        {
            for (int k = 0; k < this.Count; k++)
            {
                RtfObject obj = this[k];
                if (!obj.IsEmpty)
                    obj.WriteRtf(writer);
            }
        }

        /// <summary>
        /// Accepts list text, paragraph content and drawing canvases, and throws ArgumentException
        /// for anything else. Only IParagraphContent items and canvases go on to the base check,
        /// while RtfListText is accepted at once.
        /// </summary>
        internal override bool ValidateItem(RtfObject rtfObject)
        {
            if (rtfObject is RtfListText)
            {
                return true;
            }
            else if (rtfObject is RtfParagraph)
            {
                // A nested paragraph is flattened by adding each of its content items here one at
                // a time, and false is then returned for the paragraph itself.
                foreach (RtfObject obj in ((RtfParagraph)rtfObject).Content)
                    this.Add(obj);
                return false;
            }
            else if (rtfObject is IParagraphContent || rtfObject is RtfDrawingCanvas)
                return base.ValidateItem(rtfObject);
            // Reached by any item that is not list text, a paragraph, paragraph content or a
            // drawing canvas.
            throw new ArgumentException("Collection for only IParagraphContent objects.");
        }
    }
    #endregion //RtfParagraph support

}
