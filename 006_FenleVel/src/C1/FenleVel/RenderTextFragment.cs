/*
 * Draws one slice of its owner's text, first passing it through the document's text resolving.
 * When the resolved text holds a closing tag, it is parsed as XML inside a wrapper root, and each
 * text node is drawn with a style built from its enclosing HTML-like tags: b, i, u, s, mark, font,
 * and the style attribute of span or p. The static helpers turn CSS declarations and color strings
 * into Style settings. The hyperlink methods scan the owner's whole text against its hyperlink,
 * dispose of any layout engines gathered on the way, and then fall back to the base class.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Linq;
using System.IO;

namespace C1.FenleVel
{
	/// <summary>
	/// Represents a text fragment inside <see cref="RenderText"/> object. Could share text with other RenderTextFragments.
	/// </summary>
	public class RenderTextFragment : RenderTextFragmentBase
    {
        #region ** object model

        /// <summary>
        /// Initializes a new instance of the <see cref="RenderTextFragment"/> class.
        /// </summary>
        internal RenderTextFragment()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="RenderTextFragment"/> class.
        /// </summary>
        /// <param name="owner">Owner <see cref="RenderObject"/>.</param>
        internal RenderTextFragment(RenderObject owner)
            : base(owner)
        {
        }
        #endregion

        #region ** renderTextFragmentBase implementation
        /// <summary>
        /// Gives the base class a new fragment of this same type, bound to the same owner render
        /// object.
        /// </summary>
        protected override RenderFragment CreateSame()
        {
            return new RenderTextFragment(RenderObject);
        }
        #endregion

        #region ** internal

        internal override void Render(LayoutEngine g, bool drawCustomDrawings)
        {
            string text = RenderObject.Text;
            // A length of -1 means the slice runs to the end of the owner text, so for "Hello
            // world" with start 6 the slice is "world"; with length 3 it is "wor".
            if (_len == -1)
                text = text.Substring(_start);
            else
                text = text.Substring(_start, _len);
            // Resolving runs before the markup check, so markup produced by resolving is parsed as
            // well.
            string realText = RenderObject.Document.TextResolving(text, this, true);

            Style style = this.RenderObject.Style;
            // Only text containing a closing-tag sequence is parsed, so "a<b" or a lone "<br/>" is
            // drawn as plain text.
            if (realText.Contains("</"))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                XmlReaderSettings settings = new XmlReaderSettings();
                // Entity expansion is capped at 1024 characters and no resolver is set on the
                // document or the reader, so no external references are fetched.
                settings.DtdProcessing = DtdProcessing.Parse;
                settings.MaxCharactersFromEntities = 1024;
                settings.XmlResolver = null;
                // Whitespace-only nodes are dropped, so the space in "<b>a</b> <i>b</i>" is not
                // drawn.
                settings.IgnoreWhitespace = true;
                settings.IgnoreComments = true;
                settings.IgnoreProcessingInstructions= true;
                settings.CheckCharacters = false;  // Same as XmlTextReader's Normalization = false;
                // If the markup is not well-formed, the exception is swallowed and realText keeps
                // the raw text, so the final DrawString draws it with its tags visible.
                try
                {
                    // The wrapper root lets text with several top-level elements, or with text
                    // before the first tag, form one document; doc.FirstChild is that wrapper.
                    using (StringReader sr = new StringReader("<text>" + realText + "</text>"))
                    {
                        using (XmlReader reader = XmlReader.Create(sr, settings))
                        {
                            doc.Load(reader);
                        }
                    }
                    // The text is cleared before markup is drawn, so the final DrawString call
                    // draws an empty string instead of drawing the text a second time.
                    if (doc.FirstChild.HasChildNodes)
                    {
                        realText = String.Empty;
                        // Markup drawing starts from the owner's own style, which the outermost
                        // tags then refine.
                        DrawXmlText(g, doc.FirstChild.ChildNodes, style, drawCustomDrawings);
                    }
                }
                catch
                {
                }
            }
            DrawString(g, realText, style, drawCustomDrawings);
        }

        /// <summary>
        /// Walks the nodes in document order. Text nodes are drawn with the current style. Each
        /// element gets a fresh style that copies only the font and text-color properties the
        /// parent has explicitly set, then applies its tag's effect, and then its children are
        /// drawn with it. Nodes that are neither text nor element, such as CDATA sections and
        /// comments, draw nothing.
        /// </summary>
        private void DrawXmlText(LayoutEngine g, XmlNodeList nodes, Style parentStyle, bool drawCustomDrawings)
        {
            foreach (Object node in nodes)
            {
                XmlText textNode = node as XmlText;
                if (textNode != null)
                {
                    DrawString(g, textNode.Value, parentStyle, drawCustomDrawings);
                }
                else
                {
                    XmlElement element = node as XmlElement;
                    if (element !=null)
                    {
                        Style elemStyle = new Style(parentStyle.Owner);
                        if (parentStyle.HasFontBold)
                            elemStyle.FontBold = parentStyle.FontBold;
                        if (parentStyle.HasFontItalic)
                            elemStyle.FontItalic = parentStyle.FontItalic;
                        if (parentStyle.HasFontStrikeout)
                            elemStyle.FontStrikeout = parentStyle.FontStrikeout;
                        if (parentStyle.HasFontUnderline)
                            elemStyle.FontUnderline = parentStyle.FontUnderline;
                        if (parentStyle.HasTextColor)
                            elemStyle.TextColor = parentStyle.TextColor;
                        if (parentStyle.HasTextColor)
                            elemStyle.TextColor = parentStyle.TextColor;
                        if (parentStyle.HasFontName)
                            elemStyle.FontName = parentStyle.FontName;
                        if (parentStyle.HasFontSize)
                            elemStyle.FontSize = parentStyle.FontSize;
                        // Tag names are matched case-sensitively; an unknown tag such as "div" or
                        // "B" passes the inherited style unchanged to its children.
                        switch (element.Name)
                        {
                            case "strong":
                            case "b":
                                elemStyle.FontBold = true;
                                break;
                            case "em":
                            case "i":
                                elemStyle.FontItalic = true;
                                break;
                            case "del":
                            case "s":
                                elemStyle.FontStrikeout = true;
                                break;
                            case "u":
                                elemStyle.FontUnderline = true;
                                break;
                            case "mark":
                                elemStyle.BackColor = System.Drawing.Color.Yellow;
                                break;
                            case "font":
                                foreach (XmlAttribute att in element.Attributes)
                                {
                                    switch (att.Name)
                                    {
                                        case "color":
                                            elemStyle.TextColor = ParseColor(att.Value);
                                            break;
                                        case "face":
                                            elemStyle.FontName = att.Value;
                                            break;
                                        // The size attribute values 1 to 7 map to 6, 7, 8, 10, 12,
                                        // 15 and 18 points, the same values the CSS size keywords
                                        // use; for example size="4" gives 10. Any other integer,
                                        // or a non-integer, leaves the inherited size.
                                        case "size":
                                            int size;
                                            if (int.TryParse(att.Value, out size))
                                            { 
                                            switch (size)
                                            {
                                                case 1:
                                                    elemStyle.FontSize = 6; break;
                                                case 2:
                                                    elemStyle.FontSize = 7; break;
                                                case 3:
                                                    elemStyle.FontSize = 8; break;
                                                case 4:
                                                    elemStyle.FontSize = 10; break;
                                                case 5:
                                                    elemStyle.FontSize = 12; break;
                                                case 6:
                                                    elemStyle.FontSize = 15; break;
                                                case 7:
                                                    elemStyle.FontSize = 18; break;
                                            }
                                            }
                                            break;
                                    }
                                }
                                break;
                            case "span":
                            case "p":
                                // Only the style attribute is used; its declarations override the
                                // inherited values on this element's style.
                                foreach (XmlAttribute att in element.Attributes)
                                {
                                    if (att.Name == "style")
                                        ApplyCssStyle(elemStyle, att.Value);
                                }
                                break;
                        }
                        // Recursion happens after the element's style is complete, so nested tags
                        // build on it; for example <b><i>x</i></b> draws x bold and italic.
                        DrawXmlText(g, element.ChildNodes, elemStyle, drawCustomDrawings);
                    }
                }
            }
        }

        /// <summary>
        /// Every piece of text in the fragment is drawn with the owner's hyperlink and the link
        /// target found for this fragment, so markup pieces share one link.
        /// </summary>
        private void DrawString(LayoutEngine g, string text, Style style, bool drawCustomDrawings)
        {
            C1LinkTarget linkTarget = RenderObject.FindLinkTarget(this);
            g.DrawString(Document, text, style, null, int.MinValue, RenderObject.Hyperlink, linkTarget, drawCustomDrawings);
        }

        /// <summary>
        /// Each declaration is split at its first colon. The name is trimmed, and the value is
        /// everything after that colon, trimmed and lower-cased, so "font-size: 12PX" yields
        /// "12px". Declarations without a colon, or with a blank value, are skipped, and unknown
        /// property names are ignored.
        /// </summary>
        internal static void ApplyCssStyle(Style style, string cssStyle)
        {
            // Declarations are split on semicolons, so a value that contains a space, such as
            // "font-family: Times New Roman", stays whole.
            foreach (string styleElem in cssStyle.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = styleElem.Split(':');
                if (parts.Length < 2)
                    continue;
                string name = parts[0].Trim();
                // Taking the substring after the first colon, instead of parts[1], keeps values
                // that contain further colons whole.
                string value = styleElem.Substring(parts[0].Length + 1).Trim().ToLower();
                if (String.IsNullOrWhiteSpace(value))
                    continue;
                switch (name.Trim())
                {
                    case "color":
                        style.TextColor = ParseColor(value);
                        break;
                    case "background-color":
                        style.BackColor = ParseColor(value);
                        break;
                    case "font-family":
                        style.FontName = value;
                        break;
                    case "font-size":
                        switch (value)
                        {
                            case "xx-small":
                                style.FontSize = 6;
                                break;
                            case "x-small":
                                style.FontSize = 7;
                                break;
                            case "small":
                                style.FontSize = 8;
                                break;
                            case "medium":
                                style.FontSize = 10; // 12 in Win
                                break;
                            case "large":
                                style.FontSize = 12; // 14 in Win
                                break;
                            case "x-large":
                                style.FontSize = 15; // 18 in Win
                                break;
                            case "xx-large":
                                style.FontSize = 18; // 24 in Win
                                break;
                            default:
                                float csssz;
                                // Points are used as given, while px and unitless numbers are
                                // converted at 72/96. For example, "16px" gives 72*16/96 = 12, and
                                // "150%" gives 8*150/100 = 12, measured from a fixed 8-point base
                                // rather than the parent's size. Invariant culture makes "10.5pt"
                                // parse the same in every locale, and other units such as "em"
                                // leave the size unchanged.
                                if (value.EndsWith("pt") && float.TryParse(value.Substring(0, value.Length - 2).TrimEnd(), NumberStyles.Number, CultureInfo.InvariantCulture, out csssz))
                                {
                                    style.FontSize = csssz;
                                }
                                else if (value.EndsWith("px") && float.TryParse(value.Substring(0, value.Length - 2).TrimEnd(), NumberStyles.Number, CultureInfo.InvariantCulture, out csssz))
                                {
                                    style.FontSize = 72 * csssz / 96;
                                }
                                else if (value.EndsWith("%") && float.TryParse(value.Substring(0, value.Length - 1).TrimEnd(), NumberStyles.Number, CultureInfo.InvariantCulture, out csssz))
                                {
                                    style.FontSize = 8f * csssz / 100;
                                }
                                else if (float.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out csssz))
                                {
                                    style.FontSize = 72 * csssz / 96;
                                }
                                break;
                        }
                        break;
                    case "font-weight":
                        // "bold", or a number above 400 such as "600", sets bold; "normal",
                        // "bolder" and "400" leave the style as it was, and no value clears bold.
                        if (value == "bold")
                            style.FontBold = true;
                        else
                        {
                            int weight;
                            if (int.TryParse(value, out weight) && weight > 400)
                                style.FontBold = true;
                        }
                        break;
                    case "font-style":
                        // Only "italic" has an effect; "oblique" and "normal" are ignored.
                        if (value == "italic")
                            style.FontItalic = true;
                        break;
                    case "text-decoration":
                    case "text-decoration-line":
                        // The whole value must match, so a combined value such as "underline
                        // line-through" sets neither flag; "double" sets a plain underline.
                        switch(value)
                        {
                            case "line-through":
                                style.FontStrikeout = true;
                                break;
                            case "underline":
                            case "double":
                                style.FontUnderline = true;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Colors are tried in this order: a "#" prefix as hex, then "rgb(" with three integer
        /// parts, then a short list of lower-case names. Anything else returns the fixed fallback
        /// color. Name matching is case-sensitive, so only callers that lower-case first, such as
        /// ApplyCssStyle, match "Red".
        /// </summary>
        internal static Color ParseColor(string color)
        {
            color = color.Trim();
            if (color.StartsWith("#"))
            {
                return ParseHexColor(color.Substring(1).Trim());
            }
            if (color.StartsWith("rgb("))
            {
                // For "rgb(255, 0, 0)", cutting the prefix and trimming spaces and ')' leaves
                // "255, 0, 0", which splits into "255", " 0" and " 0". int.TryParse accepts the
                // leading spaces, giving (255, 0, 0); a part count other than three falls through
                // to the name lookup.
                string[] parts = color.Substring(4).Trim(new char[] { ' ', ')' }).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                int r, g, b;
                if (parts.Length == 3 && int.TryParse(parts[0], out r) && int.TryParse(parts[1], out g) && int.TryParse(parts[2], out b))
                    return Color.FromArgb(r, g, b);
            }
            switch (color)
            {
                case "black": return Color.FromArgb(0, 0, 0);
                case "blue": return Color.FromArgb(0, 0, 255);
                case "green": return Color.FromArgb(0, 255, 0);
                case "grey": return Color.FromArgb(128, 128, 128);
                case "red": return Color.FromArgb(255, 0, 0);
                case "yellow": return Color.FromArgb(255, 255, 0);
                case "magenta": return Color.FromArgb(255, 0, 255);
                case "white": return Color.FromArgb(255, 255, 255);
                default:
                    return Color.FromArgb(208, 208, 208);
            }

        }

        /// <summary>
        /// Reads the first six characters as three two-digit hex pairs with alpha fixed at 255, so
        /// "ff8000" gives (255, 128, 0); any characters after the sixth are ignored.
        /// </summary>
        internal static Color ParseHexColor(string color)
        {
            byte r = Convert.ToByte(color.Substring(0, 2), 16);
            byte g = Convert.ToByte(color.Substring(2, 2), 16);
            byte b = Convert.ToByte(color.Substring(4, 2), 16);
            return Color.FromArgb(255, r, g, b);
        }

        #endregion

        #region ** hyperlink-related functions

        /// <summary>
        /// Returns list of all hyperlinks in this fragment.
        /// </summary>
        /// <param name="hyperlinks">List for hyperlink names and coordinates.</param>
        public override void GetHyperlinks(C1HyperlinkInfoCollection hyperlinks)
        {
            if (RenderObject.Hyperlink != null)
            {
                // Layout engines collected in this cache during the scan are disposed in the
                // finally block, even if the scan throws.
                Dictionary<RenderFragment, LayoutEngine> cache = new Dictionary<RenderFragment, LayoutEngine>();
                try
                {
                    C1LinkTarget linkTarget = RenderObject.FindLinkTarget(this);
                    // The range covers the owner's entire text, from 0 to its length, not just
                    // this fragment's slice.
                    GetHyperlinks(hyperlinks, cache, RenderObject.Hyperlink, linkTarget, 0, RenderObject.Text.Length);
                }
                finally
                {
                    foreach (LayoutEngine g in cache.Values)
                    {
                        g.Dispose();
                    }
                }
            }
            // The base results are added whether or not the owner has a hyperlink.
            base.GetHyperlinks(hyperlinks);
        
    }

        /// <summary>
        /// Gets the hyper link at the given location.
        /// </summary>
        /// <param name="pt">The location.</param>
        /// <returns>The hyperlink clicked on.</returns>
        public override C1HyperlinkInfo FindHyperlink(PointD pt)
        {
            if (RenderObject.Hyperlink != null)
            {
                LayoutEngine g = null;
                try
                {
                    // The engine is passed by reference so the helper can create it only when
                    // needed; the finally block disposes of it if one was made.
                    C1HyperlinkInfo result = FindHyperlink(pt, RenderObject.Hyperlink, 0, RenderObject.Text.Length, ref g);
                    if (result != null)
                        return result;
                }
                finally
                {
                    if (g != null)
                        g.Dispose();
                }
            }
            return base.FindHyperlink(pt);
        }
        #endregion

        /// <summary>
        /// Gets the <see cref="RenderText"/> object that owns this fragment.
        /// </summary>
        public new RenderText RenderObject
        {
            // Hides the base property with a typed view; the cast assumes the owner is a
            // RenderText.
            get { return (RenderText)base.RenderObject; }
        }
    }
}
