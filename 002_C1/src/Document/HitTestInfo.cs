/*
 * Records the result of a hit test: page area, fragment, text position, tooltip, hyperlink and bit
 * flags. IsSameArea lets callers tell whether two results point at the same spot.
 */
using System.ComponentModel;

namespace C1.Document
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HitTestInfo
    {
        /// <summary>
        /// Bit mask within _flags, read and written through Utils.GetFlag and Utils.SetFlag.
        /// </summary>
        private const int _INSIDE_TEXT = 1;
        private int _flags;
        private PageArea _pageArea;
        private string _toolTip;
        private C1Hyperlink _hyperlink;
        private RenderFragment _fragment;
        private C1DocumentTextPosition _textPosition;

        /// <summary>
        /// Compares flags, page area and text position with ==, and the fragment by reference.
        /// Tooltip and hyperlink are not compared, so hits that differ only in those count as the
        /// same area.
        /// </summary>
        public bool IsSameArea(HitTestInfo hti)
        {
            return _flags == hti._flags
                && _pageArea == hti._pageArea
                && ReferenceEquals(_fragment, hti._fragment)
                && _textPosition == hti._textPosition;
        }

        public bool IsInsideText
        {
            get { return Utils.GetFlag(_flags, _INSIDE_TEXT); }
            set { Utils.SetFlag(ref _flags, _INSIDE_TEXT, value); }
        }

        public C1DocumentTextPosition TextPosition
        {
            get { return _textPosition; }
            set { _textPosition = value; }
        }

        public PageArea PageArea
        {
            get { return _pageArea; }
            set { _pageArea = value; }
        }

        public string ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; }
        }

        public C1Hyperlink Hyperlink
        {
            get { return _hyperlink; }
            set { _hyperlink = value; }
        }

        public RenderFragment Fragment
        {
            get { return _fragment; }
            set { _fragment = value; }
        }
    }
}
