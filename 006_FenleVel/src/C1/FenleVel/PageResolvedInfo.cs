namespace C1.FenleVel
{
    /// <summary>
    /// Provides access to the page layout properties.
    /// </summary>
    public class PageResolvedInfo
    {
        private ResolvedPage _rPage;

        /// <summary>
        /// Wraps a resolved page without copying; the values read through it follow the page's
        /// current layout.
        /// </summary>
        internal PageResolvedInfo(ResolvedPage rPage)
        {
            _rPage = rPage;
        }

        /// <summary>
        /// Gets the <see cref="C1Page"/>.
        /// </summary>
        public C1Page Page
        {
            get { return _rPage.Page; }
        }

        /// <summary>
        /// Gets the dimensions of the page.
        /// </summary>
        public SizeD PageSize
        {
            get { return new SizeD(_rPage.FullWidth, _rPage.FullHeight); }
        }

        /// <summary>
        /// Gets the bounds of the content, <see cref="PageHeaderBounds"/>, <see cref="ColumnBounds"/>, <see cref="PageFooterBounds"/>.
        /// </summary>
        public RectangleD PageBounds
        {
            get { return _rPage.Bounds; }
        }

        /// <summary>
        /// Gets page margins.
        /// </summary>
        public OffsetsD PageMargins
        {
            get
            {
                // Margins are derived from the bounds, e.g. a 210 wide page with bounds from 20 to
                // 190 gives Left 20 and Right 20.
                return new OffsetsD()
                {
                    Left = _rPage.Bounds.Left,
                    Top = _rPage.Bounds.Top,
                    Right = _rPage.FullWidth - _rPage.Bounds.Right,
                    Bottom = _rPage.FullHeight - _rPage.Bounds.Bottom
                };
            }
        }

        /// <summary>
        /// Gets the number of columns in the page layout.
        /// </summary>
        public int ColumnCount
        {
            get { return _rPage.Body.ColumnCount; }
        }

        /// <summary>
        /// Gets an array of the column bounds.
        /// </summary>
        public RectangleD[] ColumnBounds
        {
            get
            {
                // A new array is built on each read, so changing it does not affect the page.
                RectangleD[] ret = new RectangleD[_rPage.Body.ColumnCount];
                for (int i = 0; i < ret.Length; i++)
                    ret[i] = _rPage.Body[i].Bounds;
                return ret;
            }
        }

        /// <summary>
        /// Gets the page header bounds.
        /// </summary>
        public RectangleD PageHeaderBounds
        {
            get { return _rPage.Header.Bounds; }
        }

        /// <summary>
        /// Gets the page footer bounds.
        /// </summary>
        public RectangleD PageFooterBounds
        {
            get { return _rPage.Footer.Bounds; }
        }
    }
}
