/*
 * Maps the character run this fragment covers, set by FirstCharIndex and Length, onto the
 * paragraph's ordered content items, each of which has its own text and style. A Length of -1
 * means the run goes to the end of the paragraph. FindPosition turns a paragraph-wide character
 * index into an item index plus an offset inside that item. InternalBuildTextLayout and GetText
 * both use it to find the first and last item and then copy the characters between them.
 * CalcHitTest uses it to choose the hyperlink and tooltip under the pointer.
 */
using System;
using System.Text;
using C1.Document.Util;
using C1.Interop;

namespace C1.Document
{
    /// <summary>
    /// <see cref="RenderFragment"/> for <see cref="RenderParagraph"/>.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RenderParagraphFragment : RenderTextFragment
    {
        /// <summary>
        /// Initializes a new instance of the RenderParagraphFragment class.
        /// </summary>
        public RenderParagraphFragment(RenderParagraph renderObject) : base(renderObject)
        {
        }

        /// <summary>
        /// Adds up each item's TextContentLength until the index falls inside the current item.
        /// Example: with item lengths 3, 0 and 5, charIndex 4 is past item 0 (0..2), item 1 adds
        /// nothing, and item 2 covers 3..7, so the result is posIndex 2 and offsetInPos 1. Items of
        /// zero length never match.
        /// </summary>
        private void FindPosition(int charIndex, out int posIndex, out int offsetInPos)
        {
            var totalChars = 0;
            for (posIndex = 0; posIndex < RenderObject.Content.Count; posIndex++)
            {
                var curChars = RenderObject.Content[posIndex].TextContentLength;
                if (charIndex < totalChars + curChars)
                    break;
                totalChars += curChars;
            }
            // The loop ran past the last item, so the index is at or beyond the total text length;
            // both outputs become -1, which every caller checks for.
            if (posIndex >= RenderObject.Content.Count)
            {
                posIndex = -1;
                offsetInPos = -1;
                return;
            }
            offsetInPos = charIndex - totalChars;
        }

        /// <summary>
        /// A hyperlink or tooltip set on the content item wins; the paragraph's own value is used
        /// only when the item's hyperlink is null or its tooltip is empty. If the text position
        /// maps to no item, hti is left unchanged.
        /// </summary>
        protected override void CalcHitTest(HitTestInfo hti, C1TextLayout.HitTestInfo tlht)
        {
            int posIndex, offs;
            FindPosition(tlht.TextPosition, out posIndex, out offs);
            if (posIndex >= 0)
            {
                var pos = RenderObject.Content[posIndex];
                hti.Hyperlink = pos.Hyperlink;
                if (hti.Hyperlink == null)
                    hti.Hyperlink = RenderObject.Hyperlink;
                hti.ToolTip = pos.ToolTip;
                if (string.IsNullOrEmpty(hti.ToolTip))
                    hti.ToolTip = RenderObject.ToolTip;
            }
        }

        /// <summary>
        /// In derived classes, overrides builds text layout for text
        /// contained in this fragment.
        /// </summary>
        /// <param name="tl">The text layout to build.</param>
        protected override void InternalBuildTextLayout(C1TextLayout tl)
        {
            if (Length == 0)
                return;
            if (!RenderObject.HasContent)
                return;
            int startPos, startOffs;
            FindPosition(FirstCharIndex, out startPos, out startOffs);
            if (startPos == -1 || startOffs == -1)
                return;
            int endPos, endOffs;
            // For a run that goes to the end, scan back from the last item, but never before
            // startPos, past items with no text, then end on that item's last character. Example:
            // with lengths 3, 5 and 0, this gives endPos 1 and endOffs 4.
            if (Length == -1)
            {
                for (endPos = RenderObject.Content.Count - 1; endPos > startPos && RenderObject.Content[endPos].TextContentLength <= 0; endPos--) ;
                endOffs = RenderObject.Content[endPos].TextContentLength - 1;
            }
            else
                FindPosition(FirstCharIndex + Length - 1, out endPos, out endOffs);
            if (endPos == -1 || endOffs == -1)
                return;
            if (startPos > endPos)
                return;
            RenderParagraphObject iro;
            // End offsets are inclusive, so the substring length is endOffs - startOffs + 1; for
            // example, offsets 1 to 3 copy 3 characters.
            if (startPos == endPos)
            {
                if (startOffs > endOffs)
                    return;
                iro = RenderObject.Content[startPos];
                tl.AddText(iro.TextContent.Substring(startOffs, endOffs - startOffs + 1), iro.Style);
                return;
            }
            // A run over several items adds the tail of the first item, every non-empty middle
            // item whole, and the head of the last item up to endOffs, each in its own item's
            // style.
            iro = RenderObject.Content[startPos];
            tl.AddText(iro.TextContent.Substring(startOffs), iro.Style);
            for (var i = startPos + 1; i < endPos; i++)
            {
                iro = RenderObject.Content[i];
                if (!string.IsNullOrEmpty(iro.TextContent))
                    tl.AddText(iro.TextContent, iro.Style);
            }

            iro = RenderObject.Content[endPos];
            tl.AddText(iro.TextContent.Substring(0, endOffs + 1), iro.Style);
        }

        /// <summary>
        /// True when the fragment is not empty and its first character maps to a content item; the
        /// text itself is not read.
        /// </summary>
        public override bool HasText()
        {
            if (!RenderObject.HasContent || Length == 0)
                return false;
            int pi, offs;
            FindPosition(FirstCharIndex, out pi, out offs);
            if (pi == -1 || offs == -1)
                return false;
            return true;
        }

        /// <summary>
        /// Creates a new <see cref="RenderFragment"/> that is
        /// "connected to" same logical element.
        /// </summary>
        /// <returns></returns>
        public override RenderFragment CreateSame()
        {
            return new RenderParagraphFragment(RenderObject);
        }


        /// <summary>
        /// Uses the same start and end resolution as InternalBuildTextLayout but joins plain text
        /// without styles, and every failed lookup gives an empty string instead of null.
        /// </summary>
        public override string GetText()
        {
            if (this.Length == 0)
                return string.Empty;
            if (!this.RenderObject.HasContent)
                return string.Empty;
            int startPos;
            int startOffs;
            this.FindPosition(this.FirstCharIndex, out startPos, out startOffs);
            if (startPos == -1 || startOffs == -1)
                return string.Empty;
            int endPos;
            int endOffs;
            if (this.Length == -1)
            {
                for (endPos = this.RenderObject.Content.Count - 1; endPos > startPos && this.RenderObject.Content[endPos].TextContentLength <= 0; --endPos)
                    ;
                endOffs = this.RenderObject.Content[endPos].TextContentLength - 1;
            }
            else
                this.FindPosition(this.FirstCharIndex + this.Length - 1, out endPos, out endOffs);
            if (endPos == -1 || endOffs == -1)
                return string.Empty;
            if (startPos > endPos)
                return string.Empty;
            if (startPos == endPos && startOffs > endOffs)
                return string.Empty;
            string text;
            if (startPos == endPos)
            {
                text = this.RenderObject.Content[startPos].TextContent.Substring(startOffs, endOffs - startOffs + 1);
            }
            else
            {
                StringBuilder stringBuilder = new StringBuilder(this.RenderObject.Content[startPos].TextContent.Substring(startOffs));
                for (int i = startPos + 1; i < endPos; ++i)
                    stringBuilder.Append(this.RenderObject.Content[i].TextContent);
                stringBuilder.Append(this.RenderObject.Content[endPos].TextContent.Substring(0, endOffs + 1));
                text = stringBuilder.ToString();
            }
            return text;
        }

        /// <summary>
        /// Gets <see cref="RenderParagraph"/> value that was used to create this
        /// <see cref="RenderFragment"/>.
        /// </summary>
        public new RenderParagraph RenderObject
        {
            get { return (RenderParagraph)base.RenderObject; }
        }
    }
}
