using Google.Protobuf;
using Xunit;

namespace Evdania.Tests.P087
{
    public class RainSeries2dTests
    {
        [Fact]
        public void RainSeries2d_ToByteArray_ParseFrom_GibtGleicheNachricht()
        {
            var msg = new RainSeries2d { ModelGuid = "6f1c", IntervalWidth = 300 };
            var zelle = new RainSeries2d.Types.RainSeries { CellId = 17 };
            zelle.RainDepthValues.Add(new[] { 0.0, 1.25, 3.5 });
            msg.CellRainSeries.Add(zelle);
            msg.CellRainSeries.Add(new RainSeries2d.Types.RainSeries { CellId = 18 });

            var back = RainSeries2d.Parser.ParseFrom(msg.ToByteArray());

            Assert.Equal(msg, back);
            Assert.Equal(new[] { 0.0, 1.25, 3.5 }, back.CellRainSeries[0].RainDepthValues);
        }
    }
}
