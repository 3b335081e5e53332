using System.Drawing;
using Evdania.Basestructures;
using Xunit;

namespace Evdania.Tests.P067
{
    public class EvdaniaColorTests
    {
        [Fact]
        public void PaletteIndexAndRgbColourBelongTogether()
        {
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), EvdaniaColor.ColorOf(1).ToArgb());
            Assert.Equal(Color.FromArgb(255, 63, 0).ToArgb(), EvdaniaColor.ColorOf(20).ToArgb());
            Assert.Equal(Color.FromArgb(127, 127, 255).ToArgb(), EvdaniaColor.ColorOf(171).ToArgb());
            // An exact palette colour gets its index; any other colour none (the callers write 256).
            Assert.Equal((short)30, new EvdaniaColor(EvdaniaColor.ColorOf(30)).ColorIndex);
            Assert.Null(new EvdaniaColor(Color.FromArgb(1, 2, 3)).ColorIndex);
            Assert.Equal(EvdaniaColor.ColorOf(5), new EvdaniaColor(5).GetColor());
            Assert.Equal(EvdaniaColor.GetHashColor("Gruppe A").GetColor(), EvdaniaColor.GetHashColor("Gruppe A").GetColor());
        }
    }
}
