// Stand-in for the ComponentOne TrueDBGrid (not served), continued: the print and print preview settings and the row
// divider that the editor's outer-area list (056's UCAussengebiete) sets on its grid; kept, the stand-in does not print.
using System.Drawing;

namespace C1.Win.TrueDBGrid
{
    public partial class PreviewInfo
    {
        public bool AllowSizing { get; set; }
        public string Caption { get; set; }
        public bool ToolBars { get; set; }
        public PreviewUIStrings UIStrings { get; } = new PreviewUIStrings();
    }

    /// <summary>The texts of the preview window.</summary>
    public class PreviewUIStrings
    {
        public string[] Content { get; set; }
    }

    public partial class PrintInfo
    {
        public int MaxRowHeight { get; set; }
        public bool OneFormPerPage { get; set; }
        public bool OwnerDrawPageFooter { get; set; }
        public bool OwnerDrawPageHeader { get; set; }
        public string PageFooter { get; set; }
        public int PageFooterHeight { get; set; }
        public string PageHeader { get; set; }
        public int PageHeaderHeight { get; set; }
        public bool PrintHorizontalSplits { get; set; }
        public string ProgressCaption { get; set; }
        public bool RepeatColumnFooters { get; set; }
        public bool RepeatColumnHeaders { get; set; }
        public bool RepeatGridHeader { get; set; }
        public bool RepeatSplitHeaders { get; set; }
        public bool ShowOptionsDialog { get; set; }
        public bool ShowProgressForm { get; set; }
        public bool ShowSelection { get; set; }
        public bool UseGridColors { get; set; }
    }

    public partial class C1TrueDBGrid
    {
        /// <summary>The line between the rows (kept; the stand-in draws the grid's own lines).</summary>
        public GridLines RowDivider { get; } = new GridLines();
    }
}
