using System.Drawing;
using System.Windows.Forms;
using C1.Win.Sizer;
using Xunit;

namespace Evdania.Tests.P022
{
    public class SizerGridTests
    {
        // As the forms' designers do: children first, then the grid definition; the children
        // then follow their cells when the sizer is resized.
        [Fact]
        public void ChildrenFollowTheirCellsOnResize()
        {
            using (var sizer = new C1Sizer { Size = new Size(200, 100) })
            {
                var left = new TextBox { Bounds = new Rectangle(4, 4, 90, 20) };
                var right = new TextBox { Bounds = new Rectangle(104, 4, 92, 20) };
                sizer.SuspendLayout();
                sizer.Controls.Add(left);
                sizer.Controls.Add(right);
                sizer.GridDefinition = "96:False:False;\t48:False:False;48:False:False;";
                sizer.ResumeLayout();

                Assert.Equal(2, sizer.Grid.Columns.Count);
                Assert.Same(right, sizer.GetControlAtCell(1, 0));

                sizer.Grid.Columns[0].IsFixedSize = true;
                sizer.Size = new Size(400, 100);

                Assert.Equal(sizer.Grid.Columns[0].Size, left.Width);
                Assert.Equal(sizer.Grid.Columns[1].Position, right.Left);
                Assert.Equal(400 - sizer.SplitterWidth - sizer.Grid.Columns[0].Size, right.Width);
            }
        }

        // Grid.AutoGenerate builds the bands from the children's bounds.
        [Fact]
        public void AutoGenerateMakesOneBandPerControlEdge()
        {
            using (var sizer = new C1Sizer { Size = new Size(300, 100), AutoSizeMode = AutoSizeEnum.None })
            {
                sizer.Controls.Add(new Button { Bounds = new Rectangle(10, 10, 100, 80) });
                sizer.Controls.Add(new Button { Bounds = new Rectangle(150, 10, 140, 80) });
                sizer.Grid.AutoGenerate();
                Assert.Equal(AutoSizeEnum.Grid, sizer.AutoSizeMode);
                Assert.True(sizer.Grid.Columns.Count >= 2);
                Assert.NotSame(sizer.GetControlAtCell(0, 0), sizer.GetControlAtCell(sizer.Grid.Columns.Count - 1, 0));
            }
        }
    }
}
