using System.Drawing;
using System.Windows.Forms;
using C1.Win.Sizer;
using Xunit;

namespace Evdania.Tests.P022
{
    public class SizerGridTests
    {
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
                Assert.NotSame(sizer.GetControlAtCell(0, 0), sizer.GetControlAtCell(0, sizer.Grid.Columns.Count - 1));
            }
        }
    }
}
