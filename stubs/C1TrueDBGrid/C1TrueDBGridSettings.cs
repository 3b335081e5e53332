// Stand-in for the ComponentOne TrueDBGrid (not served), continued: what the editor's dry-weather dialog (056's
// FrmTrockenwetter) sets on its grids: the caption bar's and the rows' height.
namespace C1.Win.TrueDBGrid
{
    public partial class C1TrueDBGrid
    {
        /// <summary>The height of the grid's caption bar (kept; the stand-in shows none).</summary>
        public int CaptionHeight { get; set; }

        /// <summary>The height of the rows.</summary>
        public int RowHeight { get => RowTemplate.Height; set => RowTemplate.Height = value; }
    }
}
