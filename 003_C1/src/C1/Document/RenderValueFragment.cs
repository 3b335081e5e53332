using C1.Interop;
using C1.Document.Util;

namespace C1.Document
{
    /// <summary>
    /// Render object's fragment containing filled run of the text.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RenderValueFragment : RenderTextFragment
    {
        /// <summary>
        /// Render object's fragment containing filled run of the text.
        /// </summary>
        public RenderValueFragment(RenderValue renderObject)
            : base(renderObject)
        {
        }

        /// <summary>
        /// Gets the render object the fragment is dependent on.
        /// </summary>
        public new RenderValue RenderObject { get { return (RenderValue)base.RenderObject; } }

        #region hittesting

        /// <summary>
        /// Calculates what object the point belongs to. This method is called only if the object is found inside the fragment. 
        /// </summary>
        /// <param name="hti">Filed in the method implementation takes the hit testing information.
        /// This parameter cannot be null</param>
        /// <param name="tlht">The text layout hit testing information which can be used for advanced hit testing such as hit to word or line and so on.</param>
        protected override void CalcHitTest(HitTestInfo hti, C1.Document.Util.C1TextLayout.HitTestInfo tlht)
        {
            // RenderValue object are not inmportant textwise, so nothing is done here
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Builds the text layout of the fragment.
        /// </summary>
        protected override void InternalBuildTextLayout(C1TextLayout tl)
        {
            // Nothing is added for empty text, leaving the cleared layout empty.
            var text = GetText();
            if (string.IsNullOrEmpty(text))
                return;

            // normal font building
            C1TextFormat fmt = new C1TextFormat
            {
                BackColor = C1Colors.Transparent
            };
            var style = RenderObject.Style;
            fmt.Culture = style.Culture;
            fmt.FontData = style.FontData;
            fmt.FontName = style.FontName;
            fmt.FontSize = style.FontSize;
            fmt.FontStretch = style.FontStretch;
            fmt.FontStyle = style.FontStyle;
            fmt.FontWeight = style.FontWeight;
            fmt.ForeColor = style.ForeColor;
            fmt.TextDecoration = style.TextDecoration;

            tl.AddText(text, fmt);
        }

        #endregion

        #region ObjectModel

        /// <summary>
        /// Convinience method for checking text presence.
        /// </summary>
        /// <returns>true if fragment has at least a part of content of <see cref="RenderValue.Text"/>.</returns>
        public override bool HasText()
        {
            // Text exists only when the length is not zero and the first index falls inside the
            // value text; a length of -1 passes the first check.
            return Length != 0
                && !string.IsNullOrEmpty(RenderObject.Text)
                && FirstCharIndex < RenderObject.Text.Length;
        }

        /// <summary>
        /// Create new instance of <see cref="RenderValueFragment"/>
        /// </summary>
        /// <returns>New fragment with not changed options as this one.</returns>
        public override RenderFragment CreateSame()
        {
            return new RenderValueFragment(RenderObject);
        }

        /// <summary>
        /// Get text of the fragment.
        /// </summary>
        /// <returns>Filled piece of string based on <see cref="RenderTextFragment.FirstCharIndex"/> property and <see cref="RenderTextFragment.Length"/> property. </returns>
        public override string GetText()
        {
            if (!HasText())
                return string.Empty;
            // A negative length takes everything from the first index to the end, for example
            // index 3 of "abcdef" gives "def".
            if (Length < 0)
                return RenderObject.Text.Substring(FirstCharIndex);
            // A fixed length must fit within the text or Substring throws.
            return RenderObject.Text.Substring(FirstCharIndex, Length);
        }

        #endregion
    }
}
