using C1.Excel;
using Xunit;

namespace Evdania.Tests.P004
{
    /// <summary>
    /// 004's cell ranges, which a run reaches without a workbook (whose licence check ends the
    /// program, see NotizenExcelTests).
    /// </summary>
    public class XLCellRangeTests
    {
        [Fact]
        public void ZellbereichBehaeltDieBezugsartenJeAchse()
        {
            // Rows absolute, columns relative (A$1:B$2): each marker stays on its own axis.
            var range = new XLCellRange(null, 0, 1, 0, 1,
                XLReferenceType.Absolute, XLReferenceType.Absolute, XLReferenceType.Relative, XLReferenceType.Relative);

            Assert.Equal(XLReferenceType.Absolute, range.RowFromRef);
            Assert.Equal(XLReferenceType.Absolute, range.RowToRef);
            Assert.Equal(XLReferenceType.Relative, range.ColumnFromRef);
            Assert.Equal(XLReferenceType.Relative, range.ColumnToRef);
        }
    }
}
